/*
 * Declares the text callback that connection index creation accepts.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace mrConnection
{
    public delegate void TMajLabelIndex(string aTexte);
}
