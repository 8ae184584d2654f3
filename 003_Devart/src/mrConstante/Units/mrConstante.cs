/*
 * Gathers the program's shared constants in one sealed class whose members are all static or
 * const. These include key and section names, message tokens, replaceable "{…}" tags, format
 * masks, size limits, ports and default values. Most are readonly static fields, which callers
 * read from this class at run time; const values are instead copied into callers when they
 * compile. The only writable state is cVersion, _Labelsoft, the four GLOBAL_ flags,
 * cDefautTimeOut, cDefautDateMAJ and the elements of the two readonly arrays. The static
 * constructor calls BuildVersionString, so cVersion holds the joined version parts before any
 * member is read. On each call, GetVersion adds the optional label and one suffix for each GLOBAL_
 * flag that is set.
 */
using System;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;

namespace mrConstante.Units
{
    using Elrevia.Vcl.Units;

    /// <summary>
    /// Every member is static or const, so all state lives on the type itself. The class declares
    /// no instance constructor, so the compiler supplies a public parameterless one, but an
    /// instance would carry no data of its own. Sealed stops other classes from deriving from it.
    /// </summary>
    public sealed class mrConstante
    {
        /// <summary>
        /// Null until the static constructor has run. C# runs that constructor before the first
        /// access to any static member, so readers outside the class see the joined digits. The
        /// field is writable: an assignment here changes the starting text of every later
        /// GetVersion call, until the next BuildVersionString call overwrites it.
        /// </summary>
        public static string     cVersion;

        public static string     _Labelsoft = "NaN";
        
        /// <summary>
        /// Declared const, unlike most fields here. The 7 is copied into each assembly that reads
        /// cVersion1 when that assembly is compiled, so changing it also needs those callers
        /// rebuilt. BuildVersionString writes it as the first dot-separated part of cVersion.
        /// </summary>
        public const  System.Byte     cVersion1 = 7;
        
        /// <summary>
        /// As a System.Byte, each of the four parts can hold only 0 to 255. No part therefore takes
        /// more than three decimal digits in the joined text, and a zero part is written as "0"
        /// rather than dropped.
        /// </summary>
        public const  System.Byte     cVersion2 = 0;
        
        public const  System.Byte     cVersion3 = 2;
        
        /// <summary>
        /// All four numeric parts are always written, even when zero, so cVersion always has three
        /// dots between its numbers before any suffix.
        /// </summary>
        public const  System.Byte     cVersion4 = 1;
        
        /// <summary>
        /// Reaches cVersion only through BuildVersionString, after a fourth dot. A suffix "rc"
        /// would give "7.0.2.1.rc". Being const, a new value also needs any caller that reads it
        /// directly to be recompiled.
        /// </summary>
        public const  string     cVersionSuffixe = ""
            ;
        
        public readonly   static    string     cAnneeEnCours = "2012"
            ;
        
        public readonly   static    string     cNomDOMVendor = ""
            ;
        
        /// <summary>
        /// 256 is 0x100 and KEY_WOW64_32KEY below is 0x200, the values of the Windows registry
        /// access flags with the same names. Each is a single bit, so either can be OR-ed into a
        /// registry access mask. Typed ushort, they widen to int or uint without a cast.
        /// </summary>
        public const  ushort    KEY_WOW64_64KEY = 256
            ;
        
        /// <summary>
        /// Its 0x200 bit sits just above the 0x100 bit of KEY_WOW64_64KEY, so the two never
        /// overlap. Both are const and are inlined into calling code at compile time.
        /// </summary>
        public const  ushort    KEY_WOW64_32KEY = 512
            ;
        
        /// <summary>
        /// The five duration fields work as fractions of one day, as cUneHeure shows: 1/24 ≈
        /// 0.0416667. Half a second is then 0.5 / 86400 ≈ 5.787e-06. Stored as float, each value
        /// keeps only about seven significant digits, and widening it to double later does not
        /// bring back the lost precision.
        /// </summary>
        public readonly  static   float     cUneDemiSeconde = 5.787e-06F;
        
        /// <summary>
        /// 2 / 86400 ≈ 2.3148e-05, four times the half-second value. Each literal was rounded on
        /// its own, so 4 × cUneDemiSeconde and cDeuxSecondes need not be bit-for-bit equal.
        /// Durations built from these are best compared with a tolerance rather than with ==.
        /// </summary>
        public readonly   static    float     cDeuxSecondes = 2.3148e-05F;
        
        /// <summary>
        /// 5 / 86400 ≈ 5.787e-05, ten times the half-second literal. It is written with the same
        /// four significant digits, so it is only as exact as that literal.
        /// </summary>
        public readonly   static    float     cCinqSecondes = 5.787e-05F;
        
        /// <summary>
        /// 60 / 86400 = 1/1440 ≈ 0.000694444. cDefautTimeOut further down starts from the same
        /// decimal literal, but as a double cast to TDateTime. The two need not compare equal, even
        /// though both amount to one minute on this day-fraction scale.
        /// </summary>
        public readonly   static    float     cUneMinute = 0.000694444F;
        
        /// <summary>
        /// 1/24 = 0.041666…, which rounds to 0.041666668 as a float. Twenty-four of these make 1.0,
        /// which is how the day-fraction scale of the other duration fields can be read off.
        /// </summary>
        public readonly   static    float     cUneHeure = 0.041666668F;
        
        /// <summary>
        /// cAll, cEmpty and cInterrogation are wrapped in angle brackets, so they differ from each
        /// other and from every brace-delimited tag below. An exact string comparison tells each of
        /// them apart.
        /// </summary>
        public readonly   static    string     cAll = "<all>"
            ;
        
        /// <summary>
        /// Mixed-case "&lt;Empty&gt;" stands beside the all-lowercase "&lt;all&gt;". A
        /// case-sensitive comparison must use these exact texts; "&lt;empty&gt;" would not match.
        /// </summary>
        public readonly   static    string     cEmpty = "<Empty>"
            ;
        
        public readonly   static    string     cInterrogation = "<?>"
            ;
        
        /// <summary>
        /// cUser through cETLDateOK all take the form "{name}". The names are lowercase except in
        /// the two ETL tags, which keep mixed case, so a case-sensitive replace must use the field
        /// rather than a retyped literal.
        /// </summary>
        public readonly   static    string     cUser = "{user}"
            ;
        
        public readonly   static    string     cDate = "{date}"
            ;
        
        /// <summary>
        /// cDefautFichierDestination, cDefautFichierFTP and cDefautFichierCenter further down hold
        /// this same text, "{file}", so those defaults are this tag rather than a literal file
        /// name. Each is still a separate field, and changing one does not change the others.
        /// </summary>
        public readonly   static    string     cFile = "{file}"
            ;
        
        public readonly   static    string     cTime = "{time}"
            ;
        
        public readonly   static    string     cYear = "{year}"
            ;
        
        public readonly   static    string     cMonth = "{month}"
            ;
        
        public readonly   static    string     cWeek = "{week}"
            ;
        
        /// <summary>
        /// The closing brace is part of each tag, so "{week}" is not a substring of
        /// "{weekofmonth}". Replacing cWeek as a whole tag leaves this one intact, whereas a search
        /// on "{week" without the brace would hit both.
        /// </summary>
        public readonly   static    string     cWeekOfMonth = "{weekofmonth}"
            ;
        
        public readonly   static    string     cDay = "{day}"
            ;
        
        public readonly   static    string     cETLDate = "{ETLDate}"
            ;
        
        /// <summary>
        /// Likewise, "{ETLDate}" is not a substring of "{ETLDateOK}", because the OK form has no
        /// closing brace right after "ETLDate". The two tags can therefore be replaced one after
        /// the other in either order.
        /// </summary>
        public readonly   static    string     cETLDateOK = "{ETLDateOK}"
            ;
        
        /// <summary>
        /// A plain word with no brackets or braces. Unlike the tags above, it can equal ordinary
        /// text that happens to be the same word.
        /// </summary>
        public readonly   static    string     cAucune = "Aucune"
            ;
        
        /// <summary>
        /// 36 symbols: the ten digits, then A to Z. cCharLicenceV5 lists the same symbols in the
        /// same order with lowercase letters, so a character's index is the same in both: 'A' and
        /// 'a' are both at index 10, and 'Z' and 'z' at 35.
        /// </summary>
        public readonly   static    string     cCharLicence = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"
            ;
        
        /// <summary>
        /// Only the letter case differs from cCharLicence. A case-sensitive IndexOf of 'K' returns
        /// -1 in this string, while in cCharLicence it returns 20.
        /// </summary>
        public readonly   static    string     cCharLicenceV5 = "0123456789abcdefghijklmnopqrstuvwxyz"
            ;
        
        public readonly   static    string     cCleCryptage = "<ENCRYPTION_KEY>"
            ;
        
        public readonly   static    string     cCleCryptageV5 = "<ENCRYPTION_KEY_V5>"
            ;
        
        public readonly   static    string     cMotPasseInterne = "<INTERNAL_PASSWORD>"
            ;
        
        /// <summary>
        /// Some key texts are prefixes of others: "IsExp" here begins "IsExpe" of
        /// cCleIsBuilderExpert. Only an exact comparison, not a StartsWith test, keeps these two
        /// entries apart.
        /// </summary>
        public readonly   static    string     cCleIsExpired = "IsExp"
            ;
        
        public readonly   static    string     cCleDateInstall = "Install"
            ;
        
        public readonly   static    string     cCleLicence = "Licence"
            ;
        
        public readonly   static    string     cCleLicenceV4 = "LicenceV4"
            ;
        
        public readonly   static    string     cCleLicenceV5old = "LicenceV5old"
            ;
        
        /// <summary>
        /// Holds "Cle", the same text as cSectionCleUSB further down. The two fields cannot be told
        /// apart by value, only by where they are used.
        /// </summary>
        public readonly   static    string     cCleCleActivation = "Cle"
            ;
        
        /// <summary>
        /// Its text "DCle" differs from cCleDesactivation's "CleDesactivation", although both names
        /// speak of deactivation. Code must use the field that matches the entry it reads.
        /// </summary>
        public readonly   static    string     cCleCleDesactivation = "DCle"
            ;
        
        public readonly   static    string     cCleIsBuilderExpert = "IsExpe"
            ;
        
        public readonly   static    string     cCleIsInterne = "IsLicenceInterne"
            ;
        
        public readonly   static    string     cCleNoSerie = "NoS"
            ;
        
        public readonly   static    string     cCleEditeur = "Editeur"
            ;
        
        public readonly   static    string     cCleCodeSociete = "CosDoc"
            ;
        
        /// <summary>
        /// The cTCP… tokens are plain words compared as text. Many share a stem, such as the
        /// Acceptee and Refusee pairs, so telling an acceptance from a refusal needs the whole
        /// token, not a prefix.
        /// </summary>
        public readonly   static    string     cTCPConnexionEtablie = "ConnexionEtablie"
            ;
        
        /// <summary>
        /// "DemandeActivation" is a prefix of cTCPDemandeCleActivationServer's
        /// "DemandeActivationServer". A StartsWith check for this token would also accept the
        /// server request; an exact comparison separates them.
        /// </summary>
        public readonly   static    string     cTCPDemandeCleActivationMonoPoste = "DemandeActivation"
            ;
        
        public readonly   static    string     cTCPDemandeCleActivationServer = "DemandeActivationServer"
            ;
        
        public readonly   static    string     cTCPDemandeChangerGamme = "DemandeChangerGamme"
            ;
        
        public readonly   static    string     cTCPActivationAcceptee = "ActivationAcceptee"
            ;
        
        public readonly   static    string     cTCPActivationRefusee = "ActivationRefusee"
            ;
        
        public readonly   static    string     cTCPChangerGammeAccepte = "ChangerGammeAccepte"
            ;
        
        public readonly   static    string     cTCPChangerGammeRefuse = "ChangerGammeRefuse"
            ;
        
        /// <summary>
        /// "Erreur" is the start of cTCPErreurEcritureUserList's "ErreurEcritureUserList". An exact
        /// comparison is needed wherever the two must lead to different handling.
        /// </summary>
        public readonly   static    string     cTCPErreur = "Erreur"
            ;
        
        /// <summary>
        /// "ReactivationAcceptee" contains "activationAcceptee" with a lowercase a. A
        /// case-sensitive Contains check for cTCPActivationAcceptee therefore does not match it,
        /// while a case-insensitive one does.
        /// </summary>
        public readonly   static    string     cTCPReactivationAcceptee = "ReactivationAcceptee"
            ;
        
        public readonly   static    string     cTCPReactivationRefusee = "ReactivationRefusee"
            ;
        
        public readonly   static    string     cCleCodeTemporaire = "CodeTemporaire"
            ;
        
        public readonly   static    string     cCleCodeReactivation = "CodeReactivation"
            ;
        
        /// <summary>
        /// cCleProduit, cCleGamme and cCleVersion hold the same texts as cTCPProduit, cTCPGamme and
        /// cTCPVersion further down, so each of these pairs compares equal.
        /// </summary>
        public readonly   static    string     cCleProduit = "Produit"
            ;
        
        public readonly   static    string     cCleGamme = "Gamme"
            ;
        
        public readonly   static    string     cCleSortie = "Sortie"
            ;
        
        public readonly   static    string     cCleVersion = "Version"
            ;
        
        public readonly   static    string     cCleActivation = "CleActivation"
            ;
        
        public readonly   static    string     cCleUtilisateur = "Utilisateur"
            ;
        
        public readonly   static    string     cTCPDemandeReactivation = "DemandeReactivation"
            ;
        
        public readonly   static    string     cClePartenaire = "Partenaire"
            ;
        
        public readonly   static    string     cCleNomClient = "NomClient"
            ;
        
        public readonly   static    string     cCleIsReactivationCalvaNo = "IsReactivationCalvaNo"
            ;
        
        public readonly   static    string     cTCPErreurEcritureUserList = "ErreurEcritureUserList"
            ;
        
        /// <summary>
        /// A two-letter common word. Matching it with Contains rather than exact equality would
        /// also fire on any longer token that happens to include those letters.
        /// </summary>
        public readonly   static    string     cTCPOK = "OK"
            ;
        
        /// <summary>
        /// The stored text is one tier name above the identifier: Light holds "Standard", Standard
        /// holds "Pro" and Advanced holds "Entreprise". cRallaniaLight therefore holds the same text
        /// as cOccurenceStandard.
        /// </summary>
        public readonly   static    string     cRallaniaLight = "Standard"
            ;
        
        /// <summary>
        /// "Pro" here and cRallaniaAdvanced's "Entreprise" match none of the cOccurence… texts,
        /// unlike cRallaniaLight.
        /// </summary>
        public readonly   static    string     cRallaniaStandard = "Pro"
            ;
        
        public readonly   static    string     cRallaniaAdvanced = "Entreprise"
            ;
        
        /// <summary>
        /// The deactivation request and its two answers follow the same Demande/Acceptee/Refusee
        /// shape as the activation tokens above. None of the three texts equals an activation
        /// token.
        /// </summary>
        public readonly   static    string     cTCPDemandeDesactivation = "DemandeDesactivation"
            ;
        
        public readonly   static    string     cTCPDesactivationAcceptee = "DesactivationAcceptee"
            ;
        
        public readonly   static    string     cTCPDesactivationRefusee = "DesactivationRefusee"
            ;
        
        /// <summary>
        /// Unrelated to cCleCleDesactivation's "DCle": neither deactivation key text is a prefix of
        /// the other.
        /// </summary>
        public readonly   static    string     cCleDesactivation = "CleDesactivation"
            ;
        
        public readonly   static    string     cOccurenceExcel = "Excel"
            ;
        
        public readonly   static    string     cOccurenceOOo = "OpenOffice.org"
            ;
        
        /// <summary>
        /// "Light" shares no text with cRallaniaLight's "Standard". Despite their names,
        /// cOccurenceLight and cRallaniaLight never compare equal.
        /// </summary>
        public readonly   static    string     cOccurenceLight = "Light"
            ;
        
        /// <summary>
        /// Holds the same text as cRallaniaLight, "Standard", so a string comparison cannot tell the
        /// two apart.
        /// </summary>
        public readonly   static    string     cOccurenceStandard = "Standard"
            ;
        
        public readonly   static    string     cOccurenceAdvanced = "Advanced"
            ;
        
        /// <summary>
        /// The three automatic-update keys are short generic words. "Dossier" is also the text of
        /// cCleDossier, and "IsActive" differs from cCleIsActif's "IsActif" only in its ending.
        /// </summary>
        public readonly   static    string     cCleRegMajAutoIsActive = "IsActive"
            ;
        
        public readonly   static    string     cCleRegMajAutoDossier = "Dossier"
            ;
        
        public readonly   static    string     cCleRegMajAutoNomSetup = "NomSetup"
            ;
        
        /// <summary>
        /// The doubled backslashes are C# escapes for single ones. The text ends in a backslash, so
        /// appending an executable name such as "app.exe" yields that executable's subkey path
        /// without adding a separator.
        /// </summary>
        public readonly   static    string     cCleRegWindowsPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\"
            ;
        
        public readonly   static    string     cCleCheminDernierSetup = "CheminDernierSetup"
            ;
        
        /// <summary>
        /// Equal to cTailleCodeTemporaire (10), so a length check alone cannot tell a licence
        /// string from a temporary code.
        /// </summary>
        public readonly  static    System.Int32     cTailleLicence = 10
            ;
        
        /// <summary>
        /// 22 here against 20 for cTailleCleActivation_New. The two sizes differ by two, so a key's
        /// length can show which of the two forms it has.
        /// </summary>
        public readonly  static    System.Int32     cTailleCleActivation_Old = 22
            ;
        
