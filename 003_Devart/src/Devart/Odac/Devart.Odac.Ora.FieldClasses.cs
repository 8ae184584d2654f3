/*
 * Defines three dataset field types: a file-locator field, a label field whose value always reads
 * as null, and a day-to-second interval field. Each has a nested class-info object: its static
 * constructor builds the singleton Instance and records the field's type handle and parent class
 * info, and CreateInstance builds new fields. The file and interval fields read their value by
 * having GetData write a GC handle into a one-pointer unmanaged slot and resolving the handle's
 * target object. Their setters change that object in place and write the same slot back with
 * SetData. Each field type's static constructor first runs the Ora class's static constructor.
 */
namespace Devart.Odac {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Devart.Odac.Units;

    [TUnitName("Devart.Odac.Ora")]
    public partial class TBFileField : TBlobField {
        /// <summary>
        /// Data type code that the constructor and SetBlobType give to file fields; the SQL monitor
        /// matches the same value and prints it as BFILE.
        /// </summary>
        private const TFieldType ftOraFile = (TFieldType)100;

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class BFileFieldClassInfo : TBlobField.BlobFieldClassInfo {
            /// <summary>
            /// Singleton built by the static constructor; it hides the parent's Instance, so
            /// lookups through this class get the file-field class info.
            /// </summary>
            public static new BFileFieldClassInfo Instance;
            static BFileFieldClassInfo() {
                Instance = new TBFileField.BFileFieldClassInfo();
                // Runs TBFileField's static constructor, which runs Ora's, so that type is
                // initialised as soon as its class info is first used.
                RuntimeHelpers.RunClassConstructor(typeof(TBFileField).TypeHandle);
            }
            public BFileFieldClassInfo() {
                FInstanceTypeHandle = typeof(TBFileField).TypeHandle;
                // Links to the blob field's class info, so the class chain continues to
                // TBlobField.
                FClassParent = TBlobField.BlobFieldClassInfo.Instance;
            }
            public override object CreateInstance(Component Owner) {
                object _pas;
                _pas = new TBFileField(Owner);
                return _pas;
            }
        }

        /// <summary>
        /// Gives null when the record supplies no file object, because GetValue zeroes its slot
        /// before reading and casts with as.
        /// </summary>
        internal LobFile GetAsFile() {
            LobFile GetAsFile;
            LobFile b = null;
            GetValue(ref b);
            GetAsFile = b;
            return GetAsFile;
        }

        /// <summary>
        /// Always reports ftBlob, whatever was assigned.
        /// </summary>
        internal TBlobType GetBlobType() {
            TBlobType GetBlobType;
            GetBlobType = TBlobType.ftBlob;
            return GetBlobType;
        }

        /// <summary>
        /// The argument is ignored: the inherited blob type becomes ftBlob and the data type is set
        /// back to the file code, so assigning BlobType cannot change what kind of field this is.
        /// </summary>
        internal void SetBlobType(TBlobType Value) {
            base.BlobType = TBlobType.ftBlob;
            SetDataType(ftOraFile);
        }

        /// <summary>
        /// Gives an empty string, not null, when the record has no file object.
        /// </summary>
        internal string GetFileDir() {
            string GetFileDir;
            if (AsFile != null) {
                GetFileDir = AsFile.FileDir;
            } else {
                GetFileDir = "";
            }
            return GetFileDir;
        }

        /// <summary>
        /// Changes the directory part of the locator in the current record. The order matters: the
        /// record data is read into the slot, rollback is enabled on the file object, the directory
        /// is changed, the optional refresh runs, and then Modified is set and the same slot is
        /// written back so the dataset sees the change.
        /// </summary>
        internal void SetFileDir(string Value) {
            LobFile F;
            IntPtr TempBlob;
            bool CanWrite = false;
            // Writing needs the inherited modifiability check to pass and the dataset to be in a
            // state from dsEdit through dsNewValue, or in dsInternalCalc. This calls the base
            // rule, not the override below that always returns false.
            if (base.GetCanModify()) {
                TDataSetState DsState;
                DsState = DataSet.State;
                CanWrite = ((DsState >= TDataSetState.dsEdit) && (DsState <= TDataSetState.dsNewValue)) || (DsState == TDataSetState.dsInternalCalc);
            }
            if (!CanWrite) {
                // Reports the not-editing error through DatabaseError when the field cannot be
                // written.
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SNotEditing"), null);
            }
            // One pointer-sized unmanaged slot that GetData fills with the file object's handle;
            // the finally block frees it even when the update throws.
            TempBlob = Marshal.AllocHGlobal(IntPtr.Size);
            try {
                GetData(TempBlob, true);
                // Unlike the getters, this path does not test for null, so the record must already
                // hold a file object.
                F = AsFile;
                F.EnableRollback();
                F.FileDir = Value;
                // With AutoRefresh on, which the constructor sets, the file object refreshes as
                // soon as the directory changes.
                if (FAutoRefresh) {
                    F.Refresh();
                }
                this.Modified = true;
                SetData(TempBlob, true);
            } finally {
                Marshal.FreeHGlobal(TempBlob);
            }
        }

