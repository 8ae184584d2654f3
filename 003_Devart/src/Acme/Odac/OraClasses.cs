/*
 * Holds data from change-notification events. OraChangeNotifier exposes a row id and operation
 * flags through read-only properties over internal fields. ChangeNotification2 is built from a
 * native change descriptor. Its constructor reads an event attribute through OraCall.OCIAttrGet2
 * and maps it to a ChangeNotifyEventKind. For object-change events it reads a second attribute and
 * wraps it in an OraCollection of table changes. Both classes forward Free, ClassType and the
 * class-reflection helpers to Elrevia.Delphi.TObjectHelper.
 */
using System;
using Devart.Odac;
using OraCall = Devart.Odac.Units.OraCall;

namespace Acme.Odac
{
    [Elrevia.Delphi.TUnitName("Acme.Odac.OraClasses")]
    public partial class OraChangeNotifier
	{
		/// <summary>
		/// Internal, so only code in this assembly can assign it; RowId gives callers read-only
		/// access.
		/// </summary>
		internal string FRowId;
		internal ChangeNotifyOperationFlags FOperations;
		
		/// <summary>
		/// Browsable(false) keeps the property out of design-time property grids.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
			public string RowId
		{
			get
			{
				return FRowId;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
			public ChangeNotifyOperationFlags Operations
		{
			get
			{
				return FOperations;
			}
		}
		
		/// <summary>
		/// Forwards to TObjectHelper.Free with this instance.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The static class helpers take the class reference as Self and pass it straight to the
		/// matching TObjectHelper method.
		/// </summary>
		public static string ClassName(OraChangeNotifierFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(OraChangeNotifierFactory Self, string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		public static Elrevia.Delphi.ClassReference ClassParent(OraChangeNotifierFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(OraChangeNotifierFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(OraChangeNotifierFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(OraChangeNotifierFactory Self, string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(OraChangeNotifierFactory Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this,AName);
		}
		
		public void Dispatch(ref object Message)
		{			
			Elrevia.Delphi.TObjectHelper.Dispatch(this,ref Message);
		}
	}

    [Elrevia.Delphi.TUnitName("Acme.Odac.OraClasses")]
    public partial class ChangeNotification2 : IDisposable
	{
		/// <summary>
		/// Assigned once, in the constructor, from the descriptor's event attribute.
		/// </summary>
		internal ChangeNotifyEventKind FNotifyType;
		/// <summary>
		/// Null unless the raw event value was 6 or 7.
		/// </summary>
		internal OraCollection FTableChanges;
		protected internal bool Disposed_;
		
		/// <summary>
		/// Reads attributes in a fixed order: the event kind first, then the table changes only for
		/// object-change events. Each OCIAttrGet2 call is wrapped in OraCall.Check and passes
		/// hOCIError as the error handle.
		/// </summary>
		public ChangeNotification2(IntPtr ChangeDescriptor)
		{
			int Attr = 0;
			
			OraCall.Check(OraCall.OCIAttrGet2(ChangeDescriptor, 77u, ref Attr, IntPtr.Zero, 406u, OraCall.hOCIError), IntPtr.Zero);
			// The raw value maps to a kind, for example 2 gives cneShutdown, while 6 and 7 both
			// give cneObjChange.
			switch (Attr)
			{
				case 0:
					FNotifyType = ChangeNotifyEventKind.cneNone;
					break;
				case 1:
					FNotifyType = ChangeNotifyEventKind.cneStartup;
					break;
				case 2:
					FNotifyType = ChangeNotifyEventKind.cneShutdown;
					break;
				case 3:
					FNotifyType = ChangeNotifyEventKind.cneShutdownAny;
					break;
				case 4:
					FNotifyType = ChangeNotifyEventKind.cneDropDB;
					break;
				case 5:
					FNotifyType = ChangeNotifyEventKind.cneDereg;
					break;
				case 6:
					FNotifyType = ChangeNotifyEventKind.cneObjChange;
					break;
				case 7:
					FNotifyType = ChangeNotifyEventKind.cneObjChange;
					break;
				default:
					// A value outside 0 to 7 reports an assertion failure and then sets the kind
					// to cneNone.
					Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 6075);
					FNotifyType = ChangeNotifyEventKind.cneNone;
					break;
			}
			
			int TableChanges = 0;
			// This is the same range as the two cases mapped to cneObjChange. TableChanges is
			// therefore set only when NotifyType is cneObjChange and stays null for every other
			// kind.
			if (Attr >= 6 && Attr < 8)
			{
				OraCall.Check(OraCall.OCIAttrGet2(ChangeDescriptor, 77u, ref TableChanges, IntPtr.Zero, 408u, OraCall.hOCIError), IntPtr.Zero);
				// The integer read from the descriptor is converted to an IntPtr and given to
				// OraCollection as its handle.
				FTableChanges = new OraCollection((IntPtr)TableChanges);
			}
			else
			{
				FTableChanges = null;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
			public ChangeNotifyEventKind NotifyType
		{
			get
			{
				return FNotifyType;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
			public OraCollection TableChanges
		{
			get
			{
				return FTableChanges;
			}
		}
		
		/// <summary>
		/// Uses the same forwarding to TObjectHelper as OraChangeNotifier.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		public static string ClassName(ChangeNotificationClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(ChangeNotificationClassRef Self, string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		public static Elrevia.Delphi.ClassReference ClassParent(ChangeNotificationClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(ChangeNotificationClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(ChangeNotificationClassRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(ChangeNotificationClassRef Self, string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(ChangeNotificationClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this,AName);
		}
		
		public void Dispatch(ref object Message)
		{			
			Elrevia.Delphi.TObjectHelper.Dispatch(this,ref Message);
		}
	}
}
