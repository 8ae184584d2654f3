/*
 * Collects identifying details of the local machine and process once, in the constructor, and
 * exposes them as read-only AnsiString properties. These are the computer name, a name qualified
 * by the workstation's LAN group, the logged-on user, a process-and-thread key and the
 * executable's file name. ReadDomainName loads Netapi32.dll on first use and keeps its handle in
 * shared state. It falls back to the bare computer name if the library or the lookup is
 * unavailable. The name-reading Windows calls fill 255-character StringBuilder buffers whose
 * capacity is passed as the size.
 */
namespace OraNet {
    using System;
    using System.Text;
    using System.Reflection;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    
    internal partial class NetConfig {
        internal AnsiString HostName;
        
        internal AnsiString DomainName;
        
        internal AnsiString LoginName;
        
        internal AnsiString ProcessThreadKey;
        
        internal AnsiString ModuleFile;
        
        internal AnsiString ReadComputerName() {
            StringBuilder s;
            AnsiString tempResult = default(AnsiString);
            tempResult.Data = null;
            s = new StringBuilder(255);
            // GetComputerName reads this as the buffer size and writes back the length of the
            // name.
            uint sSize = ((uint)(s.Capacity));
            // Only a nonzero result copies the name; on failure the returned value keeps the null
            // Data set above.
            if ((Windows.GetComputerName(s, ref sSize) != (LongBool) 0)) {
                tempResult.Data = Elrevia.Delphi.Units.System.StringToAnsi(s.ToString());
            }
            return tempResult;
        }
        
        internal AnsiString ReadDomainName() {
            AnsiString tempResult = default(AnsiString);
            IntPtr pWkstaInfo100 = IntPtr.Zero;
            // The library handle is shared and loaded once; later calls reuse it, and a handle of
            // 0 means the load failed.
            if ((Units.OraNet.hNetapi32Lib == 0)) {
                Units.OraNet.hNetapi32Lib = Windows.LoadLibraryEx("Netapi32.dll", 0, Windows.LOAD_WITH_ALTERED_SEARCH_PATH);
            }
            if ((Units.OraNet.hNetapi32Lib != 0)) {
                // Level 100 asks for a WKSTA_INFO_100 record; any nonzero status returns the bare
                // computer name and skips the DomainName assignment below.
                if ((Units.OraNet.NetWkstaGetInfo(IntPtr.Zero, 100, ref pWkstaInfo100) != 0)) {
                    tempResult = this.ReadComputerName();
                    return tempResult;
                }
                // Reads the third pointer-sized slot of WKSTA_INFO_100, the LAN group name. The
                // leading DWORD is padded to pointer size on 64-bit, so 2 * IntPtr.Size lands on
                // that member on both 32- and 64-bit.
                IntPtr pName = Marshal.ReadIntPtr(pWkstaInfo100, 2 * IntPtr.Size);
                // The trailing backslash means that a group CORP and computer PC1 end up as
                // "CORP\PC1" once the name is appended below.
                tempResult.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringUni(pName) + "\\");
            }
            // Also reached when Netapi32.dll could not be loaded, in which case no group prefix
            // was set before the computer name.
            tempResult.Data = Elrevia.Delphi.Units.System.AnsiConcat(tempResult.Data, this.ReadComputerName().Data);
            this.DomainName = tempResult;
            return tempResult;
        }
        
        public NetConfig()
                : base() {
            StringBuilder s = new StringBuilder(255);
            // HostName is read first; ReadDomainName calls GetComputerName again rather than
            // reusing it.
            this.HostName = this.ReadComputerName();
            // Reassigning here also covers the fallback path in ReadDomainName that returns
            // without storing the field.
            this.DomainName = this.ReadDomainName();
            long Thread;
            long Process;
            uint sSize = ((uint)(s.Capacity));
            // The result is not checked; LoginName takes whatever text the buffer holds
            // afterwards.
            Windows.GetUserName(s, ref sSize);
            this.LoginName.Data = Elrevia.Delphi.Units.System.StringToAnsi(s.ToString());
            Process = Windows.GetCurrentProcessId();
            string S1 = Convert.ToString(Process);
            Thread = Windows.GetCurrentThreadId();
            string S2 = Convert.ToString(Thread);
            // The process and thread ids are joined by a colon, so process 4120 and thread 7312
            // give "4120:7312".
            this.ProcessThreadKey.Data = Elrevia.Delphi.Units.System.StringToAnsi(S1 + (":" + S2));
            // Reset because GetUserName overwrote sSize with the user name's length, which would
            // otherwise cap the module path.
            sSize = ((uint)(s.Capacity));
            // A module handle of 0 asks for the current process's executable path;
            // Path.GetFileName then drops the directory.
            Windows.GetModuleFileName(0, s, sSize);
            string buf = s.ToString();
            string fn = Path.GetFileName(buf);
            this.ModuleFile.Data = Elrevia.Delphi.Units.System.StringToAnsi(fn);
            // Each parenthesis becomes '?', so "app(1).exe" is stored as "app?1?.exe"; the value
            // goes through string and back because StringReplace works on strings.
            this.ModuleFile.Data = Elrevia.Delphi.Units.System.StringToAnsi(SysUtils.StringReplace(Elrevia.Delphi.Units.System.AnsiToString(this.ModuleFile.Data), "(", "?", (Elrevia.Vcl.TReplaceFlags.rfReplaceAll)));
            this.ModuleFile.Data = Elrevia.Delphi.Units.System.StringToAnsi(SysUtils.StringReplace(Elrevia.Delphi.Units.System.AnsiToString(this.ModuleFile.Data), ")", "?", (Elrevia.Vcl.TReplaceFlags.rfReplaceAll)));
        }
        
        /// <summary>
        /// BrowsableAttribute(false) keeps these read-only properties out of designer property
        /// lists; each returns the field captured at construction.
        /// </summary>
        [BrowsableAttribute(false)]
        public AnsiString ComputerName {
            get {
                AnsiString result = this.HostName;
                return result;
            }
        }
        
        [BrowsableAttribute(false)]
        public AnsiString ServerName {
            get {
                AnsiString result = this.DomainName;
                return result;
            }
        }
        
        [BrowsableAttribute(false)]
        public AnsiString UserName {
            get {
                AnsiString result = this.LoginName;
                return result;
            }
        }
        
        [BrowsableAttribute(false)]
        public AnsiString ProcessThread {
            get {
                AnsiString result = this.ProcessThreadKey;
                return result;
            }
        }
        
        [BrowsableAttribute(false)]
        public AnsiString ModuleName {
            get {
                AnsiString result = this.ModuleFile;
                return result;
            }
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(NetConfig.NetConfigFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(NetConfig.NetConfigFactory Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(NetConfig.NetConfigFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(NetConfig.NetConfigFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(NetConfig.NetConfigFactory Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(NetConfig.NetConfigFactory Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(NetConfig.NetConfigFactory Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class NetConfigFactory : Elrevia.Delphi.ClassReference
        {
            public static NetConfigFactory Instance;
            public NetConfigFactory()
            {
                // Binds the factory to NetConfig's runtime type handle.
                FInstanceTypeHandle = typeof(NetConfig).TypeHandle;
            }
            static NetConfigFactory()
            {
                // Creates the shared factory once and then forces NetConfig's static
                // initialization.
                Instance = new NetConfigFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetConfig).TypeHandle);
            }
        }
    }
}
