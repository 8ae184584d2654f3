/*
 * Adds smart refresh and expand handling to the Oracle dataset updater for TCustomSmartQuery
 * datasets. Append, update and delete first run in the base updater. After that, SmartChanged is
 * called on the dataset when its FSmartRefresh flag is set. For expanded datasets without cached
 * updates, PrepareUpdate has the owning service build the expand SQL and reports that SQL to the
 * SQL monitor. It then opens the record data and loads the current expanded row into newly
 * allocated buffers before marking the active buffer as expanded.
 */
using Exception = System.Exception;
using Devart.Dac;

namespace Devart.Odac
{
  [global::Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraSmart")]
  public class TSmartDataSetUpdater : TOraDataSetUpdater
  {
    #region TSmartDataSetUpdater

    protected internal TSmartDataSetService FDataSetService;
    protected internal new TCustomSmartQuery FDataSet;
    protected internal override bool PerformAppend()
    {
      bool result =  base.PerformAppend();
      if (result && FDataSet.FSmartRefresh)
        FDataSet.SmartChanged();
      return result;
    }

    protected internal override bool PerformUpdate()
    {
      bool result =  base.PerformUpdate();
      if (result && FDataSet.FSmartRefresh)
        FDataSet.SmartChanged();
      return result;
    }

    protected internal override bool PerformDelete()
    {
      bool result =  base.PerformDelete();
      // Append and update notify only on success, but here the notification ignores the base
      // result, so it also runs when the delete returns false.
      if (FDataSet.FSmartRefresh)
        FDataSet.SmartChanged();
      return result;
    }

    protected internal override void PrepareUpdate()
    {
      base.PrepareUpdate();
      TOraSQLMonitor.OraSQLMonitorClassInfo monitor;
      string vSQL = null;
      uint vSQLLength = 0;
      if (!FDataSet.CachedUpdates && FDataSet.Expand)
      {
        FDataSetService.PrepareExpandDataSet(false, ref vSQL);
        monitor = (object)TOraSQLMonitor.OraSQLMonitorClassInfo.Instance as TOraSQLMonitor.OraSQLMonitorClassInfo;
        if (TCustomDASQLMonitor.HasMonitor(monitor) || FDataSet.Debug)
          TCustomDASQLMonitor.SQLExecute(monitor, FDataSet, vSQL, null, "Expand", ref vSQLLength, true);
        FDataSet.FRecordData.Open();
        FDataSet.AllocExpandRecBufs();
        try
        {
          // Both expand buffers are filled from the record data before the active buffer is
          // flagged, so the flag is set only when both reads succeed.
          FDataSet.FRecordData.GetNextRecord(FDataSet.FExpandRecBuf);
          FDataSet.FRecordData.GetRecord(FDataSet.FOldExpandRecBuf);
          FDataSet.SetExpandFlag(FDataSet.ActiveBuffer(), true);
        }
        catch (Exception E)
        {
          // On any failure the buffers are released and the record data is closed before
          // rethrowing, so no half-opened expand state stays on the dataset.
          global::Elrevia.Delphi.Units.System.ExceptObject = E;
          FDataSet.FreeExpandRecBufs();
          FDataSet.FRecordData.Close();
          throw;
        }

        if (TCustomDASQLMonitor.HasMonitor(monitor) || FDataSet.Debug)
          TCustomDASQLMonitor.SQLExecute(monitor, FDataSet, vSQL, null, "Expand", ref vSQLLength, false);
      }
    }

    public TSmartDataSetUpdater(TDataSetService AOwner) : base(AOwner)
    {
      // The owner must be a TSmartDataSetService, because otherwise the as-cast yields null and
      // the next line throws a NullReferenceException.
      FDataSetService = (object) AOwner as TSmartDataSetService;
      FDataSet = FDataSetService.FDataSet;
    }
    #endregion

    static TSmartDataSetUpdater()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraSmart).TypeHandle);
    }
  } // class TSmartDataSetUpdater
} // namespace Devart.Odac