        public readonly  static    System.Int32     cTailleCleActivation_New = 20
            ;
        
        public readonly  static    System.Int32     cTailleCodeTemporaire = 10
            ;
        
        /// <summary>
        /// The eleven cLettre… values are single lowercase letters, all different from one another.
        /// A one-character comparison therefore maps each letter back to exactly one field.
        /// </summary>
        public readonly   static    string     cLettreData = "d"
            ;
        
        public readonly   static    string     cLettreDatarun = "r"
            ;
        
        public readonly   static    string     cLettreBuilder = "b"
            ;
        
        public readonly   static    string     cLettreViewer = "v"
            ;
        
        public readonly   static    string     cLettreMessenger = "m"
            ;
        
        public readonly   static    string     cLettrePage = "g"
            ;
        
        public readonly   static    string     cLettrePassword = "p"
            ;
        
        public readonly   static    string     cLettreSDK = "k"
            ;
        
        public readonly   static    string     cLettreCenter = "c"
            ;
        
        public readonly   static    string     cLettreAccess = "a"
            ;
        
        public readonly   static    string     cLettreAccessNomme = "n"
            ;
        
        /// <summary>
        /// readonly fixes only the array reference. An assignment such as cMotsSQLInterditArray[0]
        /// = "x" still compiles and changes the entry for every reader. Both entries are lowercase
        /// with one space between words, so text compared against them has to be brought to that
        /// form first.
        /// </summary>
        public readonly  static string[] cMotsSQLInterditArray = new string[] {
        "drop database",
        "drop table"};
        
        /// <summary>
        /// 53 characters: 26 lowercase letters, 26 uppercase letters and the underscore, with no
        /// digits. "a_b" passes a per-character test against it, while "a1" fails. As a const it is
        /// inlined into callers at compile time.
        /// </summary>
        public const string cValidChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_";
        
        /// <summary>
        /// 116 entries; the last two, "&amp;" and ";", are symbols, not names. The order is not
        /// strictly ordinal: "CurrToDateTime" precedes "CurrToDate", and "ETL_TAG" precedes
        /// "ETLDate" although '_' sorts after 'D'. A binary search would need a sorted copy. Some
        /// names begin others, such as "Sqr" and "Sqrt", or "If" and "IfNullZero". A scanner that
        /// took the first array entry matching at a position would read "Sqrt" as "Sqr". Like the
        /// array above, its elements stay assignable despite readonly.
        /// </summary>
        public readonly  static string[] cFonctionArray = new string[] {
        "Abs",
        "And",
        "BoolToStr",
        "Capitalize",
        "CaseWhen",
        "Ceil",
        "Char",
        "Concat",
        "ConnexionName",
        "Copy",
        "Corres",
        "CurrToDateTime",
        "CurrToDate",
        "CurrToTime",
        "CurrToStr",
        "Date",
        "DateOf",
        "DateSAPToDate",
        "DateTimeToCurr",
        "DateTimeToFloat",
        "DateTimeToStr",
        "DateToDateSAP",
        "DateToStr",
        "DayOf",
        "DayOfTheWeek",
        "DayOfTheYear",
        "DaysInAMonth",
        "DaysInAYear",
        "DaysInMonth",
        "DaysInYear",
        "DaySpan",
        "Delete",
        "EncodeDate",
        "ETL_TAG",
        "ETLDate",
        "ETLDateOK",
        "Exp",
        "Extract",
        "False",
        "FloatToDateTime",
        "FloatToDate",
        "FloatToTime",
        "FloatToStr",
        "Floor",
        "HourOf",
        "HourSpan",
        "If",
        "IfNullZero",
        "Inc",
        "IncDay",
        "IncHour",
        "IncMinute",
        "IncMonth",
        "IncSecond",
        "IncWeek",
        "IncYear",
        "Insert",
        "IsNull",
        "LeftStr",
        "Length",
        "LowerCase",
        "Max",
        "Min",
        "MinuteOf",
        "MinuteOfTheDay",
        "MinuteSpan",
        "Mod",
        "ModelFullName",
        "ModelName",
        "MonthOf",
        "MonthSpan",
        "Not",
        "Now",
        "Null",
        "Or",
        "Pos",
        "PosEx",
        "Power",
        "PreviousRecord",
        "Quote",
        "Random",
        "ReEncodeDate",
        "RepeatLeft",
        "RepeatRight",
        "RightStr",
        "Round",
        "RoundTo",
        "SecondOf",
        "SecondOfTheHour",
        "SecondSpan",
        "Sign",
        "Sqr",
        "Sqrt",
        "StringReplace",
        "StrToBool",
        "StrToCurr",
        "StrToDate",
        "StrToDateTime",
        "StrToFloat",
        "StrToTime",
        "TimeOf",
        "TimeToStr",
        "Trim",
        "TrimLeft",
        "TrimRight",
        "True",
        "Trunc",
        "TruncTo",
        "UpperCase",
        "WeekOf",
        "WeekOfTheMonth",
        "WeekSpan",
        "YearOf",
        "YearSpan",
        "&",
        ";"};
        
        /// <summary>
        /// cSectionParametre, cSectionProjet, cSectionLangue and cSectionTraduction hold the same
        /// texts as cCleParametre, cCleProjet, cCleLangue and cCleTraduction. A section name and a
        /// key name can therefore compare equal.
        /// </summary>
        public readonly   static    string     cSectionReportFormat = "ReportFormat"
            ;
        
        public readonly   static    string     cSectionReportProp = "ReportProp"
            ;
        
        public readonly   static    string     cSectionParametre = "Parametre"
            ;
        
        public readonly   static    string     cSectionProjet = "Projet"
            ;
        
        public readonly   static    string     cSectionInstallation = "Installation"
            ;
        
        public readonly   static    string     cSectionConnexion = "Connexion"
            ;
        
        public readonly   static    string     cSectionDuplicat = "Duplicat"
            ;
        
        public readonly   static    string     cSectionMasqueAffichage = "MasqueAffichage"
            ;
        
        public readonly   static    string     cSectionSauvegarde = "Sauvegarde"
            ;
        
        public readonly   static    string     cSectionConfiguration = "Configuration"
            ;
        
        public readonly   static    string     cSectionLangue = "Langue"
            ;
        
        public readonly   static    string     cSectionTraduction = "Traduction"
            ;
        
        /// <summary>
        /// These three fields carry their own names as their text. cModeDiffusionModele and
        /// cModeDiffusionChamp share the stem "ModeDiffusion", so only the full text separates
        /// them.
        /// </summary>
        public readonly   static    string     cModeAffichageModele = "ModeAffichageModele"
            ;
        
        public readonly   static    string     cModeDiffusionModele = "ModeDiffusionModele"
            ;
        
        public readonly   static    string     cModeDiffusionChamp = "ModeDiffusionChamp"
            ;
        
        public readonly   static    string     cCleLogin = "Login"
            ;
        
        /// <summary>
        /// "MotPasse" differs from cCleMotDePasse's "MotDePasse" further down. The two fields are
        /// not interchangeable, although both names speak of a password.
        /// </summary>
        public readonly   static    string     cCleMotPasse = "MotPasse"
            ;
        
        public readonly   static    string     cCleTCPIP = "TCPIP"
            ;
        
        public readonly   static    string     cCleProjet = "Projet"
            ;
        
        /// <summary>
        /// The whole-tag rule from above applies here too: "{value}" is not a substring of
        /// "{value1}" or "{value2}", so the three can be replaced independently.
        /// </summary>
        public readonly   static    string     cMotCleField = "{field}"
            ;
        
        public readonly   static    string     cMotCleValue = "{value}"
            ;
        
        public readonly   static    string     cMotCleValue1 = "{value1}"
            ;
        
        public readonly   static    string     cMotCleValue2 = "{value2}"
            ;
        
        /// <summary>
        /// Ten characters, the same shape as a two-digit, two-digit, four-digit date with slash
        /// separators, so it fills the same width where no date is known.
        /// </summary>
        public readonly   static    string     cDernierChargementNonDefini = "??/??/????"
            ;
        
        public readonly   static    string     cSectionCleUSB = "Cle"
            ;
        
        public readonly   static    string     cCleDate = "Date"
            ;
        
        public readonly   static    string     cCleCode = "Code"
            ;
        
        public readonly   static    string     cCleLangue = "Langue"
            ;
        
        /// <summary>
        /// An integer, not a language name or code string. It is compared with numbers, not with
        /// text such as cCleLangue.
        /// </summary>
        public readonly  static    System.Int32     cDefautLangue = 1
            ;
        
        public readonly   static    string     cCleParamConf = "ParamConf"
            ;
        
        public readonly   static    string     cCleIsMajFeuille = "IsMajFeuille"
            ;
        
        public readonly   static    string     cCleIsSuppFeuilleObs = "IsSupprFeuillObs"
            ;
        
        public readonly   static    string     cCleNom = "Nom"
            ;
        
        public readonly   static    string     cCleTypeChamp = "TypeChamp"
            ;
        
        public readonly   static    string     cCleTaille = "Taille"
            ;
        
        public readonly   static    string     cCleDescriptionBDD = "DescriptionBDD"
            ;
        
        /// <summary>
        /// Digits, uppercase letters and the underscore only, with '0' placed after '9', so an
        /// index into this string is not a digit's value. Lowercase letters are absent: a
        /// case-sensitive check rejects "abc" unless the name is uppercased first.
        /// </summary>
        public readonly  static  string     cNomSQLCharAutorise = "1234567890ABCDEFGHIJQKLMNOPQRSTUVWXYZ_"
            ;
        
        /// <summary>
        /// Unlike cNomSQLCharAutorise, it has no digits or underscore. "1ABC" and "_ABC" fail the
        /// first-letter rule, while "A1_B" passes both checks.
        /// </summary>
        public readonly  static  string     cNomSQLPremiereLettreAutorisee = "ABCDEFGHIJQKLMNOPQRSTUVWXYZ"
            ;
        
        public readonly   static    string     cCleAgregation = "Agregation"
            ;
        
        public readonly   static    string     cCleDescription = "Description"
            ;
        
        public readonly   static    string     cCleFormule = "Formule"
            ;
        
        public readonly   static    string     cCleIsCalculBD = "IsCalculBD"
            ;
        
        /// <summary>
        /// The text is "Calcul", not "CalculType". The field name and the key text differ, so code
        /// must go through the field.
        /// </summary>
        public readonly   static    string     cCleCalculType = "Calcul"
            ;
        
        /// <summary>
        /// Its text "IsCalculTotalBD" equals that of cCleIsCalculTotalBD further down, so both
        /// fields name the same entry. Changing one text without the other would split it into two
        /// keys.
        /// </summary>
        public readonly   static    string     cCleIsCalulTotalBD = "IsCalculTotalBD"
            ;
        
        public readonly   static    string     cCleGroupeParent = "GroupeParent"
            ;
        
        public readonly   static    string     cCleIsGroupe = "IsGroupe"
            ;
        
        public readonly   static    string     cCleIsIndex = "IsIndex"
            ;
        
        public readonly   static    string     cCleNomIndex = "NomIndex"
            ;
        
        public readonly   static    string     cCleIsClePrimaire = "IsClePrimaire"
            ;
        
        public readonly   static    string     cCleIsVisible = "IsVisible"
            ;
        
        /// <summary>
        /// cCleTable's "mrTable" is a prefix of "mrTableSource", and cCleChamp's "mrChamp" is a
        /// prefix of "mrChampSource". Exact comparisons keep each pair apart.
        /// </summary>
        public readonly   static    string     cClemrTableSource = "mrTableSource"
            ;
        
        public readonly   static    string     cClemrChampSource = "mrChampSource"
            ;
        
        public readonly   static    string     cCleNomSQL = "NomSQL"
            ;
        
        public readonly   static    string     cCleNoOrdreTri = "NoOrdreTri"
            ;
        
        public readonly   static    string     cCleQualification = "Qualification"
            ;
        
        public readonly   static    string     cCleTri = "Tri"
            ;
        
        public readonly   static    string     cCleIsNomSQLPersonnalise = "IsNomSQLPersonnalise"
            ;
        
        public readonly   static    string     cCleTraduction = "Traduction"
            ;
        
        public readonly   static    string     cCleId = "Id"
            ;
        
        public readonly   static    string     cCleValeur = "Valeur"
            ;
        
        public readonly   static    string     cCleTriDansReport = "TriDansReport"
            ;
        
        public readonly  static    bool     cDefautIsGroupe = false
            ;
        
        public readonly  static    bool     cDefautIsIndex = false
            ;
        
        public readonly  static    bool     cDefautIsClePrimaire = false
            ;
        
        public readonly  static    bool     cDefautIsCalculBD = false
            ;
        
        /// <summary>
        /// Defaults are typed to their enums, here TCalculType, TTriType and TAgregationType, so
        /// the compiler checks that each default belongs to the right type.
        /// </summary>
        public readonly  static    TCalculType     cDefautCalculType = TCalculType.cAucun
            ;
        
        public readonly  static    bool     cDefautIsCalculTotalBD = false
            ;
        
        public readonly  static    TTriType     cDefautTri = TTriType.tAucun
            ;
        
        public readonly  static    TAgregationType     cDefautAgregation = TAgregationType.aAucune
            ;
        
        public readonly  static    bool     cDefautIsVisible = true
            ;
        
        public readonly  static    bool     cDefautIsNomSQLPersonnalise = false
            ;
        
        /// <summary>
        /// cDefautTailleMemo (1000) and cDefautNoOrdreTri (0) are the two integer defaults in this
        /// group; the rest are bools or enum members.
        /// </summary>
        public readonly  static    System.Int32     cDefautTailleMemo = 1000
            ;
        
        public readonly  static    TAgregationFormuleType     cDefautAgregationFormule = TAgregationFormuleType.afChamp
            ;
        
        public readonly  static    System.Int32     cDefautNoOrdreTri = 0
            ;
        
        public readonly   static    string     cCleNomTable = "NomTable"
            ;
        
        public readonly   static    string     cCleNomSource = "NomSource"
            ;
        
        public readonly   static    string     cCleIsChecked = "IsChecked"
            ;
        
        public readonly   static    string     cCleIsSymbole = "IsSymbole"
            ;
        
        public readonly   static    string     cCleChampSymbole = "ChampSymbole"
            ;
        
        public readonly   static    string     cCleSymbole = "Symbole"
            ;
        
        public readonly   static    string     cCleTexteFormule = "TexteFormule"
            ;
        
        public readonly   static    string     cCleAgregationFormule = "AgregationFormule"
            ;
        
        public readonly   static    string     cCleFonction = "Fonction"
            ;
        
        public readonly   static    string     cCleIndicTri = "IndicTri"
            ;
        
        public readonly   static    string     cCleIsFixerSurZone = "IsFixerSurZone"
            ;
        
        public readonly   static    string     cCleFixerSurZoneNom = "FixerSurZoneNom"
            ;
        
        /// <summary>
        /// Old and New forms name the same setting with different text:
        /// "IsAfficheElementSansValeur" has 26 characters and "IsAffEleSsValeur" has 16. They share
        /// no prefix beyond "IsAff", so a single lookup cannot find both.
        /// </summary>
        public readonly   static    string     cCleIsAfficheElementSansValeurOld = "IsAfficheElementSansValeur"
            ;
        
        public readonly   static    string     cCleIsAfficheElementSansValeurNew = "IsAffEleSsValeur"
            ;
        
        public readonly   static    string     cCleHasDrillUpDown = "HasDrillUpDown"
            ;
        
        public readonly   static    string     cCleHasZoneListing = "HasZoneListing"
            ;
        
        public readonly   static    string     cCleFixer = "Fixer"
            ;
        
        public readonly   static    string     cCleIsPodium = "IsPodium"
            ;
        
        /// <summary>
        /// The podium keys all start with "R" and are short: "RSens", "RType", "RIndic", "RValue"
        /// and "RIsAllValues". None equals another, and none is a prefix of another.
        /// </summary>
        public readonly   static    string     cClePodiumSens = "RSens"
            ;
        
        public readonly   static    string     cClePodiumType = "RType"
            ;
        
        public readonly   static    string     cClePodiumIndicateur = "RIndic"
            ;
        
        public readonly   static    string     cClePodiumValeur = "RValue"
            ;
        
        public readonly   static    string     cClePodiumIsAllValues = "RIsAllValues"
            ;
        
        public readonly   static    string     cCleFormatIn = "FormatIn"
            ;
        
        public readonly   static    string     cCleFormatOut = "FormatOut"
            ;
        
        public readonly   static    string     cClePodiumIsAutre = "IsAutre"
            ;
        
        public readonly   static    string     cClePodiumLibelleAutre = "LibAutre"
            ;
        
        public readonly   static    string     cCleSousTotal = "SousTotal"
            ;
        
        public readonly   static    string     cCleMasque = "Masque"
            ;
        
        public readonly   static    string     cCleCoeff = "Coeff"
            ;
        
        public readonly   static    string     cCleAffichage = "Affichage"
            ;
        
        /// <summary>
        /// The short New texts follow a pattern. IsRefL, IsRefC and IsRefI stand for Ligne, Colonne
        /// and Indicateur, with RefChampL, RefChampC and RefChampI for the fields. The Old texts
        /// use "IsReference" or "RefChamp" followed by the full word.
        /// </summary>
        public readonly   static    string     cClePourcentIsLigneOld = "IsReferenceLigne"
            ;
        
        public readonly   static    string     cClePourcentIsLigneNew = "IsRefL"
            ;
        
        public readonly   static    string     cClePourcentChampLigneOld = "RefChampLigne"
            ;
        
