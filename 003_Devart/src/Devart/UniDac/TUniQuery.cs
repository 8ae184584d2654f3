/*
 * TUniQuery re-exposes members inherited from TCustomUniDataSet, mostly with
 * BrowsableAttribute(true), so they show up when the TUniQuery type is inspected in a property
 * grid. Every property, accessor method and event accessor here only delegates to the base member
 * of the same name, with no extra logic, so behaviour comes entirely from the base class. Events
 * are reachable in two ways: an event with add/remove accessors and a pair of get_/set_ methods,
 * all marked Synchronized. The class constructor forces the Uni unit's static constructor to run
 * first. The nested QueryFactory holds a singleton in Instance2 and builds new TUniQuery objects
 * through CreateInstance.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System.ComponentModel;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Devart.UniDac;
using Devart.Dac;
using Microsoft.Win32;

namespace Devart.UniDac 
{
  [TUnitNameAttribute("Devart.UniDac.Uni")]
  public class TUniQuery : TCustomUniDataSet
  {
    #region Отображаемые свойства

    /// <summary>
    /// Declared with new, so this declaration's BrowsableAttribute(true) is the one reflection and
    /// designers see on TUniQuery. Because the accessors only delegate, a read or write through a
    /// TCustomUniDataSet reference reaches the same base value. The In attribute on the setter
    /// parameter is only interop marshaling metadata and changes nothing for managed callers.
    /// </summary>
    [BrowsableAttribute(true)]
    public new string UpdatingTable
    {
      get
      {
        return base.UpdatingTable;
      }
      [param: In]
      set
      {
        base.UpdatingTable = value;
      }
    }

    /// <summary>
    /// Pass-through like UpdatingTable; the string reaches the base setter unchanged, including
    /// null or empty values, since nothing here checks it.
    /// </summary>
    [BrowsableAttribute(true)]
    public new string KeyFields
    {
      get
      {
        return base.KeyFields;
      }
      [param: In]
      set
      {
        base.KeyFields = value;
      }
    }

    /// <summary>
    /// The TStrings reference goes straight to the base setter. Whether the base keeps that
    /// reference or copies its lines is decided in the base setter, so code that reuses one list
    /// for several queries should not rely on either outcome from this class.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TStrings SQLInsert
    {
      get
      {
        return base.SQLInsert;
      }
      set
      {
        base.SQLInsert = value;
      }
    }

    [BrowsableAttribute(true)]
    public new TStrings SQLDelete
    {
      get
      {
        return base.SQLDelete;
      }
      set
      {
        base.SQLDelete = value;
      }
    }

    [BrowsableAttribute(true)]
    public new TStrings SQLUpdate
    {
      get
      {
        return base.SQLUpdate;
      }
      set
      {
        base.SQLUpdate = value;
      }
    }

    [BrowsableAttribute(true)]
    public new TStrings SQLLock
    {
      get
      {
        return base.SQLLock;
      }
      set
      {
        base.SQLLock = value;
      }
    }

    /// <summary>
    /// SQLInsert, SQLDelete, SQLUpdate, SQLLock and SQLRefresh each map to their own base member of
    /// the same name. Assigning one of them here never touches the other four.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TStrings SQLRefresh
    {
      get
      {
        return base.SQLRefresh;
      }
      set
      {
        base.SQLRefresh = value;
      }
    }

    /// <summary>
    /// DefaultValueAttribute only informs designers and serializers and assigns nothing itself. The
    /// value it records is a boxed Int16 (short 0), not a bool, and the other boolean properties in
    /// this class with a default use the same form.
    /// </summary>
    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new bool LocalUpdate
    {
      get
      {
        return base.LocalUpdate;
      }
      set
      {
        base.LocalUpdate = value;
      }
    }

    /// <summary>
    /// The getter returns base.Connection without a cast or check, and the setter hands the
    /// TUniConnection on unchanged, null included.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TUniConnection Connection
    {
      get
      {
        return base.Connection;
      }
      set
      {
        base.Connection = value;
      }
    }

    /// <summary>
    /// Transaction is exposed as explicit get_/set_ methods plus a stored_ companion instead of a
    /// C# property, and carries no Browsable attribute.
    /// </summary>
    public new TUniTransaction get_Transaction()
    {
      return base.Transaction;
    }

    public new void set_Transaction(TUniTransaction Value)
    {
      base.Transaction = Value;
    }

    /// <summary>
    /// Returns exactly what the base stored_Transaction decides and adds no condition of its own.
    /// </summary>
    public new bool stored_Transaction()
    {
      return base.stored_Transaction();
    }

    /// <summary>
    /// Kept apart from Transaction above. Each is forwarded to its own base member, so setting
    /// UpdateTransaction here does not change Transaction in this class.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TUniTransaction UpdateTransaction
    {
      get
      {
        return base.UpdateTransaction;
      }
      set
      {
        base.UpdateTransaction = value;
      }
    }

    /// <summary>
    /// The recorded default here is (short)(-1) rather than 0, the same as AutoCalcFields. It is
    /// still a boxed Int16, not a bool.
    /// </summary>
    [DefaultValueAttribute((short)(-1))]
    [BrowsableAttribute(true)]
    public new bool ParamCheck
    {
      get
      {
        return base.ParamCheck;
      }
      set
      {
        base.ParamCheck = value;
      }
    }

    /// <summary>
    /// The main statement list, forwarded by reference like the SQLInsert family.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TStrings SQL
    {
      get
      {
        return base.SQL;
      }
      set
      {
        base.SQL = value;
      }
    }

    /// <summary>
    /// MasterSource, MasterFields and DetailFields are three independent pass-throughs. This class
    /// does not check that the field lists match in count or that a master source is set.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TDataSource MasterSource
    {
      get
      {
        return base.MasterSource;
      }
      set
      {
        base.MasterSource = value;
      }
    }

    [BrowsableAttribute(true)]
    public new string MasterFields
    {
      get
      {
        return base.MasterFields;
      }
      set
      {
        base.MasterFields = value;
      }
    }

    [BrowsableAttribute(true)]
    public new string DetailFields
    {
      get
      {
        return base.DetailFields;
      }
      set
      {
        base.DetailFields = value;
      }
    }

    /// <summary>
    /// Same short-valued default pattern as LocalUpdate.
    /// </summary>
    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new bool Debug
    {
      get
      {
        return base.Debug;
      }
      set
      {
        base.Debug = value;
      }
    }

    /// <summary>
    /// Like Transaction, Macros is exposed through get_/set_/stored_ methods rather than a
    /// browsable property. The three methods reach base.Macros and base.stored_Macros directly.
    /// </summary>
    public new TMacros get_Macros()
    {
      return base.Macros;
    }

    public new void set_Macros(TMacros Value)
    {
      base.Macros = Value;
    }

    public new bool stored_Macros()
    {
      return base.stored_Macros();
    }

    /// <summary>
    /// Params follows the Macros pattern. The returned TUniParams is whatever object the base
    /// currently holds.
    /// </summary>
    public new TUniParams get_Params()
    {
      return base.Params;
    }

    public new void set_Params(TUniParams Value)
    {
      base.Params = Value;
    }

    /// <summary>
    /// Reports the base decision for Params unchanged.
    /// </summary>
    public new bool stored_Params()
    {
      return base.stored_Params();
    }


    /// <summary>
    /// DefaultValueAttribute(25) uses the int constructor, so designers compare against the int 25:
    /// a value of 25 counts as the default and is not persisted, while 100, for example, is. The
    /// setter passes any value through, and zero or negative counts are not range-checked in this
    /// class.
    /// </summary>
    [DefaultValueAttribute(25)]
    [BrowsableAttribute(true)]
    public new int FetchRows
    {
      get
      {
        return base.FetchRows;
      }
      set
      {
        base.FetchRows = value;
      }
    }

    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new bool ReadOnly
    {
      get
      {
        return base.ReadOnly;
      }
      set
      {
        base.ReadOnly = value;
      }
    }

    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new bool UniDirectional
    {
      get
      {
        return base.UniDirectional;
      }
      set
      {
        base.UniDirectional = value;
      }
    }

    /// <summary>
    /// ReadOnly, UniDirectional and CachedUpdates are separate base flags, each forwarded alone.
    /// Combining them here causes no cross-checking.
    /// </summary>
    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new bool CachedUpdates
    {
      get
      {
        return base.CachedUpdates;
      }
      set
      {
        base.CachedUpdates = value;
      }
    }

    /// <summary>
    /// FilterSQL and the Filter property further down are different base members with no link made
    /// between them in this class. The setter's In attribute is marshaling metadata only.
    /// </summary>
    [BrowsableAttribute(true)]
    public new string FilterSQL
    {
      get
      {
        return base.FilterSQL;
      }
      [param: In]
      set
      {
        base.FilterSQL = value;
      }
    }

    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new bool DMLRefresh
    {
      get
      {
        return base.DMLRefresh;
      }
      set
      {
        base.DMLRefresh = value;
      }
    }

    /// <summary>
    /// LockMode has an enum type, yet its default is recorded as short 0, so the attribute value is
    /// an Int16 and not a TLockMode member. RefreshOptions below follows the same form.
    /// </summary>
    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new TLockMode LockMode
    {
      get
      {
        return base.LockMode;
      }
      set
      {
        base.LockMode = value;
      }
    }

    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new TRefreshOptions RefreshOptions
    {
      get
      {
        return base.RefreshOptions;
      }
      set
      {
        base.RefreshOptions = value;
      }
    }

    /// <summary>
    /// The options object reference is handed to the base setter as given; this class neither
    /// copies nor validates it.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TUniDataSetOptions Options
    {
      get
      {
        return base.Options;
      }
      set
      {
        base.Options = value;
      }
    }

    /// <summary>
    /// Same reference pass-through as Options, for the TSpecificOptionsList.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TSpecificOptionsList SpecificOptions
    {
      get
      {
        return base.SpecificOptions;
      }
      set
      {
        base.SpecificOptions = value;
      }
    }

    /// <summary>
    /// Synchronized holds the monitor on this instance for the whole call. As a result, the
    /// get_/set_ methods and the add/remove accessors of every event in this class serialize
    /// against each other on one lock per query object. Monitor locks are reentrant, so a nested
    /// call on the same thread into another synchronized accessor of the same object does not
    /// block.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TBeforeExecuteEvent get_BeforeExecute()
    {
      return base.get_BeforeExecute();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeExecute(TBeforeExecuteEvent Value)
    {
      base.set_BeforeExecute(Value);
    }

    /// <summary>
    /// The add and remove accessors forward to the base event, and this class keeps no delegate
    /// field of its own. The event and the get_/set_ pair above are therefore two routes into state
    /// held by the base.
    /// </summary>
    public new event TBeforeExecuteEvent BeforeExecute
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeExecute += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeExecute -= value;
      }
    }

    /// <summary>
    /// Same three-part pattern as BeforeExecute, typed with TAfterExecuteEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TAfterExecuteEvent get_AfterExecute()
    {
      return base.get_AfterExecute();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterExecute(TAfterExecuteEvent Value)
    {
      base.set_AfterExecute(Value);
    }

    public new event TAfterExecuteEvent AfterExecute
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterExecute += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterExecute -= value;
      }
    }

    /// <summary>
    /// BeforeUpdateExecute and AfterUpdateExecute share the TUpdateExecuteEvent delegate type, so
    /// one handler method can be attached to both.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TUpdateExecuteEvent get_BeforeUpdateExecute()
    {
      return base.get_BeforeUpdateExecute();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeUpdateExecute(TUpdateExecuteEvent Value)
    {
      base.set_BeforeUpdateExecute(Value);
    }

    public new event TUpdateExecuteEvent BeforeUpdateExecute
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeUpdateExecute += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeUpdateExecute -= value;
      }
    }

    /// <summary>
    /// Mirror of BeforeUpdateExecute, forwarding to the base AfterUpdateExecute members.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TUpdateExecuteEvent get_AfterUpdateExecute()
    {
      return base.get_AfterUpdateExecute();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterUpdateExecute(TUpdateExecuteEvent Value)
    {
      base.set_AfterUpdateExecute(Value);
    }

    public new event TUpdateExecuteEvent AfterUpdateExecute
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterUpdateExecute += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterUpdateExecute -= value;
      }
    }

    /// <summary>
    /// Error-during-update event: the handler is stored and fired by the base. This class only
    /// forwards assignment and subscription under the instance lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TUpdateErrorEvent get_OnUpdateError()
    {
      return base.get_OnUpdateError();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnUpdateError(TUpdateErrorEvent Value)
    {
      base.set_OnUpdateError(Value);
    }

    public new event TUpdateErrorEvent OnUpdateError
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnUpdateError += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnUpdateError -= value;
      }
    }

    /// <summary>
    /// Forwarded in the same way as OnUpdateError, typed with TUpdateRecordEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TUpdateRecordEvent get_OnUpdateRecord()
    {
      return base.get_OnUpdateRecord();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnUpdateRecord(TUpdateRecordEvent Value)
    {
      base.set_OnUpdateRecord(Value);
    }

    public new event TUpdateRecordEvent OnUpdateRecord
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnUpdateRecord += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnUpdateRecord -= value;
      }
    }

    /// <summary>
    /// BeforeFetch and AfterFetch use different delegate types (TBeforeFetchEvent and
    /// TAfterFetchEvent), so their handlers need different signatures.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TBeforeFetchEvent get_BeforeFetch()
    {
      return base.get_BeforeFetch();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeFetch(TBeforeFetchEvent Value)
    {
      base.set_BeforeFetch(Value);
    }

    public new event TBeforeFetchEvent BeforeFetch
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeFetch += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeFetch -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TAfterFetchEvent get_AfterFetch()
    {
      return base.get_AfterFetch();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterFetch(TAfterFetchEvent Value)
    {
      base.set_AfterFetch(Value);
    }

    public new event TAfterFetchEvent AfterFetch
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterFetch += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterFetch -= value;
      }
    }

    /// <summary>
    /// Typed as TUniUpdateSQL, so only that type or a subclass can be assigned through this
    /// property. The value is stored by the base.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TUniUpdateSQL UpdateObject
    {
      get
      {
        return base.UpdateObject;
      }
      set
      {
        base.UpdateObject = value;
      }
    }

    /// <summary>
    /// This accessor adds nothing before or after the base call. Any opening or closing, and
    /// whatever BeforeOpen/AfterOpen or BeforeClose/AfterClose handlers run with it, happens inside
    /// base.Active.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)0)]
    public new bool Active
    {
      get
      {
        return base.Active;
      }
      set
      {
        base.Active = value;
      }
    }

    /// <summary>
    /// Shares the (short)(-1) default form with ParamCheck.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)(-1))]
    public new bool AutoCalcFields
    {
      get
      {
        return base.AutoCalcFields;
      }
      set
      {
        base.AutoCalcFields = value;
      }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)0)]
    public new bool Filtered
    {
      get
      {
        return base.Filtered;
      }
      set
      {
        base.Filtered = value;
      }
    }

    /// <summary>
    /// The client-side filter text, separate from FilterSQL above. Filtered and FilterOptions,
    /// which sit beside it, are forwarded on their own.
    /// </summary>
    [BrowsableAttribute(true)]
    public new string Filter
    {
      get
      {
        return base.Filter;
      }
      [param: In]
      set
      {
        base.Filter = value;
      }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)0)]
    public new TFilterOptions FilterOptions
    {
      get
      {
        return base.FilterOptions;
      }
      set
      {
        base.FilterOptions = value;
      }
    }

    /// <summary>
    /// Plain string pass-through. Unlike UpdatingTable, Filter and FilterSQL, this setter has no In
    /// attribute, which has no effect on managed callers.
    /// </summary>
    [BrowsableAttribute(true)]
    public new string IndexFieldNames
    {
      get
      {
        return base.IndexFieldNames;
      }
      set
      {
        base.IndexFieldNames = value;
      }
    }

    /// <summary>
    /// A bool setter carrying the In attribute; as with the string setters, it only affects
    /// marshaling metadata.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)0)]
    public new bool ObjectView
    {
      get
      {
        return base.ObjectView;
      }
      [param: In]
      set
      {
        base.ObjectView = value;
      }
    }

    /// <summary>
    /// BeforeOpen and the lifecycle events after it, up to BeforeRefresh, follow the same
    /// get_/set_/event pattern as the execute events. Most are typed with TDataSetNotifyEvent, so a
    /// single handler method fits any of them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_BeforeOpen()
    {
      return base.get_BeforeOpen();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeOpen(TDataSetNotifyEvent Value)
    {
      base.set_BeforeOpen(Value);
    }

    public new event TDataSetNotifyEvent BeforeOpen
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeOpen += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeOpen -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_AfterOpen()
    {
      return base.get_AfterOpen();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterOpen(TDataSetNotifyEvent Value)
    {
      base.set_AfterOpen(Value);
    }

    public new event TDataSetNotifyEvent AfterOpen
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterOpen += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterOpen -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_BeforeClose()
    {
      return base.get_BeforeClose();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeClose(TDataSetNotifyEvent Value)
    {
      base.set_BeforeClose(Value);
    }

    public new event TDataSetNotifyEvent BeforeClose
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeClose += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeClose -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_AfterClose()
    {
      return base.get_AfterClose();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterClose(TDataSetNotifyEvent Value)
    {
      base.set_AfterClose(Value);
    }

    public new event TDataSetNotifyEvent AfterClose
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterClose += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterClose -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_BeforeInsert()
    {
      return base.get_BeforeInsert();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeInsert(TDataSetNotifyEvent Value)
    {
      base.set_BeforeInsert(Value);
    }

    public new event TDataSetNotifyEvent BeforeInsert
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeInsert += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeInsert -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_AfterInsert()
    {
      return base.get_AfterInsert();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterInsert(TDataSetNotifyEvent Value)
    {
      base.set_AfterInsert(Value);
    }

    public new event TDataSetNotifyEvent AfterInsert
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterInsert += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterInsert -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_BeforeEdit()
    {
      return base.get_BeforeEdit();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeEdit(TDataSetNotifyEvent Value)
    {
      base.set_BeforeEdit(Value);
    }

    public new event TDataSetNotifyEvent BeforeEdit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeEdit += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeEdit -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_AfterEdit()
    {
      return base.get_AfterEdit();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterEdit(TDataSetNotifyEvent Value)
    {
      base.set_AfterEdit(Value);
    }

    public new event TDataSetNotifyEvent AfterEdit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterEdit += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterEdit -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_BeforePost()
    {
      return base.get_BeforePost();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforePost(TDataSetNotifyEvent Value)
    {
      base.set_BeforePost(Value);
    }

    public new event TDataSetNotifyEvent BeforePost
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforePost += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforePost -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_AfterPost()
    {
      return base.get_AfterPost();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterPost(TDataSetNotifyEvent Value)
    {
      base.set_AfterPost(Value);
    }

    public new event TDataSetNotifyEvent AfterPost
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterPost += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterPost -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_BeforeCancel()
    {
      return base.get_BeforeCancel();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeCancel(TDataSetNotifyEvent Value)
    {
      base.set_BeforeCancel(Value);
    }

    public new event TDataSetNotifyEvent BeforeCancel
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeCancel += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeCancel -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_AfterCancel()
    {
      return base.get_AfterCancel();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterCancel(TDataSetNotifyEvent Value)
    {
      base.set_AfterCancel(Value);
    }

    public new event TDataSetNotifyEvent AfterCancel
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterCancel += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterCancel -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_BeforeDelete()
    {
      return base.get_BeforeDelete();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeDelete(TDataSetNotifyEvent Value)
    {
      base.set_BeforeDelete(Value);
    }

    public new event TDataSetNotifyEvent BeforeDelete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeDelete += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeDelete -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_AfterDelete()
    {
      return base.get_AfterDelete();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterDelete(TDataSetNotifyEvent Value)
    {
      base.set_AfterDelete(Value);
    }

    public new event TDataSetNotifyEvent AfterDelete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterDelete += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterDelete -= value;
      }
    }

    /// <summary>
    /// BeforeScroll and AfterScroll are forwarded like the other notify events; this class adds no
    /// logic around cursor movement.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_BeforeScroll()
    {
      return base.get_BeforeScroll();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeScroll(TDataSetNotifyEvent Value)
    {
      base.set_BeforeScroll(Value);
    }

    public new event TDataSetNotifyEvent BeforeScroll
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeScroll += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeScroll -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_AfterScroll()
    {
      return base.get_AfterScroll();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterScroll(TDataSetNotifyEvent Value)
    {
      base.set_AfterScroll(Value);
    }

    public new event TDataSetNotifyEvent AfterScroll
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterScroll += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterScroll -= value;
      }
    }

    /// <summary>
    /// OnCalcFields is typed with TDataSetNotifyEvent like the lifecycle events, so any notify
    /// handler can be attached. Whether it fires depends on the base and on AutoCalcFields.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_OnCalcFields()
    {
      return base.get_OnCalcFields();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnCalcFields(TDataSetNotifyEvent Value)
    {
      base.set_OnCalcFields(Value);
    }

    public new event TDataSetNotifyEvent OnCalcFields
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnCalcFields += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCalcFields -= value;
      }
    }

    /// <summary>
    /// OnDeleteError, OnEditError and OnPostError share TDataSetErrorEvent, so one handler can
    /// serve all three.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetErrorEvent get_OnDeleteError()
    {
      return base.get_OnDeleteError();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDeleteError(TDataSetErrorEvent Value)
    {
      base.set_OnDeleteError(Value);
    }

    public new event TDataSetErrorEvent OnDeleteError
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDeleteError += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDeleteError -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetErrorEvent get_OnEditError()
    {
      return base.get_OnEditError();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEditError(TDataSetErrorEvent Value)
    {
      base.set_OnEditError(Value);
    }

    public new event TDataSetErrorEvent OnEditError
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEditError += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEditError -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TFilterRecordEvent get_OnFilterRecord()
    {
      return base.get_OnFilterRecord();
    }

    /// <summary>
    /// The In attribute on this parameter, the only one among the event setters, is marshaling
    /// metadata and has no effect on the delegate passed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnFilterRecord([In] TFilterRecordEvent Value)
    {
      base.set_OnFilterRecord(Value);
    }

    public new event TFilterRecordEvent OnFilterRecord
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnFilterRecord += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnFilterRecord -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_OnNewRecord()
    {
      return base.get_OnNewRecord();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnNewRecord(TDataSetNotifyEvent Value)
    {
      base.set_OnNewRecord(Value);
    }

    public new event TDataSetNotifyEvent OnNewRecord
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnNewRecord += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnNewRecord -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetErrorEvent get_OnPostError()
    {
      return base.get_OnPostError();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnPostError(TDataSetErrorEvent Value)
    {
      base.set_OnPostError(Value);
    }

    public new event TDataSetErrorEvent OnPostError
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnPostError += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnPostError -= value;
      }
    }

    /// <summary>
    /// AfterRefresh is declared before BeforeRefresh, but declaration order has no effect on when
    /// the base fires them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_AfterRefresh()
    {
      return base.get_AfterRefresh();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterRefresh(TDataSetNotifyEvent Value)
    {
      base.set_AfterRefresh(Value);
    }

    public new event TDataSetNotifyEvent AfterRefresh
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterRefresh += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterRefresh -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDataSetNotifyEvent get_BeforeRefresh()
    {
      return base.get_BeforeRefresh();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeRefresh(TDataSetNotifyEvent Value)
    {
      base.set_BeforeRefresh(Value);
    }

    public new event TDataSetNotifyEvent BeforeRefresh
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeRefresh += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeRefresh -= value;
      }
    }

    /// <summary>
    /// Get-only: no setter is declared, so assigning Fields through a TUniQuery reference does not
    /// compile. The getter returns the base collection itself.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TFields Fields
    {
      get
      {
        return base.Fields;
      }
    }

    #endregion

    /// <summary>
    /// RunClassConstructor runs the Uni unit's static constructor if it has not run yet and does
    /// nothing otherwise. This guarantees that initialization is complete before TUniQuery's own
    /// static state is used.
    /// </summary>
    static TUniQuery()
    {
      RuntimeHelpers.RunClassConstructor(typeof(global::Devart.UniDac.Units.Uni).TypeHandle);
    }

    /// <summary>
    /// All setup is done by the base constructor, which receives the owner unchanged.
    /// </summary>
    public TUniQuery(Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Factory that the UniDataSetFactory machinery can use to build TUniQuery objects without
    /// naming the type directly.
    /// </summary>
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public class QueryFactory : TCustomUniDataSet.UniDataSetFactory
    {
      /// <summary>
      /// A public, mutable static field, assigned once in the static constructor; any later
      /// assignment replaces the shared instance for every reader.
      /// </summary>
      public static QueryFactory Instance2;
      /// <summary>
      /// Instance2 is built before TUniQuery's class constructor is forced. Reading
      /// typeof(TUniQuery).TypeHandle in the instance constructor does not itself run that static
      /// constructor, so the explicit RunClassConstructor call is what ensures it, and through it
      /// the Uni unit, has run.
      /// </summary>
      static QueryFactory()
      {
        QueryFactory.Instance2 = new TUniQuery.QueryFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TUniQuery).TypeHandle);
      }

      /// <summary>
      /// FInstanceTypeHandle and FClassParent are inherited from UniDataSetFactory. The handle
      /// records TUniQuery, matching the type CreateInstance returns, so a subclass factory that
      /// changes one of them must change the other to keep them consistent.
      /// </summary>
      public QueryFactory()
      {
        this.FInstanceTypeHandle = typeof(TUniQuery).TypeHandle;
        this.FClassParent = TCustomUniDataSet.UniDataSetFactory.ClassParent2;
      }

      /// <summary>
      /// Each call constructs a new TUniQuery with the given owner. The result is returned as
      /// object, so callers cast it back to the query type themselves.
      /// </summary>
      public override object CreateInstance(Component AOwner)
      {
        return new TUniQuery(AOwner);
      }
    }
  }
}