        internal string GetFileName() {
            string GetFileName;
            if (AsFile != null) {
                GetFileName = AsFile.FileName;
            } else {
                GetFileName = "";
            }
            return GetFileName;
        }

        /// <summary>
        /// Takes the same steps as SetFileDir, but changes the file-name part of the locator.
        /// </summary>
        internal void SetFileName(string Value) {
            LobFile F;
            IntPtr TempBlob;
            bool CanWrite = false;
            if (base.GetCanModify()) {
                TDataSetState DsState;
                DsState = DataSet.State;
                CanWrite = ((DsState >= TDataSetState.dsEdit) && (DsState <= TDataSetState.dsNewValue)) || (DsState == TDataSetState.dsInternalCalc);
            }
            if (!CanWrite) {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SNotEditing"), null);
            }
            TempBlob = Marshal.AllocHGlobal(IntPtr.Size);
            try {
                GetData(TempBlob, true);
                F = AsFile;
                F.EnableRollback();
                F.FileName = Value;
                if (FAutoRefresh) {
                    F.Refresh();
                }
                this.Modified = true;
                SetData(TempBlob, true);
            } finally {
                Marshal.FreeHGlobal(TempBlob);
            }
        }

        /// <summary>
        /// False when there is no file object; otherwise the file object is asked whether its file
        /// exists.
        /// </summary>
        internal bool GetExists() {
            bool GetExists;
            LobFile F;
            F = AsFile;
            if (F != null) {
                GetExists = AsFile.Exists();
            } else {
                GetExists = false;
            }
            return GetExists;
        }

        /// <summary>
        /// Always false, so callers that check CanModify see a read-only field; the directory and
        /// name setters test the inherited rule instead.
        /// </summary>
        protected internal override bool GetCanModify() {
            bool GetCanModify;
            GetCanModify = false;
            return GetCanModify;
        }

        /// <summary>
        /// Shows (BFile) for a null field and the upper-cased (BFILE) once a directory or name is
        /// set.
        /// </summary>
        protected internal override string GetClassDesc() {
            string GetClassDesc;
            GetClassDesc = "(BFile)";
            if (!IsNull) {
                GetClassDesc = MemUtils.AnsiUpperCase(GetClassDesc);
            }
            return GetClassDesc;
        }

        /// <summary>
        /// The slot is zeroed first, so a record that writes no handle leaves a zero pointer rather
        /// than leftover memory. The target is cast with as, so a target that is not a LobFile
        /// gives null. The result is what GetData returned.
        /// </summary>
        protected internal bool GetValue(ref LobFile Value) {
            bool GetValue;
            IntPtr TempBlob;
            TempBlob = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(TempBlob, IntPtr.Zero);
            try {
                GetValue = GetData(TempBlob, true);
                Value = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(TempBlob)) as LobFile;
            } finally {
                Marshal.FreeHGlobal(TempBlob);
            }
            return GetValue;
        }

        /// <summary>
        /// Null means both directory and name are empty. A locator with either part set is not
        /// null: for example, directory 'DATA' with an empty name counts as a value.
        /// </summary>
        protected internal override bool GetIsNull() {
            bool GetIsNull;
            int Empty;
            if (string.IsNullOrEmpty(FileDir) && string.IsNullOrEmpty(FileName)) {
                Empty = 1;
            } else {
                Empty = 0;
            }
            GetIsNull = Empty != 0;
            return GetIsNull;
        }

        /// <summary>
        /// AutoRefresh starts true, and the data type is set to the file code.
        /// </summary>
        public TBFileField(Component Owner) : base(Owner) {
            FAutoRefresh = true;
            SetDataType(ftOraFile);
        }