        public readonly   static    string     cClePourcentChampLigneNew = "RefChampL"
            ;
        
        public readonly   static    string     cClePourcentIsColonneOld = "IsReferenceColonne"
            ;
        
        public readonly   static    string     cClePourcentIsColonneNew = "IsRefC"
            ;
        
        public readonly   static    string     cClePourcentChampColonneOld = "RefChampColonne"
            ;
        
        public readonly   static    string     cClePourcentChampColonneNew = "RefChampC"
            ;
        
        public readonly   static    string     cClePourcentIsIndicateurOld = "IsReferenceIndicateur"
            ;
        
        public readonly   static    string     cClePourcentIsIndicateurNew = "IsRefI"
            ;
        
        public readonly   static    string     cClePourcentChampIndicateurOld = "RefChampIndicateur"
            ;
        
        public readonly   static    string     cClePourcentChampIndicateurNew = "RefChampI"
            ;
        
        /// <summary>
        /// Each operation key has an OldOld text and a NewOld text, such as "OperationIndicateur"
        /// and "OpIndic". As with the pairs above, the long and short forms share no full text, so
        /// each form needs its own lookup.
        /// </summary>
        public readonly   static    string     cCleOperationIndicateurOldOld = "OperationIndicateur"
            ;
        
        public readonly   static    string     cCleOperationIndicateurNewOld = "OpIndic"
            ;
        
        public readonly   static    string     cCleOperationIsLigneOldOld = "OperationIsReferenceLigne"
            ;
        
        public readonly   static    string     cCleOperationIsLigneNewOld = "OpIsRefL"
            ;
        
        public readonly   static    string     cCleOperationChampLigneOldOld = "OperationRefChampLigne"
            ;
        
        public readonly   static    string     cCleOperationChampLigneNewOld = "OpChampL"
            ;
        
        public readonly   static    string     cCleOperationIsColonneOldOld = "OperationIsReferenceColonne"
            ;
        
        public readonly   static    string     cCleOperationIsColonneNewOld = "OpIsRefC"
            ;
        
        public readonly   static    string     cCleOperationChampColonneOldOld = "OperationRefChampColonne"
            ;
        
        public readonly   static    string     cCleOperationChampColonneNewOld = "OpChampC"
            ;
        
        /// <summary>
        /// The cumul keys use "Chp" for the field and both "Ligne" and "Col": "CumulChpLigne",
        /// "CumulIsCol" and "CumulChpCol". The DifVar keys below repeat the same suffixes, so
        /// "DifVar" plus a cumul suffix rebuilds each one, for example "DifVarChpCol".
        /// </summary>
        public readonly   static    string     cCleCumul = "Cumul"
            ;
        
        public readonly   static    string     cCleCumulIsLigne = "CumulIsLigne"
            ;
        
        public readonly   static    string     cCleCumulChampLigne = "CumulChpLigne"
            ;
        
        public readonly   static    string     cCleCumulIsColonne = "CumulIsCol"
            ;
        
        public readonly   static    string     cCleCumulChampColonne = "CumulChpCol"
            ;
        
        public readonly   static    string     cCleDifferenceVariation = "DifVar"
            ;
        
        public readonly   static    string     cCleDifferenceVariationIsLigne = "DifVarIsLigne"
            ;
        
        public readonly   static    string     cCleDifferenceVariationChampLigne = "DifVarChpLigne"
            ;
        
        public readonly   static    string     cCleDifferenceVariationIsColonne = "DifVarIsCol"
            ;
        
        public readonly   static    string     cCleDifferenceVariationChampColonne = "DifVarChpCol"
            ;
        
        public readonly   static    string     cCleIsCacherElement1 = "IsCacherElement1"
            ;
        
        /// <summary>
        /// A1, A2 and A3 form three parallel sets with the same five suffixes: Operateur, Valeur1,
        /// Valeur2, Format and OOoStyleName. "A" + n + suffix rebuilds each text for n from 1 to 3;
        /// for example, n = 2 with "Format" gives "A2Format".
        /// </summary>
        public readonly   static    string     cCleA1Operateur = "A1Operateur"
            ;
        
        public readonly   static    string     cCleA1Valeur1 = "A1Valeur1"
            ;
        
        public readonly   static    string     cCleA1Valeur2 = "A1Valeur2"
            ;
        
        public readonly   static    string     cCleA1Format = "A1Format"
            ;
        
        public readonly   static    string     cCleA1OOoStyleName = "A1OOoStyleName"
            ;
        
        public readonly   static    string     cCleA2Operateur = "A2Operateur"
            ;
        
        public readonly   static    string     cCleA2Valeur1 = "A2Valeur1"
            ;
        
        public readonly   static    string     cCleA2Valeur2 = "A2Valeur2"
            ;
        
        public readonly   static    string     cCleA2Format = "A2Format"
            ;
        
        public readonly   static    string     cCleA2OOoStyleName = "A2OOoStyleName"
            ;
        
        public readonly   static    string     cCleA3Operateur = "A3Operateur"
            ;
        
        public readonly   static    string     cCleA3Valeur1 = "A3Valeur1"
            ;
        
        public readonly   static    string     cCleA3Valeur2 = "A3Valeur2"
            ;
        
        public readonly   static    string     cCleA3Format = "A3Format"
            ;
        
        public readonly   static    string     cCleA3OOoStyleName = "A3OOoStyleName"
            ;
        
        /// <summary>
        /// "Alerte2007" is a prefix of "Alerte2007D1", "Alerte2007D2" and "Alerte2007F", and it is
        /// also contained in cCleIsAlerte2007's "IsAlerte2007". Only exact comparison separates
        /// these five keys.
        /// </summary>
        public readonly   static    string     cCleIsAlerte2007 = "IsAlerte2007"
            ;
        
        public readonly   static    string     cCleAlerte2007 = "Alerte2007"
            ;
        
        public readonly   static    string     cCleAlerte2007_Detail1 = "Alerte2007D1"
            ;
        
        public readonly   static    string     cCleAlerte2007_Detail2 = "Alerte2007D2"
            ;
        
        public readonly   static    string     cCleAlerte2007_Format = "Alerte2007F"
            ;
        
        public readonly   static    string     cCleType = "Type"
            ;
        
        public readonly   static    string     cCleFormatCellule = "FormatCellule"
            ;
        
        public readonly   static    string     cCleIsFormatInclureTotal = "IsFormatTotal"
            ;
        
        public readonly   static    string     cClePositionSousTotal = "PositionSousTotal"
            ;
        
        /// <summary>
        /// Same text as cCleIsCalulTotalBD above; either field yields "IsCalculTotalBD".
        /// </summary>
        public readonly   static    string     cCleIsCalculTotalBD = "IsCalculTotalBD"
            ;
        
        public readonly   static    string     cCleIsCalculTableur = "IsCalculTableur"
            ;
        
        public readonly   static    string     cCleIsAfficherRupture = "IsAfficherRupture"
            ;
        
        public readonly   static    string     cCleIsInsererLigne = "IsInsererLigne"
            ;
        
        public readonly   static    string     cCleIsInsererSautPage = "IsInsererSautPage"
            ;
        
        public readonly   static    string     cCleValeurCalculeeList = "ValeurCalculeeList"
            ;
        
        public readonly   static    string     cCleIsLibelleDynamique = "IsLibelleDynamique"
            ;
        
        public readonly   static    string     cCleReport = "Report"
            ;
        
        /// <summary>
        /// ccCleIsVisible, cCleIsVisible and cClePageIsVisible all hold "IsVisible", so the three
        /// fields are interchangeable by value.
        /// </summary>
        public readonly   static    string     ccCleIsVisible = "IsVisible"
            ;
        
        public readonly   static    string     cCleIsAjouterSlicer = "IsAjouterSlicer"
            ;
        
        public readonly   static    string     cCleNomSlicer = "NomSlicer"
            ;
        
        public readonly   static    string     cCleIsAfficherAlerte1 = "IsAfficherAlerte1"
            ;
        
        public readonly   static    string     cCleIsAfficherAlerte2 = "IsAfficherAlerte2"
            ;
        
        public readonly   static    string     cCleIsAfficherAlerte3 = "IsAfficherAlerte3"
            ;
        
        public readonly   static    string     cCleIsAlerteInclureTotal = "InclureTotal"
            ;
        
        public readonly   static    string     cCleIsAlerte2007InclureTotal = "InclureTotal2007"
            ;
        
        public readonly   static    string     cCleFormatType = "FormatType"
            ;
        
        public readonly   static    string     cCleIsReduireCommentaire = "IsReduireFormat"
            ;
        
        public readonly   static    string     cCleHauteurChamp = "HauteurChamp"
            ;
        
        public readonly   static    string     cCleLargeurChamp = "LargeurChamp"
            ;
        
        public readonly   static    string     cCleIsDansLeGraphe = "IsDansLeGraphe"
            ;
        
        /// <summary>
        /// The podium defaults are strings, not numbers. "5", "100" and "80" must be parsed before
        /// any arithmetic or numeric comparison.
        /// </summary>
        public readonly  static    string     cDefautCountPodium = "5"
            ;
        
        public readonly  static    string     cDefautValeurPodium = "100"
            ;
        
        public readonly  static    string     cDefautPourcentagePodium = "80"
            ;
        
        public readonly  static    bool     cDefautIsFixerSurZone = false
            ;
        
        public readonly  static    bool     cDefautIsCalculTableur = false
            ;
        
        public readonly  static    bool     cDefautIsSymboleCalculTableur = false
            ;
        
        public readonly  static    bool     cDefautIsAfficherRupture = true
            ;
        
        public readonly  static    bool     cDefautIsCacherElement1 = false
            ;
        
        public readonly  static    bool     cDefautIsLibelleDynamique = true
            ;
        
        public readonly  static    bool     cDefautIsPodium = false
            ;
        
        public readonly  static    TPodiumType     cDefautPodiumType = TPodiumType.sCount
            ;
        
        public readonly  static    bool     cDefautPodiumIsAutre = false
            ;
        
        public readonly  static    bool     cDefautIsAlerte2007 = false
            ;
        
        public readonly  static    TAlerte2007Type     cDefautAlerte2007 = TAlerte2007Type.aSurbrillanceSup
            ;
        
        public readonly  static    bool     cDefautIsDrillUpDown = false
            ;
        
        public readonly  static    bool     cDefautHasZoneListing = false
            ;
        
        public readonly  static    bool     cDefautIsAjouterSlicer = false
            ;
        
        public readonly   static    string     cDefautNomSlicer = "mrSlicer"
            ;
        
        public readonly  static    bool     cDefautIsAfficherAlerte = false
            ;
        
        /// <summary>
        /// Two defaults for including totals differ: false here, and true for
        /// cDefautIsInclureTotalCompatibilite below. The code must pick the field that fits the
        /// case, not assume one shared value.
        /// </summary>
        public readonly  static    bool     cDefautIsInclureTotalNouveauChamp = false
            ;
        
        public readonly  static    bool     cDefautIsInclureTotalCompatibilite = true
            ;
        
        public readonly  static    bool     cDefautIsFormatInclureTotal = false
            ;
        
        /// <summary>
        /// Typed Elrevia.Vcl.TColor, so it can be assigned directly to colour settings of that
        /// type. It is black, while the page, graph background and target colour defaults further
        /// down are white.
        /// </summary>
        public readonly  static    Elrevia.Vcl.TColor     cDefautCouleurSeuil = Elrevia.Vcl.TColor.clBlack
            ;
        
        public readonly  static    System.Int32     cDefautHauteurChamp = 0
            ;
        
        public readonly  static    System.Int32     cDefautLargeurChamp = 0
            ;
        
        public readonly  static    bool     cDefautIsDansLeGraphe = true
            ;
        
        /// <summary>
        /// A string "1" rather than a number, like the podium defaults. It must be parsed before
        /// arithmetic.
        /// </summary>
        public readonly  static    string     cDefautCoeff = "1"
            ;
        
        public readonly  static    bool     cDefautIsSymbole = false
            ;
        
        public readonly  static    bool     cDefautIsChecked = true
            ;
        
        /// <summary>
        /// The cMasque… values are spreadsheet number-format codes. "General" leaves a value in its
        /// default display.
        /// </summary>
        public readonly  static    string     cMasqueStandard = "General"
            ;
        
        /// <summary>
        /// "@" marks the cell content as text, so "00123" stays as typed instead of becoming 123.
        /// </summary>
        public readonly  static    string     cMasqueTexte = "@"
            ;
        
        /// <summary>
        /// With "#,##0", 1234567.8 displays as "1,234,568": digits are grouped in threes by commas
        /// and rounded to a whole number.
        /// </summary>
        public readonly  static    string     cMasqueNumerique = "#,##0"
            ;
        
        /// <summary>
        /// Two fixed decimals: 1234.5 displays as "1,234.50".
        /// </summary>
        public readonly  static    string     cMasqueNumeriqueDecimal = "#,##0.00"
            ;
        
        /// <summary>
        /// The decimal mask followed by " $": 1234.5 displays as "1,234.50 $".
        /// </summary>
        public readonly  static    string     cMasqueMonetaire = "#,##0.00 $"
            ;
        
        /// <summary>
        /// The percent sign scales the value by 100: 0.256 displays as "26%" with no decimals, and
        /// 1 as "100%".
        /// </summary>
        public readonly  static    string     cMasquePourcentage = "0%"
            ;
        
        /// <summary>
        /// Two decimals after scaling: 0.12345 displays as "12.35%".
        /// </summary>
        public readonly  static    string     cMasquePourcentageDecimal = "0.00%"
            ;
        
        /// <summary>
        /// Month before day. m, d and h are not padded, yyyy gives four digits, and mm after h
        /// gives two-digit minutes.
        /// </summary>
        public readonly  static    string     cMasqueDateHeure = "m/d/yyyy h:mm"
            ;
        
        public readonly  static    string     cMasqueDateCourte = "m/d/yyyy"
            ;
        
        /// <summary>
        /// "mmmm" spells the month name in full, and "d" is the unpadded day.
        /// </summary>
        public readonly  static    string     cMasqueDateLongue = "d mmmm yyyy"
            ;
        
        /// <summary>
        /// h:mm shows unpadded hours and two-digit minutes; cMasqueHeureLongue adds ":ss" for
        /// two-digit seconds.
        /// </summary>
        public readonly  static    string     cMasqueHeureCourte = "h:mm"
            ;
        
        public readonly  static    string     cMasqueHeureLongue = "h:mm:ss"
            ;
        
        public readonly   static    string     cCleNature = "Nature"
            ;
        
        public readonly   static    string     cCleHorz = "Horz"
            ;
        
        public readonly   static    string     cCleVert = "Vert"
            ;
        
        public readonly   static    string     cCleOrientation = "Orientation"
            ;
        
        public readonly   static    string     cCleDegre = "Degre"
            ;
        
        /// <summary>
        /// Another Old/New pair. "RenvoiL" is a prefix of "RenvoiLigneAuto", so a prefix test would
        /// match both forms.
        /// </summary>
        public readonly   static    string     cCleRenvoiLigneAutoOld = "RenvoiLigneAuto"
            ;
        
        public readonly   static    string     cCleRenvoiLigneAutoNew = "RenvoiL"
            ;
        
        /// <summary>
        /// The font keys start with "P". Some then take an English property name, so "P" + "Bold"
        /// rebuilds cClePoliceBold's text, while cClePoliceNom, cClePoliceTaille and
        /// cClePoliceCouleur use French words.
        /// </summary>
        public readonly   static    string     cClePoliceNom = "PNom"
            ;
        
        public readonly   static    string     cClePoliceTaille = "PTaille"
            ;
        
        public readonly   static    string     cClePoliceBold = "PBold"
            ;
        
        public readonly   static    string     cClePoliceItalic = "PItalic"
            ;
        
        public readonly   static    string     cClePoliceUnderline = "PUnderline"
            ;
        
        public readonly   static    string     cClePoliceStrikeOut = "PStrikeOut"
            ;
        
        public readonly   static    string     cClePoliceCouleur = "PCouleur"
            ;
        
        public readonly   static    string     cCleFond = "Fond"
            ;
        
        public readonly   static    string     cCleCouleurBordure = "ColorBord"
            ;
        
        public readonly   static    string     cCleIsBordureActive = "IsBordureActive"
            ;
        
        /// <summary>
        /// Border Old/New pairs shorten "Bordure" to "Bord" plus an initial: H, B, G and D for the
        /// four sides, and IV and IH for the inner ones. Unlike RenvoiL, "BordH" is not a prefix of
        /// "BordureHaut".
        /// </summary>
        public readonly   static    string     cCleBordureHautOld = "BordureHaut"
            ;
        
        public readonly   static    string     cCleBordureHautNew = "BordH"
            ;
        
        public readonly   static    string     cCleBordureBasOld = "BordureBas"
            ;
        
        public readonly   static    string     cCleBordureBasNew = "BordB"
            ;
        
        public readonly   static    string     cCleBordureGaucheOld = "BordureGauche"
            ;
        
        public readonly   static    string     cCleBordureGaucheNew = "BordG"
            ;
        
        public readonly   static    string     cCleBordureDroiteOld = "BordureDroite"
            ;
        
        public readonly   static    string     cCleBordureDroiteNew = "BordD"
            ;
        
        public readonly   static    string     cCleBordureInterneVertOld = "BordureInterneVert"
            ;
        
        public readonly   static    string     cCleBordureInterneVertNew = "BordIV"
            ;
        
        public readonly   static    string     cCleBordureInterneHorzOld = "BordureInterneHorz"
            ;
        
        public readonly   static    string     cCleBordureInterneHorzNew = "BordIH"
            ;
        
