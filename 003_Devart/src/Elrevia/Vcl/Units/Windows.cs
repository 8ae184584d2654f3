/*
 * Declares Win32 calls from advapi32, kernel32, version, gdi32 and user32 under their Windows
 * names and signatures, with handles carried as int or uint and tagged by marker attributes from
 * Elrevia.Vcl. Most members are bare imports that go straight to the native library with no
 * platform check. A smaller set routes through an internal wrapper: off Windows the wrapper
 * returns a zero value, leaves the call undone, or, for the volume serial, asks libc's statvfs.
 * Several pairs must be called in order by the caller, such as load and free, get and release a
 * device context, initialize, enter, leave and delete a critical section, and size then fill a
 * version block. The static constructor runs the class constructors of Elrevia.Delphi.Units.System
 * and Types before any member here is first used.
 */
using System;
namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// This class holds native imports, a few helpers and managed bodies for the calls that run
	/// off Windows too (string comparison, file copy and attributes, locale, ticks, sleep). Every
	/// Windows import sets SetLastError so GetLastError can report the cause of a failure, and
	/// carries SuppressUnmanagedCodeSecurity, which skips the runtime's unmanaged-code permission
	/// check on every call.
	/// </summary>
	internal sealed partial class Windows
	{
		/// <summary>The imports named ...W32 are called only on Windows; elsewhere their wrappers do without them.</summary>
		private static readonly bool IsWin32 = global::System.Environment.OSVersion.Platform == global::System.PlatformID.Win32NT;
		/// <summary>
		/// Each private field pairs an alias name with the managed type that stands for it, so
		/// several names can map to one type. BOOL maps to LongBool, which is why the boolean
		/// imports below return LongBool. TPoint, tagPoint, _POINTL and TPointL all map to
		/// Elrevia.Vcl.TPoint, and the callback and procedure aliases map to IntPtr.
		/// </summary>
		private sealed class TypeAliases
		{
			private Elrevia.Delphi.LongBool BOOL;
			private System.IntPtr PSID;
			private System.IntPtr PSECURITY_DESCRIPTOR;
			private Elrevia.Vcl._SID_AND_ATTRIBUTES TSIDAndAttributes;
			private Elrevia.Vcl._SID_AND_ATTRIBUTES SID_AND_ATTRIBUTES;
			private Elrevia.Vcl._RTL_CRITICAL_SECTION TRTLCriticalSection;
			private Elrevia.Vcl._RTL_CRITICAL_SECTION RTL_CRITICAL_SECTION;
			/// <summary>
			/// FARPROC, TFarProc and PROC_22 are plain IntPtr, the same type GetProcAddress returns
			/// here.
			/// </summary>
			private System.IntPtr FARPROC;
			private System.IntPtr TFarProc;
			private System.IntPtr PROC_22;
			private Elrevia.Vcl.TPoint TPoint;
			private Elrevia.Vcl.TRect TRect;
			private Elrevia.Vcl.TSize TSize;
			private Elrevia.Vcl.TPoint tagPoint;
			private Elrevia.Vcl.TPoint _POINTL;
			private Elrevia.Vcl.TPoint TPointL;
			private Elrevia.Vcl.TSize tagSIZE;
			private Elrevia.Vcl.TSize SIZE;
			private Elrevia.Vcl._FILETIME TFileTime;
			private Elrevia.Vcl._FILETIME FILETIME;
			private Elrevia.Vcl._TIME_ZONE_INFORMATION TTimeZoneInformation;
			private Elrevia.Vcl._TIME_ZONE_INFORMATION TIME_ZONE_INFORMATION;
			/// <summary>
			/// The resource enumeration callback aliases are untyped IntPtr, not delegate types
			/// like the TFN... callbacks used by the imports below.
			/// </summary>
			private System.IntPtr ENUMRESTYPEPROC;
			private System.IntPtr ENUMRESNAMEPROC;
			private System.IntPtr ENUMRESLANGPROC;
			private Elrevia.Vcl._OSVERSIONINFO TOSVersionInfo;
			private Elrevia.Vcl._OSVERSIONINFO OSVERSIONINFO;
			private System.IntPtr TWinTrustSubject;
			private Elrevia.Vcl.tagCHARSETINFO TCharsetInfo;
			private Elrevia.Vcl.tagCHARSETINFO CHARSETINFO;
			private Elrevia.Vcl.tagCWPSTRUCT TCWPStruct;
			private Elrevia.Vcl.tagCWPSTRUCT CWPSTRUCT;
			private Elrevia.Vcl.tagWNDCLASS TWndClass;
			private Elrevia.Vcl.tagWNDCLASS WNDCLASS;
			private Elrevia.Vcl.tagMSG TMsg;
			private Elrevia.Vcl.tagMSG MSG;
			private Elrevia.Vcl.tagDRAWITEMSTRUCT TDrawItemStruct;
			private Elrevia.Vcl.tagDRAWITEMSTRUCT DRAWITEMSTRUCT;
			private System.IntPtr HDEVNOTIFY;
		}
		/// <summary>
		/// On entry nSize holds the capacity of lpBuffer in characters. On success it holds the
		/// number of characters copied, including the terminating null.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetUserName", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool GetUserName(System.Text.StringBuilder lpBuffer, ref uint nSize);
		/// <summary>
		/// The result is the error code itself, 0 on success. A failure shows up in the return
		/// value rather than in GetLastError. It closes a key opened with RegOpenKeyEx.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RegCloseKey", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int RegCloseKey([Elrevia.Vcl.HKEY] uint hKey);
		/// <summary>
		/// samDesired is the access mask wanted on the subkey. phkResult receives a key handle only
		/// when the result is 0, and that handle must later go to RegCloseKey.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegOpenKeyEx", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int RegOpenKeyEx([Elrevia.Vcl.HKEY] uint hKey, string lpSubKey, uint ulOptions, uint samDesired, [Elrevia.Vcl.HKEY] out uint phkResult);
		/// <summary>
		/// lpcbValue is a size in bytes, not characters. On return it holds the number of bytes
		/// written, including the terminator.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegQueryValue", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int RegQueryValue([Elrevia.Vcl.HKEY] uint hKey, string lpSubKey, System.Text.StringBuilder lpValue, ref int lpcbValue);
		/// <summary>
		/// lpType is a raw pointer, so IntPtr.Zero skips reporting the value type. Because lpData
		/// is a StringBuilder marshalled both ways, this overload can only read string-shaped data.
		/// lpcbData is counted in bytes in both directions.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegQueryValueEx", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int RegQueryValueEx([Elrevia.Vcl.HKEY] uint hKey, string lpValueName, System.IntPtr lpReserved, System.IntPtr lpType, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] System.Text.StringBuilder lpData, ref int lpcbData);
		/// <summary>
		/// Every kernel handle in this class is typed int, so the results of CreateEvent,
		/// CreateFile, CreateFileMapping, CreateMutex and the Open... calls pass straight into this
		/// import.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CloseHandle", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool CloseHandle(int hObject);
		internal static int CompareStringW(uint Locale, uint dwCmpFlags, string lpString1, int cchCount1, string lpString2, int cchCount2)
		{
			// The user-default (0x400) and system-default (0x800) ids mean the current culture.
			System.Globalization.CultureInfo Culture = Locale == 0x400 || Locale == 0x800 ? System.Globalization.CultureInfo.CurrentCulture : System.Globalization.CultureInfo.GetCultureInfo((int)Locale);
			// A null string compares as empty, so a null and an empty string come out equal (2).
			string S1 = lpString1 ?? "";
			string S2 = lpString2 ?? "";
			// A negative count means the whole string, as -1 does natively. A count past the end
			// is clamped to the length, and a count of 0 compares an empty string. For example,
			// "apricot" with a count of 3 becomes "apr".
			if (cchCount1 >= 0 && cchCount1 < S1.Length)
				S1 = S1.Substring(0, cchCount1);
			if (cchCount2 >= 0 && cchCount2 < S2.Length)
				S2 = S2.Substring(0, cchCount2);
			// Only bit 0x1 of dwCmpFlags is read and becomes IgnoreCase; every other flag bit is
			// ignored. For example, "Apple" against "apr" with flag 1 compares "apple" with "apr",
			// finds 'p' before 'r', and yields a negative r.
			int r = Culture.CompareInfo.Compare(S1, S2, (dwCmpFlags & 1) != 0 ? System.Globalization.CompareOptions.IgnoreCase : System.Globalization.CompareOptions.None);
			// A negative r maps to 1, zero to 2 and a positive r to 3, whatever the size of r.
			return r < 0 ? 1 : r == 0 ? 2 : 3;
		}
		internal static Elrevia.Delphi.LongBool CopyFile(string lpExistingFileName, string lpNewFileName, Elrevia.Delphi.LongBool bFailIfExists)
		{
			try
			{
				// An existing target with overwrite off, a missing source and a missing directory
				// all raise IOException or a subclass of it. They end in the false below.
				System.IO.File.Copy(lpExistingFileName, lpNewFileName, !bFailIfExists);
				return true;
			}
			catch (System.IO.IOException)
			{
				// Only IOException is caught. An access denial (UnauthorizedAccessException) or a
				// malformed or null path (ArgumentException) still propagates to the caller.
				return false;
			}
		}
		/// <summary>
		/// The result is the event handle, or 0 on failure. A null lpName makes an unnamed event.
		/// With a name that already exists, the existing event is opened and GetLastError reports
		/// ERROR_ALREADY_EXISTS.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateEvent", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int CreateEvent(System.IntPtr lpEventAttributes, Elrevia.Delphi.LongBool bManualReset, Elrevia.Delphi.LongBool bInitialState, string lpName);
		/// <summary>
		/// Unlike most handle-returning calls here, this one signals failure with
		/// INVALID_HANDLE_VALUE, which reads as -1 in this int result, and not with 0.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateFile", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, System.IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, int hTemplateFile);
		/// <summary>
		/// Passing -1 as hFile backs the mapping with the paging file. The maximum size is split
		/// into two 32-bit halves: 5 GiB is 0x140000000, so high is 1 and low is 0x40000000.
		/// Failure returns 0.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateFileMapping", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int CreateFileMapping(int hFile, System.IntPtr lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);
		/// <summary>
		/// The initial-owner flag is a plain int here. The CreateMutex helper further down takes a
		/// LongBool and narrows it to 0 or 1 before calling this.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateMutex", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int _CreateMutex(System.IntPtr lpMutexAttributes, int bInitialOwner, string lpName);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DeleteCriticalSection", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private static extern void DeleteCriticalSectionW32(ref Elrevia.Vcl._RTL_CRITICAL_SECTION lpCriticalSection);
		/// <summary>
		/// The struct must first be filled by InitializeCriticalSection, and it must not be entered
		/// again after this call. Off Windows the call returns without doing anything.
		/// </summary>
		internal static void DeleteCriticalSection(ref Elrevia.Vcl._RTL_CRITICAL_SECTION lpCriticalSection)
		{
			if (IsWin32)
			{
				DeleteCriticalSectionW32(ref lpCriticalSection);
			}
		}
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EnterCriticalSection", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private static extern void EnterCriticalSectionW32(ref Elrevia.Vcl._RTL_CRITICAL_SECTION lpCriticalSection);
		/// <summary>
		/// Off Windows this returns at once and takes no lock, so code guarded by it gets no mutual
		/// exclusion on other platforms.
		/// </summary>
		internal static void EnterCriticalSection(ref Elrevia.Vcl._RTL_CRITICAL_SECTION lpCriticalSection)
		{
			if (IsWin32)
			{
				EnterCriticalSectionW32(ref lpCriticalSection);
			}
		}
		/// <summary>
		/// The delegate is called once per locale before this returns. dwFlags chooses the set to
		/// enumerate: LCID_INSTALLED (1) or LCID_SUPPORTED (2).
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="EnumSystemLocales", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool EnumSystemLocales(Elrevia.Vcl.TFNLocaleEnumProc lpLocaleEnumProc, uint dwFlags);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="FreeLibrary", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private static extern Elrevia.Delphi.LongBool FreeLibraryW32([Elrevia.Vcl.HMODULE] int hLibModule);
		/// <summary>
		/// It releases a handle from LoadLibrary or LoadLibraryEx. Off Windows it returns
		/// default(LongBool), the zero value.
		/// </summary>
		internal static Elrevia.Delphi.LongBool FreeLibrary([Elrevia.Vcl.HMODULE] int hLibModule)
		{
			if (IsWin32)
			{
				return FreeLibraryW32(hLibModule);
			}
			return default;
		}
		/// <summary>
		/// nSize is the buffer capacity in characters on entry. When the buffer is too small, the
		/// call fails and nSize receives the size that would be needed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetComputerName", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool GetComputerName(System.Text.StringBuilder lpBuffer, ref uint nSize);
		/// <summary>
		/// There is no platform guard on this or on most imports below, so off Windows the native
		/// library has to be resolvable for the call to bind.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCurrentProcessId", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern uint GetCurrentProcessId();
		/// <summary>
		/// The result is the native thread id, which is not the same number as a managed thread's
		/// ManagedThreadId. SetWindowsHookEx takes this native id for a thread-local hook.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCurrentThreadId", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern uint GetCurrentThreadId();
		internal static uint GetFileAttributes(string lpFileName)
		{
			return System.IO.File.Exists(lpFileName) || System.IO.Directory.Exists(lpFileName) ? (uint)System.IO.File.GetAttributes(lpFileName) : 0xFFFFFFFF;
		}
		/// <summary>
		/// The result is the number of characters written including the terminator, or 0 on
		/// failure. Passing cchData 0 returns the size needed instead.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetLocaleInfo", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int GetLocaleInfo(uint Locale, uint LCType, System.Text.StringBuilder lpLCData, int cchData);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetModuleFileName", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private static extern uint GetModuleFileNameW32([Elrevia.Vcl.HINST] int hModule, System.Text.StringBuilder lpFilename, uint nSize);
		/// <summary>
		/// nSize and the result count characters. A result equal to nSize means the path was
		/// truncated. Off Windows the result is 0, the same value native code returns on failure,
		/// and lpFilename is left untouched.
		/// </summary>
		internal static uint GetModuleFileName([Elrevia.Vcl.HINST] int hModule, System.Text.StringBuilder lpFilename, uint nSize)
		{
			if (IsWin32)
			{
				return GetModuleFileNameW32(hModule, lpFilename, nSize);
			}
			return default;
		}
		/// <summary>
		/// A null lpModuleName returns the handle of the process's own executable. The result is
		/// not reference counted, so it must not be passed to FreeLibrary.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetModuleHandle", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HMODULE]
		internal static extern int GetModuleHandle(string lpModuleName);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetProcAddress", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private static extern System.IntPtr GetProcAddressW32([Elrevia.Vcl.HMODULE] int hModule, string lpProcName);
		/// <summary>
		/// The import is ANSI-only because exported procedure names are single-byte strings and
		/// there is no wide entry point. Off Windows the result is IntPtr.Zero, which callers
		/// already have to treat as "not found".
		/// </summary>
		internal static System.IntPtr GetProcAddress([Elrevia.Vcl.HMODULE] int hModule, string lpProcName)
		{
			if (IsWin32)
			{
				return GetProcAddressW32(hModule, lpProcName);
			}
			return default;
		}
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetSystemDefaultLCID", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern uint GetSystemDefaultLCID();
		/// <summary>
		/// This reads the managed CurrentCulture rather than any native thread locale, so it
		/// follows culture changes made through .NET. For example, en-US yields 0x409. Cultures
		/// without a fixed id report LOCALE_CUSTOM_UNSPECIFIED (0x1000).
		/// </summary>
		internal static uint GetThreadLocale()
		{
			return (uint)System.Globalization.CultureInfo.CurrentCulture.LCID;
		}
		/// <summary>
		/// Environment.TickCount counts milliseconds since system start and turns negative after
		/// int.MaxValue. Reinterpreting it as uint gives the native unsigned counter that wraps to
		/// 0 after about 49.7 days, so -1 becomes 0xFFFFFFFF. Elapsed times taken by unsigned
		/// subtraction survive the wrap: 5 minus 0xFFFFFFF0 is 21.
		/// </summary>
		internal static uint GetTickCount()
		{
			return (uint)System.Environment.TickCount;
		}
		/// <summary>
		/// The result tells which period is in effect: 0 when the zone has no daylight time, 1 for
		/// standard and 2 for daylight. 0xFFFFFFFF means failure.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetTimeZoneInformation", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern uint GetTimeZoneInformation(out Elrevia.Vcl._TIME_ZONE_INFORMATION lpTimeZoneInformation);
		/// <summary>
		/// The caller must set the size field of the struct before the call, which is why it is
		/// passed by ref rather than out. The native code rejects a struct whose size it does not
		/// recognise.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetVersionEx", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool GetVersionEx(ref Elrevia.Vcl._OSVERSIONINFO lpVersionInformation);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetVolumeInformation", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private static extern Elrevia.Delphi.LongBool GetVolumeInformationW32(string lpRootPathName, System.Text.StringBuilder lpVolumeNameBuffer, uint nVolumeNameSize, out uint lpVolumeSerialNumber, out uint lpMaximumComponentLength, out uint lpFileSystemFlags, System.Text.StringBuilder lpFileSystemNameBuffer, uint nFileSystemNameSize);
		/// <summary>
		/// Off Windows the serial number is that of the file system holding the path (or its
		/// nearest existing parent): the file system id statvfs reports, folded to 32 bits.
		/// </summary>
		internal static Elrevia.Delphi.LongBool GetVolumeInformation(string lpRootPathName, System.Text.StringBuilder lpVolumeNameBuffer, uint nVolumeNameSize, out uint lpVolumeSerialNumber, out uint lpMaximumComponentLength, out uint lpFileSystemFlags, System.Text.StringBuilder lpFileSystemNameBuffer, uint nFileSystemNameSize)
		{
			// On Windows every out value and buffer comes from the native call unchanged.
			if (IsWin32)
			{
				return GetVolumeInformationW32(lpRootPathName, lpVolumeNameBuffer, nVolumeNameSize, out lpVolumeSerialNumber, out lpMaximumComponentLength, out lpFileSystemFlags, lpFileSystemNameBuffer, nFileSystemNameSize);
			}
			// The out values are set before any work so they are assigned even on the false
			// return. The component limit is a fixed 255, and no file system flags are reported.
			// Neither string buffer is written on this path.
			lpVolumeSerialNumber = 0;
			lpMaximumComponentLength = 255;
			lpFileSystemFlags = 0;
			// The loop climbs to the nearest existing directory. For example, /mnt/data/missing/x
			// becomes /mnt/data/missing and then /mnt/data. A relative name with no directory
			// part, or the root once GetDirectoryName returns null, leaves an empty path, and that
			// falls back to "/".
			string Path = lpRootPathName ?? "";
			while (Path.Length > 0 && !System.IO.Directory.Exists(Path))
			{
				Path = System.IO.Path.GetDirectoryName(Path) ?? "";
			}
			// The byte array receives the raw struct statvfs. It is sized with room beyond the
			// fields read here.
			byte[] Buffer = new byte[256];
			// statvfs returns 0 on success and -1 on failure. The import sets SetLastError, so the
			// errno is kept for the caller, and lpVolumeSerialNumber stays 0 on this path.
			if (statvfs(Path.Length > 0 ? Path : "/", Buffer) != 0)
			{
				return false;
			}
			// Offset 64 is where f_fsid sits when the eight counters before it (block size,
			// fragment size, three block counts and three file counts) are 8 bytes each, as on
			// 64-bit glibc. The read uses the machine's byte order.
			ulong Id = System.BitConverter.ToUInt64(Buffer, 64);
			// The high and low halves are XORed into 32 bits. For example, 0x0000000100000002
			// gives 0x0000000100000003, which truncates to 3.
			lpVolumeSerialNumber = (uint)(Id ^ (Id >> 32));
			return true;
		}
		/// <summary>
		/// With no CharSet, the path string is marshalled as the platform's narrow string (UTF-8 on
		/// Unix under .NET Core). The byte array is passed as a pointer to its first element.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("libc", SetLastError=true)]
		private static extern int statvfs(string path, byte[] buf);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="InitializeCriticalSection", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private static extern void InitializeCriticalSectionW32(out Elrevia.Vcl._RTL_CRITICAL_SECTION lpCriticalSection);
		/// <summary>
		/// Off Windows the struct is only zeroed, because an out parameter must be assigned. The
		/// other critical section wrappers then do nothing with it.
		/// </summary>
		internal static void InitializeCriticalSection(out Elrevia.Vcl._RTL_CRITICAL_SECTION lpCriticalSection)
		{
			if (IsWin32)
			{
				InitializeCriticalSectionW32(out lpCriticalSection);
			}
			else
			{
				lpCriticalSection = default;
			}
		}
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="LeaveCriticalSection", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private static extern void LeaveCriticalSectionW32(ref Elrevia.Vcl._RTL_CRITICAL_SECTION lpCriticalSection);
		/// <summary>
		/// It must be called by the thread that entered the section, once per Enter. Off Windows it
		/// does nothing, matching EnterCriticalSection.
		/// </summary>
		internal static void LeaveCriticalSection(ref Elrevia.Vcl._RTL_CRITICAL_SECTION lpCriticalSection)
		{
			if (IsWin32)
			{
				LeaveCriticalSectionW32(ref lpCriticalSection);
			}
		}
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadLibrary", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HMODULE]
		private static extern int LoadLibraryW32(string lpLibFileName);
		/// <summary>
		/// Each successful load raises the module's reference count and needs a matching
		/// FreeLibrary. Off Windows the result is 0, the native failure value.
		/// </summary>
		internal static int LoadLibrary(string lpLibFileName)
		{
			if (IsWin32)
			{
				return LoadLibraryW32(lpLibFileName);
			}
			return default;
		}
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadLibraryEx", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HMODULE]
		private static extern int LoadLibraryExW32(string lpLibFileName, int hFile, uint dwFlags);
		/// <summary>
		/// hFile is reserved and must be 0. dwFlags changes how the module is loaded;
		/// LOAD_LIBRARY_AS_DATAFILE (2), for example, maps it for resource reading without running
		/// its code. Off Windows the result is 0.
		/// </summary>
		internal static int LoadLibraryEx(string lpLibFileName, int hFile, uint dwFlags)
		{
			if (IsWin32)
			{
				return LoadLibraryExW32(lpLibFileName, hFile, dwFlags);
			}
			return default;
		}
		/// <summary>
		/// The view must later go to UnmapViewOfFile. The offset must be a multiple of the system
		/// allocation granularity. A byte count of 0 maps from the offset to the end of the
		/// mapping.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MapViewOfFile", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern System.IntPtr MapViewOfFile(int hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);
		/// <summary>
		/// It computes nNumber times nNumerator divided by nDenominator with a 64-bit intermediate
		/// and rounds the result. For example, 10, 96, 72 gives 13. A zero denominator or a result
		/// outside the int range returns -1.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MulDiv", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int MulDiv(int nNumber, int nNumerator, int nDenominator);
		/// <summary>
		/// The source string is marshalled as ANSI, while the destination is forced to UTF-16. A
		/// cchMultiByte of -1 converts through the terminator, and a cchWideChar of 0 returns the
		/// number of characters needed without writing anything.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MultiByteToWideChar", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int MultiByteToWideChar(uint CodePage, uint dwFlags, string lpMultiByteStr, int cchMultiByte, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.Text.StringBuilder lpWideCharStr, int cchWideChar);
		/// <summary>
		/// Like OpenFileMapping and OpenMutex below, it returns 0 when no object with that name
		/// exists or access is refused. Unlike CreateEvent, it never creates one.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="OpenEvent", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int OpenEvent(uint dwDesiredAccess, Elrevia.Delphi.LongBool bInheritHandle, string lpName);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="OpenFileMapping", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int OpenFileMapping(uint dwDesiredAccess, Elrevia.Delphi.LongBool bInheritHandle, string lpName);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="OpenMutex", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int OpenMutex(uint dwDesiredAccess, Elrevia.Delphi.LongBool bInheritHandle, string lpName);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="PulseEvent", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool PulseEvent(int hEvent);
		/// <summary>
		/// Only the thread that owns the mutex may release it, once for each successful wait or
		/// initial ownership.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ReleaseMutex", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool ReleaseMutex(int hMutex);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ResetEvent", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool ResetEvent(int hEvent);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetEvent", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool SetEvent(int hEvent);
		/// <summary>
		/// lpMode is passed as a pointer to a value that is only read. PIPE_READMODE_MESSAGE (2),
		/// for example, switches the pipe to message reads. The two IntPtr arguments are
		/// IntPtr.Zero when those settings should stay unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetNamedPipeHandleState", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool SetNamedPipeHandleState(int hNamedPipe, [System.Runtime.InteropServices.In] ref uint lpMode, System.IntPtr lpMaxCollectionCount, System.IntPtr lpCollectDataTimeout);
		internal static void Sleep(uint dwMilliseconds)
		{
			System.Threading.Thread.Sleep((int)dwMilliseconds);
		}
		/// <summary>
		/// It takes the address returned by MapViewOfFile. The mapping handle itself still needs
		/// CloseHandle.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="UnmapViewOfFile", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool UnmapViewOfFile(System.IntPtr lpBaseAddress);
		/// <summary>
		/// The result is 0 when the object is signalled, 0x80 when a mutex was abandoned, 0x102 on
		/// timeout and 0xFFFFFFFF on failure.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="WaitForSingleObject", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern uint WaitForSingleObject(int hHandle, uint dwMilliseconds);
		/// <summary>
		/// nTimeOut 0 uses the pipe's default timeout and 0xFFFFFFFF waits without limit. It
		/// returns false when the pipe does not exist or the wait runs out.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="WaitNamedPipe", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool WaitNamedPipe(string lpNamedPipeName, uint nTimeOut);
		/// <summary>
		/// A cchMultiByte of 0 returns the byte count needed. lpUsedDefaultChar comes back nonzero
		/// when some character had no mapping in the target code page and the default character was
		/// put in its place.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="WideCharToMultiByte", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int WideCharToMultiByte(uint CodePage, uint dwFlags, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lpWideCharStr, int cchWideChar, System.Text.StringBuilder lpMultiByteStr, int cchMultiByte, string lpDefaultChar, ref Elrevia.Delphi.LongBool lpUsedDefaultChar);
		/// <summary>
		/// The expected sequence is GetFileVersionInfoSize, then a byte array of that length passed
		/// with dwLen equal to it, then VerQueryValueA on the filled array. dwHandle is ignored.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("version.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetFileVersionInfo", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool GetFileVersionInfo(string lptstrFilename, uint dwHandle, uint dwLen, [System.Runtime.InteropServices.Out] byte[] lpData);
		/// <summary>
		/// A result of 0 means the file has no version resource or could not be read, and
		/// GetLastError gives the cause.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("version.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetFileVersionInfoSize", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern uint GetFileVersionInfoSize(string lptstrFilename, out uint lpdwHandle);
		/// <summary>
		/// lplpBuffer receives an address inside the block given as pBlock, and puLen the length of
		/// the item found. A sub-block of "\\" yields the fixed file info structure.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("version.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="VerQueryValueA", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool VerQueryValueA([System.Runtime.InteropServices.In] byte[] pBlock, string lpSubBlock, out System.IntPtr lplpBuffer, out uint puLen);
		/// <summary>
		/// The arguments are left, top, right and bottom. The region handle must later be freed
		/// with DeleteObject.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateRectRgn", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HRGN]
		internal static extern uint CreateRectRgn(int p1, int p2, int p3, int p4);
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DeleteObject", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool DeleteObject([Elrevia.Vcl.HGDIOBJ] uint p1);
		/// <summary>
		/// The result is the region type: 0 for error, 1 for empty, 2 for simple, 3 for complex.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ExcludeClipRect", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int ExcludeClipRect([Elrevia.Vcl.HDC] uint DC, int LeftRect, int TopRect, int RightRect, int BottomRect);
		/// <summary>
		/// rgn must be an existing region, for example from CreateRectRgn, which receives a copy of
		/// the clip region. The result is 1 when it was copied, 0 when the context has no clip
		/// region and -1 on error.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetClipRgn", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int GetClipRgn([Elrevia.Vcl.HDC] uint DC, [Elrevia.Vcl.HRGN] uint rgn);
		/// <summary>
		/// Count is the number of characters of Str to measure, and Size receives the width and
		/// height in logical units of the context's current font.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetTextExtentPoint", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool GetTextExtentPoint([Elrevia.Vcl.HDC] uint DC, string Str, int Count, out Elrevia.Vcl.TSize Size);
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="PatBlt", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool PatBlt([Elrevia.Vcl.HDC] uint DC, int X, int Y, int Width, int Height, uint Rop);
		/// <summary>
		/// The region is copied into the context, so the caller still owns it and must delete it. A
		/// Region of 0 removes clipping.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SelectClipRgn", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int SelectClipRgn([Elrevia.Vcl.HDC] uint DC, [Elrevia.Vcl.HRGN] uint Region);
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="StretchBlt", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool StretchBlt([Elrevia.Vcl.HDC] uint DestDC, int X, int Y, int Width, int Height, [Elrevia.Vcl.HDC] uint SrcDC, int XSrc, int YSrc, int SrcWidth, int SrcHeight, uint Rop);
		/// <summary>
		/// This overload passes lpSrc by address and is used by TranslateCharsetInfo only for the
		/// font-signature flag. The overload below passes the number itself.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="TranslateCharsetInfo", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool _TranslateCharsetInfoFontSig(ref uint lpSrc, ref Elrevia.Vcl.tagCHARSETINFO lpCs, uint dwFlags);
		[System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="TranslateCharsetInfo", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool _TranslateCharsetInfo(uint lpSrc, ref Elrevia.Vcl.tagCHARSETINFO lpCs, uint dwFlags);
		/// <summary>
		/// A hook procedure passes each event on through this so later hooks in the chain still see
		/// it. Its result should be returned from the hook unless the event is deliberately
		/// swallowed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CallNextHookEx", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int CallNextHookEx([Elrevia.Vcl.HHOOK] uint hhk, int nCode, int wParam, int lParam);
		/// <summary>
		/// lpClassName must name a registered class, either a system class or one added with
		/// RegisterClass. Failure returns 0.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateWindowEx", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HWND]
		internal static extern uint CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [Elrevia.Vcl.HWND] uint hWndParent, [Elrevia.Vcl.HMENU] uint hMenu, [Elrevia.Vcl.HINST] int hInstance, System.IntPtr lpParam);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DefWindowProc", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int DefWindowProc([Elrevia.Vcl.HWND] uint hWnd, uint Msg, int wParam, int lParam);
		/// <summary>
		/// Only the thread that created the window can destroy it. Destruction also destroys its
		/// child windows.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DestroyWindow", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool DestroyWindow([Elrevia.Vcl.HWND] uint hWnd);
		/// <summary>
		/// A message loop pairs this with PeekMessage and TranslateMessage. It calls the window
		/// procedure of lpMsg's window and returns that procedure's result.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DispatchMessage", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int DispatchMessage([System.Runtime.InteropServices.In] ref Elrevia.Vcl.tagMSG lpMsg);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DrawFrameControl", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool DrawFrameControl([Elrevia.Vcl.HDC] uint DC, [System.Runtime.InteropServices.In] ref Elrevia.Vcl.TRect Rect, uint uType, uint uState);
		/// <summary>
		/// The callback delegate is only invoked during the call, so it needs no reference beyond
		/// the call itself.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DrawState", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool DrawState([Elrevia.Vcl.HDC] uint DC, [Elrevia.Vcl.HBRUSH] uint Brush, Elrevia.Vcl.TFNDrawStateProc CBFunc, int lData, int wData, int x, int y, int cx, int cy, uint Flags);
		/// <summary>
		/// nCount of -1 draws the whole string. Because lpRect is by ref, a format containing
		/// DT_CALCRECT (0x400) writes the measured bounds back instead of drawing. The result is
		/// the text height.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DrawText", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int DrawText([Elrevia.Vcl.HDC] uint hDC, string lpString, int nCount, ref Elrevia.Vcl.TRect lpRect, uint uFormat);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCapture", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HWND]
		internal static extern uint GetCapture();
		/// <summary>
		/// It returns false when lpClassName is not registered for hInstance, which lets a caller
		/// test for a class before RegisterClass.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetClassInfo", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool GetClassInfo([Elrevia.Vcl.HINST] int hInstance, string lpClassName, out Elrevia.Vcl.TWndClassInfo lpWndClass);
		/// <summary>
		/// The rectangle is in client coordinates, so its left and top are always 0 and right and
		/// bottom give the size.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetClientRect", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool GetClientRect([Elrevia.Vcl.HWND] uint hWnd, out Elrevia.Vcl.TRect lpRect);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCursorPos", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool GetCursorPos(out Elrevia.Vcl.TPoint lpPoint);
		/// <summary>
		/// The device context must be handed back with ReleaseDC using the same window. An hWnd of
		/// 0 gives the context of the whole screen.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDC", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HDC]
		internal static extern uint GetDC([Elrevia.Vcl.HWND] uint hWnd);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDesktopWindow", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HWND]
		internal static extern uint GetDesktopWindow();
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetForegroundWindow", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HWND]
		internal static extern uint GetForegroundWindow();
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetParent", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HWND]
		internal static extern uint GetParent([Elrevia.Vcl.HWND] uint hWnd);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetSystemMetrics", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int GetSystemMetrics(int nIndex);
		/// <summary>
		/// Unlike GetClientRect, the rectangle is in screen coordinates and includes the frame.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWindowRect", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool GetWindowRect([Elrevia.Vcl.HWND] uint hWnd, out Elrevia.Vcl.TRect lpRect);
		/// <summary>
		/// Hiding is cumulative: each HideCaret needs its own ShowCaret before the caret reappears.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="HideCaret", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool HideCaret([Elrevia.Vcl.HWND] uint hWnd);
		/// <summary>
		/// Positive values grow the rectangle on both sides and negative values shrink it. For
		/// example, 0,0,10,10 with dx 2 and dy -1 becomes -2,1,12,9.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="InflateRect", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool InflateRect(ref Elrevia.Vcl.TRect lprc, int dx, int dy);
		/// <summary>
		/// With this signature a rectangle is always passed, so only that area, not the whole
		/// client area, is marked for repainting.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="InvalidateRect", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool InvalidateRect([Elrevia.Vcl.HWND] uint hWnd, [System.Runtime.InteropServices.In] ref Elrevia.Vcl.TRect lpRect, Elrevia.Delphi.LongBool bErase);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="IsCharUpper", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool IsCharUpper(char ch);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsWindowEnabled", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool IsWindowEnabled([Elrevia.Vcl.HWND] uint hWnd);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsWindowVisible", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool IsWindowVisible([Elrevia.Vcl.HWND] uint hWnd);
		/// <summary>
		/// It stops a timer started by SetTimer with the same window and id.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="KillTimer", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool KillTimer([Elrevia.Vcl.HWND] uint hWnd, uint uIDEvent);
		/// <summary>
		/// The int argument is a resource id, or a predefined system bitmap id when hInstance is 0.
		/// Resource names given as strings cannot be passed through this signature.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadBitmap", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HBITMAP]
		internal static extern uint LoadBitmap([Elrevia.Vcl.HINST] int hInstance, int lpBitmapID);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadIcon", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HICON]
		internal static extern uint LoadIcon([Elrevia.Vcl.HINST] int hInstance, int lpIconId);
		/// <summary>
		/// With a TRect and cPoints 2, the rectangle is treated as two points, its top-left and
		/// bottom-right. A window handle of 0 means screen coordinates.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MapWindowPoints", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int MapWindowPoints([Elrevia.Vcl.HWND] uint hWndFrom, [Elrevia.Vcl.HWND] uint hWndTo, ref Elrevia.Vcl.TRect lpPoints, uint cPoints);
		/// <summary>
		/// The result is the id of the button pressed, or 0 on failure.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="MessageBox", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int MessageBox([Elrevia.Vcl.HWND] uint hWnd, string lpText, string lpCaption, uint uType);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="PeekMessage", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private static extern Elrevia.Delphi.LongBool PeekMessageW32(out Elrevia.Vcl.tagMSG lpMsg, [Elrevia.Vcl.HWND] uint hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);
		/// <summary>
		/// Off Windows lpMsg is zeroed and the default result is returned, so a polling loop sees
		/// no messages there.
		/// </summary>
		internal static Elrevia.Delphi.LongBool PeekMessage(out Elrevia.Vcl.tagMSG lpMsg, [Elrevia.Vcl.HWND] uint hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg)
		{
			if (IsWin32)
			{
				return PeekMessageW32(out lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax, wRemoveMsg);
			}
			lpMsg = default;
			return default;
		}
		/// <summary>
		/// It queues the message and returns at once. SendMessage below waits for the window
		/// procedure to return its result.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="PostMessage", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool PostMessage([Elrevia.Vcl.HWND] uint hWnd, uint Msg, int wParam, int lParam);
		/// <summary>
		/// The result is the class atom, or 0 when registration failed, for example because the
		/// class already exists for that instance.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegisterClass", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern ushort RegisterClass([System.Runtime.InteropServices.In] ref Elrevia.Vcl.tagWNDCLASS lpWndClass);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ReleaseCapture", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool ReleaseCapture();
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ReleaseDC", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int ReleaseDC([Elrevia.Vcl.HWND] uint hWnd, [Elrevia.Vcl.HDC] uint hDC);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SendMessage", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int SendMessage([Elrevia.Vcl.HWND] uint hWnd, uint Msg, int wParam, int lParam);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetFocus", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HWND]
		internal static extern uint SetFocus([Elrevia.Vcl.HWND] uint hWnd);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetRect", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool SetRect(out Elrevia.Vcl.TRect lprc, int xLeft, int yTop, int xRight, int yBottom);
		/// <summary>
		/// With an hWnd of 0, nIDEvent is ignored and the returned id is the one KillTimer needs.
		/// Native code keeps the callback pointer after return, so the delegate must stay
		/// referenced for as long as the timer runs.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetTimer", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern uint SetTimer([Elrevia.Vcl.HWND] uint hWnd, uint nIDEvent, uint uElapse, Elrevia.Vcl.TFNTimerProc lpTimerFunc);
		/// <summary>
		/// The result is the previous value at nIndex. The delegate overload below is for replacing
		/// a window procedure, and that delegate must stay referenced while the window uses it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SetWindowLong", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern int SetWindowLong([Elrevia.Vcl.HWND] uint hWnd, int nIndex, int dwNewLong);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SetWindowLong", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern System.IntPtr SetWindowLong([Elrevia.Vcl.HWND] uint hWnd, int nIndex, Elrevia.Vcl.TFNWndProc dwNewLong);
		/// <summary>
		/// The delegate is kept by native code until UnhookWindowsHookEx, so it must stay
		/// referenced that long. An hmod of 0 with GetCurrentThreadId hooks only the calling
		/// thread.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SetWindowsHookEx", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HHOOK]
		internal static extern uint SetWindowsHookEx(int idHook, Elrevia.Vcl.TFNHookProc lpfn, [Elrevia.Vcl.HINST] int hmod, uint dwThreadId);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ShowCaret", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool ShowCaret([Elrevia.Vcl.HWND] uint hWnd);
		/// <summary>
		/// The result reports whether the window was visible before the call, not whether the call
		/// succeeded.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ShowWindow", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool ShowWindow([Elrevia.Vcl.HWND] uint hWnd, int nCmdShow);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="AnimateWindow", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool AnimateWindow([Elrevia.Vcl.HWND] uint hWnd, uint dwTime, uint dwFlags);
		/// <summary>
		/// The two overloads differ only in the type of pvParam, an int or a LongBool, chosen by
		/// the setting being read or written.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SystemParametersInfo", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SystemParametersInfo", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref Elrevia.Delphi.LongBool pvParam, uint fWinIni);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="TranslateMessage", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool TranslateMessage([System.Runtime.InteropServices.In] ref Elrevia.Vcl.tagMSG lpMsg);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="UnhookWindowsHookEx", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool UnhookWindowsHookEx([Elrevia.Vcl.HHOOK] uint hhk);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="UnregisterClass", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool UnregisterClass(string lpClassName, [Elrevia.Vcl.HINST] int hInstance);
		/// <summary>
		/// It sends WM_PAINT straight to the window procedure when the update region is not empty,
		/// bypassing the queue.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="UpdateWindow", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool UpdateWindow([Elrevia.Vcl.HWND] uint hWnd);
		/// <summary>
		/// It blocks the calling thread until a new message reaches its queue.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="WaitMessage", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool WaitMessage();
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="WinHelp", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern Elrevia.Delphi.LongBool WinHelp([Elrevia.Vcl.HWND] uint hWndMain, string lpszHelp, uint uCommand, uint dwData);
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="WindowFromPoint", SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: Elrevia.Vcl.HWND]
		internal static extern uint WindowFromPoint(Elrevia.Vcl.TPoint Point);
		/// <summary>
		/// Static field initializers such as IsWin32 run before this body.
		/// RuntimeHelpers.RunClassConstructor runs each named class constructor at most once, so
		/// repeated initialization from several classes is harmless.
		/// </summary>
		static Windows()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			Elrevia.Vcl.Units.Windows.InitializeUnits();
		}
		/// <summary>
		/// Any nonzero LongBool becomes exactly 1 before the native call. A LongBool holding -1,
		/// for example, passes as 1.
		/// </summary>
		internal static int CreateMutex(System.IntPtr lpMutexAttributes, Elrevia.Delphi.LongBool bInitialOwner, string lpName)
		{
			int TempCreateMutex = Elrevia.Vcl.Units.Windows._CreateMutex(lpMutexAttributes, ((int)bInitialOwner != 0) ? 1 : 0, lpName);
			return TempCreateMutex;
		}
		/// <summary>
		/// The color is read as 0x00BBGGRR with red in the low byte. For 0x00336699, this gives R
		/// 0x99, while the two functions below give G 0x66 and B 0x33.
		/// </summary>
		internal static byte GetRValue(uint rgb)
		{
			byte TempGetRValue = unchecked((byte)(rgb));
			return TempGetRValue;
		}
		internal static byte GetGValue(uint rgb)
		{
			byte TempGetGValue = unchecked((byte)(rgb >> ((byte)(8))));
			return TempGetGValue;
		}
		internal static byte GetBValue(uint rgb)
		{
			byte TempGetBValue = unchecked((byte)(rgb >> ((byte)(16))));
			return TempGetBValue;
		}
		/// <summary>
		/// The signed value from Elrevia.Delphi.Units.System.GetLastError is reinterpreted as
		/// unsigned, so -1 reads as 0xFFFFFFFF.
		/// </summary>
		internal static uint GetLastError()
		{
			uint TempGetLastError = unchecked((uint)(Elrevia.Delphi.Units.System.GetLastError()));
			return TempGetLastError;
		}
		/// <summary>
		/// lpCs is zeroed first so the out parameter is assigned whatever the native call writes.
		/// </summary>
		internal static Elrevia.Delphi.LongBool TranslateCharsetInfo(ref uint lpSrc, out Elrevia.Vcl.tagCHARSETINFO lpCs, uint dwFlags)
		{
			Elrevia.Delphi.LongBool TempTranslateCharsetInfo;
			lpCs = default(Elrevia.Vcl.tagCHARSETINFO);
			// Flag 3 is TCI_SRCFONTSIG, where lpSrc must be passed by address. Flags 1
			// (TCI_SRCCHARSET) and 2 (TCI_SRCCODEPAGE) pass the number itself, so in that branch
			// lpSrc is never changed.
			if (dwFlags == ((uint)(3U)))
			{
				TempTranslateCharsetInfo = Elrevia.Vcl.Units.Windows._TranslateCharsetInfoFontSig(ref lpSrc, ref lpCs, dwFlags);
			}
			else
			{
				TempTranslateCharsetInfo = Elrevia.Vcl.Units.Windows._TranslateCharsetInfo(lpSrc, ref lpCs, dwFlags);
			}
			return TempTranslateCharsetInfo;
		}
		/// <summary>
		/// The static constructor calls this after the other class constructors have run.
		/// </summary>
		internal static void InitializeUnits()
		{
		}
	} // Windows
} // Elrevia.Vcl.Units
