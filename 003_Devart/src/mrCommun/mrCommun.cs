/*
 * Declares internal structs that bundle state. InstallInfo carries a registry object, a result
 * code, a search record, the editor and product kinds, and paired keep and found flags for data,
 * builder and viewer. NumberHolder wraps one number held as a string.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using mrConstante;
using Elrevia.Vcl;
namespace mrCommun
{
    [StructLayout(LayoutKind.Auto)]
    internal struct InstallInfo
    {
        public TRegistry aRegistre;
        public int Resultat;
        public TSearchRec Info;
        public TEditeurType aEditeur;
        public TProduitType aProduit;
        public bool IsConserverData;
        public bool IsTrouveData;
        public bool IsConserverBuilder;
        public bool IsTrouveBuilder;
        public bool IsConserverViewer;
        public bool IsTrouveViewer;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct NumberHolder
    {
        public string sNb;
    }
}