        public readonly   static    string     cCleIsAfficherZero = "IsAfficherZero"
            ;
        
        public readonly  static    bool     cDefautIsBordureActive = false
            ;
        
        /// <summary>
        /// The default border is the epbAucune member of TEpaisseurBordureType, while
        /// cDefautIsBordureActive above is false. The two defaults are separate fields, and neither
        /// is derived from the other.
        /// </summary>
        public readonly  static    TEpaisseurBordureType     cDefautBordure = TEpaisseurBordureType.epbAucune
            ;
        
        public readonly   static    string     cCleAssistantTransfo = "AssistantTransfo"
            ;
        
        public readonly   static    string     cCleSiAlorsList = "SiAlorsList"
            ;
        
        public readonly   static    string     cCLeSi = "Si"
            ;
        
        public readonly   static    string     cCleAlors = "Alors"
            ;
        
        public readonly   static    string     cCleSinon = "Sinon"
            ;
        
        public readonly   static    string     cCleCoucheDBExpress = "CoucheDBExpress"
            ;
        
        public readonly   static    string     cClePilote = "Pilote"
            ;
        
        public readonly   static    string     cCleParametre = "Parametre"
            ;
        
        public readonly   static    string     cClePassword = "Password"
            ;
        
        public readonly   static    string     cCleIsGererErreurSource = "IsGererErreurSource"
            ;
        
        public readonly   static    string     cCleIsOpenDansThread = "IsOpenDansThread"
            ;
        
        public readonly   static    string     cCleIsAliasChamp = "IsAliasChamp"
            ;
        
        public readonly   static    string     cCleIsOracleToutRecuperer = "IsOracleToutRecuperer"
            ;
        
        public readonly   static    string     cCleIsOracleGererTailleDW = "IsOracleGererTailleDW"
            ;
        
        public readonly   static    string     cCleIsIB = "IsIB"
            ;
        
        public readonly   static    string     cCleIsAutoCommit = "IsAutoCommit"
            ;
        
        public readonly   static    string     cCleIsVentePartner = "IsVentePartner"
            ;
        
        public readonly   static    string     cCleIsListeTableRefreshAuto = "IsRefreshAuto"
            ;
        
        public readonly   static    string     cCleIsUniDAC = "IsUniDAC"
            ;
        
        public readonly   static    string     cCleIsUniverse = "IsUniverse"
            ;
        
        public readonly   static    string     cCleSyntaxeSQL = "SyntaxeSQL"
            ;
        
        /// <summary>
        /// Delimiter keys come in G and D pairs for text, dates, numbers, booleans, tables and
        /// fields. Each pair differs only in its last letter, so "Delim" + kind + "G" or "D"
        /// rebuilds them, for example "DelimNumD".
        /// </summary>
        public readonly   static    string     cCleDelimTexteG = "DelimTexteG"
            ;
        
        public readonly   static    string     cCleDelimTexteD = "DelimTexteD"
            ;
        
        public readonly   static    string     cCleDelimDateG = "DelimDateG"
            ;
        
        public readonly   static    string     cCleDelimDateD = "DelimDateD"
            ;
        
        public readonly   static    string     cCleSeparateurDate = "SeparateurDate"
            ;
        
        public readonly   static    string     cCleFormatDate = "cCleormatDate"
            ;
        
        public readonly   static    string     cCleDelimNumG = "DelimNumG"
            ;
        
        public readonly   static    string     cCleDelimNumD = "DelimNumD"
            ;
        
        public readonly   static    string     cCleDelimBoolG = "DelimBoolG"
            ;
        
        public readonly   static    string     cCleDelimBoolD = "DelimBoolD"
            ;
        
        public readonly   static    string     cCleDelimTableG = "DelimTableG"
            ;
        
        public readonly   static    string     cCleDelimTableD = "DelimTableD"
            ;
        
        public readonly   static    string     cCleDelimChampG = "DelimChampG"
            ;
        
        public readonly   static    string     cCleDelimChampD = "DelimChampD"
            ;
        
        /// <summary>
        /// JointureG and JointureD follow the same G/D ending. cCleJointureTotale shares only the
        /// "Jointure" stem, which is a prefix of all three texts.
        /// </summary>
        public readonly   static    string     cCleJointureG = "JointureG"
            ;
        
        public readonly   static    string     cCleJointureD = "JointureD"
            ;
        
        public readonly   static    string     cCleJointureTotale = "JointureTotale"
            ;
        
        public readonly   static    string     cCleParametreDropTable = "ParametreDropTable"
            ;
        
        public readonly   static    string     cCleParametreCreateTable = "ParametreCreateTable"
            ;
        
        public readonly   static    string     cCleParametreBiblioAS400 = "ParametreBiblioAS400"
            ;
        
        public readonly   static    string     cCleVariableList = "VariableList"
            ;
        
        public readonly   static    string     cCleNomTableList = "NomTableList"
            ;
        
        public readonly   static    string     cCleDossierDWList = "DossierDWList"
            ;
        
        public readonly   static    string     cCleDossierDW = "DossierDW"
            ;
        
        public readonly   static    string     cConnexionUniverse = "http://help.example/?rech=universe"
            ;
        
        /// <summary>
        /// Of the eleven connection defaults from here to cDefautIsUniverse, six are true. The five
        /// false ones are cDefautIsComposantIB, cDefautIsAutoCommit, cDefautIsVentePartner,
        /// cDefautIsUniDAC and cDefautIsUniverse.
        /// </summary>
        public readonly  static    bool     cDefautIsGererErreurSource = true
            ;
        
        public readonly  static    bool     cDefautIsOpenDansThread = true
            ;
        
        public readonly  static    bool     cDefautIsAliasChamp = true
            ;
        
        public readonly  static    bool     cDefautIsOracleToutRecuperer = true
            ;
        
        public readonly  static    bool     cDefautIsOracleGererTailleDW = true
            ;
        
        public readonly  static    bool     cDefautIsComposantIB = false
            ;
        
        public readonly  static    bool     cDefautIsAutoCommit = false
            ;
        
        public readonly  static    bool     cDefautIsVentePartner = false
            ;
        
        public readonly  static    bool     cDefautIsListeTableRefreshAuto = true
            ;
        
        public readonly  static    bool     cDefautIsUniDAC = false
            ;
        
        public readonly  static    bool     cDefautIsUniverse = false
            ;
        
        /// <summary>
        /// Same text as cTCPModele further down. "TmrModele" is also a prefix of the texts of
        /// cTCPModeleDW, cTCPModeleConso, cTCPModeleExcel and cTCPModeleTexte.
        /// </summary>
        public readonly   static    string     cCleTmrModele = "TmrModele"
            ;
        
        public readonly   static    string     cCleIsActif = "IsActif"
            ;
        
        public readonly   static    string     cCleIsNot = "IsNot"
            ;
        
        public readonly  static    bool     cDefautIsActif = true
            ;
        
        public readonly  static    bool     cDefautIsNot = false
            ;
        
        public readonly   static    string     cCleOperateurLogique = "OperateurLogique"
            ;
        
        public readonly   static    string     cCleTable = "mrTable"
            ;
        
        public readonly   static    string     cCleChamp = "mrChamp"
            ;
        
        /// <summary>
        /// "Valeur1" begins with cCleValeur's "Valeur" and is itself the start of "Valeur1Bis" and
        /// "Valeur1ParDefaut". Only exact matching separates these entries.
        /// </summary>
        public readonly   static    string     cCleValeur1 = "Valeur1"
            ;
        
        public readonly   static    string     cCleValeur1Bis = "Valeur1Bis"
            ;
        
        public readonly   static    string     cCleValeur2 = "Valeur2"
            ;
        
        public readonly   static    string     cCleValeur2Bis = "Valeur2Bis"
            ;
        
        public readonly   static    string     cCleOperateur = "Operateur"
            ;
        
        public readonly   static    string     cCleChampDest1 = "mrChampDest1"
            ;
        
        public readonly   static    string     cCleChampDest2 = "mrChampDest2"
            ;
        
        public readonly   static    string     cCleIsTenirComptePrecedent = "IsTenirComptePrecedent"
            ;
        
        public readonly   static    string     cCleIsTexteAutomatique = "IsTexteAutomatique"
            ;
        
        public readonly   static    string     cCleIsToujoursAppliqued = "IsToujoursAppliqued"
            ;
        
        public readonly   static    string     cCleIsDefinirNombreMaxValeur = "IsDefinirNombreMaxValeur"
            ;
        
        public readonly   static    string     cCleNombreMaxValeur = "NombreMaxValeur"
            ;
        
        public readonly   static    string     cCleIsAvecEmpty = "IsAvecEmpty"
            ;
        
        public readonly  static    TAgregationType     cDefautFiltreAgregation = TAgregationType.aAucune
            ;
        
        public readonly  static    bool     cDefautIsTexteAutomatique = true
            ;
        
        public readonly  static    bool     cDefautIsToujoursAppliqued = true
            ;
        
        public readonly  static    bool     cDefautIsDefinirNombreMaxValeur = false
            ;
        
        /// <summary>
        /// Starts at 1 while cDefautIsDefinirNombreMaxValeur above is false, so the count has a
        /// value but the option that would use it starts off.
        /// </summary>
        public readonly  static    System.Int32     cDefautNombreMaxValeur = 1
            ;
        
        public readonly   static    string     cCleChoixType = "ChoixType"
            ;
        
        /// <summary>
        /// The first prompt key is "Invite" with no digit, while the second is "Invite2". Building
        /// the text as "Invite" + n gives "Invite1" for n = 1 and misses this entry.
        /// </summary>
        public readonly   static    string     cCleInvite1 = "Invite"
            ;
        
        public readonly   static    string     cCleInvite2 = "Invite2"
            ;
        
        public readonly   static    string     cCleIsAll = "IsAll"
            ;
        
        public readonly   static    string     cCleIsNouvelle = "IsNouvelle"
            ;
        
        public readonly   static    string     cCleLibelle = "Libelle"
            ;
        
        public readonly   static    string     cCleListe1 = "Liste1"
            ;
        
        public readonly   static    string     cCleListe2 = "Liste2"
            ;
        
        public readonly   static    string     cCleValeur1ParDefaut = "Valeur1ParDefaut"
            ;
        
        public readonly   static    string     cCleValeur2ParDefaut = "Valeur2ParDefaut"
            ;
        
        public readonly   static    string     cCleZone1 = "Zone1"
            ;
        
        public readonly   static    string     cCleZone2 = "Zone2"
            ;
        
        public readonly   static    string     cCleFiltreIsAfficher = "IsAfficherFiltre"
            ;
        
        public readonly  static    bool     cDefautFiltreIsAfficher = false
            ;
        
        public readonly   static    string     cClemrModele = "mrModele"
            ;
        
        public readonly   static    string     cCleCouleur = "Couleur"
            ;
        
        public readonly   static    string     cClemrChamp1 = "mrChamp1"
            ;
        
        public readonly   static    string     cClemrChamp2 = "mrChamp2"
            ;
        
        public readonly   static    string     cClemrOperateur = "mrOperateur"
            ;
        
        public readonly   static    string     cClemrTable1 = "mrTable1"
            ;
        
        public readonly   static    string     cClemrTable2 = "mrTable2"
            ;
        
        public readonly   static    string     cClemrTypeJointure = "mrTypeJointure"
            ;
        
        public readonly   static    string     cCleTexte = "Texte"
            ;
        
        public readonly   static    string     cCleTexteRecherche = "TexteRecherche"
            ;
        
        public readonly   static    string     cCleIsTexteEnDur = "IsTexteEnDur"
            ;
        
        public readonly  static    bool     cDefautIsTexteEnDur = false
            ;
        
        /// <summary>
        /// Includes the leading dot, the same form that Path.GetExtension returns, so the two can
        /// be compared directly. cExtensionDiffusion and cExtensionReporting follow the same form.
        /// </summary>
        public readonly   static    string     cExtensionModele = ".mdl"
            ;
        
        public readonly   static    string     cCleCheminDestination = "CheminDestination"
            ;
        
        public readonly   static    string     cCleDateDernierETL = "DateDernierETL"
            ;
        
        public readonly   static    string     cCleDateDernierETLOK = "DateDernierETLOK"
            ;
        
        public readonly   static    string     cCleDateMAJ = "DateMAJ"
            ;
        
        public readonly   static    string     cCleDestinationType = "DestinationType"
            ;
        
        public readonly   static    string     cCleFrequenceMAJ = "FrequenceMAJ"
            ;
        
        public readonly   static    string     cCleHauteurOnglet = "HauteurOnglet"
            ;
        
        public readonly   static    string     cCleIsChargement = "IsChargement"
            ;
        
        public readonly   static    string     cCleIsTexteSQLAuto = "IsTexteSQLAutomatique"
            ;
        
        public readonly   static    string     cCleIsDistinct = "IsDistinct"
            ;
        
        public readonly   static    string     cCleIsInclureSourceETL = "IsInclureSourceETL"
            ;
        
        public readonly   static    string     cCleLargeurmrChampBI = "LargeurmrChampBI"
            ;
        
        public readonly   static    string     cCleModeInsertion = "ModeInsertion"
            ;
        
        public readonly   static    string     cClePositionScrollHorizontal = "PosHorzScroll"
            ;
        
        public readonly   static    string     cClePositionScrollVertical = "PosVertScroll"
            ;
        
        public readonly   static    string     cCleTexteSQL = "TexteSQL"
            ;
        
        public readonly   static    string     cCleTimeOut = "TimeOut"
            ;
        
        /// <summary>
        /// "TimeOut", the text of cCleTimeOut, is the tail of "IsTimeOut". A Contains or EndsWith
        /// check for the timeout key would also match this flag.
        /// </summary>
        public readonly   static    string     cCleIsGererTimeOut = "IsTimeOut"
            ;
        
        public readonly   static    string     cCleChampBIList = "TmrChampBIList"
            ;
        
        public readonly   static    string     cCleTmrFiltreList = "TmrFiltreList"
            ;
        
        public readonly   static    string     cCleJointureList = "TmrJointureList"
            ;
        
        public readonly   static    string     cCleTableList = "TmrTableList"
            ;
        
        public readonly   static    string     cCleVisuelJointureList = "TmrVisuelJointureList"
            ;
        
        public readonly   static    string     cCleLienVirtuelList = "TmrLienVirtuelList"
            ;
        
        public readonly   static    string     cCleVisuelTableList = "TmrVisuelTableList"
            ;
        
        public readonly   static    string     cCleRequeteList = "TmrRequeteList"
            ;
        
        public readonly   static    string     cCleZoom = "Zoom"
            ;
        
        public readonly   static    string     cCleIsNommageAuto = "IsNommageAuto"
            ;
        
        public readonly   static    string     cCleIsCSVAvecLibelle = "IsCSVAvecLibelle"
            ;
        
        public readonly   static    string     cCleIsCompterLigne = "IsCompterLigne"
            ;
        
        public readonly   static    string     cCleIsFermerConnexion = "IsFermerConnexion"
            ;
        
        public readonly  static    System.Int32     cTailleMaxSQLServer = 8000
            ;
        
        public readonly   static    string     cCleIsClePrimaireModified = "IsClePrimaireModified"
            ;
        
        public readonly   static    string     cCleIsConserverIndex = "IsConserverIndex"
            ;
        
        public readonly   static    string     cCleChampDeleteInsert = "ChampDeleteInsert"
            ;
        
        public readonly   static    string     cCleOperateurDeleteInsert = "OperateurDeleteInsert"
            ;
        
        public readonly   static    string     cCleValeurDeleteInsert = "ValeurDeleteInsert"
            ;
        
        public readonly   static    string     cCleValeurDeleteInsertBis = "ValeurDeleteInsertBis"
            ;
        
        public readonly   static    string     cCleValeurDeleteInsert2 = "ValeurDeleteInsert2"
            ;
        
        public readonly   static    string     cCleValeurDeleteInsert2Bis = "ValeurDeleteInsert2Bis"
            ;
        
        public readonly   static    string     cCleIsTexteAutomatiqueDeleteInsert = "IsTexteAutoDeleteInsert"
            ;
        
        public readonly   static    string     cCleTexteDeleteInsert = "TexteDeleteInsert"
            ;
        
        public readonly   static    string     cCleModeleIsDisponible = "ModeleIsDisponible"
            ;
        
        public readonly   static    string     cCleProprietaire = "Proprietaire"
            ;
        
        /// <summary>
        /// Not readonly: any code may assign a new default here, and every later reader sees it. C#
        /// runs static field initialisers in textual order before the static constructor body, so
        /// this value is set before cVersion is built. The literal equals cUneMinute's in decimal,
        /// but it is a double cast to TDateTime, not first rounded to float.
        /// </summary>
        public static    Elrevia.Delphi.TDateTime    cDefautTimeOut = (Elrevia.Delphi.TDateTime)0.000694444;
        
        public readonly  static    bool     cDefautIsGererTimeOut = true
            ;
        
        public readonly  static    bool     cDefautIsTexteSQLAuto = true
            ;
        
        public readonly  static    bool     cDefautModeleIsDistinct = false
            ;
        
        public readonly  static    bool     cDefautIsChargement = true
            ;
        
        public readonly  static    TModeInsertionType     cDefautModeInsertion = TModeInsertionType.iSuppInsertion
            ;
        
        public readonly  static    bool     cDefautIsNommageAuto = true
            ;
        
        public readonly  static    System.Int32     cDefautZoom = 8
            ;
        
        public readonly  static    TFrequenceMAJType     cDefautFrequenceMAJ = TFrequenceMAJType.fAucune
            ;
        
        public readonly  static    System.Int32     cDefautPositionScrollHorizontal = 0
            ;
        
