// Stand-in for the runtime library's IniFiles unit, which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Elrevia.Vcl
{
    /// <summary>
    /// An ini file ("[Section]" lines followed by "Name=Value" lines; ';' starts a comment line),
    /// held in memory. Section and value names are compared without regard to case.
    /// </summary>
    public abstract class TCustomIniFile : IDisposable
    {
        private sealed class Section
        {
            public string Name;
            public readonly List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();
        }

        private readonly List<Section> FSections = new List<Section>();
        private readonly string FFileName;

        protected TCustomIniFile(string FileName)
        {
            FFileName = FileName ?? "";
            Load();
        }

        private void Load()
        {
            if (FFileName.Length == 0 || !File.Exists(FFileName)) return;
            Section current = null;
            foreach (string raw in File.ReadAllLines(FFileName, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';') continue;
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    current = Find(name) ?? Add(name);
                    continue;
                }
                if (current == null) continue;
                int p = line.IndexOf('=');
                string key = p >= 0 ? line.Substring(0, p).Trim() : line;
                string value = p >= 0 ? line.Substring(p + 1).Trim() : "";
                current.Values.Add(new KeyValuePair<string, string>(key, value));
            }
        }

        /// <summary>Writes the whole file back.</summary>
        protected void Save()
        {
            if (FFileName.Length == 0) return;
            StringBuilder sb = new StringBuilder();
            foreach (Section s in FSections)
            {
                sb.Append('[').Append(s.Name).Append(']').AppendLine();
                foreach (KeyValuePair<string, string> kv in s.Values)
                    sb.Append(kv.Key).Append('=').Append(kv.Value).AppendLine();
                sb.AppendLine();
            }
            File.WriteAllText(FFileName, sb.ToString(), Encoding.Default);
        }

        protected virtual void Changed()
        {
        }

        private Section Find(string name)
        {
            foreach (Section s in FSections)
                if (string.Equals(s.Name, name ?? "", StringComparison.OrdinalIgnoreCase)) return s;
            return null;
        }

        private Section Add(string name)
        {
            Section s = new Section();
            s.Name = name ?? "";
            FSections.Add(s);
            return s;
        }

        private static int IndexOf(Section s, string ident)
        {
            for (int i = 0; i < s.Values.Count; i++)
                if (string.Equals(s.Values[i].Key, ident ?? "", StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public bool ValueExists(string Section, string Ident)
        {
            Section s = Find(Section);
            return s != null && IndexOf(s, Ident) >= 0;
        }

        public string ReadString(string Section, string Ident, string Default)
        {
            Section s = Find(Section);
            int i = s == null ? -1 : IndexOf(s, Ident);
            return i >= 0 ? s.Values[i].Value : Default;
        }

        public void WriteString(string Section, string Ident, string Value)
        {
            Section s = Find(Section) ?? Add(Section);
            int i = IndexOf(s, Ident);
            KeyValuePair<string, string> kv = new KeyValuePair<string, string>(Ident ?? "", Value ?? "");
            if (i >= 0) s.Values[i] = kv;
            else s.Values.Add(kv);
            Changed();
        }

        public void EraseSection(string Section)
        {
            Section s = Find(Section);
            if (s == null) return;
            FSections.Remove(s);
            Changed();
        }

        /// <summary>The names of the sections.</summary>
        public void ReadSections(TStrings Strings)
        {
            Strings.BeginUpdate();
            try
            {
                Strings.Clear();
                foreach (Section s in FSections) Strings.Add(s.Name);
            }
            finally
            {
                Strings.EndUpdate();
            }
        }

        /// <summary>The value names of a section.</summary>
        public void ReadSection(string Section, TStrings Strings)
        {
            Strings.BeginUpdate();
            try
            {
                Strings.Clear();
                Section s = Find(Section);
                if (s != null)
                    foreach (KeyValuePair<string, string> kv in s.Values) Strings.Add(kv.Key);
            }
            finally
            {
                Strings.EndUpdate();
            }
        }

        /// <summary>The "Name=Value" lines of a section.</summary>
        public void ReadSectionValues(string Section, TStrings Strings)
        {
            Strings.BeginUpdate();
            try
            {
                Strings.Clear();
                Section s = Find(Section);
                if (s != null)
                    foreach (KeyValuePair<string, string> kv in s.Values) Strings.Add(kv.Key + "=" + kv.Value);
            }
            finally
            {
                Strings.EndUpdate();
            }
        }

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>An ini file whose changes are written to disk at once.</summary>
    public class TIniFile : TCustomIniFile
    {
        public TIniFile(string FileName) : base(FileName)
        {
        }

        /// <summary>
        /// The whole file is read once, when the object is made, and each change rewrites it
        /// entirely from memory. Reads therefore do not see later edits made by others, and the ';'
        /// lines and any lines before the first section, which Load skipped, are lost. The runtime
        /// library's TIniFile works through the Windows profile calls, which read the file on each
        /// call and change only the affected entry.
        /// </summary>
        protected override void Changed()
        {
            Save();
        }
    }

    /// <summary>An ini file read once into memory; changes stay in memory.</summary>
    public class TMemIniFile : TCustomIniFile
    {
        public TMemIniFile(string FileName) : base(FileName)
        {
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class IniFiles
    {
        static IniFiles()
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
