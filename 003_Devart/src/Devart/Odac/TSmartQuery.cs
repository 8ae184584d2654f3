/*
 * Republishes members inherited from a smart-query base class on a component type. Every getter,
 * setter and event accessor here calls straight through to the base implementation and stores
 * nothing of its own. Attributes on the republished members do three things: they make them
 * browsable in designers, give some a declared default value, and make the handler get/set methods
 * and event accessors synchronized on the instance. A static constructor forces another type's
 * class initializer to run first. A nested factory builds instances of this class from an owner
 * component and links itself to the parent class's factory.
 */
namespace Devart.Odac
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.Odac.OraSmart")]
    public partial class TSmartQuery : TCustomSmartQuery
    {
        /// <summary>
        /// Active is republished with Browsable(true), so designer property grids list it on this
        /// class. Reads and writes reach the base unchanged, so opening or closing follows whatever
        /// the base setter does.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Active
        {
            // The getter copies the base value into a local and returns it. The local adds no
            // behaviour, so a read returns exactly what base.Active reports at that moment.
            get
            {
                bool ret = base.Active;
                return ret;
            }
            set
            {
                // No checks happen here before the base setter runs, so validation and any
                // exception on a bad state change come from the base class.
                base.Active = value;
            }
        }

        /// <summary>
        /// AutoCalcFields declares a different default from Active. Because this class keeps no
        /// field, the base stays the single holder of the value and both accessors only relay it.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool AutoCalcFields
        {
            get
            {
                bool ret = base.AutoCalcFields;
                return ret;
            }
            set
            {
                base.AutoCalcFields = value;
            }
        }

        /// <summary>
        /// UpdatingTable carries no DefaultValue attribute, unlike the bool properties around it.
        /// Any string, including null or empty, is passed to the base untouched.
        /// </summary>
        [Browsable(true)]
        public string UpdatingTable
        {
            get
            {
                string ret = base.UpdatingTable;
                return ret;
            }
            // [param: In] puts InAttribute on the setter's value parameter. That attribute matters
            // only to interop marshaling; a managed assignment passes the string as usual.
            [param: In]
            set
            {
                base.UpdatingTable = value;
            }
        }

        /// <summary>
        /// CheckMode relays an enumeration value. C# lets any underlying number be cast to the enum
        /// type, and nothing here checks the range, so out-of-range values reach the base setter as
        /// given.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public TCheckMode CheckMode
        {
            get
            {
                TCheckMode ret = base.CheckMode;
                return ret;
            }
            set
            {
                base.CheckMode = value;
            }
        }

        /// <summary>
        /// Expand is another browsable bool with the same zero default marker as Active. Both
        /// accessors delegate, so a derived override of the base member would be the one reached.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool Expand
        {
            get
            {
                bool ret = base.Expand;
                return ret;
            }
            set
            {
                base.Expand = value;
            }
        }

        /// <summary>
        /// KeyFields is a string relayed both ways, with no default declared. An empty or null
        /// value is not special-cased here.
        /// </summary>
        [Browsable(true)]
        public string KeyFields
        {
            get
            {
                string ret = base.KeyFields;
                return ret;
            }
            // As with UpdatingTable, InAttribute on the value parameter affects only marshaling
            // metadata, not ordinary property assignment.
            [param: In]
            set
            {
                base.KeyFields = value;
            }
        }

        /// <summary>
        /// FullRefresh, DMLRefresh and SmartRefresh follow the same pattern. Each is a browsable
        /// bool whose getter and setter reach the base member of the same name and nothing else.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool FullRefresh
        {
            get
            {
                bool ret = base.FullRefresh;
                return ret;
            }
            set
            {
                base.FullRefresh = value;
            }
        }

        /// <summary>
        /// DMLRefresh relays reads and writes unchanged; any interplay with the other refresh flags
        /// lives in the base class.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool DMLRefresh
        {
            get
            {
                bool ret = base.DMLRefresh;
                return ret;
            }
            set
            {
                base.DMLRefresh = value;
            }
        }

        /// <summary>
        /// SmartRefresh is forwarded as-is. Turning it on or off here performs no extra setup
        /// beyond what the base setter does.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool SmartRefresh
        {
            get
            {
                bool ret = base.SmartRefresh;
                return ret;
            }
            set
            {
                base.SmartRefresh = value;
            }
        }

        /// <summary>
        /// get_AfterSmartRefresh is marked Synchronized, so the runtime takes a lock on this
        /// instance for the call. Reads of the handler therefore serialize with the event accessors
        /// below, which lock the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterSmartRefresh()
        {
            TDataSetNotifyEvent ret = base.get_AfterSmartRefresh();
            return ret;
        }

        /// <summary>
        /// The delegate, which may be null, is handed to the base setter under the same instance
        /// lock. Whether it replaces or joins existing handlers is decided by the base method.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterSmartRefresh(TDataSetNotifyEvent Value)
        {
            base.set_AfterSmartRefresh(Value);
        }

        /// <summary>
        /// The event's accessors forward to the base event, so subscribers are held by the base
        /// class and not by this type.
        /// </summary>
        public event TDataSetNotifyEvent AfterSmartRefresh
        {
            // Because the accessor locks on this instance, any other code that locks on the same
            // object blocks subscription until it releases. Keep long work out of such locks.
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterSmartRefresh += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterSmartRefresh -= value;
            }
        }

        /// <summary>
        /// KeySequence is a browsable string relayed to the base with no default marker and no
        /// attribute on the setter parameter, unlike KeyFields.
        /// </summary>
        [Browsable(true)]
        public string KeySequence
        {
            get
            {
                string ret = base.KeySequence;
                return ret;
            }
            set
            {
                base.KeySequence = value;
            }
        }

        /// <summary>
        /// SequenceMode declares a default of 1 for designers. That differs from the zero defaults
        /// nearby, so a designer treats 1, not 0, as the value it need not persist.
        /// </summary>
        [Browsable(true), DefaultValue((short)1)]
        public TSequenceMode SequenceMode
        {
            get
            {
                TSequenceMode ret = base.SequenceMode;
                return ret;
            }
            set
            {
                base.SequenceMode = value;
            }
        }

        /// <summary>
        /// get_RefreshFields reads the base handler under the instance lock, the same way
        /// get_AfterSmartRefresh does.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_RefreshFields()
        {
            TDataSetNotifyEvent ret = base.get_RefreshFields();
            return ret;
        }

        /// <summary>
        /// The setter relays the delegate to the base while holding the instance lock, so it cannot
        /// interleave with the add and remove accessors of the event below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_RefreshFields(TDataSetNotifyEvent Value)
        {
            base.set_RefreshFields(Value);
        }

        /// <summary>
        /// RefreshFields subscriptions are stored by the base event. Adding the same handler twice
        /// is handled by the base accessor, not here.
        /// </summary>
        public event TDataSetNotifyEvent RefreshFields
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.RefreshFields += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.RefreshFields -= value;
            }
        }

        /// <summary>
        /// SQLInsert relays a TStrings reference. Whether the base keeps that reference or copies
        /// its lines is the base setter's choice, so callers should not assume either.
        /// </summary>
        [Browsable(true)]
        public TStrings SQLInsert
        {
            get
            {
                TStrings ret = base.SQLInsert;
                return ret;
            }
            set
            {
                base.SQLInsert = value;
            }
        }

        /// <summary>
        /// SQLDelete follows the same pass-through pattern as SQLInsert, with no default declared
        /// and no checks on the assigned list.
        /// </summary>
        [Browsable(true)]
        public TStrings SQLDelete
        {
            get
            {
                TStrings ret = base.SQLDelete;
                return ret;
            }
            set
            {
                base.SQLDelete = value;
            }
        }

        /// <summary>
        /// SQLUpdate forwards the TStrings reference in both directions; a null assignment is
        /// passed on unchanged.
        /// </summary>
        [Browsable(true)]
        public TStrings SQLUpdate
        {
            get
            {
                TStrings ret = base.SQLUpdate;
                return ret;
            }
            set
            {
                base.SQLUpdate = value;
            }
        }

        /// <summary>
        /// SQLRefresh is another TStrings property relayed to the base. Any parsing of its text
        /// happens outside this class.
        /// </summary>
        [Browsable(true)]
        public TStrings SQLRefresh
        {
            get
            {
                TStrings ret = base.SQLRefresh;
                return ret;
            }
            set
            {
                base.SQLRefresh = value;
            }
        }

        /// <summary>
        /// SQLLock completes the group of statement-list properties. Like the others, it holds
        /// nothing locally.
        /// </summary>
        [Browsable(true)]
        public TStrings SQLLock
        {
            get
            {
                TStrings ret = base.SQLLock;
                return ret;
            }
            set
            {
                base.SQLLock = value;
            }
        }

        /// <summary>
        /// Session relays the connection component reference. Assigning null or another session is
        /// passed directly to the base setter.
        /// </summary>
        [Browsable(true)]
        public TOraSession Session
        {
            get
            {
                TOraSession ret = base.Session;
                return ret;
            }
            set
            {
                base.Session = value;
            }
        }

        /// <summary>
        /// SQL relays the main statement list. Whatever the base does when the text changes, such
        /// as reparsing, is triggered by the base setter reached here.
        /// </summary>
        [Browsable(true)]
        public TStrings SQL
        {
            get
            {
                TStrings ret = base.SQL;
                return ret;
            }
            set
            {
                base.SQL = value;
            }
        }

        /// <summary>
        /// MasterFields and DetailFields are plain strings passed through. How the two lists are
        /// matched against each other is left to the base class.
        /// </summary>
        [Browsable(true)]
        public string MasterFields
        {
            get
            {
                string ret = base.MasterFields;
                return ret;
            }
            set
            {
                base.MasterFields = value;
            }
        }

        /// <summary>
        /// DetailFields is forwarded unchanged, with no validation against MasterFields here.
        /// </summary>
        [Browsable(true)]
        public string DetailFields
        {
            get
            {
                string ret = base.DetailFields;
                return ret;
            }
            set
            {
                base.DetailFields = value;
            }
        }

        /// <summary>
        /// MasterSource relays a TDataSource reference. Linking or unlinking on assignment happens
        /// in the base setter.
        /// </summary>
        [Browsable(true)]
        public TDataSource MasterSource
        {
            get
            {
                TDataSource ret = base.MasterSource;
                return ret;
            }
            set
            {
                base.MasterSource = value;
            }
        }

        /// <summary>
        /// Debug is a browsable bool relayed to the base with a zero default marker.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public bool Debug
        {
            get
            {
                bool ret = base.Debug;
                return ret;
            }
            set
            {
                base.Debug = value;
            }
        }

        /// <summary>
        /// Macros is exposed through a get/set method pair marked SpecialName instead of a C#
        /// property declaration. The getter reads the inherited Macros property directly.
        /// </summary>
        [SpecialName]
        public Devart.Dac.TMacros get_Macros() => 
            base.Macros;

        [SpecialName]
        public void set_Macros(Devart.Dac.TMacros Value)
        {
            // The setter writes the inherited Macros property, so any copying or ownership rule
            // for the collection is the base property's.
            base.Macros = Value;
        }

        /// <summary>
        /// stored_Macros is declared with new, which hides the base method instead of overriding
        /// it. A call through a base-typed reference binds to the base method directly; both give
        /// the same answer because this one only forwards.
        /// </summary>
        public new bool stored_Macros() => 
            base.stored_Macros();

        /// <summary>
        /// Params uses the same SpecialName get/set pair as Macros, reading and writing the
        /// inherited Params property.
        /// </summary>
        [SpecialName]
        public TOraParams get_Params() => 
            base.Params;

        [SpecialName]
        public void set_Params(TOraParams Value)
        {
            // The assigned parameter collection goes to the base property as given.
            base.Params = Value;
        }

        /// <summary>
        /// Like stored_Macros, this hides rather than overrides, and returns the base result
        /// unchanged.
        /// </summary>
        public new bool stored_Params() => 
            base.stored_Params();

        /// <summary>
        /// FetchRows declares DefaultValue 0x19, which is 25. Designers compare the current value
        /// with 25 to decide whether it differs from the default. The setter relays any int,
        /// including zero or negative values, without checks.
        /// </summary>
        [Browsable(true), DefaultValue(0x19)]
        public int FetchRows
        {
            get
            {
                int ret = base.FetchRows;
                return ret;
            }
            set
            {
                base.FetchRows = value;
            }
        }

        /// <summary>
        /// FetchAll is a bool forwarded to the base; any effect on FetchRows is the base class's
        /// concern.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public bool FetchAll
        {
            get
            {
                bool ret = base.FetchAll;
                return ret;
            }
            set
            {
                base.FetchAll = value;
            }
        }

        /// <summary>
        /// NonBlocking relays the flag unchanged. Any threading behaviour it enables lives outside
        /// this class.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public bool NonBlocking
        {
            get
            {
                bool ret = base.NonBlocking;
                return ret;
            }
            set
            {
                base.NonBlocking = value;
            }
        }

        /// <summary>
        /// ReadOnly is passed straight through to the base.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public bool ReadOnly
        {
            get
            {
                bool ret = base.ReadOnly;
                return ret;
            }
            set
            {
                base.ReadOnly = value;
            }
        }

        /// <summary>
        /// UniDirectional is a browsable bool relayed to the base without checks.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public bool UniDirectional
        {
            get
            {
                bool ret = base.UniDirectional;
                return ret;
            }
            set
            {
                base.UniDirectional = value;
            }
        }

        /// <summary>
        /// CachedUpdates lists DefaultValue before Browsable. The order of attributes has no
        /// effect; the value is forwarded in both directions.
        /// </summary>
        [DefaultValue((short)0), Browsable(true)]
        public bool CachedUpdates
        {
            get
            {
                bool ret = base.CachedUpdates;
                return ret;
            }
            // InAttribute here marks a bool parameter; as with the string setters, it only affects
            // marshaling metadata.
            [param: In]
            set
            {
                base.CachedUpdates = value;
            }
        }

        /// <summary>
        /// AutoCommit declares the same default marker as AutoCalcFields rather than the zero used
        /// by most bools here.
        /// </summary>
        [Browsable(true), DefaultValue((short)(-1))]
        public bool AutoCommit
        {
            get
            {
                bool ret = base.AutoCommit;
                return ret;
            }
            set
            {
                base.AutoCommit = value;
            }
        }

        /// <summary>
        /// FilterSQL is a string relayed both ways. Its setter parameter carries InAttribute like
        /// the other string setters marked that way.
        /// </summary>
        [Browsable(true)]
        public string FilterSQL
        {
            get
            {
                string ret = base.FilterSQL;
                return ret;
            }
            [param: In]
            set
            {
                base.FilterSQL = value;
            }
        }

        /// <summary>
        /// LockMode declares a default of 1, like SequenceMode, so a designer treats 1 as the value
        /// not worth persisting.
        /// </summary>
        [Browsable(true), DefaultValue((short)1)]
        public TLockMode LockMode
        {
            get
            {
                TLockMode ret = base.LockMode;
                return ret;
            }
            set
            {
                base.LockMode = value;
            }
        }

        /// <summary>
        /// RefreshOptions relays a value of the TRefreshOptions type, with a zero default marker.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public Devart.Dac.TRefreshOptions RefreshOptions
        {
            get
            {
                Devart.Dac.TRefreshOptions ret = base.RefreshOptions;
                return ret;
            }
            set
            {
                base.RefreshOptions = value;
            }
        }

        /// <summary>
        /// Options relays the options object reference. It has no setter logic here, so assignment
        /// semantics come from the base property.
        /// </summary>
        [Browsable(true)]
        public TSmartQueryOptions Options
        {
            get
            {
                TSmartQueryOptions ret = base.Options;
                return ret;
            }
            set
            {
                base.Options = value;
            }
        }

        /// <summary>
        /// ChangeNotification forwards the component reference. Attaching or detaching it is done
        /// by the base setter.
        /// </summary>
        [Browsable(true)]
        public TOraChangeNotification ChangeNotification
        {
            get
            {
                TOraChangeNotification ret = base.ChangeNotification;
                return ret;
            }
            set
            {
                base.ChangeNotification = value;
            }
        }

        /// <summary>
        /// ReturnParams is exposed as a SpecialName get/set pair over the inherited property rather
        /// than as a declared property.
        /// </summary>
        [SpecialName]
        public bool get_ReturnParams() => 
            base.ReturnParams;

        [SpecialName]
        public void set_ReturnParams(bool Value)
        {
            // The bool is written to the inherited ReturnParams property without further steps.
            base.ReturnParams = Value;
        }

        /// <summary>
        /// This hides the base stored_ReturnParams and returns its result.
        /// </summary>
        public new bool stored_ReturnParams() => 
            base.stored_ReturnParams();

        /// <summary>
        /// LocalConstraints uses the same SpecialName method pair, reading the inherited property.
        /// </summary>
        [SpecialName]
        public bool get_LocalConstraints() => 
            base.LocalConstraints;

        [SpecialName]
        public void set_LocalConstraints(bool Value)
        {
            // The value is written to the inherited LocalConstraints property as given.
            base.LocalConstraints = Value;
        }

        /// <summary>
        /// This hides the base method of the same name and relays its result.
        /// </summary>
        public new bool stored_LocalConstraints() => 
            base.stored_LocalConstraints();

        /// <summary>
        /// RefreshMode is read from the inherited property through a SpecialName getter.
        /// </summary>
        [SpecialName]
        public TRefreshMode get_RefreshMode() => 
            base.RefreshMode;

        [SpecialName]
        public void set_RefreshMode(TRefreshMode Value)
        {
            // Any TRefreshMode value, checked or not by the base, is written here unchanged.
            base.RefreshMode = Value;
        }

        /// <summary>
        /// The hiding stored_ method returns the base answer for RefreshMode.
        /// </summary>
        public new bool stored_RefreshMode() => 
            base.stored_RefreshMode();

        /// <summary>
        /// OptionsDS follows the same method-pair pattern, returning the inherited options object.
        /// </summary>
        [SpecialName]
        public TOraDataSetOptionsDS get_OptionsDS() => 
            base.OptionsDS;

        [SpecialName]
        public void set_OptionsDS(TOraDataSetOptionsDS Value)
        {
            // The options object reference goes directly to the inherited property.
            base.OptionsDS = Value;
        }

        /// <summary>
        /// This relays the base stored_OptionsDS result without change.
        /// </summary>
        public new bool stored_OptionsDS() => 
            base.stored_OptionsDS();

        /// <summary>
        /// BeforeExecute begins a group of handler accessors typed with delegates from the shared
        /// data-access namespace. Each one takes the instance lock like the dataset events.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Devart.Dac.TBeforeExecuteEvent get_BeforeExecute()
        {
            Devart.Dac.TBeforeExecuteEvent ret = base.get_BeforeExecute();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeExecute(Devart.Dac.TBeforeExecuteEvent Value)
        {
            // The delegate is handed to the base under the lock; a null value is not filtered
            // here.
            base.set_BeforeExecute(Value);
        }

        /// <summary>
        /// Subscriptions to BeforeExecute are kept by the base event; this wrapper only routes add
        /// and remove.
        /// </summary>
        public event Devart.Dac.TBeforeExecuteEvent BeforeExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeExecute += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeExecute -= value;
            }
        }

        /// <summary>
        /// get_AfterExecute returns the base handler while holding the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Devart.Dac.TAfterExecuteEvent get_AfterExecute()
        {
            Devart.Dac.TAfterExecuteEvent ret = base.get_AfterExecute();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterExecute(Devart.Dac.TAfterExecuteEvent Value)
        {
            // Setting AfterExecute goes to the base setter under the same lock used by the event
            // accessors.
            base.set_AfterExecute(Value);
        }

        /// <summary>
        /// AfterExecute add and remove reach the base event, so handler order and invocation are
        /// the base's.
        /// </summary>
        public event Devart.Dac.TAfterExecuteEvent AfterExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterExecute += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterExecute -= value;
            }
        }

        /// <summary>
        /// BeforeUpdateExecute and AfterUpdateExecute share the TUpdateExecuteEvent delegate type
        /// but are separate base events.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Devart.Dac.TUpdateExecuteEvent get_BeforeUpdateExecute()
        {
            Devart.Dac.TUpdateExecuteEvent ret = base.get_BeforeUpdateExecute();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeUpdateExecute(Devart.Dac.TUpdateExecuteEvent Value)
        {
            // The before-update handler is relayed under the instance lock.
            base.set_BeforeUpdateExecute(Value);
        }

        /// <summary>
        /// Subscribers to BeforeUpdateExecute live in the base event.
        /// </summary>
        public event Devart.Dac.TUpdateExecuteEvent BeforeUpdateExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeUpdateExecute += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeUpdateExecute -= value;
            }
        }

        /// <summary>
        /// get_AfterUpdateExecute reads the base handler under the lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Devart.Dac.TUpdateExecuteEvent get_AfterUpdateExecute()
        {
            Devart.Dac.TUpdateExecuteEvent ret = base.get_AfterUpdateExecute();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterUpdateExecute(Devart.Dac.TUpdateExecuteEvent Value)
        {
            // The after-update handler is relayed to the base unchanged.
            base.set_AfterUpdateExecute(Value);
        }

        /// <summary>
        /// The event routes add and remove for AfterUpdateExecute to the base accessors.
        /// </summary>
        public event Devart.Dac.TUpdateExecuteEvent AfterUpdateExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterUpdateExecute += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterUpdateExecute -= value;
            }
        }

        /// <summary>
        /// OnUpdateError uses its own delegate type. Its get and set methods relay the handler
        /// under the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Devart.Dac.TUpdateErrorEvent get_OnUpdateError()
        {
            Devart.Dac.TUpdateErrorEvent ret = base.get_OnUpdateError();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnUpdateError(Devart.Dac.TUpdateErrorEvent Value)
        {
            // Passing null is forwarded as-is to the base setter.
            base.set_OnUpdateError(Value);
        }

        /// <summary>
        /// Handlers for OnUpdateError are stored by the base event.
        /// </summary>
        public event Devart.Dac.TUpdateErrorEvent OnUpdateError
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.OnUpdateError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.OnUpdateError -= value;
            }
        }

        /// <summary>
        /// OnUpdateRecord follows the same locked get/set pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Devart.Dac.TUpdateRecordEvent get_OnUpdateRecord()
        {
            Devart.Dac.TUpdateRecordEvent ret = base.get_OnUpdateRecord();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnUpdateRecord(Devart.Dac.TUpdateRecordEvent Value)
        {
            // The record handler is relayed without change.
            base.set_OnUpdateRecord(Value);
        }

        /// <summary>
        /// Add and remove for OnUpdateRecord reach the base event under the lock.
        /// </summary>
        public event Devart.Dac.TUpdateRecordEvent OnUpdateRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.OnUpdateRecord += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.OnUpdateRecord -= value;
            }
        }

        /// <summary>
        /// UpdateObject relays a component reference. Attaching one is handled by the base setter,
        /// not here.
        /// </summary>
        [Browsable(true)]
        public TOraUpdateSQL UpdateObject
        {
            get
            {
                TOraUpdateSQL ret = base.UpdateObject;
                return ret;
            }
            set
            {
                base.UpdateObject = value;
            }
        }

        /// <summary>
        /// Filtered is a browsable bool relayed to the base; when filtering takes effect is decided
        /// there.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public bool Filtered
        {
            get
            {
                bool ret = base.Filtered;
                return ret;
            }
            set
            {
                base.Filtered = value;
            }
        }

        /// <summary>
        /// Filter is a string forwarded both ways. Its setter parameter carries InAttribute like
        /// the other string setters marked that way.
        /// </summary>
        [Browsable(true)]
        public string Filter
        {
            get
            {
                string ret = base.Filter;
                return ret;
            }
            [param: In]
            set
            {
                base.Filter = value;
            }
        }

        /// <summary>
        /// FilterOptions relays a value of the TFilterOptions type, with a zero default marker
        /// listed before Browsable.
        /// </summary>
        [DefaultValue((short)0), Browsable(true)]
        public TFilterOptions FilterOptions
        {
            get
            {
                TFilterOptions ret = base.FilterOptions;
                return ret;
            }
            set
            {
                base.FilterOptions = value;
            }
        }

        /// <summary>
        /// IndexFieldNames is a string relayed without a default marker or parameter attribute.
        /// </summary>
        [Browsable(true)]
        public string IndexFieldNames
        {
            get
            {
                string ret = base.IndexFieldNames;
                return ret;
            }
            set
            {
                base.IndexFieldNames = value;
            }
        }

        /// <summary>
        /// ObjectView is a bool whose setter parameter is also marked with InAttribute, which only
        /// affects marshaling metadata.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public bool ObjectView
        {
            get
            {
                bool ret = base.ObjectView;
                return ret;
            }
            [param: In]
            set
            {
                base.ObjectView = value;
            }
        }

        /// <summary>
        /// The remaining handler pairs and events, from BeforeOpen through BeforeRefresh, repeat
        /// one pattern: a synchronized getter and setter over the base handler plus an event whose
        /// synchronized accessors route to the base event.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeOpen()
        {
            TDataSetNotifyEvent ret = base.get_BeforeOpen();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeOpen(TDataSetNotifyEvent Value)
        {
            base.set_BeforeOpen(Value);
        }

        /// <summary>
        /// BeforeOpen subscribers are held by the base event.
        /// </summary>
        public event TDataSetNotifyEvent BeforeOpen
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeOpen += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeOpen -= value;
            }
        }

        /// <summary>
        /// get_AfterOpen reads the base handler under the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterOpen()
        {
            TDataSetNotifyEvent ret = base.get_AfterOpen();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterOpen(TDataSetNotifyEvent Value)
        {
            base.set_AfterOpen(Value);
        }

        /// <summary>
        /// AfterOpen add and remove forward to the base accessors.
        /// </summary>
        public event TDataSetNotifyEvent AfterOpen
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterOpen += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterOpen -= value;
            }
        }

        /// <summary>
        /// BeforeFetch uses the TBeforeFetchEvent delegate from the shared namespace; this method
        /// reads it under the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Devart.Dac.TBeforeFetchEvent get_BeforeFetch()
        {
            Devart.Dac.TBeforeFetchEvent ret = base.get_BeforeFetch();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeFetch(Devart.Dac.TBeforeFetchEvent Value)
        {
            base.set_BeforeFetch(Value);
        }

        /// <summary>
        /// Subscribers to BeforeFetch are kept by the base event.
        /// </summary>
        public event Devart.Dac.TBeforeFetchEvent BeforeFetch
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeFetch += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeFetch -= value;
            }
        }

        /// <summary>
        /// AfterFetch uses its own delegate type; the getter reads the base handler under the lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Devart.Dac.TAfterFetchEvent get_AfterFetch()
        {
            Devart.Dac.TAfterFetchEvent ret = base.get_AfterFetch();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterFetch(Devart.Dac.TAfterFetchEvent Value)
        {
            base.set_AfterFetch(Value);
        }

        /// <summary>
        /// AfterFetch add and remove route to the base event.
        /// </summary>
        public event Devart.Dac.TAfterFetchEvent AfterFetch
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterFetch += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterFetch -= value;
            }
        }

        /// <summary>
        /// BeforeClose and AfterClose relay TDataSetNotifyEvent handlers the same way as the open
        /// events.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeClose()
        {
            TDataSetNotifyEvent ret = base.get_BeforeClose();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeClose(TDataSetNotifyEvent Value)
        {
            base.set_BeforeClose(Value);
        }

        /// <summary>
        /// The BeforeClose accessors lock this instance and forward to the base.
        /// </summary>
        public event TDataSetNotifyEvent BeforeClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeClose += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeClose -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterClose()
        {
            TDataSetNotifyEvent ret = base.get_AfterClose();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterClose(TDataSetNotifyEvent Value)
        {
            base.set_AfterClose(Value);
        }

        /// <summary>
        /// AfterClose add and remove reach the base event under the lock.
        /// </summary>
        public event TDataSetNotifyEvent AfterClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterClose += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterClose -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeInsert()
        {
            TDataSetNotifyEvent ret = base.get_BeforeInsert();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeInsert(TDataSetNotifyEvent Value)
        {
            base.set_BeforeInsert(Value);
        }

        /// <summary>
        /// BeforeInsert subscriptions are held by the base event.
        /// </summary>
        public event TDataSetNotifyEvent BeforeInsert
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeInsert += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeInsert -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterInsert()
        {
            TDataSetNotifyEvent ret = base.get_AfterInsert();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterInsert(TDataSetNotifyEvent Value)
        {
            base.set_AfterInsert(Value);
        }

        /// <summary>
        /// AfterInsert add and remove forward to the base accessors.
        /// </summary>
        public event TDataSetNotifyEvent AfterInsert
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterInsert += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterInsert -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeEdit()
        {
            TDataSetNotifyEvent ret = base.get_BeforeEdit();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeEdit(TDataSetNotifyEvent Value)
        {
            base.set_BeforeEdit(Value);
        }

        /// <summary>
        /// BeforeEdit subscriptions go to the base event.
        /// </summary>
        public event TDataSetNotifyEvent BeforeEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeEdit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeEdit -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterEdit()
        {
            TDataSetNotifyEvent ret = base.get_AfterEdit();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterEdit(TDataSetNotifyEvent Value)
        {
            base.set_AfterEdit(Value);
        }

        /// <summary>
        /// AfterEdit add and remove route to the base under the instance lock.
        /// </summary>
        public event TDataSetNotifyEvent AfterEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterEdit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterEdit -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforePost()
        {
            TDataSetNotifyEvent ret = base.get_BeforePost();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforePost(TDataSetNotifyEvent Value)
        {
            base.set_BeforePost(Value);
        }

        /// <summary>
        /// BeforePost subscriptions go to the base event.
        /// </summary>
        public event TDataSetNotifyEvent BeforePost
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforePost += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforePost -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterPost()
        {
            TDataSetNotifyEvent ret = base.get_AfterPost();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterPost(TDataSetNotifyEvent Value)
        {
            base.set_AfterPost(Value);
        }

        /// <summary>
        /// AfterPost add and remove forward to the base accessors.
        /// </summary>
        public event TDataSetNotifyEvent AfterPost
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterPost += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterPost -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeCancel()
        {
            TDataSetNotifyEvent ret = base.get_BeforeCancel();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeCancel(TDataSetNotifyEvent Value)
        {
            base.set_BeforeCancel(Value);
        }

        /// <summary>
        /// BeforeCancel subscriptions go to the base event.
        /// </summary>
        public event TDataSetNotifyEvent BeforeCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeCancel -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterCancel()
        {
            TDataSetNotifyEvent ret = base.get_AfterCancel();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterCancel(TDataSetNotifyEvent Value)
        {
            base.set_AfterCancel(Value);
        }

        /// <summary>
        /// AfterCancel add and remove route to the base.
        /// </summary>
        public event TDataSetNotifyEvent AfterCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterCancel -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeDelete()
        {
            TDataSetNotifyEvent ret = base.get_BeforeDelete();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeDelete(TDataSetNotifyEvent Value)
        {
            base.set_BeforeDelete(Value);
        }

        /// <summary>
        /// BeforeDelete subscriptions go to the base event.
        /// </summary>
        public event TDataSetNotifyEvent BeforeDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeDelete += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeDelete -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterDelete()
        {
            TDataSetNotifyEvent ret = base.get_AfterDelete();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterDelete(TDataSetNotifyEvent Value)
        {
            base.set_AfterDelete(Value);
        }

        /// <summary>
        /// AfterDelete add and remove forward to the base under the lock.
        /// </summary>
        public event TDataSetNotifyEvent AfterDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterDelete += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterDelete -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeScroll()
        {
            TDataSetNotifyEvent ret = base.get_BeforeScroll();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeScroll(TDataSetNotifyEvent Value)
        {
            base.set_BeforeScroll(Value);
        }

        /// <summary>
        /// BeforeScroll subscriptions go to the base event.
        /// </summary>
        public event TDataSetNotifyEvent BeforeScroll
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeScroll += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeScroll -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterScroll()
        {
            TDataSetNotifyEvent ret = base.get_AfterScroll();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterScroll(TDataSetNotifyEvent Value)
        {
            base.set_AfterScroll(Value);
        }

        /// <summary>
        /// AfterScroll add and remove route to the base accessors.
        /// </summary>
        public event TDataSetNotifyEvent AfterScroll
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterScroll += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterScroll -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_OnCalcFields()
        {
            TDataSetNotifyEvent ret = base.get_OnCalcFields();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCalcFields(TDataSetNotifyEvent Value)
        {
            base.set_OnCalcFields(Value);
        }

        /// <summary>
        /// OnCalcFields subscriptions are kept by the base event.
        /// </summary>
        public event TDataSetNotifyEvent OnCalcFields
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.OnCalcFields += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.OnCalcFields -= value;
            }
        }

        /// <summary>
        /// OnDeleteError, OnEditError and OnPostError use TDataSetErrorEvent rather than the plain
        /// notify delegate; all three are relayed the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnDeleteError()
        {
            TDataSetErrorEvent ret = base.get_OnDeleteError();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDeleteError(TDataSetErrorEvent Value)
        {
            base.set_OnDeleteError(Value);
        }

        /// <summary>
        /// OnDeleteError subscriptions go to the base event.
        /// </summary>
        public event TDataSetErrorEvent OnDeleteError
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.OnDeleteError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.OnDeleteError -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnEditError()
        {
            TDataSetErrorEvent ret = base.get_OnEditError();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEditError(TDataSetErrorEvent Value)
        {
            base.set_OnEditError(Value);
        }

        /// <summary>
        /// OnEditError add and remove forward to the base.
        /// </summary>
        public event TDataSetErrorEvent OnEditError
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.OnEditError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.OnEditError -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFilterRecordEvent get_OnFilterRecord()
        {
            TFilterRecordEvent ret = base.get_OnFilterRecord();
            return ret;
        }

        /// <summary>
        /// This setter's parameter carries InAttribute, which is only marshaling metadata; the
        /// handler is relayed as usual.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFilterRecord([In] TFilterRecordEvent Value)
        {
            base.set_OnFilterRecord(Value);
        }

        /// <summary>
        /// OnFilterRecord subscriptions go to the base event.
        /// </summary>
        public event TFilterRecordEvent OnFilterRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.OnFilterRecord += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.OnFilterRecord -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_OnNewRecord()
        {
            TDataSetNotifyEvent ret = base.get_OnNewRecord();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnNewRecord(TDataSetNotifyEvent Value)
        {
            base.set_OnNewRecord(Value);
        }

        /// <summary>
        /// OnNewRecord add and remove route to the base accessors.
        /// </summary>
        public event TDataSetNotifyEvent OnNewRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.OnNewRecord += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.OnNewRecord -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnPostError()
        {
            TDataSetErrorEvent ret = base.get_OnPostError();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPostError(TDataSetErrorEvent Value)
        {
            base.set_OnPostError(Value);
        }

        /// <summary>
        /// OnPostError subscriptions are held by the base event.
        /// </summary>
        public event TDataSetErrorEvent OnPostError
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.OnPostError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.OnPostError -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterRefresh()
        {
            TDataSetNotifyEvent ret = base.get_AfterRefresh();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterRefresh(TDataSetNotifyEvent Value)
        {
            base.set_AfterRefresh(Value);
        }

        /// <summary>
        /// AfterRefresh add and remove forward to the base under the lock.
        /// </summary>
        public event TDataSetNotifyEvent AfterRefresh
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.AfterRefresh += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.AfterRefresh -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeRefresh()
        {
            TDataSetNotifyEvent ret = base.get_BeforeRefresh();
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeRefresh(TDataSetNotifyEvent Value)
        {
            base.set_BeforeRefresh(Value);
        }

        /// <summary>
        /// BeforeRefresh subscriptions go to the base event.
        /// </summary>
        public event TDataSetNotifyEvent BeforeRefresh
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                base.BeforeRefresh += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                base.BeforeRefresh -= value;
            }
        }

        /// <summary>
        /// Fields has only a getter, so the field collection cannot be assigned through this type.
        /// Reads return the base collection.
        /// </summary>
        [Browsable(true)]
        public TFields Fields
        {
            get
            {
                TFields ret = base.Fields;
                return ret;
            }
        }

        /// <summary>
        /// The static constructor runs once, before the first use of this type. RunClassConstructor
        /// makes the named unit type's initializer complete first, and it does nothing if that
        /// initializer has already run.
        /// </summary>
        static TSmartQuery()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
        }

        /// <summary>
        /// The owner is handed to the base constructor; no further setup happens at this level.
        /// </summary>
        public TSmartQuery(Component Owner) : base(Owner)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class SmartQueryFactory : TCustomSmartQuery.QueryFactory
        {
            /// <summary>
            /// DefaultFactory uses new to hide the base factory's static field. The parent's
            /// DefaultFactory stays a separate instance.
            /// </summary>
            public static new SmartQueryFactory DefaultFactory;
            /// <summary>
            /// DefaultFactory is assigned before TSmartQuery's class constructor is forced, so the
            /// factory exists even while that initializer runs.
            /// </summary>
            static SmartQueryFactory()
            {
                DefaultFactory = new TSmartQuery.SmartQueryFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSmartQuery).TypeHandle);
            }

            /// <summary>
            /// The constructor records which class the factory builds and links to the parent
            /// class's factory. Reading that parent field first runs the parent factory's static
            /// initializer if it has not already run.
            /// </summary>
            public SmartQueryFactory()
            {
                // The type handle identifies TSmartQuery as the class this factory produces.
                this.FInstanceTypeHandle = typeof(TSmartQuery).TypeHandle;
                // FClassParent points at the base query factory's DefaultFactory, chaining this
                // factory to its parent.
                this.FClassParent = TCustomSmartQuery.QueryFactory.DefaultFactory;
            }

            /// <summary>
            /// CreateInstance always constructs a TSmartQuery with the given owner, whatever type
            /// handle is stored. A subclass needing another type must override this method.
            /// </summary>
            public override object CreateInstance(Component Owner) => 
                new TSmartQuery(Owner);
        }
    }
}
