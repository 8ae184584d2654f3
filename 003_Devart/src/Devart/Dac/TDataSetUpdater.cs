/*
 * The updater takes both its dataset and its service from the service passed to the constructor.
 * The Do methods are the entry points the data layer calls, and each forwards to a virtual hook.
 * DoApplyRecord wraps the Perform hooks with the OnUpdateRecord and OnUpdateError events, the
 * FInCacheProcessing flag and the batch logic. BatchUpdate, CanFlushBatch and FlushBatch do
 * nothing in the base, so the base applies each change on its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// Writes the changes of a TMemDataSet back. The data layer reports each posted append,
    /// update and delete, and each cached change being applied; descendants override the Perform
    /// functions to send them to the server. The base keeps changes local (every Perform returns
    /// false).
    /// </summary>
    [TUnitName("Devart.Dac.MemDS")]
    public partial class TDataSetUpdater : IDisposable
    {
        protected internal TMemDataSet FDataSet;
        protected internal TDataSetService FDataSetService;

        static TDataSetUpdater()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
        }

        public TDataSetUpdater(TDataSetService AOwner)
        {
            FDataSetService = AOwner;
            // The dataset is read from the service once, here, and kept.
            FDataSet = AOwner.FDataset;
        }

        public virtual void Dispose()
        {
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        protected internal virtual bool PerformAppend()
        {
            return false;
        }

        protected internal virtual bool PerformDelete()
        {
            return false;
        }

        protected internal virtual bool PerformUpdate()
        {
            return false;
        }

        protected internal virtual bool CacheChanged()
        {
            return false;
        }

        protected internal virtual bool CacheApplied()
        {
            return false;
        }

        protected internal virtual bool CacheCanceled()
        {
            return false;
        }

        protected internal virtual bool BatchUpdate()
        {
            return false;
        }

        protected internal virtual bool CanFlushBatch()
        {
            return false;
        }

        protected internal virtual void FlushBatch()
        {
        }

        /// <summary>
        /// These wrappers discard the boolean the Perform hooks return.
        /// </summary>
        protected internal void DoPerformAppend()
        {
            PerformAppend();
        }

        protected internal void DoPerformDelete()
        {
            PerformDelete();
        }

        protected internal void DoPerformUpdate()
        {
            PerformUpdate();
        }

        /// <summary>
        /// Applies one cached change. OnUpdateRecord, when assigned, does the work and chooses the
        /// action; otherwise the matching Perform function runs. A database error goes to
        /// OnUpdateError when assigned, which chooses the action, and is raised otherwise. While a
        /// batch is collected the change is suspended until the batch is flushed at its size or
        /// at the last change.
        /// </summary>
        protected internal void DoApplyRecord(TUpdateRecKind UpdateKind, ref TUpdateRecAction Action, bool LastItem)
        {
            // uaFail is the starting value an OnUpdateRecord handler sees. A handler that leaves
            // it unchanged ends the change with the fail action and no exception.
            TUpdateAction ApplyAction = TUpdateAction.uaFail;
            // The flag is saved and set while handlers and hooks run. The finally block restores
            // the saved value on the early return and on a rethrow too, so a nested call leaves
            // the flag as it found it.
            bool OldInCacheProcessing = FDataSet.FInCacheProcessing;
            FDataSet.FInCacheProcessing = true;
            try
            {
                try
                {
                    TUpdateRecordEvent OnUpdateRecord = FDataSet.get_OnUpdateRecord();
                    if (OnUpdateRecord != null)
                        OnUpdateRecord(FDataSet, (TUpdateKind)UpdateKind, ref ApplyAction);
                    else
                    {
                        switch (UpdateKind)
                        {
                            case TUpdateRecKind.ukUpdate:
                                PerformUpdate();
                                break;
                            case TUpdateRecKind.ukInsert:
                                PerformAppend();
                                break;
                            case TUpdateRecKind.ukDelete:
                                PerformDelete();
                                break;
                        }
                        // Without a handler, the change counts as applied whatever the Perform
                        // hook returned.
                        ApplyAction = TUpdateAction.uaApplied;
                    }
                    if (ApplyAction == TUpdateAction.uaApplied && BatchUpdate())
                    {
                        // Example: with batching on, three changes and CanFlushBatch false, the
                        // first two are suspended. The third, with LastItem true, flushes the
                        // batch and gets the applied action.
                        if (LastItem || CanFlushBatch())
                            FlushBatch();
                        else
                        {
                            Action = TUpdateRecAction.urSuspended;
                            return;
                        }
                    }
                }
                catch (EDatabaseError E)
                {
                    TUpdateErrorEvent OnUpdateError = FDataSet.get_OnUpdateError();
                    if (OnUpdateError == null)
                        throw;
                    // The error handler also starts from uaFail, so a handler that leaves it
                    // unchanged causes the original exception to be rethrown with its stack.
                    ApplyAction = TUpdateAction.uaFail;
                    OnUpdateError(FDataSet, E, (TUpdateKind)UpdateKind, ref ApplyAction);
                    if (ApplyAction == TUpdateAction.uaFail)
                        throw;
                }
                // The update action becomes the record action by casting its value.
                Action = (TUpdateRecAction)ApplyAction;
            }
            finally
            {
                FDataSet.FInCacheProcessing = OldInCacheProcessing;
            }
        }

        protected internal void DoCacheChanged()
        {
            CacheChanged();
        }

        protected internal void DoCacheApplied()
        {
            CacheApplied();
        }

        protected internal void DoCacheCanceled()
        {
            CacheCanceled();
        }

        [CLSCompliant(false), ComVisible(false)]
        public class DataSetUpdaterFactory : ClassReference
        {
            public static DataSetUpdaterFactory Instance;
            public DataSetUpdaterFactory()
            {
                FInstanceTypeHandle = typeof(TDataSetUpdater).TypeHandle;
            }
            /// <summary>
            /// Creating Instance and running TDataSetUpdater's static constructor also brings in
            /// the MemDS unit initialization.
            /// </summary>
            static DataSetUpdaterFactory()
            {
                Instance = new DataSetUpdaterFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TDataSetUpdater).TypeHandle);
            }
            /// <summary>
            /// Virtual, so a descendant factory can create its own updater type for the same
            /// service.
            /// </summary>
            public virtual object CreateInstance(TDataSetService AOwner) { return new TDataSetUpdater(AOwner); }
        }
    }
}
