// Stand-in for the runtime library's Registry unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Microsoft.Win32;
using WinRegistry = Microsoft.Win32.Registry;

namespace Elrevia.Vcl
{
    public class ERegistryException : Exception
    {
        public ERegistryException(string Msg) : base(Msg) { }
    }

    /// <summary>
    /// Registry access over Microsoft.Win32.Registry (which Mono keeps in files). Key paths are
    /// relative to the open key, or to RootKey when they start with '\'.
    /// </summary>
    public class TRegistry : IDisposable
    {
        private uint FRootKey = 0x80000001;
        private RegistryKey FCurrentKey;
        private string FCurrentPath = "";
        private readonly uint FAccess;

        public TRegistry()
        {
            FAccess = 0xF003F;
        }

        public TRegistry(uint AAccess)
        {
            FAccess = AAccess;
        }

        /// <summary>One of the HKEY_* handles; changing it closes the open key.</summary>
        public uint RootKey
        {
            get { return FRootKey; }
            set
            {
                if (value != FRootKey)
                {
                    CloseKey();
                    FRootKey = value;
                }
            }
        }

        /// <summary>
        /// Any RootKey value other than the four listed here is treated as HKEY_CURRENT_USER; the
        /// library's TRegistry opens keys under the RootKey handle as given.
        /// </summary>
        private RegistryKey Root()
        {
            switch (FRootKey)
            {
                case 0x80000000: return WinRegistry.ClassesRoot;
                case 0x80000002: return WinRegistry.LocalMachine;
                case 0x80000003: return WinRegistry.Users;
                case 0x80000005: return WinRegistry.CurrentConfig;
                default: return WinRegistry.CurrentUser;
            }
        }

        private string FullPath(string Key)
        {
            Key = Key ?? "";
            bool absolute = Key.StartsWith("\\");
            string path = absolute || FCurrentKey == null ? Key.TrimStart('\\') : (FCurrentPath.Length > 0 ? FCurrentPath + "\\" + Key : Key);
            return path.TrimEnd('\\');
        }

        private bool Open(string Key, bool CanCreate, bool Writable)
        {
            string path = FullPath(Key);
            RegistryKey key;
            try
            {
                if (path.Length == 0)
                    key = Root();
                else
                {
                    key = Root().OpenSubKey(path, Writable);
                    if (key == null && CanCreate)
                        key = Root().CreateSubKey(path);
                }
            }
            catch (Exception e) when (e is System.Security.SecurityException || e is UnauthorizedAccessException || e is System.IO.IOException)
            {
                key = null;
            }
            if (key == null) return false;
            CloseKey();
            FCurrentKey = key;
            FCurrentPath = path;
            return true;
        }

        /// <summary>
        /// The key is opened writable whatever access mask the constructor got, because FAccess is
        /// never read; the library's OpenKey asks for the rights held in Access.
        /// </summary>
        public bool OpenKey(string Key, bool CanCreate)
        {
            return Open(Key, CanCreate, true);
        }

        public bool OpenKeyReadOnly(string Key)
        {
            return Open(Key, false, false);
        }

        public void CloseKey()
        {
            if (FCurrentKey != null && FCurrentKey != Root()) FCurrentKey.Close();
            FCurrentKey = null;
            FCurrentPath = "";
        }

        public bool KeyExists(string Key)
        {
            try
            {
                using (RegistryKey k = Root().OpenSubKey(FullPath(Key), false))
                    return k != null;
            }
            catch (Exception e) when (e is System.Security.SecurityException || e is UnauthorizedAccessException || e is System.IO.IOException)
            {
                return false;
            }
        }

        private RegistryKey Current()
        {
            return FCurrentKey ?? Root();
        }

        public bool ValueExists(string Name)
        {
            return Current().GetValue(Name ?? "") != null;
        }

        public void GetValueNames(TStrings Strings)
        {
            Strings.Clear();
            foreach (string n in Current().GetValueNames())
                Strings.Add(n);
        }

        public bool DeleteValue(string Name)
        {
            try
            {
                if (Current().GetValue(Name ?? "") == null) return false;
                Current().DeleteValue(Name ?? "", false);
                return true;
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is System.Security.SecurityException || e is System.IO.IOException)
            {
                return false;
            }
        }

        private void Put(string Name, object Value, RegistryValueKind Kind)
        {
            try
            {
                Current().SetValue(Name ?? "", Value, Kind);
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is System.Security.SecurityException || e is System.IO.IOException)
            {
                throw new ERegistryException(string.Format("Cannot write the value '{0}'", Name));
            }
        }

        private object Get(string Name, RegistryValueKind Kind)
        {
            object v = Current().GetValue(Name ?? "", null, RegistryValueOptions.DoNotExpandEnvironmentNames);
            if (v == null || Current().GetValueKind(Name ?? "") != Kind)
                throw new ERegistryException(string.Format("No {0} value '{1}'", Kind, Name));
            return v;
        }

        /// <summary>The text of a string value; "" when the value does not exist.</summary>
        public string ReadString(string Name)
        {
            object v = Current().GetValue(Name ?? "", null, RegistryValueOptions.DoNotExpandEnvironmentNames);
            if (v == null) return "";
            RegistryValueKind kind = Current().GetValueKind(Name ?? "");
            if (kind != RegistryValueKind.String && kind != RegistryValueKind.ExpandString)
                throw new ERegistryException(string.Format("The value '{0}' is not a string", Name));
            return (string)v;
        }

        public void WriteString(string Name, string Value)
        {
            Put(Name, Value ?? "", RegistryValueKind.String);
        }

        public int ReadInteger(string Name)
        {
            return (int)Get(Name, RegistryValueKind.DWord);
        }

        public void WriteInteger(string Name, int Value)
        {
            Put(Name, Value, RegistryValueKind.DWord);
        }

        /// <summary>Stored as an integer: true is 1, false 0; any non-zero integer reads as true.</summary>
        public bool ReadBool(string Name)
        {
            return ReadInteger(Name) != 0;
        }

        public void WriteBool(string Name, bool Value)
        {
            WriteInteger(Name, Value ? 1 : 0);
        }

        /// <summary>Stored as the 8 bytes of the date-time value.</summary>
        public TDateTime ReadDate(string Name)
        {
            byte[] b = (byte[])Get(Name, RegistryValueKind.Binary);
            if (b.Length != 8) throw new ERegistryException(string.Format("The value '{0}' is not a date", Name));
            return (TDateTime)BitConverter.ToDouble(b, 0);
        }

        public void WriteDate(string Name, TDateTime Value)
        {
            Put(Name, BitConverter.GetBytes((double)Value), RegistryValueKind.Binary);
        }

        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
            CloseKey();
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Registry
    {
        static Registry()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
