using System.Runtime.InteropServices;

namespace mrConstante
{
    /// <summary>
    /// Where a document is loaded from: a file (Fichier) or, for a TCP login, a stream sent by
    /// the server (Stream, encrypted; IsStreamVide when the server sent nothing). Nom is the
    /// document's name without its extension.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TChargementInfo
    {
        public bool IsStream;
        public bool IsStreamVide;
        public Elrevia.Vcl.TStream Stream;
        public string Fichier;
        public string Nom;
    }
}
