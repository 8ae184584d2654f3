/*
 * Declares delegate types; TRafraichirValeurList receives RafraichirValeurList's progress as a
 * percentage.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace mrChamp
{
    public delegate int TCompterCachedEntre(int aIndex1, int aIndex2);
    public delegate void TRafraichirValeurList(object Sender, int aPosition);
}
