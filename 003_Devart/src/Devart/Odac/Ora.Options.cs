/*
 * Holds the option sets for two Oracle components: one owned by a change-notification component,
 * the other by a dataset. Setters store a backing field, and some also hand the value to the
 * owner's low-level object through SetProp under a fixed property code, so that object follows the
 * option. AssignTo copies option values between instances by going through the public setters, so
 * each destination's own owner is updated as well. The nested class-reference types keep a single
 * static Instance and build options for a given owner. The remaining members pass Delphi-style
 * object and persistence behaviour to helper classes or re-expose inherited options.
 */
namespace Devart.Odac {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.Odac.Ora")]
    public partial class TOraChangeNotificationOptions : MarshalByRefObject, IPersistentObject {
        /// <summary>
        /// Running the Ora unit's class constructor here makes sure unit-level setup has happened
        /// before any options object or its class reference is used.
        /// </summary>
        static TOraChangeNotificationOptions() {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Ora).TypeHandle);
        }

        /// <summary>
        /// Fields are assigned directly rather than through the setters, so nothing reaches the
        /// owner's notification object during construction. Owner is kept in FOwner, and both
        /// setters later dereference FOwner.FIChangeNotification with no null check, so both must
        /// be non-null before Persistent or QueryResultOnly is assigned.
        /// </summary>
        public TOraChangeNotificationOptions(TOraChangeNotification Owner) {
            TPersistentHelper.Create(this);
            this.FOwner = Owner;
            this.FPersistent = false;
            this.FQueryResultOnly = false;
        }

        internal void SetPersistent(bool Value) {
            this.FPersistent = Value;
            // The field is updated before the SetProp call, so the getter reports the new value
            // even if forwarding fails.
            this.FOwner.FIChangeNotification.SetProp(0x40d, Value);
        }

        internal void SetQueryResultOnly(bool Value) {
            this.FQueryResultOnly = Value;
            this.FOwner.FIChangeNotification.SetProp(0x42a, Value);
        }

        /// <summary>
        /// The copy goes through the destination's public properties, so the destination forwards
        /// both values to its own owner's notification object. TPersistentHelper.AssignTo runs in
        /// every case, both after a successful copy and for destinations of any other type.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            if (Dest is TOraChangeNotificationOptions) {
                ((TOraChangeNotificationOptions) Dest).Persistent = this.Persistent;
                ((TOraChangeNotificationOptions) Dest).QueryResultOnly = this.QueryResultOnly;
            }
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// Routing the interface call to the virtual method means an override in a subclass is the
        /// version that runs.
        /// </summary>
        void IPersistentObject.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// Reads come straight from the field. Writes go through SetPersistent, which also pushes
        /// the value to the owner's notification object.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public bool Persistent {
            get {
                return this.FPersistent;
            }
            set {
                this.SetPersistent(value);
            }
        }

        /// <summary>
        /// Same pattern as Persistent: the getter reads the field and the setter forwards through
        /// SetQueryResultOnly.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public bool QueryResultOnly {
            get {
                return this.FQueryResultOnly;
            }
            set {
                this.SetQueryResultOnly(value);
            }
        }

        /// <summary>
        /// Streaming of extra properties is left entirely to TPersistentHelper, and the interface
        /// member below routes to this virtual method.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistentObject.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// The owner reported for persistence purposes comes from TPersistentHelper, not from
        /// FOwner.
        /// </summary>
        protected internal virtual MarshalByRefObject GetOwner() {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentObject.GetOwner() {
            return this.GetOwner();
        }

        /// <summary>
        /// Assign is handled by TPersistentHelper, while AssignTo above holds this class's own
        /// copying.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Free and the instance members that follow pass straight through to TObjectHelper with
        /// this object as the target.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Each class-level method here is static and takes the class reference as Self, then
        /// passes it to TObjectHelper. That lets class-style queries run without an instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(OptionsClassRef Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(OptionsClassRef Self, string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(OptionsClassRef Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(OptionsClassRef Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(OptionsClassRef Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(OptionsClassRef Self, string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(OptionsClassRef Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Class reference for the change-notification options. Its static constructor first
        /// creates the single Instance and then runs the outer class's static constructor, so using
        /// the reference also triggers the Ora unit setup. CreateInstance returns a new options
        /// object tied to the given owner.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class OptionsClassRef : ClassReference {
            public static OptionsClassRef Instance;

            static OptionsClassRef() {
                Instance = new OptionsClassRef();
                RuntimeHelpers.RunClassConstructor(typeof(TOraChangeNotificationOptions).TypeHandle);
            }

            public OptionsClassRef() {
                // The recorded type handle is what ties this reference to the options class it
                // stands for.
                this.FInstanceTypeHandle = typeof(TOraChangeNotificationOptions).TypeHandle;
            }

            public virtual object CreateInstance(TOraChangeNotification Owner) {
                object obj1 = new TOraChangeNotificationOptions(Owner);
                return obj1;
            }
        }
    }

    [TUnitName("Devart.Odac.Ora")]
    public partial class TOraDataSetOptions : TOraDataSetOptionsDS {
        /// <summary>
        /// Same unit-initialisation guarantee as for the change-notification options.
        /// </summary>
        static TOraDataSetOptions() {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Ora).TypeHandle);
        }

        /// <summary>
        /// The base constructor runs first, then two options are set through their public setters.
        /// PrefetchRows = 1 therefore already goes through SetPrefetchRows, which reads FOwner as
        /// TOraDataSet. That read means the owner is expected to be a TOraDataSet, since an owner
        /// of another type yields null from the cast and the FICommand access throws.
        /// </summary>
        public TOraDataSetOptions(Devart.Dac.TCustomDADataSet Owner) : base(Owner) {
            this.SetFieldsReadOnly = false;
            this.PrefetchRows = 1;
        }

        /// <summary>
        /// The field always takes the value. It is pushed to the command object only when FICommand
        /// exists; otherwise just the field changes.
        /// </summary>
        internal void SetTemporaryLobUpdate(bool Value) {
            this.FTemporaryLobUpdate = Value;
            if ((this.FOwner as TOraDataSet).FICommand != null) {
                (this.FOwner as TOraDataSet).FICommand.SetProp(0x402, Value);
            }
        }

        /// <summary>
        /// Same pattern as SetTemporaryLobUpdate: the field is stored and then forwarded under the
        /// statement-cache property code when a command object exists.
        /// </summary>
        internal void SetStatementCache(bool Value) {
            this.FStatementCache = Value;
            if ((this.FOwner as TOraDataSet).FICommand != null) {
                (this.FOwner as TOraDataSet).FICommand.SetProp(0x409, this.FStatementCache);
            }
        }

        /// <summary>
        /// No range check is made, so any int, including 0 or a negative number, is stored and
        /// forwarded unchanged. For example, setting 100 with a live command stores 100 and passes
        /// 100 to SetProp.
        /// </summary>
        internal void SetPrefetchRows(int Value) {
            this.FPrefetchRows = Value;
            if ((this.FOwner as TOraDataSet).FICommand != null) {
                (this.FOwner as TOraDataSet).FICommand.SetProp(0x40f, this.FPrefetchRows);
            }
        }

        /// <summary>
        /// Inherited options are copied by the base first, then the four Oracle-specific ones.
        /// Those four go through the destination's setters, so its command object is updated when
        /// one exists. ReflectChangeNotify has no forwarding setter, so for it only the field is
        /// copied.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest) {
            base.AssignTo(Dest);
            if (Dest is TOraDataSetOptions) {
                ((TOraDataSetOptions) Dest).TemporaryLobUpdate = this.TemporaryLobUpdate;
                ((TOraDataSetOptions) Dest).StatementCache = this.StatementCache;
                ((TOraDataSetOptions) Dest).ReflectChangeNotify = this.ReflectChangeNotify;
                ((TOraDataSetOptions) Dest).PrefetchRows = this.PrefetchRows;
            }
        }

        /// <summary>
        /// From here through DetailDelay, each inherited option is re-exposed as a
        /// get_/set_/stored_ triple. The getter and setter pass straight to the base, and the
        /// stored_ method returns true unconditionally.
        /// </summary>
        public bool get_AutoClose() {
            return base.get_AutoClose();
        }

        public void set_AutoClose(bool Value) {
            base.set_AutoClose(Value);
        }

        public bool stored_AutoClose() {
            return true;
        }

        /// <summary>
        /// This option and several below use the base property rather than a base get_/set_ method;
        /// either way the value lives in the base class.
        /// </summary>
        public bool get_FieldsOrigin() {
            return base.FieldsOrigin;
        }

        public void set_FieldsOrigin(bool Value) {
            base.FieldsOrigin = Value;
        }

        public bool stored_FieldsOrigin() {
            return true;
        }

        public bool get_DefaultValues() {
            return base.DefaultValues;
        }

        public void set_DefaultValues(bool Value) {
            base.DefaultValues = Value;
        }

        public bool stored_DefaultValues() {
            return true;
        }

        public bool get_FieldsAsString() {
            return base.get_FieldsAsString();
        }

        public void set_FieldsAsString(bool Value) {
            base.set_FieldsAsString(Value);
        }

        public bool stored_FieldsAsString() {
            return true;
        }

        public bool get_DeferredLobRead() {
            return base.get_DeferredLobRead();
        }

        public void set_DeferredLobRead(bool Value) {
            base.set_DeferredLobRead(Value);
        }

        public bool stored_DeferredLobRead() {
            return true;
        }

        public bool get_CacheLobs() {
            return base.get_CacheLobs();
        }

        public void set_CacheLobs(bool Value) {
            base.set_CacheLobs(Value);
        }

        public bool stored_CacheLobs() {
            return true;
        }

        public bool get_ScrollableCursor() {
            return base.get_ScrollableCursor();
        }

        public void set_ScrollableCursor(bool Value) {
            base.set_ScrollableCursor(Value);
        }

        public bool stored_ScrollableCursor() {
            return true;
        }

        public bool get_RawAsString() {
            return base.get_RawAsString();
        }

        public void set_RawAsString(bool Value) {
            base.set_RawAsString(Value);
        }

        public bool stored_RawAsString() {
            return true;
        }

        public bool get_RequiredFields() {
            return base.RequiredFields;
        }

        public void set_RequiredFields(bool Value) {
            base.RequiredFields = Value;
        }

        public bool stored_RequiredFields() {
            return true;
        }

        public bool get_StrictUpdate() {
            return base.StrictUpdate;
        }

        public void set_StrictUpdate(bool Value) {
            base.StrictUpdate = Value;
        }

        public bool stored_StrictUpdate() {
            return true;
        }

        public bool get_NumberRange() {
            return base.NumberRange;
        }

        public void set_NumberRange(bool Value) {
            base.NumberRange = Value;
        }

        public bool stored_NumberRange() {
            return true;
        }

        public bool get_QueryRecCount() {
            return base.QueryRecCount;
        }

        public void set_QueryRecCount(bool Value) {
            base.QueryRecCount = Value;
        }

        public bool stored_QueryRecCount() {
            return true;
        }

        public bool get_AutoPrepare() {
            return base.AutoPrepare;
        }

        public void set_AutoPrepare(bool Value) {
            base.AutoPrepare = Value;
        }

        public bool stored_AutoPrepare() {
            return true;
        }

        public bool get_ReturnParams() {
            return base.ReturnParams;
        }

        public void set_ReturnParams(bool Value) {
            base.ReturnParams = Value;
        }

        public bool stored_ReturnParams() {
            return true;
        }

        public bool get_TrimFixedChar() {
            return base.TrimFixedChar;
        }

        public void set_TrimFixedChar(bool Value) {
            base.TrimFixedChar = Value;
        }

        public bool stored_TrimFixedChar() {
            return true;
        }

        public bool get_LongStrings() {
            return base.LongStrings;
        }

        public void set_LongStrings(bool Value) {
            base.LongStrings = Value;
        }

        public bool stored_LongStrings() {
            return true;
        }

        public bool get_RemoveOnRefresh() {
            return base.RemoveOnRefresh;
        }

        public void set_RemoveOnRefresh(bool Value) {
            base.RemoveOnRefresh = Value;
        }

        public bool stored_RemoveOnRefresh() {
            return true;
        }

        public bool get_FlatBuffers() {
            return base.FlatBuffers;
        }

        public void set_FlatBuffers(bool Value) {
            base.FlatBuffers = Value;
        }

        public bool stored_FlatBuffers() {
            return true;
        }

        /// <summary>
        /// DetailDelay is the only int option in this accessor set; the value passes to and from
        /// the base without any check.
        /// </summary>
        public int get_DetailDelay() {
            return base.DetailDelay;
        }

        public void set_DetailDelay(int Value) {
            base.DetailDelay = Value;
        }

        public bool stored_DetailDelay() {
            return true;
        }

        /// <summary>
        /// Factory for dataset options. The constructor sets FClassParent to
        /// OraDataSetOptionsFactory.Instance, linking this reference to its parent factory.
        /// CreateInstance overrides the parent's method so that a TOraDataSetOptions is built for
        /// the given owner.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class DataSetOptionsClassRef : OraDataSetOptionsFactory {
            public static DataSetOptionsClassRef Instance;

            static DataSetOptionsClassRef() {
                // Instance is created before the outer class's static constructor runs, so it is
                // already set when the Ora unit setup is triggered from here.
                Instance = new DataSetOptionsClassRef();
                RuntimeHelpers.RunClassConstructor(typeof(TOraDataSetOptions).TypeHandle);
            }

            public DataSetOptionsClassRef() {
                this.FInstanceTypeHandle = typeof(TOraDataSetOptions).TypeHandle;
                this.FClassParent = OraDataSetOptionsFactory.Instance;
            }

            public override object CreateInstance(TCustomDADataSet Owner) {
                object obj1 = new TOraDataSetOptions(Owner);
                return obj1;
            }
        }

        /// <summary>
        /// The setter goes through SetStatementCache, so a live command object gets the new value
        /// immediately.
        /// </summary>
        [DefaultValue((short) 0)]
        [Browsable(true)]
        public bool StatementCache {
            get {
                return this.FStatementCache;
            }
            set {
                this.SetStatementCache(value);
            }
        }

        /// <summary>
        /// The DefaultValue of 1 matches the value the constructor assigns.
        /// </summary>
        [DefaultValue(1)]
        [Browsable(true)]
        public int PrefetchRows {
            get {
                return this.FPrefetchRows;
            }
            set {
                this.SetPrefetchRows(value);
            }
        }

        /// <summary>
        /// The setter goes through SetTemporaryLobUpdate, which forwards the value to the command
        /// object only when one exists.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short) 0)]
        public bool TemporaryLobUpdate {
            get {
                return this.FTemporaryLobUpdate;
            }
            set {
                this.SetTemporaryLobUpdate(value);
            }
        }

        /// <summary>
        /// Unlike the three options above, this one is only kept in its field and is never sent to
        /// the command object.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public bool ReflectChangeNotify {
            get {
                return this.FReflectChangeNotify;
            }
            set {
                this.FReflectChangeNotify = value;
            }
        }

        /// <summary>
        /// The value is held by the base class; the constructor sets it to false when an options
        /// object is created.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public bool SetFieldsReadOnly {
            get {
                return base.SetFieldsReadOnly;
            }
            set {
                base.SetFieldsReadOnly = value;
            }
        }

        /// <summary>
        /// This and the following properties re-publish inherited options as browsable, with their
        /// storage and behaviour left to the base class.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public bool LocalMasterDetail {
            get {
                return base.LocalMasterDetail;
            }
            set {
                base.LocalMasterDetail = value;
            }
        }

        [DefaultValue((short) 0), Browsable(true)]
        public bool CacheCalcFields {
            get {
                return base.CacheCalcFields;
            }
            set {
                base.CacheCalcFields = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short) 0)]
        public bool FullRefresh {
            get {
                return base.FullRefresh;
            }
            set {
                base.FullRefresh = value;
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public bool QuoteNames {
            get {
                return base.QuoteNames;
            }
            set {
                base.QuoteNames = value;
            }
        }

        /// <summary>
        /// UpdateBatchSize is an int option; the value passes to and from the base without a range
        /// check.
        /// </summary>
        [DefaultValue(1), Browsable(true)]
        public int UpdateBatchSize {
            get {
                return base.UpdateBatchSize;
            }
            set {
                base.UpdateBatchSize = value;
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public bool UpdateAllFields {
            get {
                return base.UpdateAllFields;
            }
            set {
                base.UpdateAllFields = value;
            }
        }

        [DefaultValue((short) 0), Browsable(true)]
        public bool PrepareUpdateSQL {
            get {
                return base.PrepareUpdateSQL;
            }
            set {
                base.PrepareUpdateSQL = value;
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public bool ExtendedFieldsInfo {
            get {
                return base.ExtendedFieldsInfo;
            }
            set {
                base.ExtendedFieldsInfo = value;
            }
        }

        [DefaultValue((short) 0), Browsable(true)]
        public bool EnableBCD {
            get {
                return base.EnableBCD;
            }
            set {
                base.EnableBCD = value;
            }
        }

        /// <summary>
        /// Both BCD switches are independent base options; setting one here does not change the
        /// other.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public bool EnableFMTBCD {
            get {
                return base.EnableFMTBCD;
            }
            set {
                base.EnableFMTBCD = value;
            }
        }
    }
}
