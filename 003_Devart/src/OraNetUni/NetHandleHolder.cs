/*
 * Collects identity details of the local machine and process once, during construction, and
 * exposes them through read-only properties backed by cache fields. The constructor fills the
 * computer name first, then the group-qualified domain name, the user name, a process:thread key
 * and the executable's file name. Nothing refreshes these values later. Every value comes from a
 * Windows call, and Netapi32.dll is loaded on demand into a handle that the OraNetUni unit shares.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace OraNetUni
{
	internal partial class NetHandleHolder
	{
		
		/// <summary>
		/// The properties below only return their cache fields and never query Windows again.
		/// </summary>
		[Browsable(false)]
		public AnsiString ComputerName
		{
			get
			{
				AnsiString Result;
				Result = ComputerNameCache; return Result;
			}
		}
		
		[Browsable(false)]
		public AnsiString DomainName
		{
			get
			{
				AnsiString Result;
				Result = DomainNameCache; return Result;
			}
		}
		
		[Browsable(false)]
		public AnsiString UserName
		{
			get
			{
				AnsiString Result;
				Result = UserNameCache; return Result;
			}
		}
		
		[Browsable(false)]
		public AnsiString ProcessThreadKey
		{
			get
			{
				AnsiString Result;
				Result = ProcessThreadKeyCache; return Result;
			}
		}
		
		[Browsable(false)]
		public AnsiString ModuleFileName
		{
			get
			{
				AnsiString Result;
				Result = ModuleFileNameCache; return Result;
			}
		}
		
		internal AnsiString ComputerNameCache;
		internal AnsiString DomainNameCache;
		internal AnsiString UserNameCache;
		internal AnsiString ProcessThreadKeyCache;
		internal AnsiString ModuleFileNameCache;
		
		/// <summary>
		/// Asks Windows for the computer name into a 255-character buffer. If the call returns
		/// zero, the result keeps null data; otherwise it holds the name converted to an
		/// AnsiString.
		/// </summary>
		internal AnsiString ReadComputerName()
		{
			AnsiString Result = default(AnsiString);
			StringBuilder szBuff;
			uint MaxBuff;
			Result.Data = null;
			szBuff = new StringBuilder(255);
			{
			  MaxBuff = (uint) szBuff.Capacity;
			  if (Windows.GetComputerName(szBuff, ref MaxBuff) != (LongBool) 0)
			  {
			    Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(szBuff.ToString());
			  }
			}
			return Result;
		}
		
		/// <summary>
		/// Builds "group\computer": when NetWkstaGetInfo at level 100 succeeds, a group of
		/// WORKGROUP and a computer named HOST1 give WORKGROUP\HOST1. A non-zero status returns
		/// only the computer name and leaves DomainNameCache untouched. If the library handle stays
		/// zero, the group part is skipped and only the computer name is appended.
		/// </summary>
		internal AnsiString ReadDomainName()
		{
			AnsiString Result = default(AnsiString);
			IntPtr Data = IntPtr.Zero;
			// Loads the shared handle only while it is zero, so a failed load is tried again on
			// the next call.
			if (OraNetUni.Units.OraNetUni.hNetapi32Lib == 0)
			{
			  OraNetUni.Units.OraNetUni.hNetapi32Lib = Windows.LoadLibraryEx("Netapi32.dll", 0, 8);
			}
			if (OraNetUni.Units.OraNetUni.hNetapi32Lib != 0)
			{
			  if (OraNetUni.Units.OraNetUni.NetWkstaGetInfo(IntPtr.Zero, 100, ref Data) != 0)
			  {
			    return this.ReadComputerName();
			  }
			  // Reads the work-group name pointer, the third field of the returned structure.
			  Data = Marshal.ReadIntPtr(Data, 2 * IntPtr.Size);
			  Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringUni(Data) + "\\");
			}
			Result.Data = Elrevia.Delphi.Units.System.AnsiConcat(Result.Data, this.ReadComputerName().Data);
			// Stores the result here as well; the constructor then assigns the same value again.
			this.DomainNameCache = Result;
			return Result;
		}
		
		public NetHandleHolder()
		{
			StringBuilder s = new StringBuilder(255);
			// ComputerNameCache is filled before ReadDomainName, which calls ReadComputerName
			// again by itself.
			this.ComputerNameCache = this.ReadComputerName();
			this.DomainNameCache = this.ReadDomainName();
			{
			  long Win32PID;
			  long Win32TID;
			  uint MaxBuf = (uint) s.Capacity;
			  Windows.GetUserName(s, ref MaxBuf);
			  this.UserNameCache.Data = Elrevia.Delphi.Units.System.StringToAnsi(s.ToString());
			  Win32PID = Windows.GetCurrentProcessId();
			  string sPID = Convert.ToString(Win32PID);
			  Win32TID = Windows.GetCurrentThreadId();
			  string sTID = Convert.ToString(Win32TID);
			  // Process and thread ids joined by a colon, e.g. process 4120 and thread 7 give
			  // "4120:7".
			  this.ProcessThreadKeyCache.Data = Elrevia.Delphi.Units.System.StringToAnsi(sPID + ":" + sTID);
			  // GetUserName changed MaxBuf to the length it used, so it is reset to the full
			  // capacity before the buffer is reused.
			  MaxBuf = (uint) s.Capacity;
			  // Module handle 0 asks for the running executable's path; only the file-name part is
			  // kept.
			  Windows.GetModuleFileName(0, s, MaxBuf);
			  string fn = s.ToString();
			  string sEXE = Path.GetFileName(fn);
			  this.ModuleFileNameCache.Data = Elrevia.Delphi.Units.System.StringToAnsi(sEXE);
			  // Both parentheses become "?", so My(1).exe is stored as My?1?.exe.
			  this.ModuleFileNameCache.Data = Elrevia.Delphi.Units.System.StringToAnsi(SysUtils.StringReplace(Elrevia.Delphi.Units.System.AnsiToString(this.ModuleFileNameCache.Data), "(", "?", TReplaceFlags.rfReplaceAll));
			  this.ModuleFileNameCache.Data = Elrevia.Delphi.Units.System.StringToAnsi(SysUtils.StringReplace(Elrevia.Delphi.Units.System.AnsiToString(this.ModuleFileNameCache.Data), ")", "?", TReplaceFlags.rfReplaceAll));
			}
		}
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(NetHandleHolderFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(NetHandleHolderFactory Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(NetHandleHolderFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(NetHandleHolderFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(NetHandleHolderFactory Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(NetHandleHolderFactory Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(NetHandleHolderFactory Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
