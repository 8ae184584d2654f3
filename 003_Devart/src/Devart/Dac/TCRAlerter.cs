// File: Devart/Dac/TCRAlerter.cs
using System;
using System.ComponentModel;
using Elrevia.Delphi;
namespace Devart.Dac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
	public abstract partial class TCRAlerter : System.IDisposable
	{
		/// <summary>
		/// The connection and transaction the alerter is bound to. Public code changes them only
		/// through the virtual setters, so a subclass can override SetConnection or SetTransaction
		/// to react to a change.
		/// </summary>
		protected internal TCRConnection FConnection;
		protected internal TCRTransaction FTransaction;
		/// <summary>
		/// The constructor creates this list and Dispose frees it. The EventNames property returns
		/// this same instance and has no setter, so callers edit the list in place.
		/// </summary>
		protected internal Elrevia.Vcl.TStrings FEventNames;
		/// <summary>
		/// IsActive reads this flag. Nothing in this class sets it, so subclasses must keep it in
		/// step with Start and Stop.
		/// </summary>
		protected internal bool FActive;
		protected internal TCRAlerterEventCallback FOnEvent;
		protected internal TCRAlerterErrorCallback FOnError;
		/// <summary>
		/// Dispose sets this flag so that a second call does not free the event-name list again.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Sending, starting and stopping are left to subclasses. The dummy alerter, for example,
		/// throws from all three.
		/// </summary>
		public abstract void SendEvent([System.Runtime.InteropServices.InAttribute()] string EventName, [System.Runtime.InteropServices.InAttribute()] string Message);
		public abstract void Start();
		public abstract void Stop();
		/// <summary>
		/// The Connection getter reads FConnection directly. An override that skips this assignment
		/// leaves the getter returning the old value.
		/// </summary>
		protected internal virtual void SetConnection(TCRConnection Value)
		{
			FConnection = Value;
		}

		protected internal virtual void SetTransaction(TCRTransaction Value)
		{
			FTransaction = Value;
		}
		public TCRAlerter()
		{
			FEventNames = new Elrevia.Vcl.TStringList();
		}
		/// <summary>
		/// The flag check makes repeated calls harmless. Only the event-name list is released here.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FEventNames.Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Only property number 5 is accepted: it returns true without storing Value. Any other
		/// number is passed to Assert as text and yields false. Example: SetProp(5, x) returns
		/// true, and SetProp(7, x) returns false.
		/// </summary>
		public virtual bool SetProp(int Prop, [System.Runtime.InteropServices.InAttribute()][Elrevia.Vcl.Variant] object Value)
		{
			bool _result = true;
			if (Prop != 5)
			{
				Elrevia.Delphi.Units.System.Assert(Elrevia.Vcl.Units.SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 4594);
				_result = false;
			}
			return _result;
		}
		/// <summary>
		/// No property is known here. Every call passes Prop to Assert, leaves Value untouched and
		/// returns false. Subclasses can override this to answer their own numbers.
		/// </summary>
		public virtual bool GetProp(int Prop, [Elrevia.Vcl.Variant()] ref object Value)
		{
			Elrevia.Delphi.Units.System.Assert(Elrevia.Vcl.Units.SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 4601);
			bool _result = false;
			return _result;
		}
		public virtual bool IsActive()
		{
			bool _result = FActive;
			return _result;
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public TCRConnection Connection
		{
			get
			{
				TCRConnection _result = FConnection;
				return _result;
			}
			set
			{
				SetConnection(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public TCRTransaction Transaction
		{
			get
			{
				TCRTransaction _result = FTransaction;
				return _result;
			}
			set
			{
				SetTransaction(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Vcl.TStrings EventNames
		{
			get
			{
				Elrevia.Vcl.TStrings _result = FEventNames;
				return _result;
			}
		}
		/// <summary>
		/// Synchronized locks on this instance, so this getter, the setter and the event accessors
		/// are serialized against each other.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCRAlerterEventCallback get_OnEvent()
		{
			TCRAlerterEventCallback _result = FOnEvent;
			return _result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEvent(TCRAlerterEventCallback Value)
		{
			FOnEvent = Value;
		}

		/// <summary>
		/// Only one handler is held. Add replaces whatever was there instead of combining
		/// delegates. Remove clears the slot only when given the very same delegate instance, and
		/// removing any other delegate does nothing.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TCRAlerterEventCallback OnEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnEvent(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (System.Object.ReferenceEquals(get_OnEvent(), value))
					set_OnEvent(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCRAlerterErrorCallback get_OnError()
		{
			TCRAlerterErrorCallback _result = FOnError;
			return _result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnError(TCRAlerterErrorCallback Value)
		{
			FOnError = Value;
		}

		/// <summary>
		/// OnError follows the same single-handler rule as OnEvent: a second add overwrites the
		/// first, and remove clears the slot only for the same instance.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TCRAlerterErrorCallback OnError
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnError(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (System.Object.ReferenceEquals(get_OnError(), value))
					set_OnError(null);
			}
		}
		/// <summary>
		/// Free and the instance helpers below forward to TObjectHelper, with this alerter as the
		/// receiver.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// The class-level helpers are static and take the AlerterFactory type as Self, so they can
		/// be called without an alerter instance.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(AlerterFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(AlerterFactory Self, [System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(AlerterFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(AlerterFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(AlerterFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(AlerterFactory Self, [System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(AlerterFactory Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// This forces the CRAccess unit type's static constructor to run before TCRAlerter is
		/// first used.
		/// </summary>
		static TCRAlerter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
		}
	}
}
