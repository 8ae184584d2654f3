/*
 * Oracle alerter component built on the generic DA alerter: it adds time-out, interval, event-type
 * and self-event settings, plus pipe-style message calls and single-handler OnEvent and OnTimeOut
 * events. Each setting is kept in a field, and changing one first stops the alerter and then
 * pushes the new value to the internal alerter if that object already exists. The internal alerter
 * comes from a shared OCI registry factory, and the base class calls back into DoOnEvent. The
 * nested factory and the static constructors make sure the unit type, the factory and the
 * component class are initialized together.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraAlerter")]
	public partial class TOraAlerter : Devart.Dac.TDAAlerter
	{
		/// <summary>
		/// The `as` cast gives null when no connection is assigned or when the connection is not a
		/// TOraSession, so callers must handle null.
		/// </summary>
		internal TOraSession GetSession()
		{
			global::Devart.Odac.TOraSession result = (object)base.Connection as global::Devart.Odac.TOraSession;
			return result;
		}
		internal void SetSession(global::Devart.Odac.TOraSession Value)
		{
			base.Connection = Value;
		}
		/// <summary>
		/// A changed value calls Stop first, so no listening carries on with the old setting;
		/// writing the current value again does nothing and does not stop the alerter. If no
		/// internal alerter exists yet, only the field holds the value.
		/// </summary>
		internal void SetTimeOut(int Value)
		{
			if (Value != FTimeOut)
			{
				Stop();
				FTimeOut = Value;
				if (FIAlerter != null)
				{
					FIAlerter.SetProp(1061, Value);
				}
			}
		}
		/// <summary>
		/// Follows the same stop-then-store-then-forward order as SetTimeOut, for the polling
		/// interval.
		/// </summary>
		internal void SetInterval(int Value)
		{
			if (Value != FInterval)
			{
				Stop();
				FInterval = Value;
				if (FIAlerter != null)
				{
					FIAlerter.SetProp(1062, Value);
				}
			}
		}
		/// <summary>
		/// Follows the same stop-then-store-then-forward order as SetTimeOut, for the event type.
		/// </summary>
		internal void SetEventType(TEventType Value)
		{
			if (Value != FEventType)
			{
				Stop();
				FEventType = Value;
				if (FIAlerter != null)
				{
					FIAlerter.SetProp(1063, Value);
				}
			}
		}
		/// <summary>
		/// Follows the same stop-then-store-then-forward order as SetTimeOut, for the self-events
		/// flag.
		/// </summary>
		internal void SetSelfEvents(bool Value)
		{
			if (Value != FSelfEvents)
			{
				Stop();
				FSelfEvents = Value;
				if (FIAlerter != null)
				{
					FIAlerter.SetProp(1064, Value);
				}
			}
		}
		/// <summary>
		/// Every TOraAlerter receives the same shared registry object, which the base class uses to
		/// build its internal alerter.
		/// </summary>
		protected internal override global::Devart.Dac.TCRAlerter.AlerterFactory GetInternalAlerterClass()
		{
			global::Devart.Dac.TCRAlerter.AlerterFactory result = global::OciAlerter.AlerterRegistry.sharedInstance;
			return result;
		}
		/// <summary>
		/// Only the one stored handler is called; if none is assigned, the event is dropped without
		/// error.
		/// </summary>
		protected internal override void DoOnEvent([In()] string EventName, [In()] string Message)
		{
			if (FOnEvent != null)
			{
				FOnEvent(this, EventName, Message);
			}
		}
		/// <summary>
		/// Continue is passed by reference so the handler can change the caller's flag; with no
		/// handler the flag keeps whatever value the caller set.
		/// </summary>
		protected internal void DoOnTimeOut(ref bool Continue)
		{
			if (FOnTimeOut != null)
			{
				FOnTimeOut(this, ref Continue);
			}
		}
		protected internal bool SelfEvents
		{
			get
			{
				bool result = FSelfEvents;
				return result;
			}
			set
			{
				SetSelfEvents(value);
			}
		}
		/// <summary>
		/// The defaults are assigned straight to the fields rather than through the setters, so
		/// construction never calls Stop or SetProp; FSelfEvents keeps its field default.
		/// </summary>
		public TOraAlerter(global::System.ComponentModel.Component Owner) : base(Owner)
		{
			FTimeOut = 0;
			FInterval = 0;
			FEventType = TEventType.etAlert;
		}
		/// <summary>
		/// The Disposed_ flag turns a second Dispose call into a no-op.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Writes the next unpacked item into Item and returns VarIsNull of it, so the return value
		/// reports whether that item came back null.
		/// </summary>
		[return: global::Elrevia.Vcl.Variant()]
		public object UnpackMessage([Elrevia.Vcl.Variant()] ref object Item)
		{
			Item = UnpackMessage();
			object result = global::Elrevia.Vcl.Units.Variants.VarIsNull(Item);
			return result;
		}
		/// <summary>
		/// PackMessage receives the item unchanged.
		/// </summary>
		public void PutMessage([Elrevia.Vcl.Variant()] object Item)
		{
			PackMessage(Item);
		}
		[return: global::Elrevia.Vcl.Variant()]
		public object GetMessage()
		{
			object result = UnpackMessage();
			return result;
		}
		/// <summary>
		/// Same as UnpackMessage(ref Item): Item receives the value, and the result is the null
		/// test.
		/// </summary>
		[return: global::Elrevia.Vcl.Variant()]
		public object GetMessage([Elrevia.Vcl.Variant()] ref object Item)
		{
			object result = UnpackMessage(ref Item);
			return result;
		}
		public global::Devart.Odac.MessageKind NextMessageType()
		{
			global::Devart.Odac.MessageKind result = NextItemType();
			return result;
		}
		/// <summary>
		/// The name, empty by default, is passed unchanged to SendPipeMessage.
		/// </summary>
		public void SendMessage([DefaultParameterValue("")] string Name)
		{
			SendPipeMessage(Name);
		}
		/// <summary>
		/// These properties only re-expose base members with designer attributes; the values
		/// themselves live in the base class.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public string Events
		{
			get
			{
				string result = base.Events;
				return result;
			}
			[param: In()]
			set
			{
				base.Events = value;
			}
		}
		[global::System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoCommit
		{
			get
			{
				bool result = base.AutoCommit;
				return result;
			}
			set
			{
				base.AutoCommit = value;
			}
		}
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
		[global::System.ComponentModel.DefaultValueAttribute((short)0)]
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoRegister
		{
			get
			{
				bool result = base.AutoRegister;
				return result;
			}
			set
			{
				base.AutoRegister = value;
			}
		}
		/// <summary>
		/// Synchronized accessors lock on this instance, so get, set, add and remove for OnError do
		/// not interleave across threads.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Devart.Dac.TAlerterErrorEvent get_OnError()
		{
			global::Devart.Dac.TAlerterErrorEvent result = base.get_OnError();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnError(global::Devart.Dac.TAlerterErrorEvent Value)
		{
			base.set_OnError(Value);
		}
		public event global::Devart.Dac.TAlerterErrorEvent OnError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnError += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnError -= value;
			}
		}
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
		[global::System.ComponentModel.BrowsableAttribute(true)]
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		public int TimeOut
		{
			get
			{
				int result = FTimeOut;
				return result;
			}
			set
			{
				SetTimeOut(value);
			}
		}
		[global::System.ComponentModel.BrowsableAttribute(true)]
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		public int Interval
		{
			get
			{
				int result = FInterval;
				return result;
			}
			set
			{
				SetInterval(value);
			}
		}
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public global::Devart.Odac.TEventType EventType
		{
			get
			{
				global::Devart.Odac.TEventType result = FEventType;
				return result;
			}
			set
			{
				SetEventType(value);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Devart.Odac.TOnEventEvent get_OnEvent()
		{
			global::Devart.Odac.TOnEventEvent result = FOnEvent;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEvent(global::Devart.Odac.TOnEventEvent Value)
		{
			FOnEvent = Value;
		}
		/// <summary>
		/// Adding a handler replaces the stored one rather than combining with it. Removing clears
		/// the slot only when the given handler is the stored one by reference.
		/// </summary>
		public event global::Devart.Odac.TOnEventEvent OnEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnEvent(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)this.get_OnEvent() == (object)value)
				{
					this.set_OnEvent(null);
				}
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Devart.Odac.TOnTimeOutEvent get_OnTimeOut()
		{
			global::Devart.Odac.TOnTimeOutEvent result = FOnTimeOut;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnTimeOut(global::Devart.Odac.TOnTimeOutEvent Value)
		{
			FOnTimeOut = Value;
		}
		/// <summary>
		/// Same single-slot rule as OnEvent: add overwrites, and remove clears only on a reference
		/// match.
		/// </summary>
		public event global::Devart.Odac.TOnTimeOutEvent OnTimeOut
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnTimeOut(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)this.get_OnTimeOut() == (object)value)
				{
					this.set_OnTimeOut(null);
				}
			}
		}
		/// <summary>
		/// Forces the OraAlerter unit's class constructor to run before this type is used.
		/// </summary>
		static TOraAlerter()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraAlerter).TypeHandle);
		}
		[global::System.CLSCompliant(false)]
		[global::System.Runtime.InteropServices.ComVisible(false)]
		public partial class AlerterFactory : global::Devart.Dac.TDAAlerter.AlerterClass
		{
			/// <summary>
			/// Hides the base factory's sharedInstance, so code that reaches the factory through
			/// this type gets the Oracle factory.
			/// </summary>
			public static new AlerterFactory sharedInstance;
			public static AlerterFactory Prototype => sharedInstance;
			/// <summary>
			/// Records the component type this factory builds and links it to the base alerter
			/// factory as its parent.
			/// </summary>
			public AlerterFactory()
			{
				this.FInstanceTypeHandle = typeof(global::Devart.Odac.TOraAlerter).TypeHandle;
				this.FClassParent = global::Devart.Dac.TDAAlerter.AlerterClass.sharedInstance;
			}
			/// <summary>
			/// The shared instance is created before TOraAlerter's class constructor is triggered,
			/// and that constructor in turn runs the unit's constructor.
			/// </summary>
			static AlerterFactory()
			{
				global::Devart.Odac.TOraAlerter.AlerterFactory.sharedInstance = new global::Devart.Odac.TOraAlerter.AlerterFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.TOraAlerter).TypeHandle);
			}
			/// <summary>
			/// Builds a new TOraAlerter for the given owner and returns it as object for the base
			/// factory contract.
			/// </summary>
			public override object CreateInstance(global::System.ComponentModel.Component Owner)
			{
				object result = new global::Devart.Odac.TOraAlerter(Owner);
				return result;
			}
		}
	}
}
