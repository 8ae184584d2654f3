namespace MemIni
{
    /// <summary>
    /// The value of one key of a TMemIniEntry, kept in the Objects slot of the entry's key list.
    /// </summary>
    [Elrevia.Delphi.TUnitName("MemIni")]
    public class TMemIniValue
    {
        public string Value;
    }
}