        /// <summary>
        /// Refreshes the file object and then tells the field its data changed; when the record has
        /// no file object, AsFile is null and the call fails with a null reference.
        /// </summary>
        public void Refresh() {
            AsFile.Refresh();
            DataChanged();
        }

        [Browsable(false)]
        public string FileDir {
            get {
                string FileDir;
                FileDir = GetFileDir();
                return FileDir;
            }
            set {
                SetFileDir(value);
            }
        }

        [Browsable(false)]
        public string FileName {
            get {
                string FileName;
                FileName = GetFileName();
                return FileName;
            }
            set {
                SetFileName(value);
            }
        }

        [Browsable(false)]
        public bool Exists {
            get {
                bool Exists;
                Exists = GetExists();
                return Exists;
            }
        }

        [Browsable(false)]
        public LobFile AsFile {
            get {
                LobFile AsFile;
                AsFile = GetAsFile();
                return AsFile;
            }
        }

        /// <summary>
        /// Shown in the designer, but every assignment is turned into ftBlob by SetBlobType.
        /// </summary>
        [Browsable(true)]
        public new TBlobType BlobType {
            get {
                TBlobType BlobType;
                BlobType = GetBlobType();
                return BlobType;
            }
            set {
                SetBlobType(value);
            }
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool AutoRefresh {
            get {
                bool AutoRefresh;
                AutoRefresh = FAutoRefresh;
                return AutoRefresh;
            }
            set {
                FAutoRefresh = value;
            }
        }

        /// <summary>
        /// Runs Ora's static initialisation before this type is used.
        /// </summary>
        static TBFileField() {
            RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
        }
    }

