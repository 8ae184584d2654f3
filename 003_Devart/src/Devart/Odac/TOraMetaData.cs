/*
 * Metadata dataset component tied to an Oracle session: every property and event passes straight
 * through to TDAMetaData and is re-declared with designer attributes. The Session property reads
 * and writes the base Connection typed as TOraSession. A nested factory builds instances and is
 * linked to the base metadata factory. Static constructors make sure the Ora unit, the factory and
 * the component class are initialized together.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.Ora")]
	public class TOraMetaData : Devart.Dac.TDAMetaData
	{
		/// <summary>
		/// The `as` cast yields null when the connection is unset or is not a TOraSession.
		/// </summary>
		internal TOraSession GetSession()
		{
			global::Devart.Odac.TOraSession result = (object)base.Connection as global::Devart.Odac.TOraSession;
			return result;
		}
		/// <summary>
		/// The value is stored with no type or null check, so assigning null detaches the component
		/// from its connection.
		/// </summary>
		internal void SetSession(global::Devart.Odac.TOraSession Value)
		{
			base.Connection = Value;
		}
		/// <summary>
		/// Opening and closing are handled entirely by the base dataset; this only re-exposes the
		/// flag to designers.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute((short)0)]
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public bool Active
		{
			get
			{
				bool result = base.Active;
				return result;
			}
			set
			{
				base.Active = value;
			}
		}
		/// <summary>
		/// Filtering works only through the base: Filtered switches it on, and Filter and
		/// FilterOptions describe it.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute((short)0)]
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public bool Filtered
		{
			get
			{
				bool result = base.Filtered;
				return result;
			}
			set
			{
				base.Filtered = value;
			}
		}
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public string Filter
		{
			get
			{
				string result = base.Filter;
				return result;
			}
			[param: In()]
			set
			{
				base.Filter = value;
			}
		}
		[global::System.ComponentModel.DefaultValueAttribute((short)0)]
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public global::Elrevia.Vcl.TFilterOptions FilterOptions
		{
			get
			{
				global::Elrevia.Vcl.TFilterOptions result = base.FilterOptions;
				return result;
			}
			set
			{
				base.FilterOptions = value;
			}
		}
		/// <summary>
		/// The string is passed to the base unchanged, and the base decides how it orders the rows.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public string IndexFieldNames
		{
			get
			{
				string result = base.IndexFieldNames;
				return result;
			}
			set
			{
				base.IndexFieldNames = value;
			}
		}
		/// <summary>
		/// Every event accessor below is Synchronized and locks on this instance; get and set call
		/// the base accessors directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeOpen()
		{
			global::Elrevia.Vcl.TDataSetNotifyEvent result = base.get_BeforeOpen();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeOpen(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_BeforeOpen(Value);
		}
		/// <summary>
		/// Add and remove use += and -= on the base event, so handling of several handlers is
		/// whatever that base event provides.
		/// </summary>
		public event global::Elrevia.Vcl.TDataSetNotifyEvent BeforeOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeOpen += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeOpen -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterOpen()
		{
			global::Elrevia.Vcl.TDataSetNotifyEvent result = base.get_AfterOpen();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterOpen(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_AfterOpen(Value);
		}
		public event global::Elrevia.Vcl.TDataSetNotifyEvent AfterOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.AfterOpen += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterOpen -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeClose()
		{
			global::Elrevia.Vcl.TDataSetNotifyEvent result = base.get_BeforeClose();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeClose(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_BeforeClose(Value);
		}
		public event global::Elrevia.Vcl.TDataSetNotifyEvent BeforeClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeClose += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeClose -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterClose()
		{
			global::Elrevia.Vcl.TDataSetNotifyEvent result = base.get_AfterClose();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterClose(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_AfterClose(Value);
		}
		public event global::Elrevia.Vcl.TDataSetNotifyEvent AfterClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.AfterClose += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterClose -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeScroll()
		{
			global::Elrevia.Vcl.TDataSetNotifyEvent result = base.get_BeforeScroll();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeScroll(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_BeforeScroll(Value);
		}
		public event global::Elrevia.Vcl.TDataSetNotifyEvent BeforeScroll
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeScroll += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeScroll -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterScroll()
		{
			global::Elrevia.Vcl.TDataSetNotifyEvent result = base.get_AfterScroll();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterScroll(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_AfterScroll(Value);
		}
		public event global::Elrevia.Vcl.TDataSetNotifyEvent AfterScroll
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.AfterScroll += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterScroll -= value;
			}
		}
		/// <summary>
		/// Same forwarding pattern as the open, close and scroll events, for the per-record filter
		/// callback.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TFilterRecordEvent get_OnFilterRecord()
		{
			global::Elrevia.Vcl.TFilterRecordEvent result = base.get_OnFilterRecord();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFilterRecord([In()] global::Elrevia.Vcl.TFilterRecordEvent Value)
		{
			base.set_OnFilterRecord(Value);
		}
		public event global::Elrevia.Vcl.TFilterRecordEvent OnFilterRecord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnFilterRecord += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnFilterRecord -= value;
			}
		}
		/// <summary>
		/// Selects which kind of metadata the base component retrieves; Restrictions then narrows
		/// that result.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public string MetaDataKind
		{
			get
			{
				string result = base.MetaDataKind;
				return result;
			}
			[param: In()]
			set
			{
				base.MetaDataKind = value;
			}
		}
		/// <summary>
		/// The TStrings object is handed to the base as given; this wrapper neither copies nor
		/// checks it.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public global::Elrevia.Vcl.TStrings Restrictions
		{
			get
			{
				global::Elrevia.Vcl.TStrings result = base.Restrictions;
				return result;
			}
			set
			{
				base.Restrictions = value;
			}
		}
		/// <summary>
		/// Reads and writes go through GetSession and SetSession, so the property reflects the
		/// current base Connection.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public global::Devart.Odac.TOraSession Session
		{
			get
			{
				global::Devart.Odac.TOraSession result = GetSession();
				return result;
			}
			set
			{
				SetSession(value);
			}
		}
		/// <summary>
		/// Forces the Ora unit's class constructor to run before this type is used.
		/// </summary>
		static TOraMetaData()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.Ora).TypeHandle);
		}
		/// <summary>
		/// Adds no state of its own; all initialization happens in TDAMetaData.
		/// </summary>
		public TOraMetaData(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[global::System.CLSCompliant(false)]
		[global::System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaDataFactory : global::Devart.Dac.TDAMetaData.MetaDataClass
		{
			/// <summary>
			/// Hides the base sharedInstance, so code that reaches the factory through this type
			/// gets the Oracle metadata factory.
			/// </summary>
			public static new MetaDataFactory sharedInstance;
			public MetaDataFactory()
			{
				// Records the component type this factory builds and chains it to the base
				// metadata factory as its parent.
				this.FInstanceTypeHandle = typeof(global::Devart.Odac.TOraMetaData).TypeHandle;
				this.FClassParent = global::Devart.Dac.TDAMetaData.MetaDataClass.sharedInstance;
			}
			/// <summary>
			/// The shared instance is created first, and then TOraMetaData's class constructor is
			/// triggered, which runs the unit's constructor.
			/// </summary>
			static MetaDataFactory()
			{
				global::Devart.Odac.TOraMetaData.MetaDataFactory.sharedInstance = new global::Devart.Odac.TOraMetaData.MetaDataFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.TOraMetaData).TypeHandle);
			}
			/// <summary>
			/// Builds a new TOraMetaData for the given owner and returns it as object, as the base
			/// factory expects.
			/// </summary>
			public override object CreateInstance(global::System.ComponentModel.Component AOwner)
			{
				object result = new global::Devart.Odac.TOraMetaData(AOwner);
				return result;
			}
		}
	}
}
