/*
 * Declares an internal holder for one XML node and the TBeforeSupprimerDest callback, which takes
 * only a sender.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
namespace mrChampBI
{
    [StructLayout(LayoutKind.Auto)]
    internal struct ChampNodeHolder
    {
        public IXMLNode aXMLNode;
    }
    
    public delegate void TBeforeSupprimerDest(object Sender);
}
