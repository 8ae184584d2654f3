using Elrevia.Delphi;

namespace mrFormule
{
    /// <summary>
    /// A list of formulas. The unit names it among its types (mrFormule.Units); no caller fills one.
    /// </summary>
    [TUnitName("mrFormule")]
    public class TmrFormuleList : Elrevia.Vcl.TList
    {
    }
}
