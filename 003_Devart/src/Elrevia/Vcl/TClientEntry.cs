/*
 * Pairs a client object with a single connect-change callback and exposes runtime class queries
 * through TObjectHelper, alongside a string alias marker type and a database error that carries
 * two integer codes. The callback is a plain field. Subscribing through the event replaces it, and
 * unsubscribing clears it only when the same handler is passed back. The accessors are marked
 * Synchronized, so they lock on the instance. The event's add and remove run under the same lock
 * and call those accessors, which is allowed because the lock can be re-entered.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TClientEntry
	{
		/// <summary>
		/// Stored as given and handed back unchanged by Client; nothing checks its type or null.
		/// </summary>
		internal object FClient;
		internal TConnectChangeEvent FEvent;
		/// <summary>
		/// Neither argument is checked, so an entry may start with a null client or callback.
		/// </summary>
		public TClientEntry([In] object AClient,
			[In] TConnectChangeEvent AEvent)
		{
			FClient = AClient;
			FEvent = AEvent;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Each class-level method takes the class reference as an explicit Self parameter and
		/// passes it unchanged to the matching TObjectHelper call.
		/// </summary>
		[TMethod(MethodKind.mkClassFunction)]
		public static string ClassName(TClientEntryClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static bool ClassNameIs(TClientEntryClassRef Self,
			[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(MethodKind.mkClassFunction)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TClientEntryClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static Type ClassInfo(TClientEntryClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static bool InheritsFrom(TClientEntryClassRef Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static MemberInfo MethodAddress(TClientEntryClassRef Self,
			[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static string MethodName(TClientEntryClassRef Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		[System.ComponentModel.Browsable(false)]
		public object Client
		{
			get
			{
				object Result = FClient;
				return Result;
			}
			set
			{
				FClient = value;
			}
		}
		/// <summary>
		/// Synchronized on an instance method takes the lock on this object, so reads and writes of
		/// FEvent from different threads are serialized.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TConnectChangeEvent get_ConnectChangeEvent()
		{
			TConnectChangeEvent Result = default(TConnectChangeEvent);
			Result = FEvent;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_ConnectChangeEvent(TConnectChangeEvent Value)
		{
			FEvent = Value;
		}
		/// <summary>
		/// Holds one handler, not a chain: a second add overwrites the first. Remove clears the
		/// field only when the given handler equals the stored one; any other value leaves it
		/// untouched.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TConnectChangeEvent ConnectChangeEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_ConnectChangeEvent(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_ConnectChangeEvent() == value)
				{
					set_ConnectChangeEvent(null);
				}
			}
		}
	}
	/// <summary>
	/// Marker type for a string alias; GetImplType reports string as the underlying type.
	/// </summary>
	[TAlias(typeof(string))]
	public class TIBFileName: TUniqueTypeModifier
	{
		public static Type GetImplType()
		{
			Type Result = default(Type);
			Result = typeof(string);
			return Result;
		}
	}

	[TUnitName("Elrevia.Vcl.IB")]
	public class EIBError: EDatabaseError
	{
		internal int FSQLCode;
		internal int FIBErrorCode;
		/// <summary>
		/// This constructor sets only the SQL code, so IBErrorCode reads as 0 for errors built this
		/// way.
		/// </summary>
		public EIBError(int ASQLCode,
			string Msg): base(Msg)
		{
			FSQLCode = ASQLCode;
		}
		public EIBError(int ASQLCode, int AIBErrorCode,
			string Msg): base(Msg)
		{
			FSQLCode = ASQLCode;
			FIBErrorCode = AIBErrorCode;
		}
		/// <summary>
		/// The message-only and parameterless constructors leave both codes at 0.
		/// </summary>
		public EIBError() { }
		public EIBError(string message): base(message) { }
		public EIBError(string message, Exception innerException): base(message, innerException) { }
		/// <summary>
		/// Read-only: the codes can be set only through the constructors above.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int SQLCode
		{
			get
			{
				int Result = default(int);
				Result = FSQLCode;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int IBErrorCode
		{
			get
			{
				int Result = default(int);
				Result = FIBErrorCode;
				return Result;
			}
		}
	}
}
