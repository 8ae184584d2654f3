/*
 * Options object for a smart query dataset: its constructor turns on extended field info and
 * read-only field setting, it re-exposes both as browsable properties, and a nested
 * class-reference type creates instances for an owner dataset.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraSmart")]
	public partial class TSmartQueryOptions : TOraDataSetOptions
	{
		/// <summary>
		/// Both options start true here, whatever the base constructor leaves them as.
		/// </summary>
		public TSmartQueryOptions(Devart.Dac.TCustomDADataSet Owner) : base(Owner)
		{
			ExtendedFieldsInfo = true;
			SetFieldsReadOnly = true;
		}
		
		
		/// <summary>
		/// The accessors only forward to the base property; redeclaring it just attaches these
		/// attributes.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool SetFieldsReadOnly
		{
			get
			{
				bool a = base.SetFieldsReadOnly;
				return a;
			}
			set { base.SetFieldsReadOnly = value; }
		}
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool ExtendedFieldsInfo
		{
			get
			{
				bool a = base.ExtendedFieldsInfo;
				return a;
			}
			set { base.ExtendedFieldsInfo = value; }
		}
		/// <summary>
		/// Forces the OraSmart unit's class constructor to run before this type is used.
		/// </summary>
		static TSmartQueryOptions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
		}
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SmartQueryOptionsClass : TOraDataSetOptions.DataSetOptionsClassRef
		{
			public static SmartQueryOptionsClass SharedPrototype;
			public SmartQueryOptionsClass() : base()
			{
				// Records the produced type and links to the parent options class reference.
				FInstanceTypeHandle = typeof(TSmartQueryOptions).TypeHandle;
				FClassParent = TOraDataSetOptions.DataSetOptionsClassRef.Instance;
			}
			static SmartQueryOptionsClass()
			{
				// Built once, when this class is first initialized.
				SharedPrototype = new TSmartQueryOptions.SmartQueryOptionsClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSmartQueryOptions).TypeHandle);
			}
			/// <summary>
			/// Each call returns a new options object bound to Owner.
			/// </summary>
			public override object CreateInstance(Devart.Dac.TCustomDADataSet Owner)
			{
				object a = new TSmartQueryOptions(Owner);
				return a;
			}
		}
	}
}
