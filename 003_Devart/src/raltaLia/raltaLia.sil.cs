/*
 * Moves translation strings of a TsiCustomLang between its in-memory lists and INI-style text
 * streams, text files and binary files. Per-type lists are handled one TStringsType at a time by
 * loops that step from stCaptions until the byte value reaches StringsTypeCount. Extended
 * translations sit in a separate "Extended" section, and language names sit in a section of their
 * own. The bulk loads, merges and LoadLanguage set FDontChange while they run, so the per-type
 * merge and import methods skip their own refresh; the bulk method then does DelOldNames,
 * UpdateStrCollections and ChangeLanguage itself, and the DNC variants leave ChangeLanguage to the
 * caller. Each value holds one field per language, joined by a configurable delimiter string in
 * files and by the FLangDelim character in memory.
 */
namespace raltaLia
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    
    
    [TUnitNameAttribute("raltaLia")]
    public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
    {
        /// <summary>
        /// Bound for every loop over TStringsType in this class: each loop steps by byte value and
        /// stops on reaching this number, so it must match the values that are meant to be walked.
        /// </summary>
        private const int StringsTypeCount = 12;

        /// <summary>
        /// Delphi-style Delete on a 1-based index. A null string, an Index outside 1..Length or a
        /// non-positive Count leave S untouched, and Count is clamped to the characters that
        /// remain. Example: S = "abcdef", Index 3, Count 10 clamps Count to 4 and leaves "ab".
        /// Because of this clamping, callers pass 65535 to cut to the end of any shorter string.
        /// </summary>
        private static void DeleteChars(ref string S, int Index, int Count)
        {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0)
            {
                return;
            }
            if (Count > S.Length - Index + 1)
            {
                Count = S.Length - Index + 1;
            }
            S = S.Remove(Index - 1, Count);
        }

        /// <summary>
        /// Builds a 32-byte, 256-bit set with a single member, the low byte of Value: byte (Value
        /// &amp; 255) &gt;&gt; 3 gets bit Value &amp; 7. Example: Value 124 sets bit 4 of byte 15.
        /// It hands the single FLangDelim character to ExtractWord as a delimiter set.
        /// </summary>
        private static byte[] CharSetOf(int Value)
        {
            byte[] CharSet = new byte[32];
            CharSet[(Value & 255) >> 3] |= (byte)(1 << (Value & 7));
            return CharSet;
        }

        /// <summary>
        /// Loads every TStringsType list from the same stream, pruning each one with DelOldNames,
        /// then loads the extended section. FDontChange stays set for the whole run, so
        /// UpdateStrCollections and ChangeLanguage run once at the end instead of once per type.
        /// </summary>
        public virtual void LoadAllFromStream(Elrevia.Vcl.TStream AStream, bool CanRewrite)
        {
            FDontChange = true;
            TStringsType tempVar = TStringsType.stCaptions;
            do
            {
                this.LoadFromStream(tempVar, AStream, CanRewrite);
                Elrevia.Vcl.TStrings PropList = this.GetPropListByType(tempVar);
                if (PropList != null)
                {
                    DelOldNames(PropList, tempVar);
                }
                tempVar = (TStringsType)((byte)tempVar + 1);
            }
            while ((byte)tempVar != StringsTypeCount);
            // LoadExtendedFromStream rewinds the stream to position 0 itself, so it rereads the
            // whole text after the per-type loads have consumed it.
            this.LoadExtendedFromStream(AStream, CanRewrite);
            this.UpdateStrCollections();
            // FDontChange is cleared only after the final refresh, so nothing triggered during
            // these calls refreshes a second time.
            this.ChangeLanguage();
            FDontChange = false;
        }
        
        /// <summary>
        /// Builds the full text in a private memory buffer. SaveExtendedToStream rereads the stream
        /// it is given from position 0 and then truncates it, so running it on the buffer keeps
        /// AStream untouched until the finished text is copied in.
        /// </summary>
        public virtual void SaveAllToStream(Elrevia.Vcl.TStream AStream, string Delimiter)
        {
            Elrevia.Vcl.TMemoryStream Buffer = default(Elrevia.Vcl.TMemoryStream);
            Buffer = new Elrevia.Vcl.TMemoryStream();
            try
            {
                TStringsType tempVar = TStringsType.stCaptions;
                do
                {
                    SaveToStream(tempVar, Buffer, Delimiter);
                    tempVar = (TStringsType)((byte)tempVar + 1);
                }
                while ((byte)tempVar != StringsTypeCount);
                // Must run after the per-type saves. It parses the buffer as INI text, adds the
                // options, language-name and Extended sections, and replaces the buffer's contents
                // with the merged result.
                SaveExtendedToStream(Buffer, Delimiter);
                // Rewinds so that CopyFrom, given Buffer.Size bytes, starts at the beginning of
                // the buffer.
                Buffer.Position = 0;
                AStream.CopyFrom(Buffer, Buffer.Size);
            }
            finally
            {
                Buffer.Free();
            }
        }

        /// <summary>
        /// Reads the stream from position 0 as INI text. Each extended value is stored under
        /// "Extended" with the key "OwnerClass.Identifier", plus a companion
        /// "OwnerClass.Identifier_TypeKind" key. When CanRewrite is false, existing items are kept:
        /// identifiers that match are overwritten and new ones are appended.
        /// </summary>
        public void LoadExtendedFromStream([In]Elrevia.Vcl.TStream AStream, [In]bool CanRewrite)
        {
            if (CanRewrite)
            {
                FExtendedTranslations.Clear();
            }
            
            Elrevia.Vcl.TStringList Keys = default(Elrevia.Vcl.TStringList);
            Keys = new Elrevia.Vcl.TStringList();
            TsiExtendedItem Item = default(TsiExtendedItem);
            MemIni.TMemIniFile IniFile = default(MemIni.TMemIniFile);
            IniFile = new MemIni.TMemIniFile("");
            try
            {
                AStream.Position = 0;
                Keys.LoadFromStream(AStream);
                IniFile.SetStrings(Keys);
                Keys.Clear();
                System.Int32 OwnerNameLen = 0;
                System.String Delimiter = null;
                System.String OwnerName = null;
                System.String Identifier = null;
                System.String TypeKindName = null;
                System.Int32 I = 0;
                // Delimiter string between language fields in the file; "~!@#" is used when the
                // Options section has none.
                Delimiter = IniFile.ReadString("Options", "Delimiter", "~!@#");
                IniFile.ReadSection("Extended", Keys);
                // Only keys that start with the owner's class name and a dot belong to this
                // component. The name's length is kept so that prefix can be stripped later.
                OwnerName = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this));
                if (OwnerName == null)
                    OwnerNameLen = 0;
                else
                    OwnerNameLen = OwnerName.Length;
                for (I = 0; I <= Keys.Count - 1; I++)
                {
                    if (Elrevia.Vcl.Units.SysUtils.AnsiPos(OwnerName + ".", Keys[I]) == 1)
                    {
                        System.Int32 KeyLen = 0;
                        if (Keys[I] == null)
                            KeyLen = 0;
                        else
                            KeyLen = Keys[I].Length;
                        // Skips the companion type keys. The test is false only when the first
                        // "_TypeKind" ends exactly at the end of the key, which for a 20-character
                        // key means position 20 - 9 + 1 = 12.
                        if (Elrevia.Vcl.Units.SysUtils.AnsiPos("_TypeKind", Keys[I]) != KeyLen - 9 + 1)
                        {
                            // Drops the owner name and the dot. Owner "TForm1" (length 6) and key
                            // "TForm1.Button1.Hint" give Substring(7) = "Button1.Hint".
                            Identifier = Keys[I].Substring(OwnerNameLen + 1);
                            // Reuses an existing item with the same identifier, so loading again
                            // updates it instead of adding a duplicate.
                            Item = FExtendedTranslations.Find(Identifier);
                            if (Item == null)
                            {
                                Item = FExtendedTranslations.Add();
                                Item.Identifier = Identifier;
                            }
                            
                            // Turns the file's delimiter string into the single in-memory
                            // FLangDelim character between language fields.
                            Item.Values = raltaLia.Units.raltaLia.ReplaceStr(IniFile.ReadString("Extended", Keys[I], ""), Delimiter, ((char)FLangDelim).ToString(), true);
                            TypeKindName = IniFile.ReadString("Extended", Keys[I] + "_TypeKind", "tkUnknown");
                            // If the delimiter appears in the type name, everything from its first
                            // occurrence on is removed (DeleteChars clamps the 65535 count),
                            // leaving only the text before it.
                            if (Elrevia.Vcl.Units.SysUtils.AnsiPos(Delimiter, TypeKindName) != 0)
                            {
                                DeleteChars(ref TypeKindName, Elrevia.Vcl.Units.SysUtils.AnsiPos(Delimiter, TypeKindName), 65535);
                            }

                            // GetEnumValue maps the name to its ordinal, which is narrowed to a
                            // byte. A missing companion key is read as "tkUnknown".
                            Item.PropertyType = (Elrevia.Vcl.TTypeKind)(System.Byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(Elrevia.Vcl.TTypeKind), TypeKindName));
                        }
                    }
                }
            }
            finally
            {
                IniFile.Free();
                Keys.Free();
            }
        }
        
        /// <summary>
        /// Merges into the INI text already in AStream. It reads that text from position 0, sets
        /// the delimiter, and rewrites the language-name section and the Extended entries. It then
        /// empties the stream and writes the whole text back, so other sections that were already
        /// there survive.
        /// </summary>
        public void SaveExtendedToStream([In]Elrevia.Vcl.TStream AStream, [In]string Delimiter)
        {
            MemIni.TMemIniFile IniFile = default(MemIni.TMemIniFile);
            System.Int32 I = 0;
            System.String LangName = null;
            Elrevia.Vcl.TStrings Lines = default(Elrevia.Vcl.TStrings);
            Lines = new Elrevia.Vcl.TStringList();
            IniFile = new MemIni.TMemIniFile("");
            try
            {
                AStream.Position = 0;
                Lines.LoadFromStream(AStream);
                IniFile.SetStrings(Lines);
                Lines.Clear();
                IniFile.WriteString("Options", "Delimiter", Delimiter);
                // Erasing first removes Language_ keys beyond the current FNumLang that an earlier
                // save may have written.
                IniFile.EraseSection("Language names - for internal use only!");
                // Languages are numbered from 1. A missing or empty name in FLangNames gets
                // "Language N" plus its number, so every slot up to FNumLang is written with a
                // non-empty name. This matters because the language lookups in this class stop
                // scanning at the first empty name.
                for (I = 1; I <= FNumLang; I++)
                {
                    if (FLangNames.Count >= I)
                        LangName = FLangNames[I - 1];
                    else
                        LangName = "";
                    if (string.IsNullOrEmpty(LangName))
                    {
                        LangName = "Language N" + Elrevia.Vcl.Units.SysUtils.IntToStr(I);
                    }
                    IniFile.WriteString("Language names - for internal use only!", "Language_" + Elrevia.Vcl.Units.SysUtils.IntToStr(I), LangName);
                }
                for (I = 0; I <= FExtendedTranslations.Count - 1; I++)
                {
                    // Reverse of the load: the FLangDelim character between fields becomes the
                    // file's delimiter string.
                    LangName = raltaLia.Units.raltaLia.ReplaceStr(FExtendedTranslations[I].Values, ((char)FLangDelim).ToString(), Delimiter, true);
                    IniFile.WriteString("Extended", Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)) + "." + FExtendedTranslations[I].Identifier, LangName);
                    // The companion key stores the type kind as its enum name, which
                    // LoadExtendedFromStream and LoadLanguageByExt turn back into a value with
                    // GetEnumValue.
                    IniFile.WriteString("Extended", Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)) + "." + FExtendedTranslations[I].Identifier + "_TypeKind", Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(Elrevia.Vcl.TTypeKind), (System.SByte)FExtendedTranslations[I].PropertyType));
                }

                IniFile.GetStrings(Lines);
                // The stream is emptied before writing because the new text can be shorter than
                // the text that was read.
                AStream.Size = 0;
                Lines.SaveToStream(AStream);
            }
            finally
            {
                IniFile.Free();
                Lines.Free();
            }
        }
        
        /// <summary>
        /// Merges one list from a stream. The stream's entries replace the list, then old entries
        /// whose key is missing from the loaded list are appended again. Returns false with nothing
        /// done when the type has no list, and false with the list restored when loading throws.
        /// </summary>
        public virtual bool MergeFromStream([In]TStringsType PropType, [In]Elrevia.Vcl.TStream AStream)
        {
            bool tempVal = false;
            Elrevia.Vcl.TStringList OldList = default(Elrevia.Vcl.TStringList);
            System.Int32 I = 0;
            Elrevia.Vcl.TStrings PropList = default(Elrevia.Vcl.TStrings);
            
            OldList = new Elrevia.Vcl.TStringList();
            try
            {
                if (this.GetPropListByType(PropType) == null)
                {
                    return tempVal;
                }
                // This snapshot is used both to re-add entries the loaded list lacks and to roll
                // back on an exception.
                OldList.Assign(this.GetPropListByType(PropType));
                bool OldDontChange = false;
                OldDontChange = FDontChange;
                try
                {
                    // Refreshes are suppressed only during the load. The saved value is restored
                    // before the merge loop, so the later check sees the caller's setting, which
                    // is true inside MergeAllFromStreamDNC.
                    FDontChange = true;
                    LoadFromStream(PropType, AStream, true);
                    FDontChange = OldDontChange;
                    for (I = 0; I <= OldList.Count - 1; I++)
                    {
                        PropList = GetPropListByType(PropType);
                        // An old entry is re-added only when ContainsLangKey finds no match for
                        // the value ExtractLangId takes from it, so entries just loaded take
                        // precedence over old ones.
                        if (!ContainsLangKey(this, ExtractLangId(this, OldList[I]), PropList))
                        {
                            GetPropListByType(PropType).Add(OldList[I]);
                        }
                    }
                }
                catch (System.Exception)
                {
                    // Rollback: the list gets the snapshot back and the flag its saved value. The
                    // outer finally still frees OldList on this early return.
                    GetPropListByType(PropType).Assign(OldList);
                    FDontChange = OldDontChange;
                    return tempVal;
                }
                // Refreshes only when no bulk operation holds FDontChange. The bulk callers prune
                // each type themselves and refresh once at the end.
                if (!FDontChange)
                {
                    PropList = GetPropListByType(PropType);
                    if (PropList != null)
                    {
                        DelOldNames(PropList, PropType);
                    }
                    
                    if (PropType == TStringsType.stStrings)
                    {
                        UpdateStrCollections();
                    }
                    
                    ChangeLanguage();
                }
            }
            finally
            {
                OldList.Free();
            }
            
            tempVal = true;
            return tempVal;
        }
        
        /// <summary>
        /// Runs the full merge, then calls ChangeLanguage even when the merge stopped early and
        /// returned false.
        /// </summary>
        public virtual bool MergeAllFromStream(Elrevia.Vcl.TStream AStream)
        {
            bool tempVal = false;
            bool Res = false;
            Res = true;
            Res = MergeAllFromStreamDNC(AStream);
            ChangeLanguage();
            tempVal = Res;
            return tempVal;
        }
        
        /// <summary>
        /// Merges every type from the same stream with FDontChange set, so each MergeFromStream
        /// skips its own refresh. ChangeLanguage is left to the caller.
        /// </summary>
        public virtual bool MergeAllFromStreamDNC(Elrevia.Vcl.TStream AStream)
        {
            TStringsType tI = default(TStringsType);
            Elrevia.Vcl.TStrings PropList = default(Elrevia.Vcl.TStrings);
            bool Res = false;
            Res = true;
            FDontChange = true;
            tI = TStringsType.stCaptions;
            do
            {
                // At the first type that fails, the method stops and returns false. Types already
                // merged stay merged, UpdateStrCollections is skipped, and the flag is cleared.
                if (!MergeFromStream(tI, AStream))
                {
                    Res = false;
                    FDontChange = false;
                    return Res;
                }
                PropList = GetPropListByType(tI);
                if (PropList != null)
                {
                    DelOldNames(PropList, tI);
                }
                
                tI = (TStringsType)((byte)tI + 1);
            }
            while ((byte)tI != StringsTypeCount);
            UpdateStrCollections();
            FDontChange = false;
            return Res;
        }
        
        
        /// <summary>
        /// Returns -1 when the file does not exist, otherwise whatever LoadFromStream returns. The
        /// file stream is freed even when loading throws.
        /// </summary>
        public virtual int LoadFromFile(TStringsType PropType, string AFileName, bool CanRewrite)
        {
            int tempVal = 0;
            Elrevia.Vcl.TFileStream InFile = default(Elrevia.Vcl.TFileStream);
            int Res = 0;
            Res = -1;
            if (Elrevia.Vcl.Units.SysUtils.FileExists(AFileName))
            {
                InFile = new Elrevia.Vcl.TFileStream(AFileName, 64);
                try
                {
                    Res = LoadFromStream(PropType, InFile, CanRewrite);
                }
                finally
                {
                    InFile.Free();
                }
                
            }
            
            tempVal = Res;
            return tempVal;
        }
        
        /// <summary>
        /// The file is opened with a different mode depending on whether it already exists. Returns
        /// SaveToStream's result, and the stream is freed even when saving throws.
        /// </summary>
        public virtual int SaveToFile(TStringsType PropType, string AFileName, string Delimiter)
        {
            int tempVal = 0;
            Elrevia.Vcl.TFileStream OutFile = default(Elrevia.Vcl.TFileStream);
            if (Elrevia.Vcl.Units.SysUtils.FileExists(AFileName))
            {
                OutFile = new Elrevia.Vcl.TFileStream(AFileName, 2);
            }
            else
            {
                OutFile = new Elrevia.Vcl.TFileStream(AFileName, 65535);
            }
            
            try
            {
                tempVal = SaveToStream(PropType, OutFile, Delimiter);
            }
            finally
            {
                OutFile.Free();
            }
            
            return tempVal;
        }
        
        /// <summary>
        /// Does nothing when the file is missing; otherwise it behaves like LoadAllFromStream on a
        /// stream opened for the file.
        /// </summary>
        public virtual void LoadAllFromFile(string AFileName, bool CanRewrite)
        {
            Elrevia.Vcl.TFileStream InFile = default(Elrevia.Vcl.TFileStream);
            if (Elrevia.Vcl.Units.SysUtils.FileExists(AFileName))
            {
                InFile = new Elrevia.Vcl.TFileStream(AFileName, 64);
                try
                {
                    LoadAllFromStream(InFile, CanRewrite);
                }
                finally
                {
                    InFile.Free();
                }
            }
            
        }
        
        /// <summary>
        /// Saves each type through SaveToFile on the same path, opening and closing the file once
        /// per type, then saves the extended section. The calls come in the same order as in
        /// SaveAllToStream.
        /// </summary>
        public virtual void SaveAllToFile(string AFileName, string Delimiter)
        {
            TStringsType tI = default(TStringsType);
            tI = TStringsType.stCaptions;
            do
            {
                SaveToFile(tI, AFileName, Delimiter);
                tI = (TStringsType)((byte)tI + 1);
            }
            while ((byte)tI != StringsTypeCount);
            SaveExtendedToFile(AFileName, Delimiter);
        }
        
        /// <summary>
        /// Shortcut for LoadFromFile on the stStrings list; it returns the same -1 for a missing
        /// file.
        /// </summary>
        public virtual int LoadStringsFromFile(string AFileName, bool CanRewrite)
        {
            int tempVal = 0;
            int Result = 0;
            Result = LoadFromFile(TStringsType.stStrings, AFileName, CanRewrite);
            tempVal = Result;
            return tempVal;
        }
        
        /// <summary>
        /// Shortcut for SaveToFile on the stStrings list.
        /// </summary>
        public virtual int SaveStringsToFile(string AFileName, string Delimiter)
        {
            int tempVal = 0;
            int Result = 0;
            Result = SaveToFile(TStringsType.stStrings, AFileName, Delimiter);
            tempVal = Result;
            return tempVal;
        }
        
        /// <summary>
        /// File counterpart of MergeFromStream. Returns false when the file is missing or the type
        /// has no list. The file's format is checked first: text files go through LoadFromFile and
        /// binary ones through LoadPropFromBinaryFile. Old entries are then merged back, and
        /// rollback on an exception works the same way.
        /// </summary>
        public virtual bool MergeFromFile([In]TStringsType PropType, [In]string AFileName)
        {
            bool tempVal = false;
            Elrevia.Vcl.TStringList OldList = default(Elrevia.Vcl.TStringList);
            System.Int32 I = 0;
            Elrevia.Vcl.TStrings PropList = default(Elrevia.Vcl.TStrings);
            
            if (Elrevia.Vcl.Units.SysUtils.FileExists(AFileName))
            {
                bool IsBinary = false;
                IsBinary = raltaLia.Units.raltaLia.siIsBinaryFile(AFileName);
                OldList = new Elrevia.Vcl.TStringList();
                try
                {
                    if (this.GetPropListByType(PropType) == null)
                    {
                        return tempVal;
                    }
                    OldList.Assign(this.GetPropListByType(PropType));
                    bool OldDontChange = false;
                    OldDontChange = FDontChange;
                    try
                    {
                        FDontChange = true;
                        if (!IsBinary)
                        {
                            LoadFromFile(PropType, AFileName, true);
                        }
                        else
                        {
                            LoadPropFromBinaryFile(PropType, AFileName);
                        }

                        FDontChange = OldDontChange;
                        for (I = 0; I <= OldList.Count - 1; I++)
                        {
                            PropList = GetPropListByType(PropType);
                            // An old entry is re-added only when ContainsLangId finds no match for
                            // the value ExtractLangKey takes from it, so entries just loaded take
                            // precedence.
                            if (!ContainsLangId(this, ExtractLangKey(this, OldList[I]), PropList))
                            {
                                GetPropListByType(PropType).Add(OldList[I]);
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        GetPropListByType(PropType).Assign(OldList);
                        FDontChange = OldDontChange;
                        return tempVal;
                    }
                    if (!FDontChange)
                    {
                        PropList = GetPropListByType(PropType);
                        if (PropList != null)
                        {
                            DelOldNames(PropList, PropType);
                        }
                        
                        if (PropType == TStringsType.stStrings)
                        {
                            UpdateStrCollections();
                        }
                        
                        ChangeLanguage();
                    }
                }
                finally
                {
                    OldList.Free();
                }
                
                tempVal = true;
            }
            
            return tempVal;
        }
        
        /// <summary>
        /// Runs the full file merge, then calls ChangeLanguage whatever the merge returned.
        /// </summary>
        public virtual bool MergeAllFromFile(string AFileName)
        {
            bool tempVal = false;
            bool Res = false;
            Res = true;
            Res = MergeAllFromFileDNC(AFileName);
            ChangeLanguage();
            tempVal = Res;
            return tempVal;
        }
        
        /// <summary>
        /// Like LoadAllFromFile, except each type goes through LoadFromFile, which reopens the
        /// file, and ChangeLanguage is not called; the caller applies the language.
        /// </summary>
        public virtual void LoadAllFromFileDNC(string AFileName, bool CanRewrite)
        {
            TStringsType tI = default(TStringsType);
            Elrevia.Vcl.TStrings PropList = default(Elrevia.Vcl.TStrings);
            FDontChange = true;
            tI = TStringsType.stCaptions;
            do
            {
                LoadFromFile(tI, AFileName, CanRewrite);
                PropList = GetPropListByType(tI);
                if (PropList != null)
                {
                    DelOldNames(PropList, tI);
                }
                
                tI = (TStringsType)((byte)tI + 1);
            }
            while ((byte)tI != StringsTypeCount);
            LoadExtendedFromFile(AFileName, CanRewrite);
            UpdateStrCollections();
            FDontChange = false;
        }
        
        /// <summary>
        /// File version of MergeAllFromStreamDNC. It stops at the first type whose MergeFromFile
        /// fails, and UpdateStrCollections runs only when every type succeeded.
        /// </summary>
        public virtual bool MergeAllFromFileDNC(string AFileName)
        {
            bool Res = false;
            TStringsType tI = default(TStringsType);
            Elrevia.Vcl.TStrings PropList = default(Elrevia.Vcl.TStrings);
            
            Res = true;
            FDontChange = true;
            tI = TStringsType.stCaptions;
            do
            {
                if (!MergeFromFile(tI, AFileName))
                {
                    Res = false;
                    FDontChange = false;
                    return Res;
                }
                PropList = GetPropListByType(tI);
                if (PropList != null)
                {
                    DelOldNames(PropList, tI);
                }
                
                tI = (TStringsType)((byte)tI + 1);
            }
            while ((byte)tI != StringsTypeCount);
            UpdateStrCollections();
            FDontChange = false;
            return Res;
        }
        
        /// <summary>
        /// A fresh TSIBFileManager loads one type, selected by the owner's class name. Only
        /// stStrings triggers UpdateStrCollections, and ChangeLanguage is not called here;
        /// MergeFromFile does that refresh itself.
        /// </summary>
        public void LoadPropFromBinaryFile(TStringsType PropType, [In]string FileName)
        {
            TSIBFileManager Manager = default(TSIBFileManager);
            Manager = new TSIBFileManager();
            try
            {
                Manager.LoadPropFromFile(PropType, FileName, this, Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)));
                if (PropType == TStringsType.stStrings)
                {
                    UpdateStrCollections();
                }

            }
            finally
            {
                Manager.Free();
            }
        }
        
        /// <summary>
        /// Does nothing without an owner, whose class name selects the data. When the language
        /// dispatcher already has a manager and its file name matches FileName case-insensitively,
        /// that manager is reused; otherwise a temporary one is created and freed. Both paths end
        /// with UpdateStrCollections and ChangeLanguage.
        /// </summary>
        public void LoadAllFromBinaryFile([In]string FileName)
        {
            TSIBFileManager Manager = default(TSIBFileManager);
            bool Loaded = false;
            if ((Elrevia.Vcl.TComponentHelper.get_Owner(this)) != null)
            {
                if (FLangDispatcher != null && FLangDispatcher.FSIBManager != null)
                {
                    if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(FLangDispatcher.FileName, FileName) == 0)
                    {
                        FLangDispatcher.FSIBManager.LoadFromFile(this, Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)), FileName);
                        Loaded = true;
                    }
                }
                
                if (!Loaded)
                {
                    Manager = new TSIBFileManager();
                    try
                    {
                        Manager.LoadFromFile(this, Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)), FileName);
                    }
                    finally
                    {
                        Manager.Free();
                    }
                }
                
                UpdateStrCollections();
                ChangeLanguage();
            }
        }
        
        /// <summary>
        /// Stream counterpart of LoadAllFromBinaryFile. It always uses a temporary manager and also
        /// does nothing without an owner.
        /// </summary>
        public void LoadAllFromBinaryStream(Elrevia.Vcl.TStream AStream)
        {
            TSIBFileManager Manager = default(TSIBFileManager);
            if ((Elrevia.Vcl.TComponentHelper.get_Owner(this)) != null)
            {
                Manager = new TSIBFileManager();
                try
                {
                    Manager.LoadFromStream(this, Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)), AStream);
                }
                finally
                {
                    Manager.Free();
                }
                
                UpdateStrCollections();
                ChangeLanguage();
            }
        }
        
        /// <summary>
        /// Imports one named language for one list type from an INI file. It finds the language's
        /// column in the file, finds or creates its slot in FLangNames, then writes that column's
        /// value into each matching entry. Nothing happens when the file is missing, the name is
        /// empty or the type has no list.
        /// </summary>
        public virtual void LoadLanguageByProp(TStringsType PropType, string AFileName, string LangName)
        {
            Elrevia.Vcl.TStrings PropList = default(Elrevia.Vcl.TStrings);
            string SectionName = null;
            bool Found = false;
            Elrevia.Vcl.TStringList Temp = default(Elrevia.Vcl.TStringList);
            Elrevia.Vcl.TStrings CurList = default(Elrevia.Vcl.TStrings);
            
            string Delimiter = null;
            System.Int32 LangIndex = 0;
            System.Int32 DelimPos = 0;
            System.Int32 I = 0;
            System.Int32 J = 0;
            System.Int32 K = 0;
            System.Int32 PP = 0;
            string Key = null, Value = null;
            MemIni.TMemIniFile IniFile = default(MemIni.TMemIniFile);
            
            if ((Elrevia.Vcl.Units.SysUtils.FileExists(AFileName) && !string.IsNullOrEmpty(LangName)))
            {
                // The section name comes from IniNames, indexed by the type's byte value.
                SectionName = raltaLia.Units.raltaLia.IniNames[(byte)PropType];
                CurList = GetPropListByType(PropType);
                if (CurList != null)
                {
                    PropList = CurList;
                    Temp = new Elrevia.Vcl.TStringList();
                    IniFile = new MemIni.TMemIniFile(AFileName);
                    try
                    {
                        Delimiter = IniFile.ReadString("OPTIONS", "DELIMITER", "~!@#");
                        LangIndex = 0;
                        // Reads Language_1, Language_2 and so on until the name matches or an
                        // empty value ends the list. LangIndex is then the 1-based column of this
                        // language in every value. Example: names "English" and "German" with
                        // LangName "German" stop at LangIndex 2.
                        do
                        {
                            LangIndex++;
                            Value = IniFile.ReadString("Language names - for internal use only!", "Language_" + Elrevia.Vcl.Units.SysUtils.IntToStr(LangIndex), "");
                            if (Value == LangName)
                            {
                                Found = true;
                            }
                        }
                        while (!((Found || string.IsNullOrEmpty(Value))));
                        // An unknown name throws only when FRaiseExc is set. The throw passes
                        // through the catch below, which rethrows it, and the finally frees the
                        // INI file in either case.
                        if (!Found)
                        {
                            if (FRaiseExc)
                            {
                                throw new Exception(LangName + " not found in " + AFileName);
                            }
                            else
                            {
                                return;
                            }
                        }
                        
                        // PP is a 1-based slot in FLangNames: an existing name at index 1 gives PP
                        // 2, and a new name is appended and takes slot FNumLang after the
                        // increment.
                        PP = FLangNames.IndexOf(LangName);
                        if (PP == -1)
                        {
                            FNumLang++;
                            FLangNames.Add(LangName);
                            PP = FNumLang;
                        }
                        else
                        {
                            PP++;
                        }
                        
                        IniFile.ReadSection(SectionName, Temp);
                        for (I = 0; I <= Temp.Count - 1; I++)
                        {
                            Key = Temp[I];
                            if (Elrevia.Vcl.Units.SysUtils.AnsiPos(Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)) + ".", Key) == 1)
                            {
                                // For these two types, Key has "-" turned into "[" and "+" into
                                // "]" before it is matched against the list.
                                if (PropType == TStringsType.stCollections || PropType == TStringsType.stListView_TreeView_Items)
                                {
                                    Key = raltaLia.Units.raltaLia.ReplaceStr(Key, "-", "[", false);
                                    Key = raltaLia.Units.raltaLia.ReplaceStr(Key, "+", "]", false);
                                }

                                // The value is read by the original key in Temp[I], before any
                                // replacement applied to Key.
                                Value = IniFile.ReadString(SectionName, Temp[I], "");
                                // Drops the first LangIndex - 1 fields, each with its delimiter.
                                // Example: delimiter "~!@#", value "Hello~!@#Hallo~!@#Salut" and
                                // LangIndex 2 run once: DelimPos is 6, so 6 + 4 - 1 = 9 characters
                                // go, leaving "Hallo~!@#Salut". When there are fewer fields, the
                                // text that remains is kept.
                                for (J = 0; J <= LangIndex - 2; J++)
                                {
                                    DelimPos = Elrevia.Vcl.Units.SysUtils.AnsiPos(Delimiter, Value);
                                    if (DelimPos > 0)
                                    {
                                        DeleteChars(ref Value, 1, DelimPos + (Delimiter == null ? 0 : Delimiter.Length) - 1);
                                    }
                                }

                                // Cuts everything after the wanted field, so the example leaves
                                // "Hallo". The last field has no delimiter after it and is kept
                                // whole.
                                DelimPos = Elrevia.Vcl.Units.SysUtils.AnsiPos(Delimiter, Value);
                                if (DelimPos > 0)
                                {
                                    DeleteChars(ref Value, DelimPos, 65535);
                                }

                                // Strips the owner prefix, so Key can be matched against list
                                // entries.
                                DeleteChars(ref Key, 1, (Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)) + ".").Length);
                                Found = false;
                                for (K = 0; K <= PropList.Count - 1; K++)
                                {
                                    // A match needs the key followed by the FLangDelim character
                                    // at position 1, so "Button1" does not match an entry for
                                    // "Button10".
                                    if (Elrevia.Vcl.Units.SysUtils.AnsiPos(Key + ((char)FLangDelim).ToString(), PropList[K]) == 1)
                                    {
                                        Found = true;
                                        break;
                                    }
                                }

                                if (Found)
                                {
                                    // ReplaceStringValue gets the list, the new text, the key and
                                    // the slot PP.
                                    ReplaceStringValue(PropList, Value, Key, PP);
                                }
                                else
                                {
                                    // With no entry for the key, a new one is built with the
                                    // key as its leading part.
                                    PropList.Add(Key + ((char)FLangDelim).ToString() + BuildStringByOne(Value, PP));
                                }
                            }
                        }

                        // Refreshes only when called on its own; LoadLanguage sets FDontChange and
                        // refreshes once after all types.
                        if (!FDontChange)
                        {
                            CurList = GetPropListByType(PropType);
                            if (CurList != null)
                            {
                                DelOldNames(CurList, PropType);
                            }
                            
                            if (PropType == TStringsType.stStrings)
                            {
                                UpdateStrCollections();
                            }
                            
                            ChangeLanguage();
                        }
                    }
                    catch (System.Exception)
                    {
                        // Errors are swallowed unless FRaiseExc is set, in which case they
                        // propagate after the finally frees the INI file and the key list.
                        if (FRaiseExc)
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        IniFile.Free();
                        Temp.Free();
                    }
                }
            }
        }
        
        /// <summary>
        /// Extended counterpart of LoadLanguageByProp. It uses the same language lookup and field
        /// extraction, but on the "Extended" section and FExtendedTranslations.
        /// </summary>
        public virtual void LoadLanguageByExt(string AFileName, string LangName)
        {
            string SectionName = null;
            Elrevia.Vcl.TStringList Temp = default(Elrevia.Vcl.TStringList);
            System.Int32 I = 0;
            System.Int32 K = 0;
            
            string Delimiter = null;
            bool JT = false;
            System.Int32 LangIndex = 0;
            System.Int32 DelimPos = 0;
            System.Int32 J = 0;
            System.Int32 PP = 0;
            TsiExtendedItem T = default(TsiExtendedItem);
            string Key = null, Value = null;
            MemIni.TMemIniFile IniFile = default(MemIni.TMemIniFile);
            
            if ((Elrevia.Vcl.Units.SysUtils.FileExists(AFileName) && !string.IsNullOrEmpty(LangName)))
            {
                SectionName = "Extended";
                Temp = new Elrevia.Vcl.TStringList();
                IniFile = new MemIni.TMemIniFile(AFileName);
                try
                {
                    Delimiter = IniFile.ReadString("OPTIONS", "DELIMITER", "~!@#");
                    LangIndex = 0;
                    JT = false;
                    do
                    {
                        LangIndex++;
                        Value = IniFile.ReadString("Language names - for internal use only!", "Language_" + Elrevia.Vcl.Units.SysUtils.IntToStr(LangIndex), "");
                        if (Value == LangName)
                        {
                            JT = true;
                        }
                    }
                    while (!((JT || string.IsNullOrEmpty(Value))));
                    if (!JT)
                    {
                        if (FRaiseExc)
                        {
                            throw new Exception(LangName + " not found in " + AFileName);
                        }
                        else
                        {
                            return;
                        }
                    }
                    
                    PP = FLangNames.IndexOf(LangName);
                    if (PP == -1)
                    {
                        FNumLang++;
                        FLangNames.Add(LangName);
                        PP = FNumLang;
                    }
                    else
                    {
                        PP++;
                    }
                    
                    IniFile.ReadSection(SectionName, Temp);
                    for (I = 0; I <= Temp.Count - 1; I++)
                    {
                        Key = Temp[I];
                        // Takes only this owner's keys and skips the companion "_TypeKind" keys,
                        // using the same end-position test as LoadExtendedFromStream.
                        if (Elrevia.Vcl.Units.SysUtils.AnsiPos(Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)) + ".", Key) == 1 && (Elrevia.Vcl.Units.SysUtils.AnsiPos("_TypeKind", Key) != Key.Length - 9 + 1))
                        {
                            Value = IniFile.ReadString(SectionName, Temp[I], "");
                            // Same field extraction as LoadLanguageByProp: it drops LangIndex - 1
                            // leading fields, then cuts at the next delimiter.
                            for (J = 0; J <= LangIndex - 2; J++)
                            {
                                DelimPos = Elrevia.Vcl.Units.SysUtils.AnsiPos(Delimiter, Value);
                                if (DelimPos > 0)
                                {
                                    DeleteChars(ref Value, 1, DelimPos + (Delimiter == null ? 0 : Delimiter.Length) - 1);
                                }
                            }

                            DelimPos = Elrevia.Vcl.Units.SysUtils.AnsiPos(Delimiter, Value);
                            if (DelimPos > 0)
                            {
                                DeleteChars(ref Value, DelimPos, 65535);
                            }

                            DeleteChars(ref Key, 1, (Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.TComponentHelper.get_Owner(this)) + ".").Length);
                            T = FExtendedTranslations.Find(Key);
                            // A new item gets values built for slot PP alone, and its type kind
                            // from the companion key, looked up by the unstripped Temp[I] name.
                            if (T == null)
                            {
                                T = FExtendedTranslations.Add();
                                T.Identifier = Key;
                                T.Values = BuildStringByOne(Value, PP);
                                Key = IniFile.ReadString("Extended", Temp[I] + "_TypeKind", "tkUnknown");
                                T.PropertyType = (Elrevia.Vcl.TTypeKind)(System.Byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(Elrevia.Vcl.TTypeKind), Key));
                            }
                            else
                            {
                                // An existing item keeps its old values in Key and is rebuilt
                                // field by field for slots 1..FNumLang. Slot PP gets the new
                                // value; every other slot gets what ExtractWord returns for index
                                // K, the old values and a set holding only FLangDelim. Each field
                                // is followed by FLangDelim, so the rebuilt string ends with one.
                                Key = T.Values;
                                T.Values = "";
                                for (K = 1; K <= FNumLang; K++)
                                {
                                    if (K == PP)
                                    {
                                        T.Values = T.Values + Value + ((char)FLangDelim).ToString();
                                    }
                                    else
                                    {
                                        T.Values = T.Values + raltaLia.Units.raltaLia.ExtractWord(K, Key, CharSetOf(FLangDelim)) + ((char)FLangDelim).ToString();
                                    }
                                }

                            }
                        }
                    }

                    // Only ChangeLanguage runs here; extended items have no DelOldNames or
                    // UpdateStrCollections step.
                    if (!FDontChange)
                    {
                        ChangeLanguage();
                    }
                }
                catch (System.Exception)
                {
                    if (FRaiseExc)
                    {
                        throw;
                    }
                }
                finally
                {
                    IniFile.Free();
                    Temp.Free();
                }
            }
        }
        
        /// <summary>
        /// Imports one language from an INI file into every list and then into the extended
        /// translations. FDontChange is set, so each LoadLanguageByProp skips its refresh. Lists
        /// are pruned per type, and UpdateStrCollections and ChangeLanguage run once at the end.
        /// </summary>
        public virtual void LoadLanguage(string AFileName, string LangName)
        {
            TStringsType L_tI = default(TStringsType);
            Elrevia.Vcl.TStrings PropList = default(Elrevia.Vcl.TStrings);
            FDontChange = true;
            try
            {
                L_tI = TStringsType.stCaptions;
                do
                {
                    LoadLanguageByProp(L_tI, AFileName, LangName);
                    PropList = GetPropListByType(L_tI);
                    if (PropList != null)
                    {
                        DelOldNames(PropList, L_tI);
                    }
                    
                    L_tI = (TStringsType)((byte)L_tI + 1);
                }
                while ((byte)L_tI != StringsTypeCount);
                LoadLanguageByExt(AFileName, LangName);
                UpdateStrCollections();
                ChangeLanguage();
            }
            finally
            {
                // Also reset when a load raises (DoRaiseExceptions), so later loads still refresh.
                FDontChange = false;
            }
        }
        
        /// <summary>
        /// Does nothing when the file is missing. The stream is freed even when loading throws, and
        /// LoadExtendedFromStream reads it from position 0.
        /// </summary>
        public void LoadExtendedFromFile([In]string FileName, [In]bool CanRewrite)
        {
            Elrevia.Vcl.TFileStream InFile = default(Elrevia.Vcl.TFileStream);
            if (Elrevia.Vcl.Units.SysUtils.FileExists(FileName))
            {
                InFile = new Elrevia.Vcl.TFileStream(FileName, 0);
                try
                {
                    this.LoadExtendedFromStream(InFile, CanRewrite);
                }
                finally
                {
                    InFile.Free();
                }
            }
        }
    }
}
