namespace Devart.PgDac.Units
{
  public sealed partial class PgClassesUni
  {
    /// <summary>
    /// The SQL information object the unit's classes share; made at start-up and freed by
    /// Finalization.
    /// </summary>
    public static TPgSQLInfo PgSQLInfo;
  }
}
