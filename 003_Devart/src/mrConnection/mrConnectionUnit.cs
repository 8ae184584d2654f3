using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.VclRtl;
namespace mrConnection
{
    /// <summary>
    /// The handler receives only the text to show.
    /// </summary>
    public delegate void TMajLabelIndex(string aTexte);
}