        public readonly  static    System.Int32     cDefautPositionScrollVertical = 0
            ;
        
        public readonly  static    bool     cDefautIsInclureSourceETL = false
            ;
        
        public readonly  static    TModeleDestinationType     cDefautDestinationType = TModeleDestinationType.iDW
            ;
        
        public readonly  static    bool     cDefautIsCSVAvecLibelle = false
            ;
        
        public readonly  static    bool     cDefautIsCompterLigne = false
            ;
        
        public readonly  static    bool     cDefautIsFermerConnexion = false
            ;
        
        public readonly  static    bool     cDefautIsClePrimaireModified = false
            ;
        
        public readonly  static    bool     cDefautIsConserverIndex = false
            ;
        
        public readonly  static    TFiltreOperateurType     cDefautOperateurDeleteInsert = TFiltreOperateurType.opEgal
            ;
        
        public readonly  static    bool     cDefautIsTexteAutomatiqueDeleteInsert = true
            ;
        
        public readonly  static    bool     cDefautModeleIsDisponible = false
            ;
        
        /// <summary>
        /// Both owner defaults hold "Admin", the same text as cAdmin, but as separate fields.
        /// Changing cAdmin's text would leave these two unchanged.
        /// </summary>
        public readonly  static    string     cDefautModeleProprietaire = "Admin"
            ;
        
        public readonly  static    bool     cDefautConnexionIsVisible = false
            ;
        
        public readonly  static    string     cDefautConnexionProprietaire = "Admin"
            ;
        
        public readonly  static    bool     cDefautIsCharged = false
            ;
        
        public readonly  static    bool     cDefautIsOverrideCharger = false
            ;
        
        public readonly   static    string     cCleDossier = "Dossier"
            ;
        
        public readonly   static    string     cCleModele = "Modele"
            ;
        
        public readonly   static    string     cCleChampInterditList = "ChampInterditList"
            ;
        
        public readonly   static    string     cCleCheminFichier = "CheminFichier"
            ;
        
        public readonly   static    string     cClePremLigneImport = "PremLigneImport"
            ;
        
        public readonly   static    string     cCleLigneLibelle = "LigneLibelle"
            ;
        
        public readonly   static    string     cCleIsMajAuto = "IsMajAuto"
            ;
        
        public readonly   static    string     cCleIsChoixFeuilleNumero = "IsChoixFeuilleNumero"
            ;
        
        public readonly   static    string     cCleNumFeuille = "NumFeuille"
            ;
        
        public readonly   static    string     cCleNomFeuille = "NomFeuille"
            ;
        
        public readonly  static    bool     cDefautIsChoixFeuilleNumero = true
            ;
        
        public readonly   static    string     cCleSeparateur = "Separateur"
            ;
        
        public readonly   static    string     cCleAlias = "Alias"
            ;
        
        public readonly   static    string     cCleTmrChampList = "TmrChampList"
            ;
        
        public readonly  static    System.Int32     cConstNbMaxItemHauteurInit = 10
            ;
        
        public readonly   static    string     cValeurParDefaut = "ValeurParDefaut"
            ;
        
        public readonly   static    string     cCleMotDePasse = "MotDePasse"
            ;
        
        public readonly   static    string     cCleHistoriqueMotDePasse = "Historique"
            ;
        
        public readonly   static    string     cCleDateGeneration = "Generation"
            ;
        
        public readonly   static    string     cCleUtilisateurParent = "UtilisateurParent"
            ;
        
        public readonly   static    string     cCleTmrModeleAutoriseList = "TmrModeleAutoriseList"
            ;
        
        public readonly   static    string     cCleEmail = "Mail"
            ;
        
        public readonly   static    string     cCleIsData = "IsData"
            ;
        
        public readonly   static    string     cCleIsBuilder = "IsBuilder"
            ;
        
        public readonly   static    string     cCleIsViewer = "IsViewer"
            ;
        
        public readonly   static    string     cCleIsMessenger = "IsMessenger"
            ;
        
        public readonly   static    string     cCleIsPage = "IsPage"
            ;
        
        public readonly   static    string     cCleIsCenter = "IsCenter"
            ;
        
        public readonly   static    string     cCleIsGestionModele = "IsGestionModele"
            ;
        
        public readonly   static    string     cCleIsGestionUtilisateur = "IsGestionUtilisateur"
            ;
        
        public readonly   static    string     cCleIsGestionPassword = "IsGestionPassword"
            ;
        
        public readonly   static    string     cCleTmrFiltreHaving = "TmrFiltreHaving"
            ;
        
        /// <summary>
        /// The three lock-out keys are the short texts "T1", "T2" and "T3"; their meaning shows
        /// only in these field names. Renaming a field leaves its text alone, while changing the
        /// text gives a different key.
        /// </summary>
        public readonly   static    string     cCleTentative = "T1"
            ;
        
        public readonly   static    string     cCleIsBloque = "T2"
            ;
        
        public readonly   static    string     cCleDateBlocageFini = "T3"
            ;
        
        public readonly   static    string     cCleLangueParDefaut = "LangueParDefaut"
            ;
        
        /// <summary>
        /// cDefautModeleProprietaire and cDefautConnexionProprietaire also hold "Admin", so
        /// comparing an owner against cAdmin matches those defaults too.
        /// </summary>
        public readonly   static    string     cAdmin = "Admin"
            ;
        
        /// <summary>
        /// 40 exceeds the 31 of cTailleNomFeuilleMax and the 30 of cTailleNomZoneMax. A name that
        /// fits this limit may still be too long for those.
        /// </summary>
        public readonly  static    System.Int32     cTailleNomMax = 40
            ;
        
        public readonly  static    bool     cDefautIsFromActiveDirectory = false
            ;
        
        public readonly  static    bool     cDefautIsData = false
            ;
        
        /// <summary>
        /// Of these default rights, cDefautIsBuilder, cDefautIsViewer, cDefautIsMessenger and
        /// cDefautIsCenter start true. cDefautIsData, cDefautIsPage and the three management
        /// defaults start false.
        /// </summary>
        public readonly  static    bool     cDefautIsBuilder = true
            ;
        
        public readonly  static    bool     cDefautIsViewer = true
            ;
        
        public readonly  static    bool     cDefautIsMessenger = true
            ;
        
        public readonly  static    bool     cDefautIsCenter = true
            ;
        
        public readonly  static    bool     cDefautIsPage = false
            ;
        
        public readonly  static    bool     cDefautIsGestionModele = false
            ;
        
        public readonly  static    bool     cDefautIsGestionUtilisateur = false
            ;
        
        public readonly  static    bool     cDefautIsGestionPassword = false
            ;
        
        public readonly   static    string     cCleIsActiveDirectory = "IsActiveDirectory"
            ;
        
        public readonly   static    string     cCleNomDomaine = "Domaine"
            ;
        
        public readonly   static    string     cCleIsImporterEmail = "IsImporterEmail"
            ;
        
        public readonly  static    bool     cDefautIsActiveDirectory = false
            ;
        
        public readonly  static    bool     cDefautIsImporterEmail = false
            ;
        
        /// <summary>
        /// "UrlWSDL" is also the tail of cCleResilientUrlSatis's "ResilientUrlWSDL", so an EndsWith
        /// test would match both.
        /// </summary>
        public readonly   static    string     cCleUrlSatis = "UrlWSDL"
            ;
        
        public readonly   static    string     cCleResilientUrlSatis = "ResilientUrlWSDL"
            ;
        
        /// <summary>
        /// The point keys follow "Point" + n + "X" or "Y" for n from 1 to 3; for example, n = 3
        /// with "Y" gives "Point3Y".
        /// </summary>
        public readonly   static    string     cClePoint1X = "Point1X"
            ;
        
        public readonly   static    string     cClePoint1Y = "Point1Y"
            ;
        
        public readonly   static    string     cClePoint2X = "Point2X"
            ;
        
        public readonly   static    string     cClePoint2Y = "Point2Y"
            ;
        
        public readonly   static    string     cClePoint3X = "Point3X"
            ;
        
        public readonly   static    string     cClePoint3Y = "Point3Y"
            ;
        
        public readonly   static    string     cCleIsSelected = "IsSelected"
            ;
        
        public readonly   static    string     cCleTailleHeight = "TailleHeight"
            ;
        
        public readonly   static    string     cCleIsReduit = "IsReduit"
            ;
        
        public readonly   static    string     cCleHaut = "Haut"
            ;
        
        public readonly   static    string     cCleGauche = "Gauche"
            ;
        
        public readonly   static    string     cCleHauteur = "Hauteur"
            ;
        
        public readonly   static    string     cCleLargeur = "Largeur"
            ;
        
        public readonly   static    string     cAucuneValeur = ""
            ;
        
        /// <summary>
        /// 31 is one more than cTailleNomZoneMax's 30. A name sized for a zone always fits this
        /// limit, but a 31-character name here does not fit the zone limit.
        /// </summary>
        public readonly  static    System.Int32     cTailleNomFeuilleMax = 31
            ;
        
        public readonly  static    System.Int32     cTailleNomZoneMax = 30
            ;
        
        /// <summary>
        /// "B2" is column 2, row 2 in A1 notation, which leaves one empty row above and one empty
        /// column to the left.
        /// </summary>
        public readonly   static    string     cCelluleEmplacementTCDNouvelleFeuille = "B2"
            ;
        
        /// <summary>
        /// A double step. Three steps add up to 112.5, so positions built from it are whole numbers
        /// only for an even number of steps.
        /// </summary>
        public readonly  static    double     cIncrementSlicer = 37.5
            ;
        
        /// <summary>
        /// cXLNiveauDrillMax (8) and cOOoNiveauDrillMax (10) are separate caps. A depth of 9 passes
        /// one and fails the other, so code must use the cap for the target in use.
        /// </summary>
        public readonly  static    System.Int32     cXLNiveauDrillMax = 8
            ;
        
        public readonly  static    System.Int32     cOOoNiveauDrillMax = 10
            ;
        
        public readonly   static    string     cCleEtatType = "EtatType"
            ;
        
        public readonly   static    string     cCleTitre = "Titre"
            ;
        
        public readonly   static    string     cCleTitreList = "TitreList"
            ;
        
        public readonly   static    string     cCleIsAfficheBordure = "IsAfficheBordure"
            ;
        
        public readonly   static    string     cCleIsAutoFit = "IsAutoFit"
            ;
        
        public readonly   static    string     cCleIsListeAvecMacro = "IsListeAvecMacro"
            ;
        
        public readonly   static    string     cCleIsForcerCalcul = "IsForcerCalcul"
            ;
        
        public readonly   static    string     cCleIsHorodate = "IsHorodate"
            ;
        
        public readonly   static    string     cCleIsHorodateMax = "IsHorodateMax"
            ;
        
        public readonly   static    string     cCleNombreLignePourCombobox = "NombreLignePourCombobox"
            ;
        
        public readonly   static    string     cCleIsAFormater = "IsAFormater"
            ;
        
        public readonly   static    string     cCleFormatage = "Formatage"
            ;
        
        public readonly   static    string     cCleIsAffecterMasque = "IsAffecterMasque"
            ;
        
        public readonly   static    string     cCleIsMajValeurAuto = "IsMajValeurAuto"
            ;
        
        public readonly   static    string     cCleConfigurationZoom = "ConfigurationZoom"
            ;
        
        public readonly   static    string     cCleIsAjoutSupprLigne = "IsAjoutSupprLigne"
            ;
        
        public readonly   static    string     cCleIsAjoutSupprColonne = "IsAjoutSupprColonne"
            ;
        
        public readonly   static    string     cCleDispositionFiltreRupture = "DispositionFiltreRupture"
            ;
        
        public readonly   static    string     cCleIsMaitre = "IsMaitre"
            ;
        
        public readonly   static    string     cCleNomFeuilleDetailList = "FeuilleDetail"
            ;
        
        public readonly   static    string     cCleIsDetail = "IsDetail"
            ;
        
        public readonly   static    string     cCleIsMultiReport = "IsMultiReport"
            ;
        
        public readonly   static    string     cCleSousReport = "SousReport"
            ;
        
        public readonly   static    string     cCleIsSousReport = "IsSousReport"
            ;
        
        public readonly   static    string     cCleVisuelTable = "Table"
            ;
        
        public readonly   static    string     cCleIsNouveauLienSimple = "IsNewLienSimple"
            ;
        
        public readonly   static    string     cCleHasZoneReport = "HasZoneReport"
            ;
        
        public readonly   static    string     cCleIsLangueActive = "IsLangue"
            ;
        
        public readonly   static    string     cCleLangueEC = "LangueEC"
            ;
        
        public readonly   static    string     cCleIsLangueUtilisateur = "IsLangueUtilisateur"
            ;
        
        public readonly   static    string     cCleIsConditionZoneChampVisible = "IsConditionZoneChampVisible"
            ;
        
        public readonly   static    string     cCleIsAfficherBoutonMAJ = "IsAfficherBoutonMAJ"
            ;
        
        public readonly   static    string     cCleReportMargin = "ReportMargin"
            ;
        
        public readonly   static    string     cCleCalculation = "Calculation"
            ;
        
        public readonly   static    string     cCleAutoRecover = "AutoRecover"
            ;
        
        public readonly   static    string     cCleAlignementIndicateurTableau = "AlignIndicateurTableau"
            ;
        
        public readonly   static    string     cCleIsPositionIndicateurAmont = "IsPosIndicAmont"
            ;
        
        public readonly   static    string     cCleIsAfficheLibelleColonne = "IsAfficheLibelleColonne"
            ;
        
        public readonly   static    string     cCleIsAfficheLibelleIndicateur = "IsAfficheLibelleIndicateur"
            ;
        
        public readonly   static    string     cCleIsAfficheLibelleLigne = "IsAfficheLibelleLigne"
            ;
        
        public readonly   static    string     cCleIsFusion = "IsFusion"
            ;
        
        /// <summary>
        /// Keys here mix full and short forms: "CountDrillUpLigne" sits beside "CountDrillUpCol",
        /// while "PositionTotalColonne" and "TotalColonne" spell Colonne in full. No single rule
        /// rebuilds them, so each must come from its own field.
        /// </summary>
        public readonly   static    string     cCleCountDrillUpLigne = "CountDrillUpLigne"
            ;
        
        public readonly   static    string     cCleCountDrillUpColonne = "CountDrillUpCol"
            ;
        
        public readonly   static    string     cClePositionTotalColonne = "PositionTotalColonne"
            ;
        
        public readonly   static    string     cClePositionTotalLigne = "PositionTotalLigne"
            ;
        
        public readonly   static    string     cCleTotalColonne = "TotalColonne"
            ;
        
        public readonly   static    string     cCleTotalLigne = "TotalLigne"
            ;
        
        public readonly   static    string     cCleFixerLigne = "FixerLigne"
            ;
        
        public readonly   static    string     cCleFixerColonne = "FixerColonne"
            ;
        
        public readonly   static    string     cCleIsAfficheLibelleListing = "IsAfficheLibelleListing"
            ;
        
        public readonly   static    string     cCleIsFiltreAuto = "IsFiltreAuto"
            ;
        
        public readonly   static    string     cCleIsCreerZoneParChamp = "IsZoneACreer"
            ;
        
        public readonly   static    string     cCleIsCreerZoneListing = "IsCreerZoneListing"
            ;
        
        public readonly   static    string     cCleNomZoneListing = "NomZoneListing"
            ;
        
        public readonly   static    string     cCleHasZoneNomChamp = "HasZoneNomChamp"
            ;
        
        public readonly   static    string     cCleHasTCD = "HasTCD"
            ;
        
        public readonly   static    string     cCleIsTCDACote = "IsTCDACote"
            ;
        
        /// <summary>
        /// "nomTCD" starts with a lowercase n, unlike its neighbours, so a case-sensitive lookup
        /// with "NomTCD" misses it.
        /// </summary>
        public readonly   static    string     cCleNomTCD = "nomTCD"
            ;
        
        public readonly   static    string     cCleNomZoneListingList = "NomZoneListingList"
            ;
        
        public readonly   static    string     cCleIsLienACreer = "IsLienACreer"
            ;
        
        public readonly   static    string     cCleIsAllAAfficher = "IsAllAAfficher"
            ;
        
        public readonly   static    string     cCleNbreLigneMaxFormatZebre = "NbreLigneMaxFormatZebre"
            ;
        
        public readonly   static    string     cCleAlignementIndicateurCellule = "AlignIndicateurCellule"
            ;
        
        public readonly   static    string     cCleIsExecuterAvecGraphe = "IsExecuterAvecGraphe"
            ;
        
        public readonly   static    string     cCleIsGrapheSansSsTotaux = "IsGrapheSansSsTotaux"
            ;
        
        public readonly   static    string     cCleHauteurGraphe = "HauteurGraphe"
            ;
        
        public readonly   static    string     cCleLargeurGraphe = "LargeurGraphe"
            ;
        
        public readonly   static    string     cCleTitreGraphe = "TitreGraphe"
            ;
        
        public readonly   static    string     cCleAbscisseGraphe = "AbscisseGraphe"
            ;
        
        public readonly   static    string     cCleTypeGraphique = "TypeGraphique"
            ;
        
        public readonly   static    string     cCleSousTypeGraphique = "SousTypeGraphique"
            ;
        
        public readonly   static    string     cCleIsGraphique3D = "IsGraphique3D"
            ;
        
        public readonly   static    string     cCleIsLegende = "IsLegende"
            ;
        
        public readonly   static    string     cCleIsFormatZebre = "IsFormatZebre"
            ;
        
        public readonly   static    string     cCellStyles = "CellStyles"
            ;
        
