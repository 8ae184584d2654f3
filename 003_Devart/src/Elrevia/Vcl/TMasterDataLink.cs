/*
 * Links a detail data set to named fields of a master data set. ActiveChanged resolves FFieldNames
 * into FFields against the master each time the link activates, the names change or the layout
 * changes. It then raises OnMasterChange when fields were found, or OnMasterDisable otherwise, but
 * only while the detail set FDataSet is open and not being destroyed. RecordChanged raises
 * OnMasterChange again when a linked master field, or the whole record, changes. Each event holds
 * one handler, and the nested factory builds links for a given detail data set.
 */
using System;


using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using TSystem = Elrevia.Delphi.Units.System;


namespace Elrevia.Vcl
{
    [TUnitName(@"Elrevia.Vcl.Db")]
    public partial class TMasterDataLink : TDetailDataLink
    {

        /// <summary>
        /// Disposed_ makes a second call do nothing. FreeAndNil works on an untyped local copy,
        /// which comes back null, so FFields is cleared before the base class is disposed. The list
        /// was created non-owning, so the fields it referenced are not freed with it.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                object vFields = FFields;
                SysUtils.FreeAndNil(ref vFields);
                FFields = vFields as TObjectList;

                base.Dispose();
                Disposed_ = true;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string FieldNames
        {
            get
            {
                string Result = default(string);
                Result = FFieldNames;

                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetFieldNames(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TObjectList Fields
        {
            get
            {
                TObjectList Result = default(TObjectList);
                Result = FFields;

                return Result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMasterChange()
        {
            TNotifyEvent Result = FOnMasterChange;

            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMasterChange(TNotifyEvent Value)
        {
            FOnMasterChange = Value;
        }

        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent OnMasterChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Adding a handler replaces the stored one instead of chaining it, because the
                // event keeps a single delegate.
                set_OnMasterChange(value);

            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removal clears the handler only when it is the same delegate instance that is
                // stored; any other value leaves it in place.
                if (object.ReferenceEquals(get_OnMasterChange(), value)) set_OnMasterChange(null);

            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMasterDisable()
        {
            TNotifyEvent Result = FOnMasterDisable;

            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMasterDisable(TNotifyEvent Value)
        {
            FOnMasterDisable = Value;
        }

        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent OnMasterDisable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Same single-handler rule as OnMasterChange: the new handler replaces the old
                // one.
                set_OnMasterDisable(value);

            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnMasterDisable(), value)) set_OnMasterDisable(null);

            }

        }

        internal void SetFieldNames([System.Runtime.InteropServices.In] string Value)
        {
            // Exact string comparison: assigning equal names does nothing, while any difference,
            // including case, rebuilds FFields and may raise an event.
            if (TSystem.UStrCmp(FFieldNames, Value) != 0)
            {
              FFieldNames = Value;
              ActiveChanged();
            }
        }

        protected internal override void ActiveChanged()
        {
            // The list is emptied first, so an inactive link ends with no fields and leads to
            // OnMasterDisable below.
            FFields.Clear();
            if (Active)
            {
                try
                {
                  // Names are resolved against the link's master data set (DataSet), not the
                  // detail FDataSet. An unknown name raises, and the catch empties the list before
                  // rethrowing so no partial list remains.
                  DataSet.GetFieldList(FFields, FFieldNames);
                }
                catch
                {
                  FFields.Clear();
                  throw;
                }
            }
            // Example: an active link whose FieldNames name two existing master fields gives Count
            // 2 and raises OnMasterChange; an inactive link or no resolved names raises
            // OnMasterDisable.
            if (FDataSet.Active && ((TComponentHelper.get_ComponentState(FDataSet) & TComponentState.csDestroying) == 0))
            {
                if (Active && FFields.Count > 0)
                {
                  if (FOnMasterChange != null) FOnMasterChange(this);
                }
                else
                {
                  if (FOnMasterDisable != null) FOnMasterDisable(this);
                }
            }
        }

        protected internal override void CheckBrowseMode()
        {
            if (FDataSet.Active) FDataSet.CheckBrowseMode();
        }

        protected internal override TDataSet GetDetailDataSet()
        {
            TDataSet Result = default(TDataSet);
            Result = FDataSet;

            return Result;
        }

        protected internal override void LayoutChanged()
        {
            // A master layout change can add or drop fields, so the field list is resolved again
            // as if the link had reactivated.
            ActiveChanged();
        }

        protected internal override void RecordChanged(TField Field)
        {
            // Skipped while the master is in key-entry state, while the detail set is closed, or
            // when no fields are linked. A null Field stands for the whole record and always
            // raises OnMasterChange; otherwise only a change to a linked field does.
            if (DataSource.State != TDataSetState.dsSetKey && FDataSet.Active && FFields.Count > 0)
            {
                if (
                  Field == null
                  ||
                  FFields.IndexOf(Field) >= 0
                  )
                {
                  if (FOnMasterChange != null) FOnMasterChange(this);
                }
            }
        }

        public TMasterDataLink(TDataSet DataSet) : base()
        {
            FDataSet = DataSet;
            // false makes the list non-owning: it does not free the TField objects it references.
            FFields = new TObjectList(false);
        }

        static TMasterDataLink()
        {
            // Runs the Db unit's class constructor before any link is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class MasterDataLinkFactory : TDetailDataLink.DetailDataLinkClassBase
        {
            public static MasterDataLinkFactory Instance;

            public MasterDataLinkFactory() : base()
            {
                FInstanceTypeHandle = typeof(TMasterDataLink).TypeHandle;
                FClassParent = TDetailDataLink.DetailDataLinkClassBase.Instance;
            }
            static MasterDataLinkFactory()
            {
                // The shared Instance is built here, and TMasterDataLink's static constructor is
                // forced so the unit is set up before the factory creates links.
                Instance = new TMasterDataLink.MasterDataLinkFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMasterDataLink).TypeHandle);
            }

            public override object CreateInstance(TDataSet DataSet)
            {
                object Result = default(object);
                Result = new TMasterDataLink(DataSet);

                return Result;
            }
        }
    }
}
