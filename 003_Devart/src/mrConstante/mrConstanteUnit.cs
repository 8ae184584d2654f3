/*
 * Declares the byte enumerations shared across the reporting code, plus two flag-set types.
 * SetOfAgregationType and SetOfGamme are linked by TSetElementType to TAgregationType and TGamme,
 * with each flag equal to 1 shifted left by the element's ordinal, so each pair must change
 * together. Every plain enum is numbered from zero without gaps, so inserting a member renumbers
 * every later one. Several enums list the same operations in the same order at fixed offsets,
 * while some similar-looking ones use a different order; the notes below give the offsets and the
 * exceptions.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using Elrevia.Vcl;
namespace mrConstante
{
    /// <summary>
    /// aAucune has ordinal 0 and so takes bit 0x1, and aDefaut has ordinal 7 and takes 0x80, the
    /// top bit of the byte. Another member would not fit without widening the underlying type.
    /// </summary>
    [Serializable, Flags, TSetElementType(typeof(TAgregationType))]
    public enum SetOfAgregationType : byte
    {
        aAucune = 0x1,
        aSomme = 0x2,
        aMoyenne = 0x4,
        aNombreDe = 0x8,
        aNombreDeSansDoublon = 0x10,
        aMaximum = 0x20,
        aMinimum = 0x40,
        aDefaut = 0x80
    }
    
    /// <summary>
    /// gLight (0) maps to 0x1, gStandard (1) to 0x2 and gAdvanced (2) to 0x4, matching TGamme's
    /// ordinals.
    /// </summary>
    [Serializable, Flags, TSetElementType(typeof(TGamme))]
    public enum SetOfGamme : byte
    {
        gLight = 0x1,
        gStandard = 0x2,
        gAdvanced = 0x4
    }
    
    public enum TAbscisseGrapheType : byte
    {
        agColonne = 0x0,
        agLigne = 0x1
    }
    
    public enum TAccesCenterType : byte
    {
        aAucun = 0x0,
        aFTP = 0x1,
        aReseau = 0x2
    }
    
    public enum TAffichageModeleType : byte
    {
        amArborescence = 0x0,
        amListe = 0x1
    }
    
    public enum TAgregationFormuleType : byte
    {
        afChamp = 0x0,
        afFormule = 0x1,
        afAucune = 0x2
    }
    
    /// <summary>
    /// aSomme through aMinimum (1 to 6) appear in the same order as i18nSomme through i18nMinimum
    /// (0x17 to 0x1C) in TI18NType, so each text value is the aggregation ordinal plus 0x16. For
    /// example, aMaximum is 5 and 5 plus 0x16 is 0x1B, i18nMaximum. aAucune and aDefaut have no
    /// matching text there.
    /// </summary>
    public enum TAgregationType : byte
    {
        aAucune = 0x0,
        aSomme = 0x1,
        aMoyenne = 0x2,
        aNombreDe = 0x3,
        aNombreDeSansDoublon = 0x4,
        aMaximum = 0x5,
        aMinimum = 0x6,
        aDefaut = 0x7,
        /// <summary>
        /// End marker of the loops over the aggregations (aSomme to aDefaut); not an aggregation,
        /// and outside SetOfAgregationType.
        /// </summary>
        aFin = 0x8
    }
    
    /// <summary>
    /// Forty-four values run from 0 to 0x2B in groups sharing a name prefix: seven aSurbrillance
    /// values, four aValeur or aPourcent Plus and Moins values, two aValeurMoy values, six aBarre
    /// values, eight aNuance values and seventeen aIcone values.
    /// </summary>
    public enum TAlerte2007Type : byte
    {
        aSurbrillanceSup = 0x0,
        aSurbrillanceInf = 0x1,
        aSurbrillanceEntre = 0x2,
        aSurbrillanceEgal = 0x3,
        aSurbrillanceTexte = 0x4,
        aSurbrillanceDate = 0x5,
        aSurbrillanceDouble = 0x6,
        aValeurPlus = 0x7,
        aPourcentPlus = 0x8,
        aValeurMoins = 0x9,
        aPourcentMoins = 0xA,
        aValeurMoySup = 0xB,
        aValeurMoyInf = 0xC,
        aBarreBleuFonce = 0xD,
        aBarreVert = 0xE,
        aBarreRouge = 0xF,
        aBarreJaune = 0x10,
        aBarreBleuClair = 0x11,
        aBarreRose = 0x12,
        aNuanceVertRouge = 0x13,
        aNuanceRougeVert = 0x14,
        aNuanceBleuRouge = 0x15,
        aNuanceRougeBleu = 0x16,
        aNuanceJauneRouge = 0x17,
        aNuanceRougeJaune = 0x18,
        aNuanceVertJaune = 0x19,
        aNuanceJauneVert = 0x1A,
        aIcone1 = 0x1B,
        aIcone2 = 0x1C,
        aIcone3 = 0x1D,
        aIcone4 = 0x1E,
        aIcone5 = 0x1F,
        aIcone6 = 0x20,
        aIcone7 = 0x21,
        aIcone8 = 0x22,
        aIcone9 = 0x23,
        aIcone10 = 0x24,
        aIcone11 = 0x25,
        aIcone12 = 0x26,
        aIcone13 = 0x27,
        aIcone14 = 0x28,
        aIcone15 = 0x29,
        aIcone16 = 0x2A,
        aIcone17 = 0x2B
    }
    
    public enum TAlignementHorzType : byte
    {
        ahStandard = 0x0,
        ahGauche = 0x1,
        ahCentre = 0x2,
        ahDroite = 0x3
    }
    
    public enum TAlignementIndicateurType : byte
    {
        alColonne = 0x0,
        alLigne = 0x1
    }
    
    public enum TAlignementVertType : byte
    {
        avHaut = 0x0,
        avCentre = 0x1,
        avBas = 0x2
    }
    
    public delegate void TBeforeSupprimer(Component Sender);
    
    public enum TCalculType : byte
    {
        cAucun = 0x0,
        cInterne = 0x1,
        cBDD = 0x2,
        cTableur = 0x3
    }
    
    public enum TChampType : byte
    {
        ftmrTexte = 0x0,
        ftmrBooleen = 0x1,
        ftmrNumerique = 0x2,
        ftmrDateTime = 0x3,
        ftmrDate = 0x4,
        ftmrTime = 0x5
    }
    
    public enum TChoixType : byte
    {
        cValeur = 0x0,
        cListe = 0x1,
        cZone = 0x2,
        cInvite = 0x3,
        cChamp = 0x4
    }
    
    public enum TConnectionType : byte
    {
        cInterbase = 0x0,
        cSQL = 0x1,
        cADO = 0x2,
        cUniDAC = 0x3,
        cODAC = 0x4
    }
    
    public enum TDiffusionModeleChampType : byte
    {
        dTousUtilisateur = 0x0,
        dAucunUtilisateur = 0x1,
        dDemander = 0x2
    }
    
    public enum TDispositionFiltreRupture : byte
    {
        dfrLibelleSurValeur = 0x0,
        dfrLibelleGaucheValeur2Cellules = 0x1,
        dfrLibelleGaucheValeur1Cellule = 0x2,
        /// <summary>
        /// The value above its label; a layout the report text may name, laid out with the label
        /// above its value's row count.
        /// </summary>
        dfrValeurSurLibelle = 0x3
    }
    
    /// <summary>
    /// Twenty-three values run from 0 to 0x16. eAucun is zero, so a default or unset field of this
    /// type reads as eAucun.
    /// </summary>
    public enum TEditeurType : byte
    {
        eAucun = 0x0,
        eMyReport = 0x1,
        eZalneren = 0x2,
        eRallaNiaStd = 0x3,
        eRallaNiaPro = 0x4,
        eRallaNiaEnt = 0x5,
        eBrideZa = 0x6,
        eTotem1 = 0x7,
        eTotem2 = 0x8,
        eTotem3 = 0x9,
        eEnseignement = 0xA,
        eDalnorel = 0xB,
        eTalsatro1 = 0xC,
        eComet = 0xD,
        eSynaps = 0xE,
        eFenvelia = 0xF,
        eIFR = 0x10,
        eSyrazoPlus = 0x11,
        eEvrenix = 0x12,
        eLanlerex = 0x13,
        eIxmemex = 0x14,
        eTellaLix = 0x15,
        ePeldaDex = 0x16
    }
    
    public enum TEnregistrementType : byte
    {
        eActivationMonoPoste = 0x0,
        eChangementGamme = 0x1,
        eActivationServer = 0x2
    }
    
    public enum TEpaisseurBordureType : byte
    {
        epbAucune = 0x0,
        epbFine = 0x1,
        epbMoyenne = 0x2,
        epbEpaisse = 0x3
    }
    
    /// <summary>
    /// For most operators, the matching Filtre text in TI18NType is the operator's ordinal plus 1,
    /// such as opEgal 0 to i18nEgalAFiltre 1 and opContient 0xA to i18nContientFiltre 0xB. The
    /// ComprisEntre and CommencePar pairs are swapped there, though: opComprisEntre is 6 but
    /// i18nComprisEntreFiltre is 9, and opCommencePar is 8 but i18nCommenceParFiltre is 7. A fixed
    /// offset therefore gives the wrong text for those four operators.
    /// </summary>
    public enum TFiltreOperateurType : byte
    {
        opEgal = 0x0,
        opDifferentDe = 0x1,
        opSuperieur = 0x2,
        opSuperieurEgal = 0x3,
        opInferieur = 0x4,
        opInferieurEgal = 0x5,
        opComprisEntre = 0x6,
        opNonComprisEntre = 0x7,
        opCommencePar = 0x8,
        opNeCommencePasPar = 0x9,
        opContient = 0xA,
        opNeContientPas = 0xB,
        opFinitPar = 0xC,
        opNeFinitPasPar = 0xD
    }
    
    public enum TFonctionType : byte
    {
        fLigne = 0x0,
        fColonne = 0x1,
        fIndicateur = 0x2,
        fListing = 0x3,
        fCellule = 0x4,
        fRupture = 0x5,
        fCondition = 0x6,
        fConditionMemorise = 0x7,
        fConditionTri = 0x8,
        fSeuilCouleur = 0x9
    }
    
    public enum TFormatExportType : byte
    {
        eTableur = 0x0,
        eHTML = 0x1,
        ePDF = 0x2,
        eCSV = 0x3,
        eSansExtension = 0x4,
        eMHT = 0x5
    }
    
    public enum TFormatType : byte
    {
        fMyReport = 0x0,
        fBleu = 0x1,
        fBleuCiel = 0x2,
        fBleuTurquoise = 0x3,
        fGris = 0x4,
        fMarron = 0x5,
        fNoir = 0x6,
        fOrange = 0x7,
        fRouge = 0x8,
        fVert = 0x9,
        fViolet = 0xA
    }
    
    public enum TFormatageType : byte
    {
        fAffecter = 0x0,
        fNePasAffecter = 0x1,
        fAffecterUneFois = 0x2
    }
    
    public enum TFrequenceMAJType : byte
    {
        fAucune = 0x0,
        fManuelle = 0x1,
        fUnique = 0x2,
        fQuotidienne = 0x3,
        fHebdomadaire = 0x4,
        fMensuelle = 0x5,
        fBimestrielle = 0x6,
        fTrimestrielle = 0x7,
        fQuadrimestrielle = 0x8,
        fSemestrielle = 0x9,
        fAnnuelle = 0xA
    }
    
    /// <summary>
    /// Holds the range ordinals whose bit positions form SetOfGamme.
    /// </summary>
    public enum TGamme : byte
    {
        gLight = 0x0,
        gStandard = 0x1,
        gAdvanced = 0x2
    }
    
    public enum TGraphiqueSousType : byte
    {
        gClassique = 0x0,
        gEmpile = 0x1,
        gEmpile100 = 0x2
    }
    
    /// <summary>
    /// Nineteen chart types, numbered 0 to 0x12 without gaps. The last six are the ones the
    /// report checks name for charts (pyramid, multi-pie) and gauges (gauge, dial, horizontal and
    /// vertical bar); they follow the first thirteen.
    /// </summary>
    public enum TGraphiqueType : byte
    {
        gHistogramme = 0x0,
        gBarre = 0x1,
        gCourbe = 0x2,
        gSecteur = 0x3,
        gAire = 0x4,
        gNuageDePoints = 0x5,
        gRadar = 0x6,
        gAnneau = 0x7,
        gCompteur = 0x8,
        gDemiCercle = 0x9,
        gQuartCercle = 0xA,
        gCylindre = 0xB,
        gJaugeLineaire = 0xC,
        gPyramide = 0xD,
        gMultiCamembert = 0xE,
        gJauge = 0xF,
        gCadran = 0x10,
        gBarreHorizontale = 0x11,
        gBarreVerticale = 0x12
    }
    
    /// <summary>
    /// i18nEgalA through i18nNonComprisEntre (0xF to 0x16) follow TOperateurAlerte's order, so each
    /// is the alert operator's ordinal plus 0xF. For example, opaComprisEntre is 6 and 6 plus 0xF
    /// is 0x15, i18nComprisEntre. i18nAlerte (zero) and i18nTotal (0x1D) fall outside the runs
    /// matched to other enums.
    /// </summary>
    public enum TI18NType : byte
    {
        i18nAlerte = 0x0,
        i18nEgalAFiltre = 0x1,
        i18nDifferentDeFiltre = 0x2,
        i18nSuperieurAFiltre = 0x3,
        i18nSuperieurOuEgalAFiltre = 0x4,
        i18nInferieurAFiltre = 0x5,
        i18nInferieurOuEgalAFiltre = 0x6,
        i18nCommenceParFiltre = 0x7,
        i18nNeCommencePasParFiltre = 0x8,
        i18nComprisEntreFiltre = 0x9,
        i18nNonComprisEntreFiltre = 0xA,
        i18nContientFiltre = 0xB,
        i18nNeContientPasFiltre = 0xC,
        i18nFinitParFiltre = 0xD,
        i18nNeFinitPasParFiltre = 0xE,
        i18nEgalA = 0xF,
        i18nDifferentDe = 0x10,
        i18nSuperieurA = 0x11,
        i18nSuperieurOuEgalA = 0x12,
        i18nInferieurA = 0x13,
        i18nInferieurOuEgalA = 0x14,
        i18nComprisEntre = 0x15,
        i18nNonComprisEntre = 0x16,
        i18nSomme = 0x17,
        i18nMoyenne = 0x18,
        i18nNombreDe = 0x19,
        i18nNombreDeSsDoublon = 0x1A,
        i18nMaximum = 0x1B,
        i18nMinimum = 0x1C,
        i18nTotal = 0x1D
    }
    
    /// <summary>
    /// tjSimple is zero, so a join kind left unset in a field or a new array reads as tjSimple.
    /// </summary>
    public enum TJointureType : byte
    {
        tjSimple = 0x0,
        tjGauche = 0x1,
        tjDroite = 0x2,
        tjTotale = 0x3
    }
    
    public enum TLoginType : byte
    {
        cReseau = 0x0,
        cTCPIP = 0x1,
        cReseauTCPIP = 0x2
    }
    
    /// <summary>
    /// maNormal is zero, so default(TModeAffichage) is maNormal.
    /// </summary>
    public enum TModeAffichage : byte
    {
        maNormal = 0x0,
        maMultiRequete = 0x1
    }
    
    public enum TModeChargement : byte
    {
        mcToutModele = 0x0,
        mcSeulModeleUtile = 0x1
    }
    
    public enum TModeInsertionType : byte
    {
        iSuppInsertion = 0x0,
        iCumul = 0x1,
        iSupprLigneInsert = 0x2
    }
    
    public enum TModeleDestinationType : byte
    {
        iDW = 0x0,
        iCSV = 0x1
    }
    
    public enum TModeleNature : byte
    {
        mnSimple = 0x0,
        mnDW = 0x1,
        mnFichier = 0x2,
        mnHeterogene = 0x3
    }
    
    /// <summary>
    /// Uses the same eight comparisons in the same order as the first eight TFiltreOperateurType
    /// members, so opaSuperieurA and opSuperieur are both 2, and likewise for the other pairs.
    /// </summary>
    public enum TOperateurAlerte : byte
    {
        opaEgalA = 0x0,
        opaDifferentDe = 0x1,
        opaSuperieurA = 0x2,
        opaSuperieurOuEgalA = 0x3,
        opaInferieurA = 0x4,
        opaInferieurOuEgalA = 0x5,
        opaComprisEntre = 0x6,
        opaNonComprisEntre = 0x7
    }
    
    public enum TOperateurLogique : byte
    {
        opEt = 0x0,
        opOu = 0x1
    }
    
    /// <summary>
    /// Orders the comparisons differently from TOperateurAlerte: oSuperieur is 1 and oDifferent is
    /// 5, while opaDifferentDe is 1. Converting between the two therefore needs a mapping, not a
    /// cast.
    /// </summary>
    public enum TOperateurType : byte
    {
        oEgal = 0x0,
        oSuperieur = 0x1,
        oInferieur = 0x2,
        oSuperieurEgal = 0x3,
        oInferieurEgal = 0x4,
        oDifferent = 0x5
    }
    
    public enum TOperationIndicateurType : byte
    {
        aValeur = 0x0,
        aPourcentage = 0x1,
        aCumul = 0x2,
        aDifference = 0x3,
        aVariation = 0x4
    }
    
    public enum TOrientationType : byte
    {
        oHorizontale = 0x0,
        oVerticale = 1
    }
    
    /// <summary>
    /// The decimal literals 1 and 2 are the same values as 0x1 and 0x2. sCount is zero, so
    /// default(TPodiumType) is sCount.
    /// </summary>
    public enum TPodiumType : byte
    {
        sCount = 0x0,
        sValue = 1,
        sPourcentage = 2
    }
}