        public readonly   static    string     cCleOOoStyleName = "OOoStyleName"
            ;
        
        public readonly   static    string     cCleNomFiltreAutoOOo = "NomFiltreAutoOOo"
            ;
        
        /// <summary>
        /// Unlike cCleRegWindowsPath, this path has no trailing backslash. A separator must be
        /// added before a subkey name is appended.
        /// </summary>
        public readonly   static    string     cCleRegCheminOOo = "SOFTWARE\\OpenOffice.org\\OpenOffice.org"
            ;
        
        public readonly   static    string     cCleRegOnAppClose = "IsOnAppCloseSetOoo"
            ;
        
        public readonly   static    string     cCleMyReport = "MyReport"
            ;
        
        public readonly   static    string     cCleHauteurColonne = "HauteurColonne"
            ;
        
        public readonly   static    string     cCleLargeurLigne = "LargeurLigne"
            ;
        
        public readonly   static    string     cCleNombreRuptureOld = "NombreRupture"
            ;
        
        public readonly   static    string     cCleCountFiltreRupture = "CountFiltreRupture"
            ;
        
        public readonly   static    string     cCleHasRupture = "HasRupture"
            ;
        
        public readonly   static    string     cCleHasRuptureFeuille = "HasRuptureFeuille"
            ;
        
        public readonly   static    string     cCleHasRuptureLigne = "HasRuptureLigne"
            ;
        
        public readonly   static    string     cCleHasRuptureColonne = "HasRuptureColonne"
            ;
        
        public readonly   static    string     cCleValeurRupture = "ValeurRupture"
            ;
        
        public readonly   static    string     cCleNomGraphe = "NomGraphe"
            ;
        
        public readonly   static    string     cCleIsPremierReportRupture = "IsPremierReport"
            ;
        
        public readonly   static    string     cCleHasListeDeroulante = "HasListe"
            ;
        
        /// <summary>
        /// 32767 is 2^15 − 1, the largest Int16 value. cTailleCommentaireMaxOOo holds the same
        /// number but is a separate field.
        /// </summary>
        public readonly  static    System.Int32     cTailleCommentaireMaxXL = 32767
            ;
        
        public readonly  static    System.Int32     cTailleCommentaireMaxOOo = 32767
            ;
        
        public readonly   static    string     cCleChampLigneList = "ChampLigneList"
            ;
        
        public readonly   static    string     cCleChampColonneList = "ChampColonneList"
            ;
        
        public readonly   static    string     cCleChampIndicateurList = "ChampIndicateurList"
            ;
        
        public readonly   static    string     cCleChampListingList = "ChampListingList"
            ;
        
        public readonly   static    string     cCleChampCelluleList = "ChampCelluleList"
            ;
        
        public readonly   static    string     cCleChampConditionList = "ChampConditionList"
            ;
        
        public readonly   static    string     cCleChampCouleurSeuilList = "ChampCouleurSeuilList"
            ;
        
        public readonly   static    string     cCleChampRuptureList = "ChampRuptureList"
            ;
        
        public readonly   static    string     cCleFiltreList = "FiltreList"
            ;
        
        public readonly   static    string     cCleFiltreHaving = "FiltreHaving"
            ;
        
        public readonly   static    string     cCleSparklinePositionColonne = "SparklinePositionColonne"
            ;
        
        public readonly   static    string     cCleSparklinePositionLigne = "SparklinePositionLigne"
            ;
        
        public readonly   static    string     cCleDistanceHauteurRupture = "DistanceHauteurRupture"
            ;
        
        public readonly   static    string     cCleDistanceLargeurRupture = "DistanceLargeurRupture"
            ;
        
        public readonly  static    bool     cDefautIsAfficheBordure = true
            ;
        
        public readonly  static    bool     cDefautIsAutoFit = true
            ;
        
        public readonly  static    bool     cDefautIsListeAvecMacro = true
            ;
        
        public readonly  static    bool     cDefautIsForcerCalcul = false
            ;
        
        public readonly  static    bool     cDefautIsHorodate = false
            ;
        
        public readonly  static    bool     cDefautIsHorodateMax = true
            ;
        
        public readonly  static    System.Int32     cDefautNombreLignePourCombobox = 1
            ;
        
        public readonly  static    string     cDefautTitre = ""
            ;
        
        public readonly  static    bool     cDefautIsAFormater = true
            ;
        
        public readonly  static    TFormatageType     cDefautFormatage = TFormatageType.fAffecter
            ;
        
        public readonly  static    bool     cDefautIsAffecterMasque = true
            ;
        
        public readonly  static    bool     cDefautIsCreerZoneParChamp = false
            ;
        
        public readonly  static    bool     cDefautIsCreerZoneListing = false
            ;
        
        public readonly  static    bool     cDefautIsLienACreer = false
            ;
        
        public readonly  static    bool     cDefautIsAllAAfficher = false
            ;
        
        public readonly  static    bool     cDefautIsMajValeurAuto = true
            ;
        
        public readonly  static    bool     cDefautIsAjoutSupprLigne = false
            ;
        
        public readonly  static    bool     cDefautIsAjoutSupprColonne = false
            ;
        
        public readonly  static    TDispositionFiltreRupture     cDefautDispositionFiltreRupture = TDispositionFiltreRupture.dfrLibelleSurValeur
            ;
        
        public readonly  static    bool     cDefautIsMaitre = false
            ;
        
        public readonly  static    bool     cDefautIsDetail = false
            ;
        
        public readonly  static    bool     cDefautIsMultiReport = false
            ;
        
        public readonly  static    bool     cDefautIsSousReport = false
            ;
        
        public readonly  static    bool     cDefautIsNouveauLienSimple = true
            ;
        
        public readonly  static    bool     cDefautHasZoneReport = false
            ;
        
        public readonly  static    bool     cDefautHasZoneNomChamp = false
            ;
        
        public readonly  static    bool     cDefautHasTCD = false
            ;
        
        public readonly  static    bool     cDefautIsTCDAcote = true
            ;
        
        public readonly   static    string     cDefautNomListing = "mrListing"
            ;
        
        public readonly   static    string     cDefautNomTCD = "mrTCD"
            ;
        
        public readonly  static    bool     cDefautIsLangueUtilisateur = true
            ;
        
        public readonly  static    bool     cDefautIsConditionZoneChampVisible = true
            ;
        
        public readonly  static    bool     cDefautIsChampCelluleChangeTableau = false
            ;
        
        public readonly  static    TAlignementIndicateurType     cDefautAlignementIndicateurTableau = TAlignementIndicateurType.alColonne
            ;
        
        public readonly  static    bool     cDefautIsPositionIndicateurAmont = false
            ;
        
        public readonly  static    bool     cDefautIsAfficheLibelleColonne = false
            ;
        
        public readonly  static    bool     cDefautIsAfficheLibelleIndicateur = false
            ;
        
        public readonly  static    bool     cDefautIsAfficheLibelleLigne = false
            ;
        
        public readonly  static    bool     cDefautIsDrillUpLigne = false
            ;
        
        public readonly  static    bool     cDefautIsDrillUpColonne = false
            ;
        
        public readonly  static    bool     cDefautIsFusion = true
            ;
        
        public readonly  static    TPositionTotalType     cDefautPositionTotalColonne = TPositionTotalType.ptPied
            ;
        
        public readonly  static    TPositionTotalType     cDefautPositionTotalLigne = TPositionTotalType.ptPied
            ;
        
        /// <summary>
        /// "aDefaut" is stored as text, not as an enum value, unlike the enum-typed total positions
        /// just above. Both total defaults hold the same string.
        /// </summary>
        public readonly   static    string     cDefautTotalColonne = "aDefaut"
            ;
        
        public readonly   static    string     cDefautTotalLigne = "aDefaut"
            ;
        
        public readonly   static    string     cDefautFixerLigne = ""
            ;
        
        public readonly   static    string     cDefautFixerColonne = ""
            ;
        
        public readonly  static    bool     cDefautIsAfficheLibelleListing = true
            ;
        
        public readonly  static    bool     cDefautListingIsDistinct = false
            ;
        
        public readonly  static    bool     cDefautIsFiltreAuto = false
            ;
        
        public readonly  static    System.Int32     cDefautNbreLigneMaxFormatZebre = 100
            ;
        
        public readonly  static    TAlignementIndicateurType     cDefautAlignementIndicateurCellule = TAlignementIndicateurType.alColonne
            ;
        
        public readonly  static    System.Int32     cDefautDistanceHauteurRupture = 2
            ;
        
        public readonly  static    System.Int32     cDefautDistanceLargeurRupture = 1
            ;
        
        public readonly  static    bool     cDefautIsExecuterAvecGraphe = false
            ;
        
        public readonly  static    string     cDefautTitreGraphe = ""
            ;
        
        public readonly  static    TAbscisseGrapheType     cDefautAbscisseGraphe = TAbscisseGrapheType.agColonne
            ;
        
        public readonly  static    bool     cDefautIsGrapheSansSsTotaux = true
            ;
        
        /// <summary>
        /// Common graphs default to 200 high by 400 wide, twice as wide as they are high. The pie
        /// and gauge defaults below are square, at 250 by 250.
        /// </summary>
        public readonly  static    System.Int32     cDefautHauteurGrapheCommun = 200
            ;
        
        public readonly  static    System.Int32     cDefautLargeurGrapheCommun = 400
            ;
        
        public readonly  static    System.Int32     cDefautHauteurCamembertJauge = 250
            ;
        
        public readonly  static    System.Int32     cDefautLargeurCamembertJauge = 250
            ;
        
        public readonly  static    TGraphiqueType     cDefautTypeGraphique = TGraphiqueType.gHistogramme
            ;
        
        /// <summary>
        /// The web default (gCourbe) differs from the general one (gHistogramme), so code must pick
        /// the field that matches where the graph is shown.
        /// </summary>
        public readonly  static    TGraphiqueType     cDefautTypeGraphiqueWeb = TGraphiqueType.gCourbe
            ;
        
        public readonly  static    TGraphiqueSousType     cDefautSousTypeGraphique = TGraphiqueSousType.gClassique
            ;
        
        public readonly  static    bool     cDefautIsGraphique3D = false
            ;
        
        public readonly  static    bool     cDefautIsLegende = true
            ;
        
        public readonly  static    bool     cDefautIsFormatZebre = false
            ;
        
        public readonly  static    TFormatType     cDefautFormat = TFormatType.fMyReport
            ;
        
        public readonly  static    bool     cDefautIsReduireCommentaire = false
            ;
        
        public readonly  static    bool     cDefautIsMajFeuille = true
            ;
        
        public readonly  static    bool     cDefautIsSuppFeuilleObs = true
            ;
        
        /// <summary>
        /// Shares TPositionTotalType with the total position defaults, but starts at ptAucune
        /// rather than ptPied.
        /// </summary>
        public readonly  static    TPositionTotalType     cDefautSparklinePosition = TPositionTotalType.ptAucune
            ;
        
        /// <summary>
        /// Theme indices are plain integers. 5 is used for the series, markers and the high, low,
        /// first and last points; 6 is used for negative points only.
        /// </summary>
        public readonly  static    System.Int32     cDefautSparklineSeriesColorTheme = 5
            ;
        
        public readonly  static    double     cDefautSparklineSeriesColorTintShade = 0d
            ;
        
        public readonly  static    System.Int32     cDefautSparklineNegativeTheme = 6
            ;
        
        public readonly  static    double     cDefautSparklineNegativeTintShade = 0d
            ;
        
        public readonly  static    System.Int32     cDefautSparklineMarkersTheme = 5
            ;
        
        /// <summary>
        /// The same tint, -0.249977111117893, repeats in five separate fields: markers and the
        /// high, low, first and last points. The series and negative tints are 0. Each is its own
        /// field, so editing one leaves the others as they are.
        /// </summary>
        public readonly  static    double     cDefautSparklineMarkersTintShade = -0.249977111117893
            ;
        
        public readonly  static    System.Int32     cDefautSparklineHighPointTheme = 5
            ;
        
        public readonly  static    double     cDefautSparklineHighPoinTintShade = -0.249977111117893
            ;
        
        public readonly  static    System.Int32     cDefautSparklineLowPointTheme = 5
            ;
        
        public readonly  static    double     cDefautSparklineLowPointTintShade = -0.249977111117893
            ;
        
        public readonly  static    System.Int32     cDefautSparklineFirstPointTheme = 5
            ;
        
        public readonly  static    double     cDefautSparklineFirstPointTintShade = -0.249977111117893
            ;
        
        public readonly  static    System.Int32     cDefautSparklineLastPointTheme = 5
            ;
        
        public readonly  static    double     cDefautSparklineLastPointTintShade = -0.249977111117893
            ;
        
        public readonly  static    bool     cDefautSparklineBoolean = false
            ;
        
        public readonly  static    bool     cDefautIsTenirComptePrecedent = true
            ;
        
        public readonly  static    bool     cDefautIsAvecEmpty = false
            ;
        
        public readonly   static    string     cCleIsConfirmerSuppression = "IsConfirmerSuppression"
            ;
        
        public readonly   static    string     cCleSupprimerTableModele = "IsDeleteModelTable"
            ;
        
        public readonly  static    bool     cDefautIsConfirmerSuppression = true
            ;
        
        /// <summary>
        /// Typed TSupprimerTableModele, with stmDemander. cDefaultDiffuserChampAUtilisateur uses
        /// TDiffusionModeleChampType.dDemander, a different enum, so C# will not compare the two
        /// directly.
        /// </summary>
        public readonly  static    TSupprimerTableModele     cDefautSupprimerTableModele = TSupprimerTableModele.stmDemander
            ;
        
        public readonly   static    string     cCleIsAfficheInfobulleChamp = "IsAfficheInfobulleChamp"
            ;
        
        public readonly   static    string     cCleIsAutoriserModifierChampSource = "IsAutoriserChangerTypeChampSource"
            ;
        
        public readonly   static    string     cCleIsSupprimerCorbeille = "IsSupprimerCorbeille"
            ;
        
        public readonly   static    string     cCleIsChampDestOuvert = "IsChampDestOuvert"
            ;
        
        public readonly   static    string     cCleIsRefreshAutoModeleFichier = "IsRefreshAutoModeleFichier"
            ;
        
        public readonly   static    string     cCleIsNomSQLConserved = "NomSQLConserved"
            ;
        
        public readonly   static    string     cCleModeAffichage = "ModeAffichage"
            ;
        
        public readonly   static    string     cCleIsSauvegardeAutomatique = "IsSauvegardeAutomatique"
            ;
        
        public readonly   static    string     cCleDiffuserChampAUtilisateur = "DiffuserChampAUtilisateur"
            ;
        
        public readonly   static    string     cCleIsSVN = "IsSVN"
            ;
        
        public readonly  static    bool     cDefautIsAfficheInfobulleChamp = false
            ;
        
        public readonly  static    bool     cDefautIsAutoriserModifierChampSource = false
            ;
        
        public readonly  static    bool     cDefautIsSupprimerCorbeille = true
            ;
        
        public readonly  static    bool     cDefautIsChampDestOuvert = false
            ;
        
        public readonly  static    bool     cDefautIsRefreshAutoModeleFichier = false
            ;
        
        public readonly  static    bool     cDefautIsNomSQLConserved = true
            ;
        
        public readonly  static    TModeAffichage     cDefautModeAffichage = TModeAffichage.maNormal
            ;
        
        public readonly  static    bool     cDefautIsSauvegardeAutomatique = true
            ;
        
        public readonly  static    TDiffusionModeleChampType     cDefaultDiffuserChampAUtilisateur = TDiffusionModeleChampType.dDemander
            ;
        
        public readonly  static    bool     cDefautIsSVN = false
            ;
        
        public readonly   static    string     cCleModeChargement = "ModeChargement"
            ;
        
        public readonly   static    string     cCleIsInviteRecupererParam = "IsInviteRecupereParam"
            ;
        
        public readonly   static    string     cCleIsDoubleClickSupprimer = "IsDoubleClickSupprimer"
            ;
        
        public readonly   static    string     cCleIsTenirCompteFiltrePrecedent = "IsTenirCompteFiltrePrecedent"
            ;
        
        public readonly   static    string     cCleIsSauvegarde = "IsSauvegarde"
            ;
        
        public readonly   static    string     cCleIsSauvegardeMessageAvertissement = "IsSauvegardeMessage"
            ;
        
        public readonly   static    string     cCleIsAfficherTousChampDansZoom = "AfficherTousChampDansZoom"
            ;
        
        public readonly  static    TModeChargement     cDefautModeChargement = TModeChargement.mcSeulModeleUtile
            ;
        
        public readonly  static    bool     cDefautIsInviteRecupererParam = true
            ;
        
        public readonly  static    bool     cDefautIsDoubleClickSupprimer = false
            ;
        
        public readonly  static    bool     cDefautIsSauvegarde = true
            ;
        
        public readonly  static    bool     cDefautIsSauvegardeMessageAvertissement = true
            ;
        
        public readonly  static    bool     cDefautIsAfficherTousChampDansZoom = false
            ;
        
        public readonly   static    string     cCleOptionRegionale = "OptionRegionale"
            ;
        
        public readonly   static    string     cCleIsOptionSystem = "IsOptionSystem"
            ;
        
        public readonly   static    string     cCleSeparateurDecimale = "SeparateurDecimale"
            ;
        
        public readonly   static    string     cCleSeparateurMillier = "SeparateurMillier"
            ;
        
        public readonly   static    string     cCleFormatDateCourte = "FormatDateCourte"
            ;
        
        public readonly  static    bool     cDefautIsOptionSystem = true
            ;
        
