using Elrevia.Delphi;
using System.Runtime.InteropServices;
using mrChamp;
using mrConnexion;
using Elrevia.Vcl;
namespace mrChampReport
{
    /// <summary>
    /// Eight strings in G/D pairs, one pair each for texte, bool, num and date.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct DelimiterSet
    {
        public string DelimTexteG;
        public string DelimTexteD;
        public string DelimBoolG;
        public string DelimBoolD;
        public string DelimNumG;
        public string DelimNumD;
        public string DelimDateG;
        public string DelimDateD;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct ValueHolder
    {
        public string Value;
    }

    /// <summary>
    /// The field that IsUtilise looks for, shared with IsUsedByChamp.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ChampUsageArgs
    {
        public TmrChampReport aChampReport;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct BracketSettings
    {
        public TmrChampReport aChamp;
        public mrReport.TmrReport Report;
        public bool aIsDestLibelle;
        public string cCrochetOuvrant;
        public string cCrochetFermant;
    }
    
    /// <summary>
    /// Repeats the cCrochetOuvrant/cCrochetFermant pair of BracketSettings. The two copies are
    /// separate and must be filled independently.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct FormulaContext
    {
        public mrReport.TmrReport Report;
        public bool aIsFiltreDeleteInsertSuppression;
        public int aFormuleRC_DecalageIndicEnAmont;
        public TCompterCachedEntre aCompterCachedEntre;
        public int aIndex;
        public string cCrochetOuvrant;
        public string cCrochetFermant;
    }
    
    /// <summary>
    /// The marks that stand for "[" and "]" while a formula's references are resolved (the
    /// resolving loop looks for the next "["), turned back into brackets at the end. They hold
    /// no bracket and no character a formula is written with.
    /// </summary>
    internal static class BracketConstants
    {
        public const string cCrochetOuvrant = "\u0001";
        public const string cCrochetFermant = "\u0002";
    }

    /// <summary>
    /// The same marks, for the SQL formula and R1C1 reference builders.
    /// </summary>
    internal static class BracketConstants2
    {
        public const string cCrochetOuvrant = "\u0001";
        public const string cCrochetFermant = "\u0002";
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ChampListHolder
    {
        public TmrChampList aChampList;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct ZoneRename
    {
        public string aOldZone;
        public string aNewZone;
    }
    
    /// <summary>
    /// Like ZoneRename, but it holds the new value and a TSyntaxeSQL alongside the old zone name.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ValueChange
    {
        public string aOldZone;
        public TSyntaxeSQL syntaxeSQL;
        public string aNewValeur;
    }
}
