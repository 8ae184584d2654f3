/*
 * Declares a metaclass object inside each of eight dataset-layer classes. Each one knows its
 * instance type and creates instances through CreateInstance overloads that match the class's
 * constructors. Each factory keeps one shared instance built in its static constructor. That
 * constructor then forces the owning class's static constructor to run, so touching the factory
 * also initializes the class. Factories whose class has a factory-bearing base set FClassParent to
 * that base's singleton and override its CreateInstance methods, so a call through a base factory
 * reference builds the derived type. The others derive straight from ClassReference and set no
 * parent link.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Db")]
	public partial class EDatabaseError : Exception
	{
		/// <summary>
		/// Metaclass for EDatabaseError; its three CreateInstance overloads pair one to one with
		/// the exception's three constructors.
		/// </summary>
		[System.CLSCompliantAttribute(false)] 
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class DatabaseErrorFactory : ClassReference
		{
			/// <summary>
			/// Set once by the static constructor; the Instance property returns this same object.
			/// </summary>
			public static DatabaseErrorFactory sharedInstance;
			public static DatabaseErrorFactory Instance { get { return sharedInstance; } }
			public DatabaseErrorFactory()                                                                         { FInstanceTypeHandle = typeof(EDatabaseError).TypeHandle; }
            /// <summary>
            /// The singleton is assigned before EDatabaseError's class constructor runs, so that
            /// constructor finds sharedInstance already set if it reads it.
            /// </summary>
            static DatabaseErrorFactory() {
				sharedInstance = new EDatabaseError.DatabaseErrorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EDatabaseError).TypeHandle);
			}
			/// <summary>
			/// Each overload forwards its arguments unchanged and returns the new exception typed
			/// as object; nothing is thrown here.
			/// </summary>
			public virtual object CreateInstance()                                                                { object Result = new EDatabaseError(); return Result;}
			public virtual object CreateInstance(string message)                                                  { object Result = new EDatabaseError(message); return Result;}
			public virtual object CreateInstance(string message, Exception innerException)                        { object Result = new EDatabaseError(message, innerException); return Result;}
 
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Db")]
	public partial class TFields : IDisposable
	{
		/// <summary>
		/// Metaclass for TFields; the owning dataset is required and goes straight to the TFields
		/// constructor.
		/// </summary>
		[System.CLSCompliantAttribute(false)] 
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class FieldsFactory : ClassReference
		{
			public static FieldsFactory sharedInstance;
			public FieldsFactory()                                                                     { FInstanceTypeHandle = typeof(TFields).TypeHandle; }
            static FieldsFactory() {
				sharedInstance = new TFields.FieldsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TFields).TypeHandle);
			}
			public virtual object CreateInstance(TDataSet ADataSet)                                    { object Result = new TFields(ADataSet); return Result;}
 
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Db")]
	public partial class TFieldsEnumerator
	{
		/// <summary>
		/// Metaclass for TFieldsEnumerator, built from a TFields instance; no parent metaclass is
		/// set.
		/// </summary>
		[System.CLSCompliantAttribute(false)] 
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class FieldsEnumeratorFactory : ClassReference
		{
			public static FieldsEnumeratorFactory sharedInstance;
			public FieldsEnumeratorFactory()                                                                      { FInstanceTypeHandle = typeof(TFieldsEnumerator).TypeHandle; }
            static FieldsEnumeratorFactory() {
				sharedInstance = new TFieldsEnumerator.FieldsEnumeratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TFieldsEnumerator).TypeHandle);
			}
			public virtual object CreateInstance(TFields AFields)                                                 { object Result = new TFieldsEnumerator(AFields); return Result;}
 
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Db")]
	public partial class TNamedItem : TCollectionItem
	{
		[System.CLSCompliantAttribute(false)] 
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class NamedItemFactory : TCollectionItem.CollectionItemClass
		{
			/// <summary>
			/// FieldDefFactory hides this field with its own of the same name, so code that needs
			/// TNamedItem's singleton must name this class explicitly, as FieldDefFactory's
			/// constructor does.
			/// </summary>
			public static NamedItemFactory sharedInstance;
			/// <summary>
			/// Parent link is the collection item metaclass's Instance.
			/// </summary>
			public NamedItemFactory()                                                                             { FInstanceTypeHandle = typeof(TNamedItem).TypeHandle; FClassParent = TCollectionItem.CollectionItemClass.Instance; }
            static NamedItemFactory() {
				sharedInstance = new TNamedItem.NamedItemFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TNamedItem).TypeHandle);
			}
			/// <summary>
			/// Overrides the collection item factory's method, so a base-typed call builds a
			/// TNamedItem inside the given collection.
			/// </summary>
			public override object CreateInstance(TCollection Collection)                                          { object Result = new TNamedItem(Collection); return Result;}
 
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Db")]
	public partial class TFieldDef : TNamedItem
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)] 
		public class FieldDefFactory : TNamedItem.NamedItemFactory
		{
			/// <summary>
			/// The new modifier hides the inherited sharedInstance;
			/// TNamedItem.NamedItemFactory.sharedInstance still holds the parent's singleton.
			/// </summary>
			public static new FieldDefFactory sharedInstance;
			/// <summary>
			/// The base NamedItemFactory constructor runs first and sets the handle to TNamedItem
			/// and the parent to the collection item metaclass. This body then overwrites both,
			/// giving TFieldDef with TNamedItem's factory as parent.
			/// </summary>
			public FieldDefFactory()                                                                              { FInstanceTypeHandle = typeof(TFieldDef).TypeHandle; FClassParent = TNamedItem.NamedItemFactory.sharedInstance; }
            static FieldDefFactory() {
				sharedInstance = new TFieldDef.FieldDefFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TFieldDef).TypeHandle);
			}
			/// <summary>
			/// Full form: owner list, name, data type, size, required flag and field number are
			/// passed through in that order.
			/// </summary>
			public override object CreateInstance(TFieldDefs Owner, [In] string Name, TFieldType DataType, int Size, bool Required, int FieldNo) { object Result = new TFieldDef(Owner, Name, DataType, Size, Required, FieldNo); return Result;}
			/// <summary>
			/// Collection-only form, overriding TNamedItem's factory, so base-typed callers receive
			/// a TFieldDef.
			/// </summary>
			public override object CreateInstance(TCollection Collection)                                          { object Result = new TFieldDef(Collection); return Result;}
 
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Db")]
	public partial class TDataSetDesigner : IDisposable
	{
		/// <summary>
		/// Metaclass for TDataSetDesigner, created for a given dataset; no parent link.
		/// </summary>
		[System.CLSCompliantAttribute(false)] 
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class DataSetDesignerFactory : ClassReference
		{
			public static DataSetDesignerFactory sharedInstance;
			public DataSetDesignerFactory()                                                                       { FInstanceTypeHandle = typeof(TDataSetDesigner).TypeHandle; }
            static DataSetDesignerFactory() {
				sharedInstance = new TDataSetDesigner.DataSetDesignerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDataSetDesigner).TypeHandle);
			}
			public virtual object CreateInstance(TDataSet DataSet)                                                { object Result = new TDataSetDesigner(DataSet); return Result;}
 
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Db")]
	public partial class TLookupList : TObjectList
	{
		/// <summary>
		/// Metaclass for TLookupList, chained to the object list factory.
		/// </summary>
		[System.CLSCompliantAttribute(false)] 
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class LookupListFactory : TObjectList.ObjectListFactory
		{
			public static LookupListFactory sharedInstance;
			/// <summary>
			/// The parent comes from ObjectListFactory's Instance property rather than a
			/// sharedInstance field.
			/// </summary>
			public LookupListFactory()                                                                            { FInstanceTypeHandle = typeof(TLookupList).TypeHandle; FClassParent = TObjectList.ObjectListFactory.Instance; }
            static LookupListFactory() {
				sharedInstance = new TLookupList.LookupListFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TLookupList).TypeHandle);
			}
			/// <summary>
			/// Both overrides mirror TLookupList's constructors; the bool form passes AOwnsObjects
			/// through.
			/// </summary>
			public override object CreateInstance()                                                                { object Result = new TLookupList(); return Result;}
			public override object CreateInstance(bool AOwnsObjects)                                               { object Result = new TLookupList(AOwnsObjects); return Result;}
 
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Db")]
	public partial class TLookupListEntry
	{
		/// <summary>
		/// Metaclass for TLookupListEntry, whose constructor takes a key and a value.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)] 
		[System.CLSCompliantAttribute(false)]
		public class LookupListEntryFactory : ClassReference
		{
			public static LookupListEntryFactory sharedInstance;
			public LookupListEntryFactory()                                                                       { FInstanceTypeHandle = typeof(TLookupListEntry).TypeHandle; }
            static LookupListEntryFactory() {
				sharedInstance = new TLookupListEntry.LookupListEntryFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TLookupListEntry).TypeHandle);
			}
			/// <summary>
			/// Key and value are variant-typed objects forwarded as given.
			/// </summary>
			public virtual object CreateInstance([In] [Variant] object AKey, [In] [Variant] object AValue) { object Result = new TLookupListEntry(AKey, AValue); return Result;}
 
		}
	}
}
