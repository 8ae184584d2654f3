/*
 * Keeps a process-wide registry of smart queries together with one shared SmartAlerter that
 * listens for the events those queries depend on. RegisterDataSet records a dataset with its
 * upper-cased, ";"-separated event names, merges any new names into the alerter's Events, and
 * starts the alerter the first time the list of events is non-empty. UnregisterDataSet removes a
 * record and stops the alerter once no records remain. SendRefreshEvent sends an event through the
 * alerter; when the event is not handled that way, it refreshes the other dependent datasets
 * directly and then commits. All of this state sits in the static fields RefreshInfoList and
 * RefreshAlerter, which start as null, are created lazily by RegisterDataSet and are freed by
 * Finalization, so the other two methods depend on a registration having happened first.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
namespace Devart.Odac.Units
{
    public sealed partial class OraSmart
    {
        /// <summary>
        /// Read only at the moment the alerter starts, when it is copied to Interval and also picks
        /// TimeOut. Changing it later does not reach an alerter that is already active.
        /// </summary>
        public static int RefreshInterval = 5;
        /// <summary>
        /// ResetRefreshState sets both fields to null, so the first RegisterDataSet call creates
        /// the list and the alerter.
        /// </summary>
        static OraSmart()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraCall).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraAlerter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraServices).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraError).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraSQLMonitor).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAAlerter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(OraSmart.Finalization));
            OraSmart.ResetRefreshState();
        }

        /// <summary>
        /// Every call adds a new record, even for a dataset that is already listed. The record
        /// stores DependEvents upper-cased, which SendRefreshEvent later searches.
        /// </summary>
        internal static void RegisterDataSet(TCustomSmartQuery DataSet, string DependEvents)
        {
            string Events;
            int I;
            if (OraSmart.RefreshInfoList == null)
                OraSmart.RefreshInfoList = new TList();
            DependEvents = CRFunctions._UpperCase(DependEvents);
            DelphiObjectBase SmartDataSetInfo = new DelphiObjectBase();
            SmartDataSetInfo.DataSet = DataSet;
            SmartDataSetInfo.DependEvents = DependEvents;
            OraSmart.RefreshInfoList.Add(SmartDataSetInfo);
            if (OraSmart.RefreshAlerter == null)
                OraSmart.RefreshAlerter = new SmartAlerter(null);
            Events = OraSmart.RefreshAlerter.Events;
            // Example: DependEvents "emp;dept" becomes "EMP;DEPT", and the current Events value is
            // "EMP". The first pass gets I=4 and temp "EMP", leaving DependEvents as "DEPT";
            // ";EMP;" is found inside ";EMP;", so nothing is added. The second pass gets I=0 and
            // temp "DEPT", which is missing, so Events becomes "EMP;DEPT" and the loop ends.
            do
            {
                I = Elrevia.Delphi.Units.System.Pos(";", DependEvents);
                string temp;
                if (I > 0)
                {
                    temp = Elrevia.Delphi.Units.System.Copy(DependEvents, 1, I - 1);
                    Elrevia.Delphi.Units.System.Delete(ref DependEvents, 1, I);
                }
                else
                    temp = DependEvents;
                // Only names not already in Events as a whole entry are appended, joined by ";",
                // the separator the Events getter uses.
                if (Elrevia.Delphi.Units.System.Pos(";" + temp + ";", ";" + Events + ";") == 0)
                {
                    if (Elrevia.Delphi.Units.System.CompareStr(Events, "") != 0)
                        Events = Events + ";";
                    Events = Events + temp;
                };
            } while (!(I == 0));
            OraSmart.RefreshAlerter.Events = Events;
            // Only an inactive alerter is configured and started, and it takes its Session from
            // the dataset being registered at that moment. Later registrations only widen Events
            // on the alerter that is already running.
            if (!OraSmart.RefreshAlerter.Active && Elrevia.Delphi.Units.System.CompareStr(Events, "") != 0)
            {
                OraSmart.RefreshAlerter.Session = DataSet.Session;
                // An interval of 0 gives TimeOut -1; any other interval gives TimeOut 0.
                if (OraSmart.RefreshInterval == 0)
                    OraSmart.RefreshAlerter.TimeOut = -1;
                else
                    OraSmart.RefreshAlerter.TimeOut = 0;
                OraSmart.RefreshAlerter.Interval = OraSmart.RefreshInterval;
                // AutoCommit stays off while the alerter runs; UnregisterDataSet switches it back
                // on just before calling Stop.
                OraSmart.RefreshAlerter.AutoCommit = false;
                OraSmart.RefreshAlerter.Start();
            };
        }

        /// <summary>
        /// Does nothing if nothing was ever registered. Otherwise RefreshAlerter is non-null,
        /// because RegisterDataSet creates it in the same call that first creates the list.
        /// </summary>
        internal static void UnregisterDataSet(TCustomSmartQuery DataSet)
        {
            int I;
            DelphiObjectBase SmartDataSetInfo;
            if (OraSmart.RefreshInfoList == null)
                return;
            {
                int temp = OraSmart.RefreshInfoList.Count - 1;
                I = 0;
                if (temp >= I)
                {
                    temp++;
                    do
                    {
                        SmartDataSetInfo = OraSmart.RefreshInfoList.get_Items(I) as DelphiObjectBase;
                        if (object.Equals(SmartDataSetInfo.DataSet, DataSet))
                        {
                            OraSmart.RefreshInfoList.Delete(I);
                            // Frees only the bookkeeping record, not the dataset it points to.
                            SmartDataSetInfo.Free();
                            break;
                        }
                        ++I;
                    } while (!(I == temp));
                };
            };
            // Events is not cleared when the alerter stops, so a later RegisterDataSet starts it
            // again with the old names plus any new ones.
            if (OraSmart.RefreshInfoList.Count == 0)
            {
                OraSmart.RefreshAlerter.AutoCommit = true;
                OraSmart.RefreshAlerter.Stop();
            };
        }

        /// <summary>
        /// SelfEvents works out to (not AutoCommit) or Session.InTransaction. For example, with
        /// AutoCommit true and no open transaction, SelfEvents is false: the alerter sends the
        /// event, then this method refreshes the matching datasets itself and commits. In every
        /// other case it only sends the event. It relies on RefreshAlerter and its Session, which
        /// are set by an earlier RegisterDataSet.
        /// </summary>
        internal static void SendRefreshEvent(TCustomSmartQuery DataSet, string Event, bool AutoCommit)
        {
            int I;
            bool SelfEvents;
            Event = Elrevia.Vcl.Units.SysUtils.UpperCase(Event);
            bool temp = (AutoCommit != false)? !OraSmart.RefreshAlerter.Session.InTransaction: false;
            SelfEvents = temp == false;
            OraSmart.RefreshAlerter.SelfEvents = SelfEvents;
            OraSmart.RefreshAlerter.SendEvent(Event, "");
            if (!SelfEvents)
            {
                {
                    int temp_1 = OraSmart.RefreshInfoList.Count - 1;
                    I = 0;
                    if (temp_1 >= I)
                    {
                        temp_1++;
                        do
                        {
                            // The dataset that raised the event is skipped; only the others whose
                            // DependEvents contain Event get DoSmartRefresh.
                            if (!object.Equals((OraSmart.RefreshInfoList.get_Items(I) as DelphiObjectBase).DataSet, DataSet) && Elrevia.Delphi.Units.System.Pos(Event, (OraSmart.RefreshInfoList.get_Items(I) as DelphiObjectBase).DependEvents) > 0)
                                (OraSmart.RefreshInfoList.get_Items(I) as DelphiObjectBase).DataSet.DoSmartRefresh();
                            ++I;
                        } while (!(I == temp_1));
                    };
                };
                // Commits the alerter's session, which had no open transaction before SendEvent on
                // this path.
                OraSmart.RefreshAlerter.Session.Commit();
            };
        }
        /// <summary>
        /// Frees the list and the alerter only if they were created; neither field is reset to null
        /// afterwards.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                if (OraSmart.RefreshInfoList != null)
                    OraSmart.RefreshInfoList.Free();
                if (OraSmart.RefreshAlerter != null)
                    OraSmart.RefreshAlerter.Free();

            }
            finally
            {
            }
        }
        public static void ResetRefreshState()
        {
            OraSmart.RefreshInfoList = null;
            OraSmart.RefreshAlerter = null;
        }
        internal static TSmartState OldSmartState;
        internal static SmartAlerter RefreshAlerter;
        internal static TList RefreshInfoList;

        private class SmartTypeRefs
        {
            private TSmartState TSmartState;
            private TSmartSQLGenerator TSmartSQLGenerator;
            private TSmartDataSetUpdater TSmartDataSetUpdater;
            private TSmartDataSetService TSmartDataSetService;
        }
    }
}
