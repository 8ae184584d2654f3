/*
 * Keeps ini sections in memory as a string list of section names, where each name's object slot
 * holds the TMemIniEntry for that section. The constructor loads the file through SetStrings,
 * which also replaces the content later, and GetStrings turns the content back into ini lines.
 * Reads and writes first find the section with GetSection and then the key with the entry's Find;
 * WriteString creates a missing section. The list owns its entries, so Clear, EraseSection and
 * Dispose dispose each entry before dropping it, and Dispose frees the list once.
 */
namespace MemIni
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    /// <summary>
    /// An ini text held in memory: "[Section]" lines, each followed by its "Key=Value" lines
    /// (blank lines and lines starting with ';' are skipped). Each section is a TMemIniEntry, so
    /// its keys are kept sorted; section and key names compare without regard to case. The file
    /// named at creation is read once; nothing is ever written back to it.
    /// </summary>
    [TUnitName("MemIni")]
    public partial class TMemIniFile : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// The path given at creation, stored even when no file exists there.
        /// </summary>
        protected internal string FFileName;
        /// <summary>
        /// Section names in the order they were added; the object at each index is the TMemIniEntry
        /// that holds that section's keys.
        /// </summary>
        protected internal TStringList FSections;
        /// <summary>
        /// Set by the first Dispose, so later calls return without clearing or freeing the list
        /// again.
        /// </summary>
        protected internal bool Disposed_;

        public TMemIniFile([In] string FileName)
        {
            FFileName = FileName;
            FSections = new TStringList();
            // An empty name or a missing file leaves an empty ini instead of raising.
            if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName))
            {
                TStringList List = new TStringList();
                try
                {
                    // The file goes through a temporary list, so SetStrings parses it exactly as
                    // it parses lines a caller passes in.
                    List.LoadFromFile(FileName);
                    SetStrings(List);
                }
                finally
                {
                    // The finally frees the temporary list even when loading or parsing throws.
                    List.Free();
                }
            }
        }

        internal TMemIniEntry GetSection([In] string Section)
        {
            // IndexOf gives -1 for an unknown name, which becomes a null result.
            int I = FSections.IndexOf(Section);
            TMemIniEntry result = I >= 0 ? FSections.get_Objects(I) as TMemIniEntry : null;
            return result;
        }

        /// <summary>
        /// Adds without checking for an existing name, so callers look the section up first;
        /// SetStrings and WriteString do this with GetSection ?? AddSection.
        /// </summary>
        internal TMemIniEntry AddSection([In] string Section)
        {
            TMemIniEntry result = new TMemIniEntry();
            FSections.AddObject(Section, result);
            return result;
        }

        public void Clear()
        {
            // Each entry is disposed here before Clear on the list drops the names and references.
            for (int I = FSections.Count - 1; I >= 0; I--)
            {
                (FSections.get_Objects(I) as TMemIniEntry).Dispose();
            }
            FSections.Clear();
        }

        /// <summary>
        /// Replaces the whole content by the ini text of List.
        /// </summary>
        public void SetStrings(TStrings List)
        {
            // The old content is dropped first, so a text with no section headers leaves the ini
            // empty.
            Clear();
            TMemIniEntry Entry = null;
            for (int I = 0; I < List.Count; I++)
            {
                // Trimming lets indented lines and padded headers parse, and a line of only spaces
                // becomes empty and is skipped.
                string S = SysUtils.Trim(List.get_Strings(I));
                if (S.Length == 0 || S[0] == ';')
                {
                    continue;
                }
                // A header needs both brackets after trimming: "[Main]" gives section Main, while
                // "[Main" is not a header and is handled like a key line.
                if (S[0] == '[' && S[S.Length - 1] == ']')
                {
                    string Name = SysUtils.Trim(S.Substring(1, S.Length - 2));
                    // A repeated header reuses the existing section, so the lines under a second
                    // "[A]" go into the first one's entry.
                    Entry = GetSection(Name) ?? AddSection(Name);
                }
                else if (Entry != null)
                {
                    // Lines before the first header have no section and are dropped; other lines
                    // are passed whole to the entry's Add.
                    Entry.Add(S);
                }
            }
        }

        /// <summary>
        /// Writes the content as ini text into List, a blank line after each section.
        /// </summary>
        public void GetStrings(TStrings List)
        {
            // The update bracket lets the target list hold back change notifications until the
            // rebuild is complete.
            List.BeginUpdate();
            try
            {
                List.Clear();
                for (int I = 0; I < FSections.Count; I++)
                {
                    TMemIniEntry Entry = FSections.get_Objects(I) as TMemIniEntry;
                    // Names are written as they were stored, so a section keeps the spelling of
                    // the first header or WriteString call that created it.
                    List.Add("[" + FSections.get_Strings(I) + "]");
                    for (int J = 0; J < Entry.Count; J++)
                    {
                        List.Add(Entry.get_Entries(J));
                    }
                    List.Add("");
                }
            }
            finally
            {
                List.EndUpdate();
            }
        }

        /// <summary>
        /// Default is returned both when the section is missing and when the section lacks the key.
        /// </summary>
        public string ReadString([In] string Section, [In] string Ident, [In] string Default)
        {
            string result = Default;
            TMemIniEntry Entry = GetSection(Section);
            int I = 0;
            if (Entry != null && Entry.Find(Ident, ref I))
            {
                result = Entry.get_Values(I);
            }
            return result;
        }

        public void WriteString([In] string Section, [In] string Ident, [In] string Value)
        {
            TMemIniEntry Entry = GetSection(Section) ?? AddSection(Section);
            int I = 0;
            // An existing key has its value replaced in place; otherwise the name and value are
            // added as a new key.
            if (Entry.Find(Ident, ref I))
            {
                Entry.set_Values(I, Value);
            }
            else
            {
                Entry.Add(Ident, Value);
            }
        }

        /// <summary>
        /// A stored number other than 0 is true, 0 is false; anything else gives Default.
        /// </summary>
        public bool ReadBool([In] string Section, [In] string Ident, bool Default)
        {
            bool result = Default;
            int Value;
            // A missing key reads as "", which fails to parse, so Default is kept; "-1" parses and
            // gives true, and "0" gives false.
            if (int.TryParse(ReadString(Section, Ident, ""), out Value))
            {
                result = Value != 0;
            }
            return result;
        }

        /// <summary>
        /// The key names of a section, in their sorted order.
        /// </summary>
        public void ReadSection([In] string Section, TStrings Strings)
        {
            Strings.BeginUpdate();
            try
            {
                // The target is emptied even when the section is missing, so it then comes back
                // empty.
                Strings.Clear();
                TMemIniEntry Entry = GetSection(Section);
                if (Entry != null)
                {
                    for (int I = 0; I < Entry.Count; I++)
                    {
                        // Entry[I] supplies the name at position I; ReadSectionValues uses
                        // get_Entries for the whole line instead.
                        Strings.Add(Entry[I]);
                    }
                }
            }
            finally
            {
                Strings.EndUpdate();
            }
        }

        /// <summary>
        /// The "Key=Value" lines of a section.
        /// </summary>
        public void ReadSectionValues([In] string Section, TStrings Strings)
        {
            Strings.BeginUpdate();
            try
            {
                Strings.Clear();
                TMemIniEntry Entry = GetSection(Section);
                if (Entry != null)
                {
                    for (int I = 0; I < Entry.Count; I++)
                    {
                        Strings.Add(Entry.get_Entries(I));
                    }
                }
            }
            finally
            {
                Strings.EndUpdate();
            }
        }

        /// <summary>
        /// True when the section holds at least one key.
        /// </summary>
        public bool SectionExists([In] string Section)
        {
            TMemIniEntry Entry = GetSection(Section);
            // A section that has a header but no keys counts as absent here, even though
            // GetSection would find it.
            bool result = Entry != null && Entry.Count > 0;
            return result;
        }

        public void EraseSection([In] string Section)
        {
            // An unknown section name is ignored.
            int I = FSections.IndexOf(Section);
            if (I >= 0)
            {
                (FSections.get_Objects(I) as TMemIniEntry).Dispose();
                // The entry is disposed before its slot is deleted, because after Delete the list
                // can no longer reach it.
                FSections.Delete(I);
            }
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Clear must run before Free, because Clear reaches the entries through the list.
                Clear();
                FSections.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        static TMemIniFile()
        {
            // Runs the MemIni unit's static constructor before any member of this class is used,
            // and that constructor in turn initializes the System, SysUtils and Classes units.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemIni.Units.MemIni).TypeHandle);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MemIniFileFactory : ClassReference
        {
            /// <summary>
            /// The shared class reference for TMemIniFile, set once by the static constructor.
            /// </summary>
            public static MemIniFileFactory Instance;

            public MemIniFileFactory()
            {
                // FInstanceTypeHandle ties this class reference to TMemIniFile.
                FInstanceTypeHandle = typeof(TMemIniFile).TypeHandle;
            }

            static MemIniFileFactory()
            {
                Instance = new TMemIniFile.MemIniFileFactory();
                // Also runs TMemIniFile's static constructor, and with it the unit initialization,
                // when the factory is the first thing touched.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMemIniFile).TypeHandle);
            }
        }
    }
}