    [TUnitName("Devart.Odac.Ora")]
    public partial class TLabelField : TField {
        /// <summary>
        /// Data type code for label fields; the SQL monitor prints it as LABEL.
        /// </summary>
        private const TFieldType ftOraLabel = (TFieldType)101;

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class LabelFieldClassInfo : TField.FieldClass {
            public static new LabelFieldClassInfo Instance;
            static LabelFieldClassInfo() {
                Instance = new TLabelField.LabelFieldClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TLabelField).TypeHandle);
            }
            public LabelFieldClassInfo() {
                FInstanceTypeHandle = typeof(TLabelField).TypeHandle;
                FClassParent = TField.FieldClass.Instance;
            }
            public override object CreateInstance(Component Owner) {
                object _pas;
                _pas = new TLabelField(Owner);
                return _pas;
            }
        }

        /// <summary>
        /// The variant is always null, whatever the record holds.
        /// </summary>
        [return: Variant]
        protected internal override object GetAsVariant() {
            object GetAsVariant;
            GetAsVariant = Variants.Null();
            return GetAsVariant;
        }

        public TLabelField(Component Owner) : base(Owner) {
            SetDataType(ftOraLabel);
        }

        static TLabelField() {
            RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
        }
    }

    [TUnitName("Devart.Odac.Ora")]
    public partial class TOraIntervalField : TField {
        /// <summary>
        /// Default data type for interval fields; SetFieldType and the streamed DataType property
        /// can replace it.
        /// </summary>
        private const TFieldType ftOCIIntervalDS = (TFieldType)104;

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class OraIntervalFieldClassInfo : TField.FieldClass {
            public static new OraIntervalFieldClassInfo Instance;
            static OraIntervalFieldClassInfo() {
                Instance = new TOraIntervalField.OraIntervalFieldClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TOraIntervalField).TypeHandle);
            }
            public OraIntervalFieldClassInfo() {
                FInstanceTypeHandle = typeof(TOraIntervalField).TypeHandle;
                FClassParent = TField.FieldClass.Instance;
            }
            public override object CreateInstance(Component Owner) {
                object _pas;
                _pas = new TOraIntervalField(Owner);
                return _pas;
            }
        }

        /// <summary>
        /// Copies the field's precisions into the interval object before formatting, so the text
        /// follows them. With the defaults, lead precision 2 and fractional precision 6 are used.
        /// The casts to byte keep only the low eight bits, so a value of 256 becomes 0. Returns
        /// null when the record has no interval object.
        /// </summary>
        protected internal override string GetAsString() {
            string GetAsString = null;
            if (AsInterval != null) {
                AsInterval.LeadPrecision = (byte)LeadPrecision;
                AsInterval.FracPrecision = (byte)FracPrecision;
                GetAsString = AsInterval.AsString;
            }
            return GetAsString;
        }

        /// <summary>
        /// Null or empty text clears the field. Otherwise the interval object is read, given the
        /// field's precisions, parsed from the text, and the slot is written back. Nothing is
        /// written when the record has no interval object.
        /// </summary>
        protected internal override void SetAsString(string Value) {
            IntPtr TempBlob;
            Interval2 F;
            if (string.IsNullOrEmpty(Value)) {
                Clear();
            } else {
                TempBlob = Marshal.AllocHGlobal(IntPtr.Size);
                try {
                    GetData(TempBlob, true);
                    F = AsInterval;
                    if (F != null) {
                        F.LeadPrecision = (byte)LeadPrecision;
                        F.FracPrecision = (byte)FracPrecision;
                        F.AsString = Value;
                        SetData(TempBlob, true);
                    }
                } finally {
                    Marshal.FreeHGlobal(TempBlob);
                }
            }
        }

        /// <summary>
        /// A null field gives a null variant. Otherwise the variant is the interval's text,
        /// formatted without first copying the field's precisions as GetAsString does.
        /// </summary>
        [return: Variant]
        protected internal override object GetAsVariant() {
            object GetAsVariant = default(object);
            if (IsNull) {
                GetAsVariant = Variants.Null();
            } else {
                GetAsVariant = AsInterval.AsString;
            }
            return GetAsVariant;
        }

        /// <summary>
        /// Only string variants are accepted, and they go through AsString; any other variant type
        /// raises EConvertError.
        /// </summary>
        protected internal override void SetVarValue([In] [Variant] object Value) {
            if (Variants.VarIsStr(Value)) {
                AsString = (string)Value;
            } else {
                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            }
        }

        /// <summary>
        /// Reads the record with the same zeroed handle slot as the file field's GetValue, then
        /// casts the target to Interval2, which gives null for any other object.
        /// </summary>
        protected internal Interval2 GetAsInterval() {
            Interval2 GetAsInterval;
            IntPtr TempBlob;
            TempBlob = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(TempBlob, IntPtr.Zero);
            try {
                GetData(TempBlob, true);
                GetAsInterval = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(TempBlob)) as Interval2;
            } finally {
                Marshal.FreeHGlobal(TempBlob);
            }
            return GetAsInterval;
        }

        /// <summary>
        /// Streams DataType as an extra property so the chosen interval type survives saving and
        /// loading; passing true as the last argument means it is always written.
        /// </summary>
        protected internal override void DefineProperties(TFiler Filer) {
            base.DefineProperties(Filer);
            Filer.DefineProperty("DataType", ReadDataType, WriteDataType, true);
        }

        protected internal void ReadDataType(TReader Reader) {
            // The stored integer is cast to byte before it becomes a field type, so only its low
            // eight bits are kept.
            SetDataType((TFieldType)((byte)Reader.ReadInteger()));
        }

        protected internal void WriteDataType(TWriter Writer) {
            Writer.WriteInteger((int)DataType);
        }

        /// <summary>
        /// A missing interval object counts as null; otherwise the object decides.
        /// </summary>
        protected internal override bool GetIsNull() {
            bool GetIsNull;
            if (AsInterval != null) {
                GetIsNull = AsInterval.GetIsNull();
            } else {
                GetIsNull = true;
            }
            return GetIsNull;
        }

        /// <summary>
        /// Starting precisions of 2 and 6 match the DefaultValue attributes on LeadPrecision and
        /// FracPrecision.
        /// </summary>
        public TOraIntervalField(Component Owner) : base(Owner) {
            FLeadPrecision = 2;
            FFracPrecision = 6;
            SetDataType(ftOCIIntervalDS);
        }

        /// <summary>
        /// Accepts any type code without checking it.
        /// </summary>
        public override void SetFieldType(TFieldType Value) {
            SetDataType(Value);
        }

        [Browsable(false)]
        public Interval2 AsInterval {
            get {
                Interval2 AsInterval;
                AsInterval = GetAsInterval();
                return AsInterval;
            }
        }

        [DefaultValue(2)]
        [Browsable(true)]
        public int LeadPrecision {
            get {
                int LeadPrecision;
                LeadPrecision = FLeadPrecision;
                return LeadPrecision;
            }
            set {
                FLeadPrecision = value;
            }
        }

        [DefaultValue(6)]
        [Browsable(true)]
        public int FracPrecision {
            get {
                int FracPrecision;
                FracPrecision = FFracPrecision;
                return FracPrecision;
            }
            set {
                FFracPrecision = value;
            }
        }

        static TOraIntervalField() {
            RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
        }
    }
}
