using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// Classes of the standalone Oracle components' driver layer (unit OraClasses/OraObjects)
	// that their callers name, written from those callers in the shape of their UniDac
	// counterparts (TOraType, TOraNumber, TOraXML, EOraError, TOCIFieldDesc, TOCITransaction...).

	[TUnitName("Devart.Odac.OraObjects")]
	public partial class OraObjectType : TObjectType
	{
		static OraObjectType()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraObjects).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class ObjectTypeClassRef : TObjectType.ObjectTypeFactory
		{
			public static new ObjectTypeClassRef Instance;

			public ObjectTypeClassRef()
			{
				FInstanceTypeHandle = typeof(OraObjectType).TypeHandle;
				FClassParent = TObjectType.ObjectTypeFactory.Instance;
			}

			static ObjectTypeClassRef()
			{
				Instance = new ObjectTypeClassRef();
				RuntimeHelpers.RunClassConstructor(typeof(OraObjectType).TypeHandle);
			}
		}
	}

	[TUnitName("Devart.Odac.OraObjects")]
	public partial class OraLobValue : OraDbObject
	{
		static OraLobValue()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraObjects).TypeHandle);
		}
	}


	[TUnitName("Devart.Odac.OraClasses")]
	public partial class OciFieldDesc : TCRFieldDesc
	{
		static OciFieldDesc()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public new class FieldDescFactory : TCRFieldDesc.CRFieldDescFactory
		{
			public static new FieldDescFactory Instance;

			public FieldDescFactory()
			{
				FInstanceTypeHandle = typeof(OciFieldDesc).TypeHandle;
				FClassParent = TCRFieldDesc.CRFieldDescFactory.Instance;
			}

			static FieldDescFactory()
			{
				Instance = new FieldDescFactory();
				RuntimeHelpers.RunClassConstructor(typeof(OciFieldDesc).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new OciFieldDesc();
			}
		}
	}

	[TUnitName("Devart.Odac.OraClasses")]
	public partial class OciTransaction : TCRTransaction
	{
		static OciTransaction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class DefaultTransactionClass : TCRTransaction.CrTransactionClassRef
		{
			public static new DefaultTransactionClass Instance;

			public DefaultTransactionClass()
			{
				FInstanceTypeHandle = typeof(OciTransaction).TypeHandle;
				FClassParent = TCRTransaction.CrTransactionClassRef.Instance;
			}

			static DefaultTransactionClass()
			{
				Instance = new DefaultTransactionClass();
				RuntimeHelpers.RunClassConstructor(typeof(OciTransaction).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new OciTransaction();
			}
		}
	}

	/// <summary>Field of the OraClasses unit's type list; no caller uses it beyond its name.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TransactionLink
	{
	}

	/// <summary>Field of the OraClasses unit's type list; no caller uses it beyond its name.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class OraLoader
	{
	}

	/// <summary>Loader column of the standalone components; callers keep it in a field only.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class OraLoaderColumn
	{
	}

	/// <summary>Field of the OraServices unit's type list; no caller uses it beyond its name.</summary>
	[TUnitName("Devart.Odac.OraServices")]
	public partial class OraDumpProcessor
	{
	}

	/// <summary>Field of the OraServices unit's type list; no caller uses it beyond its name.</summary>
	[TUnitName("Devart.Odac.OraServices")]
	public partial class OraServerEnumerator
	{
	}

	/// <summary>The described object types of the standalone components, shared by all sessions.</summary>
	[TUnitName("Devart.Odac.OraObjects")]
	public class OraThreadList : TThreadList
	{
		/// <summary>The type Name (quoted, upper case) described for SvcCtx; null when there is none.</summary>
		public TObjectType FindType(IntPtr SvcCtx, string Name)
		{
			TObjectType Result = null;
			Name = OraClasses.QuotedSQLName(Name);
			TList ExclLock = LockList();
			try
			{
				for (int I = 0; I < ExclLock.Count; I++)
				{
					OraObjectType ObjectType = ExclLock.get_Items(I) as OraObjectType;
					if (Devart.Dac.Units.CRFunctions._UpperCase(ObjectType.Name) == Name && ObjectType.FSvcCtx == SvcCtx)
					{
						Result = ObjectType;
						break;
					}
				}
			}
			finally
			{
				UnlockList();
			}
			return Result;
		}

		public void ClearTypes(IntPtr SvcCtx, bool LeaveTypes)
		{
			OraObjectType ObjectType;
			int I,tmp2;
			TList ExclLock = LockList();
			try {
				int tmp1 = 0;
				tmp2 = ExclLock.Count - 1;
				I = tmp1;
				if (tmp2 >= I) {
					tmp2++;
					do {
						ObjectType = ExclLock.get_Items(I) as OraObjectType;
						// With LeaveTypes, types of this connection are only marked invalid and
						// stay in the list. Otherwise each gets an AddRef that pairs with the
						// Release in the last loop.
						if ( ObjectType.FSvcCtx == SvcCtx ) {
							if ( LeaveTypes )
								ObjectType.FValid = false; else
								ObjectType.AddRef();
						}
						I++;
					} while (I != tmp2);
				}

				if ( LeaveTypes ) {
					return;
				}

				int tmp3 = 0;
				tmp2 = ExclLock.Count - 1;
				I = tmp3;
				if (tmp2 >= I) {
					tmp2++;
					do {
						ObjectType = ExclLock.get_Items(I) as OraObjectType;
						if ( ObjectType.FSvcCtx == SvcCtx ) {
							ObjectType.ClearAttributes();
						}
						I++;
					} while (I != tmp2);
				}

				I = 0;
				while ( I < ExclLock.Count )
				{
					ObjectType = ExclLock.get_Items(I) as OraObjectType;
					if ( ObjectType.FSvcCtx == SvcCtx )
						ObjectType.Release(); else
						I++;
				}
			}
			finally {
				UnlockList();
			}
		}

		static OraThreadList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraObjects).TypeHandle);
		}
	}
}

/// <summary>
/// The alerter of the standalone components. Its callers name it in the global namespace
/// (global::OciAlerter).
/// </summary>
[TUnitName("Devart.Odac.OraClasses")]
public partial class OciAlerter : Devart.Dac.TCRAlerter
{
	static OciAlerter()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
	}

	[CLSCompliant(false), ComVisible(false)]
	public class AlerterRegistry : Devart.Dac.TCRAlerter.AlerterFactory
	{
		public static new AlerterRegistry Instance;
		public static new AlerterRegistry sharedInstance => Instance;

		public AlerterRegistry()
		{
			FInstanceTypeHandle = typeof(OciAlerter).TypeHandle;
			FClassParent = Devart.Dac.TCRAlerter.AlerterFactory.Instance;
		}

		static AlerterRegistry()
		{
			Instance = new AlerterRegistry();
			RuntimeHelpers.RunClassConstructor(typeof(OciAlerter).TypeHandle);
		}

		public override object CreateInstance()
		{
			return new OciAlerter();
		}
	}
}
