/*
 * Keeps a list of translation components, each paired with the class name of its owner, plus a
 * sorted list of fixed languages, and reads or writes them as one binary stream or file. Owners
 * and siList are parallel lists: every add, remove or move changes both, so index N names the
 * owner of component N. The stream holds a NUL-terminated header, a component count, the
 * fixed-language text, and an owner table whose 4-byte entries hold the stream offsets of the
 * component data that follows. SaveToStream writes this layout; ReadStreamContent reads all of it
 * back, and LoadFromStream merges only the record matching one owner class into an existing
 * component.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace raltaLia
{
    [TUnitName("raltaLia")]
    public partial class TSIBFileManager : MarshalByRefObject, IDisposable, IPersistentObject
    {
        /// <summary>
        /// Owner class names, parallel to siList; an entry is empty when the component had no owner
        /// when added.
        /// </summary>
        protected internal TStringList Owners;
        /// <summary>
        /// Stored translation components, read back as TsiCustomLang; kept index-aligned with
        /// Owners.
        /// </summary>
        protected internal TList siList;
        /// <summary>
        /// Set up in the constructor as a sorted list that ignores duplicates; the setter only
        /// swaps the reference and does not copy the contents.
        /// </summary>
        protected internal TStrings FFixedLanguages;
        /// <summary>
        /// Expected header text, including its trailing NUL, which is both written to and compared
        /// against the start of every stream.
        /// </summary>
        protected internal string FSibHeader;
        /// <summary>
        /// Set by Dispose so a second call releases nothing twice.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// File open modes: the read paths OR the open-read mode with a share flag, and SaveToFile
        /// passes the create mode alone.
        /// </summary>
        private const ushort FileModeOpenRead = 0x0000;
        private const ushort FileModeShareDenyWrite = 0x0020;
        private const ushort FileModeShareDenyNone = 0x0040;
        private const ushort FileModeCreate = 0xFFFF;

        /*   FIELDS   */

        internal string GetOwnerNames(int Index)
        {
            return Owners[Index];
        }

        /// <summary>
        /// The "as" cast yields null for an entry that is not a TsiCustomLang.
        /// </summary>
        internal TsiCustomLang GetsiComponents(int Index)
        {
            return siList[Index] as TsiCustomLang;
        }

        internal void SetOwnerNames(int Index, [In] string Value)
        {
            Owners[Index] = Value;
        }

        internal void SetsiComponents(int Index, [In] TsiCustomLang Value)
        {
            siList[Index] = Value;
        }

        internal int GetCompCount()
        {
            return siList.Count;
        }

        internal void SetFixedLanguages([In] TStrings Value)
        {
            FFixedLanguages = Value;
        }

        /*   UTILITIES   */

        /// Completely clear sibcomponents List
        internal protected void ClearList()
        {
            // Only components without an owner are freed here; owned ones are left alone and just
            // dropped from the list.
            for (int I = 0; I < siList.Count - (0) + (0); I++)
            {
                if (TComponentHelper.get_Owner(siList[I] as Component) == null)
                    TObjectHelper.Free(siList[I] as Component);
            }
            siList.Clear();
        }

        /// Estimate size of component stream
        internal protected uint GetComponentSize([In] int Index)
        {
            // The size is measured by fully serializing the component into a temporary memory
            // stream, so the cost grows with the component's data.
            TMemoryStream stream = new TMemoryStream();

            try
            {
                stream.WriteComponent(siList[Index] as TsiCustomLang);
                return (uint) stream.Size;
            }
            finally
            {
                stream.Free();
            }
        }

        /// Read content from stream
        internal protected void ReadStreamContent(TStream AStream)
        {
            // Owners and siList are emptied first, so a failed read leaves them partly filled
            // rather than holding the old content.
            Clear();

            string St= null;
            byte[] B;

            // Reads one byte at a time until a NUL byte or until only two bytes remain; the NUL is
            // kept in St, so it matches FSibHeader exactly.
            while (AStream.Position < (AStream.Size - 2))
            {
                char C = ' ';
                AStream.Read(ref C, 1);
                St = String.Concat(St, Convert.ToChar(C));
                if (C == 0)
                    break;
            }
            if (String.CompareOrdinal(St, FSibHeader) != 0)
                throw new Exception("Unrecognized stream format!");

            ushort RecordCount = 0;
            // Counts and string lengths are 2-byte values and stream offsets are 4-byte values,
            // matching what SaveToStream writes.
            AStream.Read(ref RecordCount, 2);

            ushort StringSize = 0;
            AStream.Read(ref StringSize, 2);
            // A zero length means no fixed languages were saved, so the list is cleared instead of
            // read.
            if (StringSize > 0)
            {
                B = new byte[StringSize];
                AStream.Read(ref B, StringSize);
                St = Elrevia.Delphi.Units.System.StringOf(B);
                FFixedLanguages.Text= (St);
            }
            else
                FFixedLanguages.Clear();

            // Position just after the last offset entry read; after each jump to component data
            // the loop returns here to read the next owner record. It stays 0 on the first pass,
            // so no seek happens then.
            uint RestorePos = 0;
            for (int i = 1, iLim = RecordCount; i <= iLim; i++)
            {
                St = null;
                if (RestorePos != 0)
                    AStream.Position = RestorePos;
                AStream.Read(ref StringSize, 2);
                B = new byte[StringSize];
                AStream.Read(ref B, StringSize);
                St = Elrevia.Delphi.Units.System.StringOf(B);
                Owners.Add(St);
                uint TempPos= 0;
                // Example: if the offset is 120, RestorePos keeps the position after these 4
                // bytes, the stream jumps to 120 and one component is read there; the next pass
                // seeks back before reading the next owner name.
                AStream.Read(ref TempPos, 4);
                RestorePos = (uint) AStream.Position;
                AStream.Position = TempPos;
                siList.Add(AStream.ReadComponent(null) as TsiCustomLang);
            }
        }

        /// Read content from file
        internal protected void ReadFileContent([In] string FileName)
        {
            // The file is opened for reading and others may still read it but not write it; the
            // stream is freed even if reading throws.
            TFileStream stream = new TFileStream(FileName, (ushort) (FileModeOpenRead | FileModeShareDenyWrite));
            try
            {
                ReadStreamContent(stream);
            }
            finally
            {
                stream.Free();
            }
        }

        /// Copy content to another TsiSIB
        internal protected virtual void AssignTo(MarshalByRefObject Dest)
        {
            // Any other destination type is ignored without error.
            if (Dest is TSIBFileManager)
            {
                TSIBFileManager Sib = (TSIBFileManager) Dest;
                TMemoryStream TempStream = new TMemoryStream();
                try
                {
                    Sib.FSibHeader= (FSibHeader);
                    Sib.FFixedLanguages.Assign(FFixedLanguages);
                    Sib.Owners.Assign(Owners);

                    // Components are deep-copied, not shared: each one is written to a memory
                    // stream and read back as a new instance for the destination.
                    Sib.ClearList();
                    TsiCustomLang NewComp;
                    for (int CurComp = 0, iLim = siList.Count - 1; CurComp <= iLim; CurComp++)
                    {
                        TempStream.WriteComponent(siList[CurComp] as TsiCustomLang);
                        // Rewinding before ReadComponent and clearing afterwards lets one memory
                        // stream be reused for every component.
                        TempStream.Position= (0);

                        NewComp = TempStream.ReadComponent(null) as TsiCustomLang;

                        Sib.siList.Add(NewComp);
                        TempStream.Clear();
                    }
                }
                finally
                {
                    TempStream.Free();
                }
            }
        }

        /// <summary>
        /// Explicit interface member that routes to the virtual AssignTo so overrides also apply
        /// here.
        /// </summary>
        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        /// Number of stored components
        [Browsable(false)]
        public int CompCount
        {
            get { return GetCompCount(); }
        }
        /// Sib components
        [Browsable(false)]
        [IndexerName("siComponents")]
        public TsiCustomLang this[int Index]
        {
            get { return GetsiComponents(Index); }
            [param: In]
            set { SetsiComponents(Index, value); }
        }

        /// Owner Names
        [SpecialName]
        public string get_OwnerNames(int Index)
        {
            return GetOwnerNames(Index);
        }

        /// Owner Names
        [SpecialName]
        public void set_OwnerNames(int Index, [In] string Value)
        {
            SetOwnerNames(Index, Value);
        }

        /// Sib file Header
        [Browsable(false)]
        public string SIBHeader
        {
            get { return FSibHeader; }
        }

        /// Fixed Languages
        [Browsable(false)]
        public TStrings FixedLanguages
        {
            get { return FFixedLanguages; }
            [param: In]
            set { SetFixedLanguages(value); }
        }

        /*   METHODS   */

        /// Clear TsiSib structure
        public void Clear()
        {
            // Clearing both lists together keeps them aligned at zero length.
            Owners.Clear();
            ClearList();
        }

        /// Remove SibComp by index
        public void Remove([In] int Index)
        {
            // An owned component is only removed from the list, not freed; the owner name at the
            // same index is deleted too, keeping both lists aligned.
            if (TComponentHelper.get_Owner(siList[Index] as TsiCustomLang) == null)
                ((siList[Index] as TsiCustomLang)).Free();
            siList.Delete(Index);
            Owners.Delete(Index);
        }

        /// Add component to SIB structure. It returns the index of the
        /// the added component.
        public int Add([In] TsiCustomLang AComp)
        {
            int Index;
            // Components without an owner are always appended with an empty owner name, so any
            // number of them can be stored.
            if (TComponentHelper.get_Owner(AComp) == null)
            {
                siList.Add(AComp);
                Owners.Add("");
                Index = siList.Count - 1;
            }
            else
            {
                int icIndex;
                // Owned components are keyed by their owner's class name: if two components share
                // the same owner class, the second replaces the first at the same index rather
                // than being appended.
                icIndex = Owners.IndexOf(TObjectHelper.ClassName(TObjectHelper.ClassType(TComponentHelper.get_Owner(AComp))));
                if (icIndex < 0)
                {
                    siList.Add(AComp);
                    Owners.Add(TObjectHelper.ClassName(TObjectHelper.ClassType(TComponentHelper.get_Owner(AComp))));
                    Index = siList.Count - 1;
                }
                else
                {
                    // Only the component slot is replaced; the owner name already stored there is
                    // the same, so Owners is left unchanged.
                    siList[icIndex] = AComp;
                    Index = icIndex;
                }
            }
            return Index;
        }

        /// Move Sib components and owners from one position to another
        public void Move([In] int FromIndex, [In] int ToIndex)
        {
            // Both lists move together so owner names stay paired with their components.
            siList.Move(FromIndex, ToIndex);
            Owners.Move(FromIndex, ToIndex);
        }

        /* Constructors */

        /// Creates a new instance of TSIBFileManager
        public TSIBFileManager() : base()
        {
            TPersistentHelper.Create(this);
            Owners = new TStringList();
            siList = new TList();
            // Sorted with duplicates ignored, so repeated language names collapse to one entry and
            // the order is alphabetical whatever order they are added in.
            FFixedLanguages = new TStringList();
            (FFixedLanguages as TStringList).Sorted= true;
            (FFixedLanguages as TStringList).Duplicates= TDuplicates.dupIgnore;
            // The trailing NUL is part of the header; the readers stop after that byte and compare
            // the whole string, NUL included.
            FSibHeader = "SIB file: TsiLang binary translation data\0";
        }
        /// <summary>
        /// Builds an empty manager, then loads the file only if it exists; a missing file gives an
        /// empty manager and no exception.
        /// </summary>
        [TIdentifier("CreateByName")]
        public TSIBFileManager([In] string AFileName, [In, DefaultParameterValue(default(CompareMode))] CompareMode Mode) : this()
        {
            if (SysUtils.FileExists(AFileName))
                ReadFileContent(AFileName);
        }

        /// Destroys this instance
        public virtual void Dispose()
        {
            // Frees unowned components first, then the lists themselves; owned components survive
            // Dispose.
            if (!Disposed_)
            {
                ClearList();
                siList.Free();
                Owners.Free();
                FFixedLanguages.Free();
                Disposed_= true;
            }
        }

        /// Save content in the given stream
        public void SaveToStream(TStream AStream)
        {
            int CurComp;
            ushort StringSize;

            // One slot per component: OwnerPos records where each placeholder offset was written,
            // and ComponentPos records where each component's data begins.
            uint[] OwnerPos = new uint[CompCount - (0) + (0)];
            uint[] ComponentPos = new uint[CompCount - (0) + (0)];

            try
            {
                byte[] TempB= Elrevia.Delphi.Units.System.BytesOf(FSibHeader);
                // The header byte count is taken from the string length, which includes the
                // trailing NUL.
                AStream.Write(TempB, FSibHeader == null ? 0 : FSibHeader.Length);
                StringSize = ((ushort) CompCount);
                AStream.Write(StringSize, 2);
                // Lengths are cast to ushort, so a length over 65535 keeps only its low 16 bits.
                StringSize = ((ushort) (FFixedLanguages.Text == null ? 0 : FFixedLanguages.Text.Length));
                AStream.Write(StringSize, 2);
                FFixedLanguages.SaveToStream(AStream);
                // First pass writes the owner table, with a 0 placeholder in each 4-byte offset
                // field because component positions are not known yet.
                for (CurComp = 0;
                     CurComp <= siList.Count - 1;
                     CurComp++)
                {
                    string St;
                    St= get_OwnerNames(CurComp);
                    StringSize = (ushort) (St == null ? 0 : St.Length);
                    AStream.Write(StringSize, 2);

                    if (String.CompareOrdinal(St, "") != 0)
                    {
                        TempB= Elrevia.Delphi.Units.System.BytesOf(St);
                        AStream.Write(TempB,StringSize);
                    }
                    // Example: with header plus counts and languages ending at 60 and an owner
                    // name of 5 bytes, the length takes bytes 60 to 61, the name 62 to 66, and the
                    // placeholder sits at 67.
                    OwnerPos[CurComp]= (uint) AStream.Position;
                    uint Pos= 0;
                    AStream.Write(Pos, 4);
                }
                for (CurComp = 0; CurComp <= siList.Count - 1; CurComp++)
                {
                    ComponentPos[CurComp]= (uint) AStream.Position;
                    // The dispatcher reference is cleared for the write and put back afterwards,
                    // so the component is streamed without it.
                    TsiLangDispatcher TempDisp= (siList[CurComp] as TsiCustomLang).FLangDispatcher;
                    (siList[CurComp] as TsiCustomLang).FLangDispatcher= (null);
                    AStream.WriteComponent(siList[CurComp] as TsiCustomLang);
                    (siList[CurComp] as TsiCustomLang).FLangDispatcher= (TempDisp);
                }
                // Third pass seeks back to each placeholder and overwrites it with the real
                // component offset that ReadStreamContent and LoadFromStream jump to.
                for (CurComp = 0; CurComp <= siList.Count - 1; CurComp++)
                {
                    AStream.Position= (OwnerPos[CurComp]);
                    AStream.Write(ComponentPos[CurComp], 4);
                }
                // Leaves the stream positioned at its last byte instead of at a placeholder.
                AStream.Position= (AStream.Size - 1);
            }
            finally
            {
            }
        }

        /// Save content in the given file
        public void SaveToFile([In] string AFileName)
        {
            // The create mode makes a new file or empties an existing one before writing.
            TFileStream FileStream = new TFileStream(AFileName, FileModeCreate);

            try
            {
                SaveToStream(FileStream);
            }
            finally
            {
                FileStream.Free();
            }
        }

        /// Load TsiComp component from the given stream
        public void LoadFromStream([In] TsiCustomLang AComp, [In] string AOwnerClassName, TStream AStream)
        {
            ushort StringSize;
            byte[] B;

            string St= "";
            // Header, count and fixed-language parsing mirror ReadStreamContent; the fixed
            // languages of this manager are replaced as a side effect.
            while (AStream.Position < (AStream.Size - 2))
            {
                char C= ' ';
                AStream.Read(ref C, 1);
                St = (String.Concat(St, Convert.ToChar(C)));
                if (C == 0)
                    break;
            }
            if (String.CompareOrdinal(St, FSibHeader) != 0)
                throw new Exception("Unrecognized stream format!");

            ushort RecordCount= 0;
            AStream.Read(ref RecordCount, 2);

            StringSize= 0;
            AStream.Read(ref StringSize, 2);
            if (StringSize > 0)
            {
                B = new byte[StringSize];
                AStream.Read(ref B, StringSize);
                St = (Elrevia.Delphi.Units.System.StringOf(B));
                FFixedLanguages.Text= (St);
            }
            else
                FFixedLanguages.Clear();

            // Scans owner records in order, reading each name and either using or skipping its
            // 4-byte offset, so the table is walked without seeking back.
            for (int i = 1, iLim = RecordCount; i <= iLim; i++)
            {
                uint SeekPos= 0;
                St = "";
                AStream.Read(ref StringSize, 2);
                B = new byte[StringSize];
                AStream.Read(ref B, StringSize);
                St = (Elrevia.Delphi.Units.System.StringOf(B));
                // Only the first record whose owner name matches exactly is loaded; with no match,
                // AComp is left unchanged.
                if (String.CompareOrdinal(St, AOwnerClassName) == 0)
                {
                    AStream.Read(ref SeekPos, 4);
                    // A new form owned by AComp serves as the owner of a temporary component of
                    // the same class as AComp, which receives the stored data.
                    TForm Form = new TForm(AComp);
                    ClassReference CompClass = Classes.GetClass(TsiCustomLang.ClassName(TObjectHelper.ClassType(AComp) as TsiCustomLang.ClassFactory));
                    TsiCustomLang SibComp = (CompClass as TsiCustomLang.ClassFactory).CreateComponent(Form) as TsiCustomLang;
                    try
                    {
                        AStream.Position = SeekPos;
                        // Both components are flagged as SIB-loading while data is streamed and
                        // copied; the finally block clears the flags even if reading fails.
                        SibComp.FSIBLoading = true;
                        AComp.FSIBLoading = true;
                        SibComp = AStream.ReadComponent(SibComp) as TsiCustomLang;
                        TStrings TempList, StringList;
                        TStringsType CurList = TStringsType.stCaptions;
                        // Copies every property list from stCaptions up to, but not including,
                        // stObjects.
                        do
                        {
                            TempList= SibComp.GetPropListByType(CurList);
                            StringList= AComp.GetPropListByType(CurList);
                            if (StringList != null && TempList != null)
                                StringList.Assign(TempList);

                            // For lists before stDlgsCaptions and for fonts and charsets, the
                            // first line after index 0 beginning with the owner class name and
                            // LangDelim is moved to index 0; for example, "TForm1" plus the
                            // delimiter matches a line starting "TForm1", which is then moved to
                            // the front.
                            if (
                                 (int)CurList< (int) TStringsType.stDlgsCaptions ||
                                 CurList == TStringsType.stFonts ||
                                 CurList == TStringsType.stCharSets
                               )
                            {
                                for (int I = 1, iLim2 = StringList.Count - 1; I <= iLim2; I ++)
                                {
                                    if (SysUtils.AnsiPos(AOwnerClassName + (char) AComp.LangDelim, StringList[I]) == 1)
                                    {
                                        StringList.Move(I, 0);
                                        break;
                                    }
                                }
                            }

                            // Stepping the enum by one relies on the list types being consecutive
                            // values up to stObjects.
                            CurList += 1;
                        }
                        while (CurList != TStringsType.stObjects);

                        // Language names and extended translations are replaced wholesale; each
                        // extended item is rebuilt field by field rather than shared.
                        AComp.LangNames= (SibComp.LangNames);
                        AComp.ExtendedTranslations.Clear();
                        for (int I = 0, iLim2 = SibComp.ExtendedTranslations.Count - 1; I <= iLim2; I ++)
                        {
                            TsiExtendedItem NewItem = AComp.ExtendedTranslations.Add();
                            NewItem.Identifier= (SibComp.ExtendedTranslations[I].Identifier);
                            NewItem.PropertyType= (SibComp.ExtendedTranslations[I].PropertyType);
                            NewItem.Values= (SibComp.ExtendedTranslations[I].Values);
                        }
                    }
                    finally
                    {
                        SibComp.FSIBLoading = false;
                        AComp.FSIBLoading = false;
                    }
                    break;
                }
                // Skips the offset of a non-matching record so the next read starts at the
                // following owner name.
                AStream.Read(ref SeekPos, 4);
            }
        }

        /// Load siExtended component from the given file
        public void LoadFromFile([In] TsiCustomLang AComp, [In] string AOwnerClassName, [In] string AFileName)
        {
            // Opened for reading with no sharing restriction, so other processes may read or write
            // the file meanwhile.
            TFileStream FileStream = new TFileStream(AFileName, (ushort) (FileModeOpenRead | FileModeShareDenyNone));
            try
            {
                LoadFromStream(AComp, AOwnerClassName, FileStream);
            }
            finally
            {
                FileStream.Free();
            }
        }

        /// Load Sib file onto current Sib
        public void LoadAllFromFile([In] string AFileName)
        {
            // Empties the current content before loading the whole file.
            Clear();
            ReadFileContent(AFileName);
        }

        /// Load one property list from a Sib file into the given component
        public void LoadPropFromFile(TStringsType PropType, [In] string FileName, [In] TsiCustomLang AComp, [In] string AOwnerClassName)
        {
            // A throwaway component with no owner receives the matching record, and only the
            // requested list is copied to AComp; the rest of the loaded data is discarded when the
            // component is freed.
            TsiCustomLang TempComp = new TsiCustomLang(null);
            try
            {
                LoadFromFile(TempComp, AOwnerClassName, FileName);
                TStrings TempList = TempComp.GetPropListByType(PropType);
                TStrings StringList = AComp.GetPropListByType(PropType);
                if (StringList != null && TempList != null)
                    StringList.Assign(TempList);
            }
            finally
            {
                TempComp.Free();
            }
        }

        /* Internal Control Methods */

        internal protected virtual void DefineProperties(TFiler Filer)
        {
            // This and the following members pass persistence and class-reference calls on to the
            // shared helpers, with this object or its class reference as the subject.
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }

        internal protected virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentObject.GetOwner()
        {
            return GetOwner();
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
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

        [TMethod(4u)]
        public static string ClassName(FileManagerClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(FileManagerClassRef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(FileManagerClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(FileManagerClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(FileManagerClassRef Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(FileManagerClassRef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(FileManagerClassRef Self, MemberInfo ACode)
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

        /// <summary>
        /// Runs the unit's class constructor before this class is first used.
        /// </summary>
        static TSIBFileManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
        }

        /// Class reference of TSIBFileManager
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class FileManagerClassRef : ClassReference
        {
            /// <summary>
            /// Single shared class reference, created by the static constructor.
            /// </summary>
            public static FileManagerClassRef Instance;
            public FileManagerClassRef()
            {
                FInstanceTypeHandle = typeof(TSIBFileManager).TypeHandle;
            }

            static FileManagerClassRef()
            {
                Instance = new FileManagerClassRef();
                RuntimeHelpers.RunClassConstructor(typeof(TSIBFileManager).TypeHandle);
            }

            /// <summary>
            /// Factories that let callers holding only the class reference create an empty manager
            /// or one loaded from a file.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new TSIBFileManager();
            }

            public virtual object CreateInstanceFromFile([In] string AFileName, [In, DefaultParameterValue(default(CompareMode))] CompareMode Mode)
            {
                return new TSIBFileManager(AFileName, Mode);
            }
        }
    }
}
