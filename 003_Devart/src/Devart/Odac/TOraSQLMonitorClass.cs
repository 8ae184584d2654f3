/*
 * Defines an alias class that maps itself to the nested OraSQLMonitorClassInfo type of
 * TOraSQLMonitor.
 */
namespace Devart.Odac
{
  public class TOraSQLMonitorClass : global::Elrevia.Delphi.TAliasTypeBase 
  {
    #region TOraSQLMonitorClass

    public TOraSQLMonitorClass() { }
    /// <summary>
    /// Returns the nested type itself, not an instance of it.
    /// </summary>
    public global::System.Type GetOriginalType() { return typeof(global::Devart.Odac.TOraSQLMonitor.OraSQLMonitorClassInfo); }
    #endregion

  } // class TOraSQLMonitorClass
} // namespace Devart.Odac
