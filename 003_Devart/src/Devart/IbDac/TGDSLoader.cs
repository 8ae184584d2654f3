/*
 * Singleton factory for TGDSLoader that, besides creating loaders, tells callers which record-set
 * factory and which column factory to pair with them. Both are returned as other classes' shared
 * singletons, so every call yields the same factory objects.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCClassesUni")]
public partial class TGDSLoader : TCRLoader
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class GdsLoaderFactory : TCRLoader.LoaderClassFactory{
		public static new GdsLoaderFactory Instance;
		public GdsLoaderFactory()
		{
			FInstanceTypeHandle = typeof(TGDSLoader).TypeHandle;
			FClassParent = TCRLoader.LoaderClassFactory.Instance;
		}

		static GdsLoaderFactory(){
			Instance = new TGDSLoader.GdsLoaderFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TGDSLoader).TypeHandle);
		}

		/// <summary>
		/// The record-set factory is TGDSRecordSet's FieldTypeChecker singleton, not a newly built
		/// object.
		/// </summary>
		protected internal override TCRRecordSet.CRRecordSetFactory GetRecordSetClass(){
			return TGDSRecordSet.FieldTypeChecker.Instance;
		}

		public override object CreateInstance(){
			return new TGDSLoader();
		}

		public override TCRLoaderColumn.LoaderColumnFactory GetColumnClass(){
			return TGDSLoaderColumn.GdsLoaderColumnFactory.Instance;
		}
	}
}
}