        /// <summary>
        /// 4096 is 0x1000, the Windows GetSystemMetrics index SM_REMOTESESSION. A non-zero result
        /// for that index reports a remote session.
        /// </summary>
        public readonly  static    System.Int32     sm_RemoteSession = 4096
            ;
        
        public readonly   static    string     cCleHeureDebutDiffusion = "DiffusionHeureDebut"
            ;
        
        public readonly   static    string     cCleHeureFinDiffusion = "DiffusionHeureFin"
            ;
        
        public readonly   static    string     cCleIntervalleDiffusion = "DiffusionIntervalle"
            ;
        
        public readonly   static    string     cCleIsTableurTachePlanifiee = "IsTableurTachePlanifiee"
            ;
        
        public readonly   static    string     cExtensionDiffusion = ".dff"
            ;
        
        public readonly   static    string     cCleCheminSource = "CheminSource"
            ;
        
        public readonly   static    string     cCleCreateurDiffusion = "CreateurDiffusion"
            ;
        
        public readonly   static    string     cCleIsTableur = "IsTableur"
            ;
        
        public readonly   static    string     cCleIsHTML = "IsHTML"
            ;
        
        public readonly   static    string     cCleIsPDf = "IsPDF"
            ;
        
        /// <summary>
        /// Begins with a backslash, unlike cCleRegWindowsPath and cCleRegCheminOOo. Code that joins
        /// registry paths must allow for that difference.
        /// </summary>
        public readonly   static    string     cCleRegPdfCreator = "\\Software\\PDFCreator\\Program"
            ;
        
        public readonly   static    string     cCleRegLastUpdateCheck = "LastUpdateCheck"
            ;
        
        public readonly   static    string     cCleIsCSV = "IsCSV"
            ;
        
        public readonly   static    string     cCleIsTableurVide = "IsTableurVide"
            ;
        
        public readonly   static    string     cCleIsMHT = "IsMHT"
            ;
        
        public readonly   static    string     cCleHasAlerte = "HasAlerte"
            ;
        
        public readonly   static    string     cCleAlerte = "Alerte"
            ;
        
        public readonly   static    string     cCleFeuilleAlerte = "FeuilleAlerte"
            ;
        
        public readonly   static    string     cCleCelluleAlerte = "CelluleAlerte"
            ;
        
        public readonly   static    string     cCleIsReseauLocal = "IsReseauLocal"
            ;
        
        public readonly   static    string     cCleDossierDestination = "DossierDestination"
            ;
        
        public readonly   static    string     cCleFichierDestination = "FichierDestination"
            ;
        
        public readonly   static    string     cCleIsEmail = "IsMail"
            ;
        
        public readonly   static    string     cCleIsLoginDestinataire = "IsLoginDestinataire"
            ;
        
        public readonly   static    string     cCleDestinataireList = "DestinataireList"
            ;
        
        public readonly   static    string     cCleDestinataire = "Destinataire"
            ;
        
        public readonly   static    string     cCleSujetEmail = "SujetMail"
            ;
        
        public readonly   static    string     cCleIsJoindreFichier = "IsJoindreFichier"
            ;
        
        public readonly   static    string     cCleCorpsEmail = "CorpsMail"
            ;
        
        public readonly   static    string     cCleExpediteur = "Expediteur"
            ;
        
        public readonly   static    string     cCleServeurSMTP = "ServeurSMTP"
            ;
        
        public readonly   static    string     cCleIsAuthentification = "IsAuthentification"
            ;
        
        public readonly   static    string     cClePortSMTP = "PortSMTP"
            ;
        
        /// <summary>
        /// The three obsolete keys reuse plain words. "HeureFin" and "Intervalle" here equal the
        /// texts of cCleHeureFinLancementETL and cCleIntervalleETL further down, so those pairs
        /// compare equal.
        /// </summary>
        public readonly   static    string     cCleHeureLancement_Obsolete = "HeureLancement"
            ;
        
        public readonly   static    string     cCleIntervalle_Obsolete = "Intervalle"
            ;
        
        public readonly   static    string     cCleHeureFin_Obsolete = "HeureFin"
            ;
        
        public readonly   static    string     cCleIsFTP = "IsFTP"
            ;
        
        public readonly   static    string     cCleServeurFTP = "ServeurFTP"
            ;
        
        public readonly   static    string     cCleUserFTP = "UserFTP"
            ;
        
        public readonly   static    string     cCleMotDePasseFTP = "MotDePasseFTP"
            ;
        
        public readonly   static    string     cCleDossierFTP = "DossierFTP"
            ;
        
        public readonly   static    string     cCleFichierFTP = "FichierFTP"
            ;
        
        /// <summary>
        /// "IsCenter" equals cCleIsCenter's text, so these two fields compare equal.
        /// </summary>
        public readonly   static    string     cCleIsDestinationCenter = "IsCenter"
            ;
        
        public readonly   static    string     cCleServeurFTPCenter = "ServeurFTPCenter"
            ;
        
        public readonly   static    string     cCleUserFTPCenter = "UserFTPCenter"
            ;
        
        public readonly   static    string     cCleMotDePasseFTPCenter = "MotDePasseFTPCenter"
            ;
        
        public readonly   static    string     cCleDossierFTPCenter = "DossierFTPCenter"
            ;
        
        public readonly   static    string     cCleFichierCenter = "FichierCenter"
            ;
        
        public readonly   static    string     cCleAccesCenter = "AccesCenter"
            ;
        
        public readonly   static    string     cCleDossierReseauCenter = "DossierReseauCenter"
            ;
        
        public readonly   static    string     cCleTempPausePDFCreator = "TempPausePDFCreator"
            ;
        
        public readonly  static    string     cDefautCheminSource = ""
            ;
        
        /// <summary>
        /// Not readonly, like cDefautTimeOut: an assignment changes this default for every later
        /// reader.
        /// </summary>
        public static    Elrevia.Delphi.TDateTime    cDefautDateMAJ = (Elrevia.Delphi.TDateTime)0;
        
        public readonly  static    bool     cDefautIsTableur = true
            ;
        
        public readonly  static    bool     cDefautIsHTML = false
            ;
        
        public readonly  static    bool     cDefautIsPDF = false
            ;
        
        public readonly  static    bool     cDefautIsCSV = false
            ;
        
        public readonly  static    bool     cDefautHasAlerte = false
            ;
        
        public readonly  static    bool     cDefautIsReseauLocal = false
            ;
        
        public readonly  static    bool     cDefautIsMHT = false
            ;
        
        public readonly  static    bool     cDefautIsTableurVide = false
            ;
        
        /// <summary>
        /// "\\" is one backslash in C#, so the default destination folder is a single backslash
        /// character.
        /// </summary>
        public readonly   static    string     cDefautDossierDestination = "\\"
            ;
        
        public readonly   static    string     cDefautFichierDestination = "{file}"
            ;
        
        public readonly  static    bool     cDefautIsEmail = false
            ;
        
        public readonly  static    bool     cDefautIsJoindreFichier = true
            ;
        
        public readonly   static    string     cDefautServeurSMTP = "smtp..."
            ;
        
        public readonly  static    bool     cDefautIsAuthentification = false
            ;
        
        /// <summary>
        /// 25 is the standard SMTP port; it sits beside cDefautIsAuthentification, which is false.
        /// </summary>
        public readonly  static    System.Int32     cDefautPortSMTP = 25
            ;
        
        /// <summary>
        /// "08:00:00" and cDefautHeureFin's "23:00:00" are strings fifteen hours apart, with
        /// cDefautIntervalle at 0. They need parsing before any time arithmetic.
        /// </summary>
        public readonly   static    string     cDefautHeureLancement = "08:00:00"
            ;
        
        public readonly  static    System.Int32     cDefautIntervalle = 0
            ;
        
        public readonly   static    string     cDefautHeureFin = "23:00:00"
            ;
        
        public readonly  static    bool     cDefautIsFTP = false
            ;
        
        public readonly   static    string     cDefautFichierFTP = "{file}"
            ;
        
        public readonly  static    bool     cDefautIsTableurTachePlanifiee = false
            ;
        
        public readonly  static    bool     cDefautIsDestinationCenter = false
            ;
        
        public readonly   static    string     cDefautFichierCenter = "{file}"
            ;
        
        public readonly  static    TAccesCenterType     cDefautAccesCenter = TAccesCenterType.aAucun
            ;
        
        public readonly  static    System.Int32     cDefautTempPausePDFCreator = 2
            ;
        
        /// <summary>
        /// The password-policy keys run from "Item1" to "Item12" in declaration order. "Item1" is a
        /// prefix of "Item10", "Item11" and "Item12", so only exact comparison keeps them apart.
        /// </summary>
        public readonly   static    string     cCleIsActifPassword = "Item1"
            ;
        
        public readonly   static    string     cCleIsHistoriserPassword = "Item2"
            ;
        
        public readonly   static    string     cCleCountPasswordHistorique = "Item3"
            ;
        
        public readonly   static    string     cCleIsExpire = "Item4"
            ;
        
        public readonly   static    string     cCleDuree = "Item5"
            ;
        
        public readonly   static    string     cCleIsCaractereMinimum = "Item6"
            ;
        
        public readonly   static    string     cCleCountCaractereMinimum = "Item7"
            ;
        
        public readonly   static    string     cCleIsCaractereDifferent = "Item8"
            ;
        
        public readonly   static    string     cCleCountCaractereDifferent = "Item9"
            ;
        
        public readonly   static    string     cCleIsBloquerUser = "Item10"
            ;
        
        public readonly   static    string     cCleCountTentative = "Item11"
            ;
        
        public readonly   static    string     cCleDureeBlocage = "Item12"
            ;
        
        public readonly  static    bool     cDefautIsHistoriserPassword = false
            ;
        
        public readonly  static    System.Int32     cDefautCountPasswordHistorique = 5
            ;
        
        public readonly  static    bool     cDefautIsExpire = false
            ;
        
        public readonly  static    System.Int32     cDefautDuree = 30
            ;
        
        public readonly  static    bool     cDefautIsCaractereMinimum = false
            ;
        
        public readonly  static    System.Int32     cDefautCountCaractereMinimum = 8
            ;
        
        public readonly  static    bool     cDefautIsCaractereDifferent = false
            ;
        
        public readonly  static    System.Int32     cDefautCountCaractereDifferent = 3
            ;
        
        public readonly  static    bool     cDefautIsBloquerUser = false
            ;
        
        public readonly  static    System.Int32     cDefautCountTentative = 21
            ;
        
        public readonly  static    System.Int32     cDefautDureeBlocage = 60
            ;
        
        public readonly   static    string     cCleHeureDebutLancementETL = "HeureDebut"
            ;
        
        public readonly   static    string     cCleHeureFinLancementETL = "HeureFin"
            ;
        
        public readonly   static    string     cCleIntervalleETL = "Intervalle"
            ;
        
        public readonly   static    string     cCleDossierSauvegarde = "DossierSauvegarde"
            ;
        
        public readonly   static    string     cCleNbSauvegarde = "NbSauvegarde"
            ;
        
        public readonly   static    string     cCleExecution = "Execution"
            ;
        
        public readonly   static    string     cCleDebutETL = "DebutETL"
            ;
        
        public readonly   static    string     cCleFinETL = "FinETL"
            ;
        
        public readonly   static    string     cCleDateETL = "DateETL"
            ;
        
        public readonly   static    string     cParametreOption = "option"
            ;
        
        public readonly   static    string     cModeArborescence = "ModeArborescence"
            ;
        
        public readonly   static    string     cModeListe = "ModeListe"
            ;
        
        public readonly   static    string     cModeTousUtilisateur = "TousUtilisateur"
            ;
        
        public readonly   static    string     cModeAucunUtilisateur = "AucunUtilisateur"
            ;
        
        public readonly   static    string     cModeDemander = "Demander"
            ;
        
        public readonly  static    System.Int32     cDefautNbSauvegarde = 5
            ;
        
        /// <summary>
        /// cPetitTrait and cLongTrait consist only of underscores; cLongTrait is the longer of the
        /// two.
        /// </summary>
        public readonly   static    string     cPetitTrait = "_______________________________________________________"
            ;
        
        /// <summary>
        /// 15 characters: four groups of three spaces joined by dots. That is the width of a dotted
        /// address whose four parts each have three digits.
        /// </summary>
        public readonly   static    string     cIPVide = "   .   .   .   "
            ;
        
        /// <summary>
        /// The six default ports run from 9093 to 9098 with no gaps or repeats: Page 9093, Console
        /// 9094, Data 9095, Messenger 9096, Viewer 9097 and Builder 9098.
        /// </summary>
        public readonly  static    System.Int32     cDefautPortData = 9095
            ;
        
        public readonly  static    System.Int32     cDefautPortBuilder = 9098
            ;
        
        public readonly  static    System.Int32     cDefautPortViewer = 9097
            ;
        
        public readonly  static    System.Int32     cDefautPortMessenger = 9096
            ;
        
        public readonly  static    System.Int32     cDefautPortConsole = 9094
            ;
        
        public readonly  static    System.Int32     cDefautPortPage = 9093
            ;
        
        public readonly  static    System.Int32     cDefautTCPTimeOut = 5000
            ;
        
        public readonly  static    bool     cDefautIsAutoriserListeProjet = true
            ;
        
        public readonly   static    string     cTCPProjetList = "ProjetList"
            ;
        
        public readonly   static    string     cTCPListeProjetInterdite = "ListeInterdite"
            ;
        
        public readonly   static    string     cTCPProjetInconnu = "ProjetInconnu"
            ;
        
        public readonly   static    string     cTCPProjetReconnu = "ProjetReconnu"
            ;
        
        /// <summary>
        /// "ChargerConnectionList" is a prefix of the User and Projet texts, and it is contained in
        /// cTCPFinChargerConnectionList's text, so matching must be exact.
        /// </summary>
        public readonly   static    string     cTCPChargerConnectionListOld = "ChargerConnectionList"
            ;
        
        public readonly   static    string     cTCPChargerConnectionListUser = "ChargerConnectionListUser"
            ;
        
        public readonly   static    string     cTCPChargerConnectionListProjet = "ChargerConnectionListProjet"
            ;
        
        public readonly   static    string     cTCPChargerNomUtilisateurListUser = "ChargerNomUtilisateurList"
            ;
        
        /// <summary>
        /// The 5705 forms are the 5704 texts with "5705" appended, so each 5704 text is a prefix of
        /// its 5705 form. A StartsWith check for a 5704 token would accept both; the
        /// DossierEtChampInterdit pair below works the same way.
        /// </summary>
        public readonly   static    string     cTCPChargerNomUtilisateurListProjet_5704 = "ChargerNomUtilisateurListProjet"
            ;
        
        public readonly   static    string     cTCPChargerNomUtilisateurListProjet_5705 = "ChargerNomUtilisateurListProjet5705"
            ;
        
        public readonly   static    string     cTCPChargerNomUtilisateurListSauver_5704 = "ChargerNomUtilisateurListSauver"
            ;
        
        public readonly   static    string     cTCPChargerNomUtilisateurListSauver_5705 = "ChargerNomUtilisateurListSauver5705"
            ;
        
        public readonly   static    string     cTCPChargerDatarunIni = "ChargerDatarunIni"
            ;
        
        public readonly   static    string     cTCPChargerReportingInf = "ChargerReportingInf"
            ;
        
        public readonly   static    string     cTCPCountModele = "CountModele"
            ;
        
        public readonly   static    string     cTCPConnection = "Connection"
            ;
        
        public readonly   static    string     cTCPConnectionDW = "ConnectionDW"
            ;
        
        public readonly   static    string     cTCPConnectionDemonstration = "ConnectionDemonstration"
            ;
        
        public readonly   static    string     cTCPConnectionDemo = "ConnectionDemo"
            ;
        
        public readonly   static    string     cTCPConnectionDemostracion = "ConnectionDemostracion"
            ;
        
        public readonly   static    string     cTCPConnectionVide = "ConnectionVide"
            ;
        
        public readonly   static    string     cTCPChargerTableCorresList = "ChargerTableCorresList"
            ;
        
        public readonly   static    string     cTCPFin = "Fin"
            ;
        
        public readonly   static    string     cTCPFinChargerConnectionList = "FinChargerConnectionList"
            ;
        
        public readonly   static    string     cTCPModele = "TmrModele"
            ;
        
        public readonly   static    string     cTCPModeleDW = "TmrModeleDW"
            ;
        
        public readonly   static    string     cTCPModeleConso = "TmrModeleConso"
            ;
        
        public readonly   static    string     cTCPModeleExcel = "TmrModeleExcel"
            ;
        
        public readonly   static    string     cTCPModeleTexte = "TmrModeleTexte"
            ;
        
        public readonly   static    string     cTCPTestConnection = "TestConnection"
            ;
        
        public readonly   static    string     cTCPVersion = "Version"
            ;
        
        public readonly   static    string     cTCPEditeur = "Editeur"
            ;
        
        public readonly   static    string     cTCPProduit = "Produit"
            ;
        
        public readonly   static    string     cTCPConnectionAutorisee = "ConnectionAutorisee"
            ;
        
        public readonly   static    string     cTCPConnectionRefusee = "ConnectionRefusee"
            ;
        
        public readonly   static    string     cTCPGamme = "Gamme"
            ;
        
        public readonly   static    string     cTCPUserOld = "User"
            ;
        
        public readonly   static    string     cTCPUserProjet = "UserProjet"
            ;
        
        public readonly   static    string     cTCPUserReconnu = "UserReconnu"
            ;
        
        public readonly   static    string     cTCPUserInconnu = "UserInconnu"
            ;
        
