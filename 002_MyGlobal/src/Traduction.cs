/*
 * Gives callers a set of named display texts as read-only static string properties on Traduction,
 * each one forwarding to the RessourcesLangage method whose name is the property name without the
 * rs_ prefix. Reading Traduction.rs_X runs RessourcesLangage.X() at that moment and returns its
 * result untouched, so this class keeps no state, no cache and no lookup table of its own. All
 * choice of text, whatever it depends on, happens inside RessourcesLangage; this layer only fixes
 * the names that callers compile against. No call order is needed here beyond whatever
 * RessourcesLangage itself may need before it can answer.
 */
namespace MyGlobal
{
    /// <summary>
    /// Being static, the class can't be instantiated or passed around as an object, so callers
    /// always write Traduction.rs_Name. Every member is a property, not a const, so none of these
    /// texts can appear in an attribute argument, a switch case label or a const initializer; those
    /// places need compile-time constants and the compiler rejects a property read there.
    /// </summary>
    public static class Traduction
    {
        /// <summary>
        /// Every entry below uses this shape: a getter with no setter and no backing field, so the
        /// property can't be assigned and each read runs the method again. Example: code that
        /// copies rs_Connexion into a control once at start-up keeps that copy, while code that
        /// reads rs_Connexion again later gets whatever Connexion() returns at that later moment. A
        /// null result or a thrown exception reaches the caller unchanged.
        /// </summary>
        public static string rs_Connexion { get { return RessourcesLangage.Connexion(); } }
        /// <summary>
        /// To add an entry, first add a parameterless method returning a string to
        /// RessourcesLangage, then add a property here named rs_ plus that exact method name. The
        /// call only compiles if that method exists, so a misspelt or missing method shows up at
        /// build time rather than at run time.
        /// </summary>
        public static string rs_TestConnexionEnCours { get { return RessourcesLangage.TestConnexionEnCours(); } }
        /// <summary>
        /// Declaration order has no meaning here: there are no field initializers and no static
        /// constructor, so nothing depends on sequence, and entries can be moved, regrouped or
        /// sorted without changing behaviour. rs_DateCourte sits apart from rs_DateLongue and the
        /// other date and time entries only by its position.
        /// </summary>
        public static string rs_DateCourte { get { return RessourcesLangage.DateCourte(); } }
        public static string rs_EnregistrementParametresConnexion { get { return RessourcesLangage.EnregistrementParametresConnexion(); } }
        public static string rs_ParametresConnexionValides { get { return RessourcesLangage.ParametresConnexionValides(); } }
        public static string rs_ParametresConnexionInvalide { get { return RessourcesLangage.ParametresConnexionInvalide(); } }
        /// <summary>
        /// Each property stands alone: rs_MessageTest calls only MessageTest(), and no property
        /// here reads another. Removing one affects only the callers that name it directly, and the
        /// compiler reports each of those callers as an error once the property is gone.
        /// </summary>
        public static string rs_MessageTest { get { return RessourcesLangage.MessageTest(); } }
        /// <summary>
        /// The entries from here to rs_DateHeure, like rs_DateCourte above, are returned exactly as
        /// RessourcesLangage gives them; this class does not parse, check or format their content,
        /// so whatever a caller does with them relies only on that returned text.
        /// </summary>
        public static string rs_DateLongue { get { return RessourcesLangage.DateLongue(); } }
        public static string rs_HeureCourte { get { return RessourcesLangage.HeureCourte(); } }
        public static string rs_HeureLongue { get { return RessourcesLangage.HeureLongue(); } }
        public static string rs_DateHeure { get { return RessourcesLangage.DateHeure(); } }
        public static string rs_SourceDonnee { get { return RessourcesLangage.SourceDonnee(); } }
        public static string rs_DimensionAnalyse { get { return RessourcesLangage.DimensionAnalyse(); } }
        public static string rs_ParSonNom { get { return RessourcesLangage.ParSonNom(); } }
        public static string rs_ParSonNumero { get { return RessourcesLangage.ParSonNumero(); } }
        public static string rs_Tri { get { return RessourcesLangage.Tri(); } }
        public static string rs_Croissant { get { return RessourcesLangage.Croissant(); } }
        public static string rs_Decroissant { get { return RessourcesLangage.Decroissant(); } }
        public static string rs_Champ { get { return RessourcesLangage.Champ(); } }
        public static string rs_ChampDuReport { get { return RessourcesLangage.ChampDuReport(); } }
        public static string rs_Filtres { get { return RessourcesLangage.Filtres(); } }
        public static string rs_Condition { get { return RessourcesLangage.Condition(); } }
        public static string rs_Valeurs { get { return RessourcesLangage.Valeurs(); } }
        public static string rs_ValeursPersonnalisees { get { return RessourcesLangage.ValeursPersonnalisees(); } }
        /// <summary>
        /// Each call runs on whatever thread reads the property, and this class takes no lock, so
        /// any question about reading these texts from several threads at once depends only on how
        /// RessourcesLangage behaves.
        /// </summary>
        public static string rs_Disposition { get { return RessourcesLangage.Disposition(); } }
        public static string rs_Options { get { return RessourcesLangage.Options(); } }
        public static string rs_Executer { get { return RessourcesLangage.Executer(); } }
        public static string rs_Valeur { get { return RessourcesLangage.Valeur(); } }
        /// <summary>
        /// A digit at the end of a name carries over unchanged: rs_Valeur2 calls Valeur2(), just as
        /// rs_GroupeSansNom2 further down calls GroupeSansNom2(). rs_Valeur and rs_Valeur2 reach
        /// two separate methods and can return different text, so keep the mapping exact when
        /// renaming either one.
        /// </summary>
        public static string rs_Valeur2 { get { return RessourcesLangage.Valeur2(); } }
        public static string rs_Interpreteur { get { return RessourcesLangage.Interpreteur(); } }
        public static string rs_ExempleTexte { get { return RessourcesLangage.ExempleTexte(); } }
        public static string rs_Colonne { get { return RessourcesLangage.Colonne(); } }
        /// <summary>
        /// From here to rs_LibelleDifferentDe, each comparison gets three entries in a fixed order:
        /// the Description form, the bare form and the Libelle form, for example
        /// rs_DescriptionContient, rs_Contient and rs_LibelleContient. Fourteen comparisons follow
        /// this triplet layout, and a new one added here would need all three methods in
        /// RessourcesLangage and all three properties to match its neighbours.
        /// </summary>
        public static string rs_DescriptionContient { get { return RessourcesLangage.DescriptionContient(); } }
        public static string rs_Contient { get { return RessourcesLangage.Contient(); } }
        public static string rs_LibelleContient { get { return RessourcesLangage.LibelleContient(); } }
        public static string rs_DescriptionNeCommencePasPar { get { return RessourcesLangage.DescriptionNeCommencePasPar(); } }
        public static string rs_NeCommencePasPar { get { return RessourcesLangage.NeCommencePasPar(); } }
        public static string rs_LibelleNeCommencePasPar { get { return RessourcesLangage.LibelleNeCommencePasPar(); } }
        public static string rs_DescriptionNeFinitPasPar { get { return RessourcesLangage.DescriptionNeFinitPasPar(); } }
        public static string rs_NeFinitPasPar { get { return RessourcesLangage.NeFinitPasPar(); } }
        public static string rs_LibelleNeFinitPasPar { get { return RessourcesLangage.LibelleNeFinitPasPar(); } }
        public static string rs_DescriptionNeContientPas { get { return RessourcesLangage.DescriptionNeContientPas(); } }
        public static string rs_NeContientPas { get { return RessourcesLangage.NeContientPas(); } }
        public static string rs_LibelleNeContientPas { get { return RessourcesLangage.LibelleNeContientPas(); } }
        public static string rs_DescriptionCommencePar { get { return RessourcesLangage.DescriptionCommencePar(); } }
        public static string rs_CommencePar { get { return RessourcesLangage.CommencePar(); } }
        public static string rs_LibelleCommencePar { get { return RessourcesLangage.LibelleCommencePar(); } }
        public static string rs_DescriptionFinitPar { get { return RessourcesLangage.DescriptionFinitPar(); } }
        public static string rs_FinitPar { get { return RessourcesLangage.FinitPar(); } }
        public static string rs_LibelleFinitPar { get { return RessourcesLangage.LibelleFinitPar(); } }
        public static string rs_DescriptionComprisEntre { get { return RessourcesLangage.DescriptionComprisEntre(); } }
        public static string rs_ComprisEntre { get { return RessourcesLangage.ComprisEntre(); } }
        public static string rs_LibelleComprisEntre { get { return RessourcesLangage.LibelleComprisEntre(); } }
        public static string rs_DescriptionNonComprisEntre { get { return RessourcesLangage.DescriptionNonComprisEntre(); } }
        public static string rs_NonComprisEntre { get { return RessourcesLangage.NonComprisEntre(); } }
        public static string rs_LibelleNonComprisEntre { get { return RessourcesLangage.LibelleNonComprisEntre(); } }
        /// <summary>
        /// In the EgalA triplets the bare name keeps the full wording of its Description and
        /// Libelle partners, as with rs_InferieurEgalA between rs_DescriptionInferieurEgalA and
        /// rs_LibelleInferieurEgalA, so all three can be found by one search.
        /// </summary>
        public static string rs_DescriptionInferieurEgalA { get { return RessourcesLangage.DescriptionInferieurEgalA(); } }
        public static string rs_InferieurEgalA { get { return RessourcesLangage.InferieurEgalA(); } }
        public static string rs_LibelleInferieurEgalA { get { return RessourcesLangage.LibelleInferieurEgalA(); } }
        /// <summary>
        /// In this triplet the bare entry is rs_InferieurA, calling InferieurA(), while its
        /// Description and Libelle partners use InferieurStrictA. A text search for
        /// InferieurStrictA therefore finds only two of the three, and a rename has to handle the
        /// three names one by one.
        /// </summary>
        public static string rs_DescriptionInferieurStrictA { get { return RessourcesLangage.DescriptionInferieurStrictA(); } }
        public static string rs_InferieurA { get { return RessourcesLangage.InferieurA(); } }
        public static string rs_LibelleInferieurStrictA { get { return RessourcesLangage.LibelleInferieurStrictA(); } }
        public static string rs_DescriptionSuperieurEgalA { get { return RessourcesLangage.DescriptionSuperieurEgalA(); } }
        public static string rs_SuperieurEgalA { get { return RessourcesLangage.SuperieurEgalA(); } }
        public static string rs_LibelleSuperieurEgalA { get { return RessourcesLangage.LibelleSuperieurEgalA(); } }
        /// <summary>
        /// Same naming split as the strict lower comparison above: rs_SuperieurA sits between
        /// rs_DescriptionSuperieurStrictA and rs_LibelleSuperieurStrictA, so this triplet also has
        /// one member under a shorter name.
        /// </summary>
        public static string rs_DescriptionSuperieurStrictA { get { return RessourcesLangage.DescriptionSuperieurStrictA(); } }
        public static string rs_SuperieurA { get { return RessourcesLangage.SuperieurA(); } }
        public static string rs_LibelleSuperieurStrictA { get { return RessourcesLangage.LibelleSuperieurStrictA(); } }
        public static string rs_DescriptionEgalA { get { return RessourcesLangage.DescriptionEgalA(); } }
        public static string rs_EgalA { get { return RessourcesLangage.EgalA(); } }
        public static string rs_LibelleEgalA { get { return RessourcesLangage.LibelleEgalA(); } }
        public static string rs_DescriptionDifferentDe { get { return RessourcesLangage.DescriptionDifferentDe(); } }
        public static string rs_DifferentDe { get { return RessourcesLangage.DifferentDe(); } }
        public static string rs_LibelleDifferentDe { get { return RessourcesLangage.LibelleDifferentDe(); } }
        /// <summary>
        /// rs_DescriptionListe and rs_Liste break the triplet layout, with no rs_LibelleListe
        /// property. A caller that wants a Libelle form for Liste needs a new RessourcesLangage
        /// method and a matching property added first.
        /// </summary>
        public static string rs_DescriptionListe { get { return RessourcesLangage.DescriptionListe(); } }
        public static string rs_Liste { get { return RessourcesLangage.Liste(); } }
        /// <summary>
        /// The formula entries from here to rs_LibelleFormuleEntier come in Description and Libelle
        /// pairs with no bare form: DateHeure, Date, Heure, Decimal and Entier, five pairs in all.
        /// </summary>
        public static string rs_DescriptionFormuleDateHeure { get { return RessourcesLangage.DescriptionFormuleDateHeure(); } }
        public static string rs_LibelleFormuleDateHeure { get { return RessourcesLangage.LibelleFormuleDateHeure(); } }
        public static string rs_DescriptionFormuleDate { get { return RessourcesLangage.DescriptionFormuleDate(); } }
        public static string rs_LibelleFormuleDate { get { return RessourcesLangage.LibelleFormuleDate(); } }
        public static string rs_DescriptionFormuleHeure { get { return RessourcesLangage.DescriptionFormuleHeure(); } }
        public static string rs_LibelleFormuleHeure { get { return RessourcesLangage.LibelleFormuleHeure(); } }
        public static string rs_DescriptionFormuleDecimal { get { return RessourcesLangage.DescriptionFormuleDecimal(); } }
        public static string rs_LibelleFormuleDecimal { get { return RessourcesLangage.LibelleFormuleDecimal(); } }
        public static string rs_DescriptionFormuleEntier { get { return RessourcesLangage.DescriptionFormuleEntier(); } }
        public static string rs_LibelleFormuleEntier { get { return RessourcesLangage.LibelleFormuleEntier(); } }
        /// <summary>
        /// These five Description entries, for Invite, True, False, Zone and Texte, have no Libelle
        /// partner. rs_DescriptionNot belongs to the same Description family but is declared much
        /// further down, apart from rs_Not.
        /// </summary>
        public static string rs_DescriptionInvite { get { return RessourcesLangage.DescriptionInvite(); } }
        public static string rs_DescriptionTrue { get { return RessourcesLangage.DescriptionTrue(); } }
        public static string rs_DescriptionFalse { get { return RessourcesLangage.DescriptionFalse(); } }
        public static string rs_DescriptionZone { get { return RessourcesLangage.DescriptionZone(); } }
        public static string rs_DescriptionTexte { get { return RessourcesLangage.DescriptionTexte(); } }
        public static string rs_SansDoublon { get { return RessourcesLangage.SansDoublon(); } }
        public static string rs_NombreMaximumDeLignesListesChoix { get { return RessourcesLangage.NombreMaximumDeLignesListesChoix(); } }
        public static string rs_OpenEditFixerValeursLigne { get { return RessourcesLangage.OpenEditFixerValeursLigne(); } }
        public static string rs_OpenEditFixerValeursColonne { get { return RessourcesLangage.OpenEditFixerValeursColonne(); } }
        public static string rs_LibelleCommenceLigneNo { get { return RessourcesLangage.LibelleCommenceLigneNo(); } }
        public static string rs_ImportationCommenceLigneNo { get { return RessourcesLangage.ImportationCommenceLigneNo(); } }
        public static string rs_EnteteDefinie { get { return RessourcesLangage.EnteteDefinie(); } }
        public static string rs_VariationIndicateur { get { return RessourcesLangage.VariationIndicateur(); } }
        /// <summary>
        /// These come as a Saisie-suffixed variant and a plain variant:
        /// rs_ModificationElementSaisie and rs_ModificationElement, then rs_NouvelElementSaisie and
        /// rs_NouvelElement. Each variant calls its own method, so changing the text behind one
        /// leaves the other as it was.
        /// </summary>
        public static string rs_ModificationElementSaisie { get { return RessourcesLangage.ModificationElementSaisie(); } }
        public static string rs_ModificationElement { get { return RessourcesLangage.ModificationElement(); } }
        public static string rs_NouvelElementSaisie { get { return RessourcesLangage.NouvelElementSaisie(); } }
        public static string rs_NouvelElement { get { return RessourcesLangage.NouvelElement(); } }
        public static string rs_UneInvite { get { return RessourcesLangage.UneInvite(); } }
        public static string rs_UneListe { get { return RessourcesLangage.UneListe(); } }
        public static string rs_UneZone { get { return RessourcesLangage.UneZone(); } }
        /// <summary>
        /// rs_Annuler and rs_AnnulerModification further down are separate entries calling separate
        /// methods. A shared prefix links nothing: the same holds for every pair where one name
        /// extends another, such as rs_Filtre and rs_Filtres, rs_Valeur and rs_Valeurs, or rs_Zone
        /// and rs_Zones.
        /// </summary>
        public static string rs_Annuler { get { return RessourcesLangage.Annuler(); } }
        public static string rs_OK { get { return RessourcesLangage.OK(); } }
        public static string rs_Mesures { get { return RessourcesLangage.Mesures(); } }
        public static string rs_Filtre { get { return RessourcesLangage.Filtre(); } }
        public static string rs_Si { get { return RessourcesLangage.Si(); } }
        public static string rs_Sinon { get { return RessourcesLangage.Sinon(); } }
        public static string rs_FixerLesValeurs { get { return RessourcesLangage.FixerLesValeurs(); } }
        public static string rs_Invite { get { return RessourcesLangage.Invite(); } }
        /// <summary>
        /// rs_Et, rs_Ou and rs_Not are three independent texts. rs_Not's description partner,
        /// rs_DescriptionNot, is declared elsewhere in the class, so the two have to be found by
        /// name, not by position.
        /// </summary>
        public static string rs_Et { get { return RessourcesLangage.Et(); } }
        public static string rs_Ou { get { return RessourcesLangage.Ou(); } }
        public static string rs_Not { get { return RessourcesLangage.Not(); } }
        public static string rs_NouveauFiltre { get { return RessourcesLangage.NouveauFiltre(); } }
        public static string rs_NouvelleListe { get { return RessourcesLangage.NouvelleListe(); } }
        public static string rs_NouvelleZone { get { return RessourcesLangage.NouvelleZone(); } }
        public static string rs_NouvelleInvite { get { return RessourcesLangage.NouvelleInvite(); } }
        public static string rs_Rechercher { get { return RessourcesLangage.Rechercher(); } }
        public static string rs_RafraichirListeChamp { get { return RessourcesLangage.RafraichirListeChamp(); } }
        public static string rs_DescriptionChamp { get { return RessourcesLangage.DescriptionChamp(); } }
        public static string rs_SousTotaux { get { return RessourcesLangage.SousTotaux(); } }
        public static string rs_AffecterNonFiltre { get { return RessourcesLangage.AffecterNonFiltre(); } }
        public static string rs_Agregation { get { return RessourcesLangage.Agregation(); } }
        public static string rs_Alphanumerique { get { return RessourcesLangage.Alphanumerique(); } }
        public static string rs_Monetaire { get { return RessourcesLangage.Monetaire(); } }
        /// <summary>
        /// The rs_ prefix keeps these property names distinct from types such as System.Decimal and
        /// System.Type. The methods they call, Decimal(), Date() and Type(), are legal method names
        /// because C# keywords are lowercase and none of these is reserved.
        /// </summary>
        public static string rs_Decimal { get { return RessourcesLangage.Decimal(); } }
        public static string rs_Entier { get { return RessourcesLangage.Entier(); } }
        public static string rs_Date { get { return RessourcesLangage.Date(); } }
        public static string rs_Heure { get { return RessourcesLangage.Heure(); } }
        public static string rs_Pourcentage { get { return RessourcesLangage.Pourcentage(); } }
        public static string rs_PourcentageDecimal { get { return RessourcesLangage.PourcentageDecimal(); } }
        public static string rs_Booleen { get { return RessourcesLangage.Booleen(); } }
        public static string rs_Nom { get { return RessourcesLangage.Nom(); } }
        public static string rs_Libelle { get { return RessourcesLangage.Libelle(); } }
        public static string rs_Type { get { return RessourcesLangage.Type(); } }
        public static string rs_Apercu { get { return RessourcesLangage.Apercu(); } }
        public static string rs_Appliquer { get { return RessourcesLangage.Appliquer(); } }
        public static string rs_AnnulerModification { get { return RessourcesLangage.AnnulerModification(); } }
        public static string rs_EnregistrerSous { get { return RessourcesLangage.EnregistrerSous(); } }
        public static string rs_EnregistrerParametres { get { return RessourcesLangage.EnregistrerParametres(); } }
        public static string rs_Enregistrer { get { return RessourcesLangage.Enregistrer(); } }
        public static string rs_RegroupementDebut { get { return RessourcesLangage.RegroupementDebut(); } }
        public static string rs_RegroupementFin { get { return RessourcesLangage.RegroupementFin(); } }
        public static string rs_AppliquerTotaux { get { return RessourcesLangage.AppliquerTotaux(); } }
        /// <summary>
        /// Two prefix spellings coexist. rs_Prop_IsMaximum through rs_Prop_IsParDefaut, and later
        /// rs_Prop_IsBas through rs_Prop_IsHaut, keep an underscore after Prop, while entries such
        /// as rs_PropIsFiltreAuto do not. The method names have the same spelling, so each property
        /// must copy its method's spelling exactly or the call won't compile.
        /// </summary>
        public static string rs_Prop_IsMaximum { get { return RessourcesLangage.Prop_IsMaximum(); } }
        public static string rs_Prop_IsMinimum { get { return RessourcesLangage.Prop_IsMinimum(); } }
        public static string rs_Prop_IsMoyenne { get { return RessourcesLangage.Prop_IsMoyenne(); } }
        public static string rs_Prop_IsSomme { get { return RessourcesLangage.Prop_IsSomme(); } }
        public static string rs_Prop_IsParDefaut { get { return RessourcesLangage.Prop_IsParDefaut(); } }
        public static string rs_AjoutDebut { get { return RessourcesLangage.AjoutDebut(); } }
        public static string rs_AjoutFin { get { return RessourcesLangage.AjoutFin(); } }
        public static string rs_FormatCellule { get { return RessourcesLangage.FormatCellule(); } }
        public static string rs_FormatParDefaut { get { return RessourcesLangage.FormatParDefaut(); } }
        public static string rs_Taille { get { return RessourcesLangage.Taille(); } }
        public static string rs_TailleFixe { get { return RessourcesLangage.TailleFixe(); } }
        public static string rs_CaractereEchappement { get { return RessourcesLangage.CaractereEchappement(); } }
        public static string rs_ConfigurerConnexionCube { get { return RessourcesLangage.ConfigurerConnexionCube(); } }
        public static string rs_TypeFichier { get { return RessourcesLangage.TypeFichier(); } }
        public static string rs_ConfigurerConnexionFichier { get { return RessourcesLangage.ConfigurerConnexionFichier(); } }
        public static string rs_ChoixFichier { get { return RessourcesLangage.ChoixFichier(); } }
        public static string rs_Source { get { return RessourcesLangage.Source(); } }
        public static string rs_Separateur { get { return RessourcesLangage.Separateur(); } }
        public static string rs_Virgule { get { return RessourcesLangage.Virgule(); } }
        public static string rs_PointVirgule { get { return RessourcesLangage.PointVirgule(); } }
        public static string rs_Tabulation { get { return RessourcesLangage.Tabulation(); } }
        /// <summary>
        /// rs_DefineThisDefaultFormat follows the same rule as its neighbours: the wording of an
        /// identifier makes no difference, and the mapping is purely rs_ plus the method name.
        /// </summary>
        public static string rs_DefineThisDefaultFormat { get { return RessourcesLangage.DefineThisDefaultFormat(); } }
        public static string rs_DelimiteurTexte { get { return RessourcesLangage.DelimiteurTexte(); } }
        public static string rs_Previsualisation { get { return RessourcesLangage.Previsualisation(); } }
        /// <summary>
        /// The PropIs entries from here on return strings, not booleans. The Is in each name only
        /// mirrors the method name, and every getter in this class has a string return type.
        /// </summary>
        public static string rs_PropIsFiltreAuto { get { return RessourcesLangage.PropIsFiltreAuto(); } }
        public static string rs_PropIsMajValeurAuto { get { return RessourcesLangage.PropIsMajValeurAuto(); } }
        public static string rs_PropIsAfficherAll { get { return RessourcesLangage.PropIsAfficherAll(); } }
        public static string rs_AfficherOccurencesSansValeur { get { return RessourcesLangage.AfficherOccurencesSansValeur(); } }
        public static string rs_PropIsAutoFit { get { return RessourcesLangage.PropIsAutoFit(); } }
        public static string rs_PropIsForcerCalcul { get { return RessourcesLangage.PropIsForcerCalcul(); } }
        public static string rs_PropIsAffecterMasque { get { return RessourcesLangage.PropIsAffecterMasque(); } }
        public static string rs_NombreDe { get { return RessourcesLangage.NombreDe(); } }
        public static string rs_NombreDeSansDoublon { get { return RessourcesLangage.NombreDeSansDoublon(); } }
        public static string rs_PropIsGrapheSansSsTotaux { get { return RessourcesLangage.PropIsGrapheSansSsTotaux(); } }
        public static string rs_PropIsGraphique3D { get { return RessourcesLangage.PropIsGraphique3D(); } }
        public static string rs_PropIsLegende { get { return RessourcesLangage.PropIsLegende(); } }
        public static string rs_PropIsTCDFeuille { get { return RessourcesLangage.PropIsTCDFeuille(); } }
        public static string rs_PropIsTCDACote { get { return RessourcesLangage.PropIsTCDACote(); } }
        /// <summary>
        /// The chart-type entries here (Aire, Barre, Nuage, Secteur, Courbe, Radar) have four more
        /// relatives declared later: rs_PropTypeGraphiqueClassique, Empile, Empile100 and Hist. The
        /// family sits in two places in the class, so a complete list has to gather both runs.
        /// </summary>
        public static string rs_PropTypeGraphiqueAire { get { return RessourcesLangage.PropTypeGraphiqueAire(); } }
        public static string rs_PropTypeGraphiqueBarre { get { return RessourcesLangage.PropTypeGraphiqueBarre(); } }
        public static string rs_PropTypeGraphiqueNuage { get { return RessourcesLangage.PropTypeGraphiqueNuage(); } }
        public static string rs_PropTypeGraphiqueSecteur { get { return RessourcesLangage.PropTypeGraphiqueSecteur(); } }
        public static string rs_PropTypeGraphiqueCourbe { get { return RessourcesLangage.PropTypeGraphiqueCourbe(); } }
        public static string rs_PropTypeGraphiqueRadar { get { return RessourcesLangage.PropTypeGraphiqueRadar(); } }
        public static string rs_PropIsAfficheLibelleLigne { get { return RessourcesLangage.PropIsAfficheLibelleLigne(); } }
        public static string rs_PropIsAfficheLibelleIndicateur { get { return RessourcesLangage.PropIsAfficheLibelleIndicateur(); } }
        public static string rs_PropIsAfficheLibelleColonne { get { return RessourcesLangage.PropIsAfficheLibelleColonne(); } }
        /// <summary>
        /// rs_PropTitreGraphe, rs_PropLargeurGraphe and rs_PropHauteurGraphe return text like every
        /// other entry. This class supplies no numeric value of any kind, only the string the
        /// matching method produces.
        /// </summary>
        public static string rs_PropTitreGraphe { get { return RessourcesLangage.PropTitreGraphe(); } }
        public static string rs_PropLargeurGraphe { get { return RessourcesLangage.PropLargeurGraphe(); } }
        public static string rs_PropHauteurGraphe { get { return RessourcesLangage.PropHauteurGraphe(); } }
        public static string rs_PropIsFusion { get { return RessourcesLangage.PropIsFusion(); } }
        public static string rs_PropIsHorodate { get { return RessourcesLangage.PropIsHorodate(); } }
        public static string rs_PropIsHorodateMax { get { return RessourcesLangage.PropIsHorodateMax(); } }
        public static string rs_PropIsIncludeZoneNomChamp { get { return RessourcesLangage.PropIsIncludeZoneNomChamp(); } }
        public static string rs_PropIsMaitre { get { return RessourcesLangage.PropIsMaitre(); } }
        public static string rs_PropIsDetail { get { return RessourcesLangage.PropIsDetail(); } }
        public static string rs_PropDistanceHauteurRupture { get { return RessourcesLangage.PropDistanceHauteurRupture(); } }
        public static string rs_PropDistanceLargeurRupture { get { return RessourcesLangage.PropDistanceLargeurRupture(); } }
        public static string rs_PropDistanceRupture { get { return RessourcesLangage.PropDistanceRupture(); } }
        public static string rs_PropHasTCD { get { return RessourcesLangage.PropHasTCD(); } }
        public static string rs_PropHasZoneReport { get { return RessourcesLangage.PropHasZoneReport(); } }
        public static string rs_PropIndicateursAmont { get { return RessourcesLangage.PropIndicateursAmont(); } }
        public static string rs_PropIsPositionIndicateurAmont { get { return RessourcesLangage.PropIsPositionIndicateurAmont(); } }
        public static string rs_ClasseurExcel { get { return RessourcesLangage.ClasseurExcel(); } }
        public static string rs_ZoneExcel { get { return RessourcesLangage.ZoneExcel(); } }
        public static string rs_OuvrirSource { get { return RessourcesLangage.OuvrirSource(); } }
        public static string rs_SelectionnerZoneExcel { get { return RessourcesLangage.SelectionnerZoneExcel(); } }
        public static string rs_VoirRequeteMDX { get { return RessourcesLangage.VoirRequeteMDX(); } }
        /// <summary>
        /// The four ValeurDoit entries are plain strings fetched on each read. Nothing in this
        /// class checks any value; each getter only returns the text.
        /// </summary>
        public static string rs_ValeurDoitNumerique { get { return RessourcesLangage.ValeurDoitNumerique(); } }
        public static string rs_ValeurDoitEntier { get { return RessourcesLangage.ValeurDoitEntier(); } }
        public static string rs_ValeurDoitSupEgal1 { get { return RessourcesLangage.ValeurDoitSupEgal1(); } }
        public static string rs_ValeurDoitNonNulle { get { return RessourcesLangage.ValeurDoitNonNulle(); } }
        public static string rs_ListeChamp { get { return RessourcesLangage.ListeChamp(); } }
        /// <summary>
        /// The six Onglet entries from here to rs_OngletFiltreRuptureAlerte, like every other
        /// entry, are direct compiled calls. No getter builds a method name or a resource key at
        /// run time, so no reflection or string lookup can miss, and a compiler-aware rename of a
        /// RessourcesLangage method updates its property's call too.
        /// </summary>
        public static string rs_OngletProprieteGenerale { get { return RessourcesLangage.OngletProprieteGenerale(); } }
        public static string rs_OngletProprieteListing { get { return RessourcesLangage.OngletProprieteListing(); } }
        public static string rs_OngletProprieteZoneTableau { get { return RessourcesLangage.OngletProprieteZoneTableau(); } }
        public static string rs_OngletProprieteTableauCroise { get { return RessourcesLangage.OngletProprieteTableauCroise(); } }
        public static string rs_OngletProprieteGraphique { get { return RessourcesLangage.OngletProprieteGraphique(); } }
        public static string rs_OngletFiltreRuptureAlerte { get { return RessourcesLangage.OngletFiltreRuptureAlerte(); } }
        public static string rs_Preferences { get { return RessourcesLangage.Preferences(); } }
        public static string rs_FixerSurZone { get { return RessourcesLangage.FixerSurZone(); } }
        public static string rs_Fleche { get { return RessourcesLangage.Fleche(); } }
        public static string rs_TableauCroise { get { return RessourcesLangage.TableauCroise(); } }
        public static string rs_PropIsAjoutSupprLigne { get { return RessourcesLangage.PropIsAjoutSupprLigne(); } }
        public static string rs_PropIsAjoutSupprColonne { get { return RessourcesLangage.PropIsAjoutSupprColonne(); } }
        public static string rs_PropIsDistinct { get { return RessourcesLangage.PropIsDistinct(); } }
        public static string rs_AssistantFichier { get { return RessourcesLangage.AssistantFichier(); } }
        public static string rs_Erreur { get { return RessourcesLangage.Erreur(); } }
        public static string rs_PropIsListeAvecMacro { get { return RessourcesLangage.PropIsListeAvecMacro(); } }
        public static string rs_GroupeMiseEnPage { get { return RessourcesLangage.GroupeMiseEnPage(); } }
        /// <summary>
        /// rs_Maximum, rs_Minimum, rs_Moyenne and rs_Somme are separate from rs_Prop_IsMaximum,
        /// rs_Prop_IsMinimum, rs_Prop_IsMoyenne and rs_Prop_IsSomme above, and from rs_PropSomme
        /// below. Each of these calls a different method, so editing one text changes none of the
        /// others.
        /// </summary>
        public static string rs_Maximum { get { return RessourcesLangage.Maximum(); } }
        public static string rs_Minimum { get { return RessourcesLangage.Minimum(); } }
        public static string rs_Moyenne { get { return RessourcesLangage.Moyenne(); } }
        public static string rs_Somme { get { return RessourcesLangage.Somme(); } }
        public static string rs_AjouterChamp { get { return RessourcesLangage.AjouterChamp(); } }
        public static string rs_AjouterChampListing { get { return RessourcesLangage.AjouterChampListing(); } }
        public static string rs_AjouterGroupe { get { return RessourcesLangage.AjouterGroupe(); } }
        public static string rs_AjouterSymbole { get { return RessourcesLangage.AjouterSymbole(); } }
        /// <summary>
        /// rs_Aucun and rs_Aucune differ by one letter and call two separate methods, Aucun() and
        /// Aucune(). They are not aliases, so swapping one for the other in a caller can change the
        /// returned text.
        /// </summary>
        public static string rs_Aucun { get { return RessourcesLangage.Aucun(); } }
        public static string rs_Aucune { get { return RessourcesLangage.Aucune(); } }
        public static string rs_AucuneCouleur { get { return RessourcesLangage.AucuneCouleur(); } }
        public static string rs_Automatique { get { return RessourcesLangage.Automatique(); } }
        public static string rs_Autre { get { return RessourcesLangage.Autre(); } }
        public static string rs_Avancees { get { return RessourcesLangage.Avancees(); } }
        public static string rs_Avertissement { get { return RessourcesLangage.Avertissement(); } }
        public static string rs_Barre { get { return RessourcesLangage.Barre(); } }
        public static string rs_Symbole { get { return RessourcesLangage.Symbole(); } }
        public static string rs_SymboleCalculeTableur { get { return RessourcesLangage.SymboleCalculeTableur(); } }
        public static string rs_AfficherValeur { get { return RessourcesLangage.AfficherValeur(); } }
        public static string rs_AfficherValeurFiltreAutomatique { get { return RessourcesLangage.AfficherValeurFiltreAutomatique(); } }
        public static string rs_AjoutTriFixeValeur { get { return RessourcesLangage.AjoutTriFixeValeur(); } }
        public static string rs_Cellule { get { return RessourcesLangage.Cellule(); } }
        public static string rs_CheminDonneeExistePas { get { return RessourcesLangage.CheminDonneeExistePas(); } }
        public static string rs_ChangerAgregation { get { return RessourcesLangage.ChangerAgregation(); } }
        /// <summary>
        /// rs_ChangerLangueAnglais and rs_ChangerLangueFrancais, like rs_English, rs_Francais and
        /// rs_Langue below, only return text. This class holds no current-language setting and
        /// switches nothing, so any change of language has to happen outside Traduction.
        /// </summary>
        public static string rs_ChangerLangueAnglais { get { return RessourcesLangage.ChangerLangueAnglais(); } }
        public static string rs_ChangerLangueFrancais { get { return RessourcesLangage.ChangerLangueFrancais(); } }
        public static string rs_ChangerMasqueAffichage { get { return RessourcesLangage.ChangerMasqueAffichage(); } }
        public static string rs_ChangerOrdreTri { get { return RessourcesLangage.ChangerOrdreTri(); } }
        public static string rs_ChangerNoOrdre { get { return RessourcesLangage.ChangerNoOrdre(); } }
        public static string rs_ChangerOperateurANDOR { get { return RessourcesLangage.ChangerOperateurANDOR(); } }
        public static string rs_ChangerQualification { get { return RessourcesLangage.ChangerQualification(); } }
        public static string rs_ChangerSource { get { return RessourcesLangage.ChangerSource(); } }
        public static string rs_ChangerTri { get { return RessourcesLangage.ChangerTri(); } }
        public static string rs_ChangerTypeChamp { get { return RessourcesLangage.ChangerTypeChamp(); } }
        public static string rs_ChoixDesSymboles { get { return RessourcesLangage.ChoixDesSymboles(); } }
        public static string rs_ChoixCouleur { get { return RessourcesLangage.ChoixCouleur(); } }
        public static string rs_ConnexionCube { get { return RessourcesLangage.ConnexionCube(); } }
        /// <summary>
        /// The confirmation entries (rs_Confirmation, rs_ConfirmerSuppression,
        /// rs_ConfirmerSuppressionDuChamp, rs_ConfirmerSuppressionDesGroupes) are fixed texts. No
        /// getter here takes arguments, so a caller that wants a name or a count inside a message
        /// has to combine it with the returned string itself.
        /// </summary>
        public static string rs_Confirmation { get { return RessourcesLangage.Confirmation(); } }
        public static string rs_ConfirmerSuppression { get { return RessourcesLangage.ConfirmerSuppression(); } }
        public static string rs_ConfirmerSuppressionDuChamp { get { return RessourcesLangage.ConfirmerSuppressionDuChamp(); } }
        public static string rs_ConfirmerSuppressionDesGroupes { get { return RessourcesLangage.ConfirmerSuppressionDesGroupes(); } }
        public static string rs_CouleurDeFond { get { return RessourcesLangage.CouleurDeFond(); } }
        public static string rs_Couleur { get { return RessourcesLangage.Couleur(); } }
        public static string rs_CrochetFermantSeul { get { return RessourcesLangage.CrochetFermantSeul(); } }
        public static string rs_CrochetInterditDansNomChamp { get { return RessourcesLangage.CrochetInterditDansNomChamp(); } }
        public static string rs_CubeName { get { return RessourcesLangage.CubeName(); } }
        public static string rs_CubeNomDatabase { get { return RessourcesLangage.CubeNomDatabase(); } }
        public static string rs_CubeNomServeur { get { return RessourcesLangage.CubeNomServeur(); } }
        public static string rs_Delimite { get { return RessourcesLangage.Delimite(); } }
        public static string rs_DeplacerChamp { get { return RessourcesLangage.DeplacerChamp(); } }
        public static string rs_DeplacerGroupe { get { return RessourcesLangage.DeplacerGroupe(); } }
        public static string rs_DescendreFiltre { get { return RessourcesLangage.DescendreFiltre(); } }
        public static string rs_DescendreTriFixeValeur { get { return RessourcesLangage.DescendreTriFixeValeur(); } }
        public static string rs_DescriptionNot { get { return RessourcesLangage.DescriptionNot(); } }
        public static string rs_Effacer { get { return RessourcesLangage.Effacer(); } }
        public static string rs_English { get { return RessourcesLangage.English(); } }
        public static string rs_EntrerFiltreDansGroupe { get { return RessourcesLangage.EntrerFiltreDansGroupe(); } }
        public static string rs_EntrerFiltreDansGroupeDessous { get { return RessourcesLangage.EntrerFiltreDansGroupeDessous(); } }
        public static string rs_EntrerFiltreDansGroupeDessus { get { return RessourcesLangage.EntrerFiltreDansGroupeDessus(); } }
        public static string rs_Espace { get { return RessourcesLangage.Espace(); } }
        public static string rs_ExtensionInconnue { get { return RessourcesLangage.ExtensionInconnue(); } }
        public static string rs_Fermer { get { return RessourcesLangage.Fermer(); } }
        public static string rs_Feuille { get { return RessourcesLangage.Feuille(); } }
        public static string rs_Fichier { get { return RessourcesLangage.Fichier(); } }
        public static string rs_FichiersStructureDifferente { get { return RessourcesLangage.FichiersStructureDifferente(); } }
        public static string rs_FichierTexteExcelTous { get { return RessourcesLangage.FichierTexteExcelTous(); } }
        public static string rs_FiltresAgreges { get { return RessourcesLangage.FiltresAgreges(); } }
        public static string rs_Fixe { get { return RessourcesLangage.Fixe(); } }
        public static string rs_Fixer { get { return RessourcesLangage.Fixer(); } }
        public static string rs_FormatageColonnesIncorrect { get { return RessourcesLangage.FormatageColonnesIncorrect(); } }
        public static string rs_Format { get { return RessourcesLangage.Format(); } }
        public static string rs_FormatZebre { get { return RessourcesLangage.FormatZebre(); } }
        public static string rs_Francais { get { return RessourcesLangage.Francais(); } }
        public static string rs_General { get { return RessourcesLangage.General(); } }
        public static string rs_Gras { get { return RessourcesLangage.Gras(); } }
        public static string rs_Groupe { get { return RessourcesLangage.Groupe(); } }
        /// <summary>
        /// The Groupe entries run from here to rs_GroupeValeurAbscisses, with rs_GroupeMiseEnPage
        /// declared earlier on its own. Names such as rs_GroupeIntertionalisation are kept letter
        /// for letter because they must match their RessourcesLangage methods.
        /// </summary>
        public static string rs_GroupeAffichageTotauxColonne { get { return RessourcesLangage.GroupeAffichageTotauxColonne(); } }
        public static string rs_GroupeAffichageTotauxLigne { get { return RessourcesLangage.GroupeAffichageTotauxLigne(); } }
        public static string rs_GroupeAlignIndicateurs { get { return RessourcesLangage.GroupeAlignIndicateurs(); } }
        public static string rs_GroupeDiversMacro { get { return RessourcesLangage.GroupeDiversMacro(); } }
        public static string rs_GroupeFormat { get { return RessourcesLangage.GroupeFormat(); } }
        public static string rs_GroupeFixerHierarchique { get { return RessourcesLangage.GroupeFixerHierarchique(); } }
        public static string rs_GroupeIntertionalisation { get { return RessourcesLangage.GroupeIntertionalisation(); } }
        public static string rs_GroupeLegende { get { return RessourcesLangage.GroupeLegende(); } }
        public static string rs_GroupeMaitreDetail { get { return RessourcesLangage.GroupeMaitreDetail(); } }
        public static string rs_GroupeOptionAction { get { return RessourcesLangage.GroupeOptionAction(); } }
        public static string rs_GroupeOptionAffichage { get { return RessourcesLangage.GroupeOptionAffichage(); } }
        public static string rs_GroupeSansNom2 { get { return RessourcesLangage.GroupeSansNom2(); } }
        public static string rs_GroupeSparkline { get { return RessourcesLangage.GroupeSparkline(); } }
        public static string rs_GroupeSparklineColonne { get { return RessourcesLangage.GroupeSparklineColonne(); } }
        public static string rs_GroupeSparklineLigne { get { return RessourcesLangage.GroupeSparklineLigne(); } }
        public static string rs_GroupeSsTypeGraphique { get { return RessourcesLangage.GroupeSsTypeGraphique(); } }
        public static string rs_GroupeTailleGraphique { get { return RessourcesLangage.GroupeTailleGraphique(); } }
        public static string rs_GroupeTypeGraphique { get { return RessourcesLangage.GroupeTypeGraphique(); } }
        public static string rs_GroupeValeurAbscisses { get { return RessourcesLangage.GroupeValeurAbscisses(); } }
        public static string rs_Identifiant { get { return RessourcesLangage.Identifiant(); } }
        /// <summary>
        /// rs_IncidentSurvenu and rs_Erreur are read like any other entry, through a call into
        /// RessourcesLangage. If that call itself throws, code that reads these texts inside an
        /// exception handler raises a new exception from within that handler.
        /// </summary>
        public static string rs_IncidentSurvenu { get { return RessourcesLangage.IncidentSurvenu(); } }
        public static string rs_Indicateur { get { return RessourcesLangage.Indicateur(); } }
        public static string rs_Information { get { return RessourcesLangage.Information(); } }
        public static string rs_Italic { get { return RessourcesLangage.Italic(); } }
        public static string rs_Langue { get { return RessourcesLangage.Langue(); } }
        public static string rs_LibelleDynamique { get { return RessourcesLangage.LibelleDynamique(); } }
        public static string rs_Ligne { get { return RessourcesLangage.Ligne(); } }
        public static string rs_ListeDeroulante { get { return RessourcesLangage.ListeDeroulante(); } }
        public static string rs_ListeDesTris { get { return RessourcesLangage.ListeDesTris(); } }
        public static string rs_Listing { get { return RessourcesLangage.Listing(); } }
        public static string rs_Masque { get { return RessourcesLangage.Masque(); } }
        public static string rs_ModifierFiltre { get { return RessourcesLangage.ModifierFiltre(); } }
        public static string rs_MonterFiltre { get { return RessourcesLangage.MonterFiltre(); } }
        public static string rs_MonterTriFixeValeur { get { return RessourcesLangage.MonterTriFixeValeur(); } }
        public static string rs_Nombre { get { return RessourcesLangage.Nombre(); } }
        public static string rs_NouveauGroupe { get { return RessourcesLangage.NouveauGroupe(); } }
        public static string rs_OptionListing { get { return RessourcesLangage.OptionListing(); } }
        public static string rs_OrdonnerTri { get { return RessourcesLangage.OrdonnerTri(); } }
        public static string rs_Outils { get { return RessourcesLangage.Outils(); } }
        public static string rs_Ouvrir { get { return RessourcesLangage.Ouvrir(); } }
        public static string rs_Personnalise { get { return RessourcesLangage.Personnalise(); } }
        public static string rs_PlageCellule { get { return RessourcesLangage.PlageCellule(); } }
        public static string rs_Police { get { return RessourcesLangage.Police(); } }
        /// <summary>
        /// rs_Prop_IsBas, rs_Prop_IsDroite, rs_Prop_IsGauche and rs_Prop_IsHaut use the underscored
        /// Prop_ prefix like the group near the top, so a search on PropIs alone does not find
        /// them.
        /// </summary>
        public static string rs_Prop_IsBas { get { return RessourcesLangage.Prop_IsBas(); } }
        public static string rs_Prop_IsDroite { get { return RessourcesLangage.Prop_IsDroite(); } }
        public static string rs_Prop_IsGauche { get { return RessourcesLangage.Prop_IsGauche(); } }
        public static string rs_Prop_IsHaut { get { return RessourcesLangage.Prop_IsHaut(); } }
        public static string rs_PropIsAfficheLibelleListing { get { return RessourcesLangage.PropIsAfficheLibelleListing(); } }
        public static string rs_PropIsColonne { get { return RessourcesLangage.PropIsColonne(); } }
        public static string rs_PropIsCreerLien { get { return RessourcesLangage.PropIsCreerLien(); } }
        public static string rs_PropIsCreerZoneListing { get { return RessourcesLangage.PropIsCreerZoneListing(); } }
        public static string rs_PropIsExecuterAvecGraphe { get { return RessourcesLangage.PropIsExecuterAvecGraphe(); } }
        public static string rs_PropIsLigne { get { return RessourcesLangage.PropIsLigne(); } }
        public static string rs_Proprietes { get { return RessourcesLangage.Proprietes(); } }
        public static string rs_PropSomme { get { return RessourcesLangage.PropSomme(); } }
        /// <summary>
        /// This is the second run of chart-type entries: Classique, Empile, Empile100 and Hist.
        /// rs_PropTypeGraphiqueEmpile100 carries its digits into the method name Empile100(), so it
        /// is a separate entry from rs_PropTypeGraphiqueEmpile.
        /// </summary>
        public static string rs_PropTypeGraphiqueClassique { get { return RessourcesLangage.PropTypeGraphiqueClassique(); } }
        public static string rs_PropTypeGraphiqueEmpile { get { return RessourcesLangage.PropTypeGraphiqueEmpile(); } }
        public static string rs_PropTypeGraphiqueEmpile100 { get { return RessourcesLangage.PropTypeGraphiqueEmpile100(); } }
        public static string rs_PropTypeGraphiqueHist { get { return RessourcesLangage.PropTypeGraphiqueHist(); } }
        public static string rs_Qualification { get { return RessourcesLangage.Qualification(); } }
        public static string rs_Question { get { return RessourcesLangage.Question(); } }
        public static string rs_Quitter { get { return RessourcesLangage.Quitter(); } }
        public static string rs_Rafraichir { get { return RessourcesLangage.Rafraichir(); } }
        public static string rs_RecupererReportActif { get { return RessourcesLangage.RecupererReportActif(); } }
        public static string rs_RecupererSelectionActive { get { return RessourcesLangage.RecupererSelectionActive(); } }
        public static string rs_RenommerChamp { get { return RessourcesLangage.RenommerChamp(); } }
        public static string rs_RenommerTriFixeValeur { get { return RessourcesLangage.RenommerTriFixeValeur(); } }
        public static string rs_Repertoire { get { return RessourcesLangage.Repertoire(); } }
        public static string rs_RepertoireExistePas { get { return RessourcesLangage.RepertoireExistePas(); } }
        public static string rs_Retablir { get { return RessourcesLangage.Retablir(); } }
        public static string rs_RetablirModification { get { return RessourcesLangage.RetablirModification(); } }
        public static string rs_Rupture { get { return RessourcesLangage.Rupture(); } }
        public static string rs_SansAjout { get { return RessourcesLangage.SansAjout(); } }
        public static string rs_Smileys { get { return RessourcesLangage.Smileys(); } }
        public static string rs_SortirFiltre { get { return RessourcesLangage.SortirFiltre(); } }
        public static string rs_Souligne { get { return RessourcesLangage.Souligne(); } }
        public static string rs_Standard { get { return RessourcesLangage.Standard(); } }
        public static string rs_Style { get { return RessourcesLangage.Style(); } }
        public static string rs_Supprimer { get { return RessourcesLangage.Supprimer(); } }
        public static string rs_SupprimerChamp { get { return RessourcesLangage.SupprimerChamp(); } }
        public static string rs_SupprimerFiltre { get { return RessourcesLangage.SupprimerFiltre(); } }
        public static string rs_SupprimerGroupe { get { return RessourcesLangage.SupprimerGroupe(); } }
        public static string rs_SupprimerGroupeFiltre { get { return RessourcesLangage.SupprimerGroupeFiltre(); } }
        public static string rs_SupprimerToutFiltre { get { return RessourcesLangage.SupprimerToutFiltre(); } }
        public static string rs_SupprimerTriFixeValeur { get { return RessourcesLangage.SupprimerTriFixeValeur(); } }
        public static string rs_SurIndicateur { get { return RessourcesLangage.SurIndicateur(); } }
        public static string rs_TesterConnexion { get { return RessourcesLangage.TesterConnexion(); } }
        public static string rs_Texte { get { return RessourcesLangage.Texte(); } }
        public static string rs_Timeout { get { return RessourcesLangage.Timeout(); } }
        public static string rs_TitreFormCubeConnexion { get { return RessourcesLangage.TitreFormCubeConnexion(); } }
        public static string rs_TitreFormFormatReport { get { return RessourcesLangage.TitreFormFormatReport(); } }
        public static string rs_TitreFormOrdonnerTri { get { return RessourcesLangage.TitreFormOrdonnerTri(); } }
        public static string rs_TriPersonnalise { get { return RessourcesLangage.TriPersonnalise(); } }
        public static string rs_TypeNonGere { get { return RessourcesLangage.TypeNonGere(); } }
        public static string rs_TyperChampSource { get { return RessourcesLangage.TyperChampSource(); } }
        /// <summary>
        /// The Veuillez entries from here to rs_VeuillezSpecifierTailleColonne are messages like
        /// the rest. rs_VeuillezRelancerApplicationTerminerTraduction returns text only, and
        /// reading it reloads or refreshes nothing in this class.
        /// </summary>
        public static string rs_VeuillezOuvrirExcelAvantApplication { get { return RessourcesLangage.VeuillezOuvrirExcelAvantApplication(); } }
        public static string rs_VeuillezRelancerApplicationTerminerTraduction { get { return RessourcesLangage.VeuillezRelancerApplicationTerminerTraduction(); } }
        public static string rs_VeuillezSelectionnerZoneExcel { get { return RessourcesLangage.VeuillezSelectionnerZoneExcel(); } }
        public static string rs_VeuillezSpecifierLigneLibelleValide { get { return RessourcesLangage.VeuillezSpecifierLigneLibelleValide(); } }
        public static string rs_VeuillezSpecifierLigneImportationValide { get { return RessourcesLangage.VeuillezSpecifierLigneImportationValide(); } }
        public static string rs_VeuillezSpecifierNomFeuille { get { return RessourcesLangage.VeuillezSpecifierNomFeuille(); } }
        public static string rs_VeuillezSpecifierNumeroFeuille { get { return RessourcesLangage.VeuillezSpecifierNumeroFeuille(); } }
        public static string rs_VeuillezSpecifierSeparateur { get { return RessourcesLangage.VeuillezSpecifierSeparateur(); } }
        public static string rs_VeuillezSpecifierTailleColonne { get { return RessourcesLangage.VeuillezSpecifierTailleColonne(); } }
        /// <summary>
        /// The last pair, rs_Zone and rs_Zones, ends the list. A new entry can go here or anywhere
        /// in the class body; its only requirement is a name unique among the class members, since
        /// C# rejects two members with the same name in one class.
        /// </summary>
        public static string rs_Zone { get { return RessourcesLangage.Zone(); } }
        public static string rs_Zones { get { return RessourcesLangage.Zones(); } }
    }
}