        public readonly   static    string     cTCPChargerDossierEtChampInterditOld = "ChargerDossierEtChampInterdit"
            ;
        
        public readonly   static    string     cTCPChargerDossierEtChampInterditUser = "ChargerDossierEtChampInterditUser"
            ;
        
        public readonly   static    string     cTCPChargerDossierEtChampInterditProjet_5704 = "ChargerDossierEtChampInterditProjet"
            ;
        
        public readonly   static    string     cTCPChargerDossierEtChampInterditProjet_5705 = "ChargerDossierEtChampInterditProjet5705"
            ;
        
        public readonly   static    string     cTCPTropConnection = "TropConnection"
            ;
        
        public readonly   static    string     cTCPPeriodeTerminee = "PeriodeTerminee"
            ;
        
        /// <summary>
        /// "QuelleLicence" and cTCPCleActivation's "QuelleCleActivation" share the "Quelle" stem.
        /// The key texts cCleLicence and cCleActivation do not have it.
        /// </summary>
        public readonly   static    string     cTCPLicence = "QuelleLicence"
            ;
        
        public readonly   static    string     cTCPCleActivation = "QuelleCleActivation"
            ;
        
        public readonly   static    string     cTCPDateDebutEval = "DateDebutEval"
            ;
        
        public readonly   static    string     cTCPIsExpired = "IsExpired"
            ;
        
        public readonly   static    string     cTCPMessageInconnu = "MessageInconnu"
            ;
        
        /// <summary>
        /// "Deconnecter" is a prefix of cTCPDeconnecterSeul's "DeconnecterSeul". An exact
        /// comparison is what tells this token from the Seul form.
        /// </summary>
        public readonly   static    string     cTCPDeconnecter_ = "Deconnecter"
            ;
        
        public readonly   static    string     cTCPDeconnecterSeul = "DeconnecterSeul"
            ;
        
        public readonly   static    string     cTCPListeClientConnecte = "ListeClient"
            ;
        
        public readonly   static    string     cTCPKickerClient = "KickerClient"
            ;
        
        public readonly   static    string     cTCPChargerLangue = "ChargerLangue"
            ;
        
        public readonly   static    string     cTCPChargerNomReportingList = "ChargerNomReportingList"
            ;
        
        public readonly   static    string     cTCPChargerReporting = "ChargerReporting"
            ;
        
        public readonly   static    string     cTCPSauverReporting = "SauverReporting"
            ;
        
        public readonly   static    string     cTCPRenommerReporting = "RenommerReporting"
            ;
        
        public readonly   static    string     cTCPSupprimerReporting = "SupprimerReporting"
            ;
        
        public readonly   static    string     cTCPSauverUrlCenter = "SauverUrlCenter"
            ;
        
        public readonly   static    string     cTCPDemandeMajDispo = "DemandeMajDispo"
            ;
        
        public readonly   static    string     cTCPEnvoiMaj = "EnvoiMaj"
            ;
        
        public readonly   static    string     cTCPDemandeReconnue = "DemandeReconnue"
            ;
        
        /// <summary>
        /// "MajFichierExist" starts with "Maj", while cTCPMajFichierNotExist's text is
        /// "FichierNotExist" without it. Neither text contains the other.
        /// </summary>
        public readonly   static    string     cTCPMajFichierExist = "MajFichierExist"
            ;
        
        public readonly   static    string     cTCPMajFichierNotExist = "FichierNotExist"
            ;
        
        public readonly   static    string     cTCPChargerFiltreUtilisateur = "ChargerFiltre"
            ;
        
        public readonly   static    string     cTCPSauverImageCenter = "SauverImageCenter"
            ;
        
        public readonly   static    string     cTCPCheminCenterVide = "CheminCenterVide"
            ;
        
        public readonly   static    string     cTCPCopieImageOK = "CopieImageOK"
            ;
        
        public readonly   static    string     cLongTrait = "___________________________________________________________________________________________________________"
            ;
        
        public readonly   static    string     cExtensionReporting = ".rep"
            ;
        
        /// <summary>
        /// Two spaces then a plus, three characters in all. The spaces are part of the value, so
        /// trimming text before comparing would make it differ.
        /// </summary>
        public readonly   static    string     cNomFeuillePlus = "  +"
            ;
        
        public readonly   static    string     cCleConditionType = "ConditionType"
            ;
        
        public readonly   static    string     cCleReportList = "ReportList"
            ;
        
        public readonly   static    string     cClePageEntete = "FeuilleCondition"
            ;
        
        public readonly   static    string     cCleFusionList = "FusionList"
            ;
        
        public readonly   static    string     cClePageList = "TmrPageList"
            ;
        
        public readonly   static    string     cCleLigne = "Ligne"
            ;
        
        public readonly   static    string     cCleColonne = "Colonne"
            ;
        
        public readonly   static    string     cCleNombreLigne = "NombreLigne"
            ;
        
        public readonly   static    string     cCleNombreColonne = "NombreColonne"
            ;
        
        public readonly   static    string     cClePremiereLigne = "PremiereLigne"
            ;
        
        public readonly   static    string     cClePremiereColonne = "PremiereColonne"
            ;
        
        public readonly   static    string     cCleDerniereLigne = "DerniereLigne"
            ;
        
        public readonly   static    string     cCleDerniereColonne = "DerniereColonne"
            ;
        
        public readonly   static    string     cCleValeurDefautCondition = "ValeurDefautCondition"
            ;
        
        public readonly   static    string     cCleValeurDefautConditionInter = "ValeurDefautConditionInter"
            ;
        
        public readonly   static    string     cCleValeurDefautAffiche = "ValeurDefautAffiche"
            ;
        
        public readonly   static    string     cCleIsEmptyAAfficher = "IsEmptyAAfficher"
            ;
        
        public readonly   static    string     cCleIsConditionAvecChamp = "IsConditionAvecChamp"
            ;
        
        public readonly   static    string     cCleIsSansEntete = "IsSansEntete"
            ;
        
        public readonly   static    string     cCleDescriptionReporting = "DescriptionReporting"
            ;
        
        public readonly   static    string     cCleDescriptionList = "DescriptionList"
            ;
        
        public readonly   static    string     cCleIsDebutPublication = "IsDebutPublication"
            ;
        
        public readonly   static    string     cCleIsFinPublication = "IsFinPublication"
            ;
        
        public readonly   static    string     cCleDateDebutPublication = "DebutPublication"
            ;
        
        public readonly   static    string     cCleDateFinPublication = "FinPublication"
            ;
        
        public readonly   static    string     cCleAlignementHorizontal = "AlignementHorizontal"
            ;
        
        public readonly   static    string     cCleAlignementVertical = "AlignementVertical"
            ;
        
        public readonly   static    string     cCleHauteurListe = "HauteurListe"
            ;
        
        public readonly   static    string     cCleLargeurListe = "LargeurListe"
            ;
        
        public readonly   static    string     cCleTypageCondition = "TypageCondition"
            ;
        
        public readonly   static    string     cCleIsModeAvance = "IsModeAvance"
            ;
        
        public readonly   static    string     cCleTailleLigneColonne = "TailleLigneColonne"
            ;
        
        public readonly   static    string     cCleTailleLigneList = "TailleLigneList"
            ;
        
        public readonly   static    string     cCleTailleColonneList = "TailleColonneList"
            ;
        
        public readonly   static    string     cClePageIsVisible = "IsVisible"
            ;
        
        public readonly   static    string     cClePageCouleurFond = "CouleurFond"
            ;
        
        public readonly   static    string     cClePageImageFond = "ImageFond"
            ;
        
        public readonly   static    string     cCleImageFondRepetition = "ImageFondRepetition"
            ;
        
        public readonly   static    string     cCleIsAnimerGraphique = "IsAnimerGraphique"
            ;
        
        public readonly   static    string     cCleIsAfficherBordureGraphique = "IsAfficherBordureGraphique"
            ;
        
        public readonly   static    string     cCleCouleurFondGraphique = "CouleurFondGraphique"
            ;
        
        public readonly   static    string     cCleIsAfficherValeurGraphique = "IsAfficherValeurGraphique"
            ;
        
        public readonly   static    string     cClePositionLegende = "PositionLegende"
            ;
        
        public readonly   static    string     cCleIsAfficherLibelleLegende = "IsAfficherLibelleLegende"
            ;
        
        public readonly   static    string     cCleIsAfficherLibelleAbscisse = "IsAfficherLibelleAbscisse"
            ;
        
        public readonly   static    string     cCleIsAfficherLibelleOrdonnee = "IsAfficherLibelleOrdonnee"
            ;
        
        public readonly   static    string     cCleNombreAbscisseAffiche = "NombreAbscisseAffiche"
            ;
        
        public readonly   static    string     cCleLibelleValeurBasseJauge = "LibelleValeurBasseJauge"
            ;
        
        public readonly   static    string     cCleLibelleValeurHauteJauge = "LibelleValeurHauteJauge"
            ;
        
        public readonly   static    string     cCleValeurMinOrdonnee = "ValeurMinOrdonnee"
            ;
        
        public readonly   static    string     cCleValeurMaxOrdonnee = "ValeurMaxOrdonnee"
            ;
        
        public readonly   static    string     cCleIsCourbeCible = "IsCourbeCible"
            ;
        
        public readonly   static    string     cCleValeurCible = "ValeurCible"
            ;
        
        public readonly   static    string     cCleLibelleCible = "LibelleCible"
            ;
        
        public readonly   static    string     cCleCouleurCible = "CouleurCible"
            ;
        
        public readonly   static    string     cCleUrlCenter = "UrlCenter"
            ;
        
        public readonly   static    string     cCleCheminCenter = "CheminCenter"
            ;
        
        /// <summary>
        /// cDefautNombreLigne and cDefautNombreColonne both start at 1, so the default layout is
        /// one by one.
        /// </summary>
        public readonly  static    System.Int32     cDefautNombreLigne = 1
            ;
        
        public readonly  static    System.Int32     cDefautNombreColonne = 1
            ;
        
        public readonly  static    bool     cDefautPageIsVisible = true
            ;
        
        /// <summary>
        /// White is the default for the page background, the graph background and
        /// cDefautCouleurCible. Each is a separate field and can be changed alone.
        /// </summary>
        public readonly  static    Elrevia.Vcl.TColor     cDefautPageCouleurFond = Elrevia.Vcl.TColor.clWhite
            ;
        
        public readonly  static    TRepetitionType     cDefautFondRepetition = TRepetitionType.rNoRepeat
            ;
        
        public readonly  static    bool     cDefautIsSansEntete = false
            ;
        
        public readonly  static    bool     cDefautIsDebutPublication = false
            ;
        
        public readonly  static    bool     cDefautIsFinPublication = false
            ;
        
        public readonly  static    TAlignementHorzType     cDefautAlignementHorizontal = TAlignementHorzType.ahGauche
            ;
        
        public readonly  static    TAlignementVertType     cDefautAlignementVertical = TAlignementVertType.avHaut
            ;
        
        public readonly  static    System.Int32     cDefautHauteurListe = 150
            ;
        
        public readonly  static    System.Int32     cDefautLargeurListe = 150
            ;
        
        public readonly  static    TChampType     cDefautTypageCondition = TChampType.ftmrTexte
            ;
        
        public readonly  static    bool     cDefautIsModeAvance = false
            ;
        
        public readonly  static    System.Int32     cDefautTailleLigneColonne = 0
            ;
        
        public readonly  static    bool     cDefautIsAfficherBoutonMAJ = true
            ;
        
        public readonly  static    System.Int32     cDefautReportMargin = 10
            ;
        
        public readonly  static    bool     cDefautIsEmptyAAfficher = true
            ;
        
        public readonly  static    bool     cDefautCondIsAllAAfficher = true
            ;
        
        public readonly  static    bool     cDefautIsAnimerGraphique = true
            ;
        
        public readonly  static    bool     cDefautIsAfficherBordureGraphique = true
            ;
        
        public readonly  static    Elrevia.Vcl.TColor     cDefautCouleurFondGraphique = Elrevia.Vcl.TColor.clWhite
            ;
        
        public readonly  static    bool     cDefautIsAfficherValeurGraphique = false
            ;
        
        public readonly  static    TPositionLegendeType     cDefautPositionLegende = TPositionLegendeType.pDroite
            ;
        
        public readonly  static    bool     cDefautIsAfficherLibelleLegende = false
            ;
        
        public readonly  static    bool     cDefautIsAfficherLibelleAbscisse = true
            ;
        
        public readonly  static    bool     cDefautIsAfficherLibelleOrdonnee = false
            ;
        
        public readonly  static    System.Int32     cDefautNombreAbscisseAffiche = 0
            ;
        
        public readonly   static    string     cDefautValeurMinOrdonnee = ""
            ;
        
        public readonly   static    string     cDefautValeurMaxOrdonnee = ""
            ;
        
        public readonly  static    bool     cDefautIsCourbeCible = false
            ;
        
        public readonly   static    string     cDefautValeurCible = ""
            ;
        
        public readonly   static    string     cDefautLibelleCible = ""
            ;
        
        public readonly  static    Elrevia.Vcl.TColor     cDefautCouleurCible = Elrevia.Vcl.TColor.clWhite
            ;
        
        public readonly  static    bool     cDefautIsImportClasseur = false
            ;
        
        public readonly   static    string     cTortoise = "TortoiseProc.exe"
            ;
        
        /// <summary>
        /// Each cParam… text ends in "/path:", so the target path is appended directly:
        /// cParamCommit + "C:\\work" gives "/command:commit /notempfile /path:C:\\work". All eight
        /// share " /notempfile /path:" and differ only in the command word; cParamDelete's word is
        /// "remove".
        /// </summary>
        public readonly   static    string     cParamUpdate = "/command:update /notempfile /path:"
            ;
        
        public readonly   static    string     cParamCommit = "/command:commit /notempfile /path:"
            ;
        
        public readonly   static    string     cParamRevert = "/command:revert /notempfile /path:"
            ;
        
        public readonly   static    string     cParamAdd = "/command:add /notempfile /path:"
            ;
        
        public readonly   static    string     cParamDelete = "/command:remove /notempfile /path:"
            ;
        
        public readonly   static    string     cParamConflict = "/command:conflicteditor /notempfile /path:"
            ;
        
        public readonly   static    string     cParamLog = "/command:log /notempfile /path:"
            ;
        
        public readonly   static    string     cParamBlame = "/command:blame /notempfile /path:"
            ;
        
        /// <summary>
        /// The four GLOBAL_ flags start false and any caller can write them. Each one that is set
        /// adds its own suffix in GetVersion, which changes the reported text without touching
        /// cVersion.
        /// </summary>
        public static  bool     GLOBAL_TEST = false;
        
        public static  bool     GLOBAL_TEST_MAITREDETAIL = false;
        
        public static  bool     GLOBAL_UNFREEZE = false;
        
        public static  bool     GLOBAL_JOURNAL = false;
        
        /// <summary>
        /// C# runs every static field initialiser above, in textual order, before this body. It
        /// runs the body once, before the first use of any static member. If the body threw, every
        /// later use of the type would raise TypeInitializationException.
        /// </summary>
        static mrConstante()
        {
            BuildVersionString();
        }
        
        public static string GetVersion()
        {
            // default(string) is null, but the next line replaces it, so this initial value is
            // never returned.
            string Result = default(string);

            // Starts from the public cVersion field, so any value another caller assigned there
            // shows through here.
            Result = cVersion;
            // When CompareStr gives 0 for _Labelsoft against "NaN", the shared
            // static field itself is cleared to an empty string, not a local copy. This branch
            // therefore runs at most once, unless "NaN" is written back into _Labelsoft.
            if ( Elrevia.Delphi.Units.System.CompareStr( _Labelsoft, "NaN" ) == 0 )
            {
              _Labelsoft = "";
            }
            // The label is joined on after a dot only when CompareStr gives a
            // non-zero result for _Labelsoft against the empty string. Otherwise Result stays as
            // the plain cVersion text.
            if ( Elrevia.Delphi.Units.System.CompareStr( _Labelsoft, "" ) != 0 )
            {
              Result = cVersion + "." + _Labelsoft;
            }
            if ( GLOBAL_TEST )
            {
              Result += ".TEST";
            }
            // ".TEST_MAITREDETAIL" begins with ".TEST", so a check that the version contains
            // ".TEST" is true when either this flag or GLOBAL_TEST is set.
            if ( GLOBAL_TEST_MAITREDETAIL )
            {
              Result += ".TEST_MAITREDETAIL";
            }
            if ( GLOBAL_UNFREEZE )
            {
              Result += ".UNFREEZE";
            }
            if ( GLOBAL_JOURNAL )
            {
              Result += ".JOURNAL";
            }

            // Each call returns newly built text. Callers holding an earlier result do not see
            // later changes to the flags or the label.
            return Result;
        }
        
        /// <summary>
        /// Public and callable again at any time. It rebuilds cVersion from the const parts,
        /// overwriting any text another caller assigned to cVersion, and leaves _Labelsoft and the
        /// GLOBAL_ flags alone.
        /// </summary>
        public static void BuildVersionString()
        {
            cVersion = Elrevia.Vcl.Units.SysUtils.IntToStr( cVersion1 ) + "."
                + Elrevia.Vcl.Units.SysUtils.IntToStr( cVersion2 ) + "."
                + Elrevia.Vcl.Units.SysUtils.IntToStr( cVersion3 ) + "."
                + Elrevia.Vcl.Units.SysUtils.IntToStr( cVersion4 )
                + Elrevia.Vcl.Units.StrUtils.IfThen( cVersionSuffixe != "", ".", "" )
                + cVersionSuffixe;
        }
    }
}
