/*
 * Models a user or user group: password, per-product rights, lock-out state and authorized models
 * are held mostly as encrypted text and exposed in clear through getter and setter pairs. All
 * users share one flat list, FList, and the tree is recomputed by scanning it for items whose
 * mrUtilisateurParent is this one; Count, the indexer, Supprimer, RemplirTreeView and rights
 * propagation depend on that scan. Each right is sealed with the user's name, so a rename must
 * re-seal them and Charger must set FNom before writing any default right. Filters load from the
 * project's user file, then merge with every ancestor's.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mrUtilisateur {
    [TUnitNameAttribute("mrUtilisateur")]
    public partial class TmrUtilisateur : mrOwnerFiltre.TmrOwnerFiltre {
        /// <summary>
        /// Password ciphertext produced by mrCommun.CrypterMotDePasse; read back in clear only
        /// through GetMotDePasse, and copied verbatim from XML by Charger.
        /// </summary>
        internal string FMotDePasseCrypte;
        /// <summary>
        /// Password generation date as ClassCrypter ciphertext of the TDateTime written as a float
        /// string.
        /// </summary>
        internal string FDateGenerationMotDePasseCrypte;
        /// <summary>
        /// Product-right locks, this field and the eight after it: each holds mrVerrou ciphertext
        /// of "true" or "false" followed by the lowercased user name and the right's keyword, so a
        /// lock reads as granted only for the name it was sealed with.
        /// </summary>
        internal string FIsDataCrypte;
        internal string FIsBuilderCrypte;
        internal string FIsViewerCrypte;
        internal string FIsMessengerCrypte;
        internal string FIsPageCrypte;
        internal string FIsCenterCrypte;
        internal string FIsGestionModeleCrypte;
        internal string FIsGestionUtilisateurCrypte;
        internal string FIsGestionPasswordCrypte;
        /// <summary>
        /// Failed-attempt counter, blocked flag and block end date, each as ClassCrypter ciphertext
        /// of its text form; the getters parse the decrypted text.
        /// </summary>
        internal string FCountTentativeCrypte;
        internal string FIsBloqueCrypte;
        internal string FDateBlocageFiniCrypte;
        /// <summary>
        /// Parent name as text; set to empty by the constructors and otherwise only read or written
        /// through NomUtilisateurParent, independently of FmrUtilisateurParent.
        /// </summary>
        internal string FNomUtilisateurParent;
        internal string FEmail;
        /// <summary>
        /// Group flag: AutoriserModele passes new authorizations down to children only when it is
        /// true, and it picks the group icon.
        /// </summary>
        internal bool FIsGroupe;
        internal bool FIsFromActiveDirectory;
        /// <summary>
        /// Only exposed through IsTraited; nothing in this class reads it.
        /// </summary>
        internal bool FIsTraited;
        /// <summary>
        /// Previous passwords in clear, index-aligned with FmrMotDePasseHistoriqueCrypte, which
        /// holds the same entries as ClassCrypter ciphertext. Both are created by the main
        /// constructors, filled by Charger and ChangerMotDePasse, and freed in Liberer.
        /// </summary>
        internal TStringList FmrMotDePasseHistoriqueClair;
        internal TStringList FmrMotDePasseHistoriqueCrypte;
        /// <summary>
        /// Models this user may open, each tied to a diffuse folder and carrying its own
        /// forbidden-field list; owned and freed by Liberer.
        /// </summary>
        internal mrModeleAutorise.TmrModeleAutoriseList FmrModeleAutoriseList;
        /// <summary>
        /// Default language; null means none, which Charger also uses for an empty value or
        /// cAucune.
        /// </summary>
        internal mrComponent.TmrLangue FmrLangueParDefaut;
        /// <summary>
        /// Model reference exposed through mrModeleEC; initialised to null and not otherwise used
        /// here.
        /// </summary>
        internal mrModele.TmrModele FmrModeleEC;
        /// <summary>
        /// Parent group, null for a top-level entry. Children are found by scanning FList for this
        /// reference, so changing it moves the user in Count, GetItem and the tree.
        /// </summary>
        internal TmrUtilisateur FmrUtilisateurParent;

        /// <summary>
        /// Ordinal, case-sensitive comparison with null treated as the empty string, so
        /// ComparerChaine(null, "") is 0; every string test in this class goes through it.
        /// </summary>
        private static int ComparerChaine(string aChaine1, string aChaine2) {
            return string.CompareOrdinal(aChaine1 ?? "", aChaine2 ?? "");
        }

        /// <summary>
        /// Number of direct children: scans the whole shared FList and counts items whose parent is
        /// this instance, so each call costs one pass over all users. Grandchildren are not
        /// counted.
        /// </summary>
        internal int GetCount() {
            int I = default;
            int Ret = 0;
            {
                int _stop = FList.Count - 1;
                I = 0;
                // Delphi-style loop: the body runs for I = 0 to _stop and is skipped entirely when
                // FList is empty, since _stop is then -1.
                if (I <= _stop)
                    do {
                        if (Equals(((TmrUtilisateur)FList[I]).mrUtilisateurParent, this)) {
                            Ret++;
                        }
                    } while (I++ != _stop);
            };
            return Ret;
        }

        /// <summary>
        /// Returns the Index-th direct child in FList order, counting only items whose parent is
        /// this instance; with FList = [A, B (child), C, D (child)], Index 1 gives D. A negative
        /// Index or one not below Count yields null rather than an exception.
        /// </summary>
        internal TmrUtilisateur GetItem(int Index) {
            TmrUtilisateur Result = default;
            int I = 0;
            int N = -1;
            Result = null;
            {
                int _stop = FList.Count - 1;
                I = 0;
                if (I <= _stop)
                    do {
                        if (Equals(((TmrUtilisateur)FList[I]).mrUtilisateurParent, this)) {
                            ++N;
                            if (N == Index) {
                                Result = (TmrUtilisateur)FList[I];
                                break;
                            }
                        }
                    } while (I++ != _stop);
            }
            return Result;
        }

        /// <summary>
        /// Position of this user among its siblings. For a top-level user it counts the top-level
        /// entries that precede it in FList, so FList = [R1, child, R2] gives 1 for R2; for a child
        /// it returns its index in the parent's indexer, or -1 if the parent does not list it.
        /// </summary>
        internal int GetIndexDsGroupeParent() {
            int Result = default;
            int I = 0;
            Result = 0;
            if (mrUtilisateurParent == null) {
                for (I = 0; I <= FList.Count - 1; I++) {
                    if (Equals(FList[I], this)) {
                        break;
                    }
                    else if (((TmrUtilisateur)FList[I]).mrUtilisateurParent == null) {
                        Result++;
                    }
                }
            }
            else {
                for (I = 0; I <= mrUtilisateurParent.Count - 1; I++) {
                    if (Equals(mrUtilisateurParent[I], this)) {
                        return I;
                    }
                }
                Result = -1;
            }
            return Result;
        }

        /// <summary>
        /// True only when the name equals cAdmin exactly; the ordinal comparison is case-sensitive,
        /// so a name differing only in letter case does not count. Every rights getter grants this
        /// user everything without reading its locks.
        /// </summary>
        internal bool GetIsAdmin() {
            bool Result = default;
            Result = ComparerChaine(GetNom(), mrConstante.Units.mrConstante.cAdmin) == 0;
            return Result;
        }

        /// <summary>
        /// Decrypts the stored date and reads it first as a floating TDateTime serial, the form
        /// SetDateGenerationMotDePasseClair writes; if that parse throws, the same text is reread
        /// as a date string. Charger stores the ciphertext of "0" when the value is missing, which
        /// reads back as TDateTime zero.
        /// </summary>
        internal TDateTime GetDateGenerationMotDePasseClair() {
            TDateTime Result = default;
            try {
                Result = (TDateTime)SysUtils.StrToFloat(ClassDecrypter(TmrUtilisateurClass.Instance2, FDateGenerationMotDePasseCrypte));
            }
            catch (Exception) {
                Result = SysUtils.StrToDate(ClassDecrypter(TmrUtilisateurClass.Instance2, FDateGenerationMotDePasseCrypte));
            }
            return Result;
        }

        /// <summary>
        /// Clear password from mrCommun.DecrypterMotDePasse, the counterpart of the
        /// CrypterMotDePasse call in SetMotDePasse.
        /// </summary>
        internal string GetMotDePasse() {
            string Result = default;
            Result = mrCommun.Units.mrCommun.DecrypterMotDePasse(FMotDePasseCrypte);
            return Result;
        }

        /// <summary>
        /// Data right. Administrators always pass; otherwise the lock is decrypted and must contain
        /// the normalized name, contain "data" and start with "true". Trace for name "Bob" sealed
        /// with true: SetIsData stores "truebobdata"; NettoyerNom gives "bob", found at position 5;
        /// "data" is found; the first four characters are "true", so the result is true. Sealed
        /// with false the text is "falsebobdata", whose prefix "fals" fails the last test.
        /// </summary>
        internal bool GetIsData() {
            bool Result = default;
            if (GetIsAdmin()) {
                Result = true;
                return Result;
            }
            else {
                string Verrou = default;
                Verrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, FIsDataCrypte);
                // Pos is 1-based and returns 0 when the text is absent, so a lock sealed for
                // another name fails here; this is what ties each right to its owner.
                if (Elrevia.Delphi.Units.System.Pos(NettoyerNom(FNom), Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (Elrevia.Delphi.Units.System.Pos("data", Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (ComparerChaine(StrUtils.LeftStr(Verrou, 4), "true") == 0) {
                    Result = true;
                    return Result;
                }
                else {
                    Result = false;
                    return Result;
                }
            }
        }

        /// <summary>
        /// Builder right: same three tests as GetIsData with the keyword "builder"; a granted user
        /// "ann" holds the sealed text "trueannbuilder".
        /// </summary>
        internal bool GetIsBuilder() {
            bool Result = default;
            if (GetIsAdmin()) {
                Result = true;
                return Result;
            }
            else {
                string Verrou = default;
                Verrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, FIsBuilderCrypte);
                if (Elrevia.Delphi.Units.System.Pos(NettoyerNom(FNom), Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (Elrevia.Delphi.Units.System.Pos("builder", Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (ComparerChaine(StrUtils.LeftStr(Verrou, 4), "true") == 0) {
                    Result = true;
                    return Result;
                }
                else {
                    Result = false;
                    return Result;
                }
            }
        }

        /// <summary>
        /// Viewer right, checked like GetIsData against the keyword "viewer".
        /// </summary>
        internal bool GetIsViewer() {
            bool Result = default;
            if (GetIsAdmin()) {
                Result = true;
                return Result;
            }
            else {
                string Verrou = default;
                Verrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, FIsViewerCrypte);
                if (Elrevia.Delphi.Units.System.Pos(NettoyerNom(FNom), Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (Elrevia.Delphi.Units.System.Pos("viewer", Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (ComparerChaine(StrUtils.LeftStr(Verrou, 4), "true") == 0) {
                    Result = true;
                    return Result;
                }
                else {
                    Result = false;
                    return Result;
                }
            }
        }

        /// <summary>
        /// Messenger right, checked like GetIsData against the keyword "messenger".
        /// </summary>
        internal bool GetIsMessenger() {
            bool Result = default;
            if (GetIsAdmin()) {
                Result = true;
                return Result;
            }
            else {
                string Verrou = default;
                Verrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, FIsMessengerCrypte);
                if (Elrevia.Delphi.Units.System.Pos(NettoyerNom(FNom), Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (Elrevia.Delphi.Units.System.Pos("messenger", Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (ComparerChaine(StrUtils.LeftStr(Verrou, 4), "true") == 0) {
                    Result = true;
                    return Result;
                }
                else {
                    Result = false;
                    return Result;
                }
            }
        }

        /// <summary>
        /// Page right, checked like GetIsData against the keyword "page".
        /// </summary>
        internal bool GetIsPage() {
            bool Result = default;
            if (GetIsAdmin()) {
                Result = true;
                return Result;
            }
            else {
                string Verrou = default;
                Verrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, FIsPageCrypte);
                if (Elrevia.Delphi.Units.System.Pos(NettoyerNom(FNom), Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (Elrevia.Delphi.Units.System.Pos("page", Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (ComparerChaine(StrUtils.LeftStr(Verrou, 4), "true") == 0) {
                    Result = true;
                    return Result;
                }
                else {
                    Result = false;
                    return Result;
                }
            }
        }

        /// <summary>
        /// Center right, checked like GetIsData against the keyword "center".
        /// </summary>
        internal bool GetIsCenter() {
            bool Result = default;
            if (GetIsAdmin()) {
                Result = true;
                return Result;
            }
            else {
                string Verrou = default;
                Verrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, FIsCenterCrypte);
                if (Elrevia.Delphi.Units.System.Pos(NettoyerNom(FNom), Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (Elrevia.Delphi.Units.System.Pos("center", Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (ComparerChaine(StrUtils.LeftStr(Verrou, 4), "true") == 0) {
                    Result = true;
                    return Result;
                }
                else {
                    Result = false;
                    return Result;
                }
            }
        }

        /// <summary>
        /// Model-management right, checked like GetIsData against the keyword "gestionmodele".
        /// </summary>
        internal bool GetIsGestionModele() {
            bool Result = default;
            if (GetIsAdmin()) {
                Result = true;
                return Result;
            }
            else {
                string Verrou = default;
                Verrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, FIsGestionModeleCrypte);
                if (Elrevia.Delphi.Units.System.Pos(NettoyerNom(FNom), Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (Elrevia.Delphi.Units.System.Pos("gestionmodele", Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (ComparerChaine(StrUtils.LeftStr(Verrou, 4), "true") == 0) {
                    Result = true;
                    return Result;
                }
                else {
                    Result = false;
                    return Result;
                }
            }
        }

        /// <summary>
        /// User-management right, checked like GetIsData against the keyword "gestionutilisateur".
        /// </summary>
        internal bool GetIsGestionUtilisateur() {
            bool Result = default;
            if (GetIsAdmin()) {
                Result = true;
                return Result;
            }
            else {
                string Verrou = default;
                Verrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, FIsGestionUtilisateurCrypte);
                if (Elrevia.Delphi.Units.System.Pos(NettoyerNom(FNom), Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (Elrevia.Delphi.Units.System.Pos("gestionutilisateur", Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (ComparerChaine(StrUtils.LeftStr(Verrou, 4), "true") == 0) {
                    Result = true;
                    return Result;
                }
                else {
                    Result = false;
                    return Result;
                }
            }
        }

        /// <summary>
        /// Password-management right, checked like GetIsData against the keyword "gestionpassword".
        /// </summary>
        internal bool GetIsGestionPassword() {
            bool Result = default;
            if (GetIsAdmin()) {
                Result = true;
                return Result;
            }
            else {
                string Verrou = default;
                Verrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, FIsGestionPasswordCrypte);
                if (Elrevia.Delphi.Units.System.Pos(NettoyerNom(FNom), Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (Elrevia.Delphi.Units.System.Pos("gestionpassword", Verrou) == 0) {
                    Result = false;
                    return Result;
                }
                else if (ComparerChaine(StrUtils.LeftStr(Verrou, 4), "true") == 0) {
                    Result = true;
                    return Result;
                }
                else {
                    Result = false;
                    return Result;
                }
            }
        }

        /// <summary>
        /// Decrypts the attempt counter and parses it with StrToInt, which raises on text that is
        /// not an integer; Charger writes 0 when the stored value is missing.
        /// </summary>
        internal int GetCountTentative() {
            int Result = default;
            Result = SysUtils.StrToInt(ClassDecrypter(TmrUtilisateurClass.Instance2, FCountTentativeCrypte));
            return Result;
        }

        /// <summary>
        /// Blocked flag: the decrypted text goes through StrToBoolDef with default false, so
        /// unparseable text counts as not blocked.
        /// </summary>
        internal bool GetIsBloque() {
            bool Result = default;
            Result = SysUtils.StrToBoolDef(ClassDecrypter(TmrUtilisateurClass.Instance2, FIsBloqueCrypte), false, false);
            return Result;
        }

        /// <summary>
        /// Same float-then-text reading as the generation date, but the fallback uses StrToDateTime
        /// so a stored time of day is kept.
        /// </summary>
        internal TDateTime GetDateBlocageFini() {
            TDateTime Result = default;
            try {
                Result = (TDateTime)SysUtils.StrToFloat(ClassDecrypter(TmrUtilisateurClass.Instance2, FDateBlocageFiniCrypte));
            }
            catch (Exception) {
                Result = SysUtils.StrToDateTime(ClassDecrypter(TmrUtilisateurClass.Instance2, FDateBlocageFiniCrypte));
            }
            return Result;
        }

        /// <summary>
        /// Stores only the ciphertext; the clear password is never kept in a field.
        /// </summary>
        internal void SetMotDePasse([In] string Value) {
            FMotDePasseCrypte = mrCommun.Units.mrCommun.CrypterMotDePasse(Value);
        }

        /// <summary>
        /// Seals the data right: the plaintext is BoolToStr with true-strings ("True" or "False")
        /// plus the current FNom plus "data", all lowercased, e.g. "truebobdata" for Bob. Because
        /// FNom is baked in, the name must be final before this runs; SetNom re-runs it after a
        /// rename.
        /// </summary>
        internal void SetIsData([In] bool Value) {
            FIsDataCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, SysUtils.LowerCase(SysUtils.BoolToStr(Value, true) + FNom + "data"));
        }

        /// <summary>
        /// Same sealing as SetIsData with the keyword "builder".
        /// </summary>
        internal void SetIsBuilder([In] bool Value) {
            FIsBuilderCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, SysUtils.LowerCase(SysUtils.BoolToStr(Value, true) + FNom + "builder"));
        }

        /// <summary>
        /// Same sealing as SetIsData with the keyword "viewer".
        /// </summary>
        internal void SetIsViewer([In] bool Value) {
            FIsViewerCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, SysUtils.LowerCase(SysUtils.BoolToStr(Value, true) + FNom + "viewer"));
        }

        /// <summary>
        /// Same sealing as SetIsData with the keyword "messenger".
        /// </summary>
        internal void SetIsMessenger([In] bool Value) {
            FIsMessengerCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, SysUtils.LowerCase(SysUtils.BoolToStr(Value, true) + FNom + "messenger"));
        }

        /// <summary>
        /// Same sealing as SetIsData with the keyword "page".
        /// </summary>
        internal void SetIsPage([In] bool Value) {
            FIsPageCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, SysUtils.LowerCase(SysUtils.BoolToStr(Value, true) + FNom + "page"));
        }

        /// <summary>
        /// Same sealing as SetIsData with the keyword "center".
        /// </summary>
        internal void SetIsCenter([In] bool Value) {
            FIsCenterCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, SysUtils.LowerCase(SysUtils.BoolToStr(Value, true) + FNom + "center"));
        }

        /// <summary>
        /// Same sealing as SetIsData with the keyword "gestionmodele".
        /// </summary>
        internal void SetIsGestionModele([In] bool Value) {
            FIsGestionModeleCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, SysUtils.LowerCase(SysUtils.BoolToStr(Value, true) + FNom + "gestionmodele"));
        }

        /// <summary>
        /// Same sealing as SetIsData with the keyword "gestionutilisateur".
        /// </summary>
        internal void SetIsGestionUtilisateur([In] bool Value) {
            FIsGestionUtilisateurCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, SysUtils.LowerCase(SysUtils.BoolToStr(Value, true) + FNom + "gestionutilisateur"));
        }

        /// <summary>
        /// Same sealing as SetIsData with the keyword "gestionpassword".
        /// </summary>
        internal void SetIsGestionPassword([In] bool Value) {
            FIsGestionPasswordCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, SysUtils.LowerCase(SysUtils.BoolToStr(Value, true) + FNom + "gestionpassword"));
        }

        /// <summary>
        /// Stores the date as ClassCrypter ciphertext of FloatToStr of the TDateTime serial, the
        /// form the getter parses first.
        /// </summary>
        internal void SetDateGenerationMotDePasseClair([In] TDateTime Value) {
            FDateGenerationMotDePasseCrypte = ClassCrypter(TmrUtilisateurClass.Instance2, SysUtils.FloatToStr((double)Value));
        }

        /// <summary>
        /// Encrypts the decimal text of the counter, so 3 becomes the ciphertext of "3".
        /// </summary>
        internal void SetCountTentative([In] int Value) {
            FCountTentativeCrypte = ClassCrypter(TmrUtilisateurClass.Instance2, SysUtils.IntToStr(Value));
        }

        /// <summary>
        /// Encrypts "True" or "False" from BoolToStr with true-strings, which StrToBoolDef in
        /// GetIsBloque reads back.
        /// </summary>
        internal void SetIsBloque([In] bool Value) {
            FIsBloqueCrypte = ClassCrypter(TmrUtilisateurClass.Instance2, SysUtils.BoolToStr(Value, true));
        }

        /// <summary>
        /// Stores the block end like the generation date, as ciphertext of the float serial.
        /// </summary>
        internal void SetDateBlocageFini([In] TDateTime Value) {
            FDateBlocageFiniCrypte = ClassCrypter(TmrUtilisateurClass.Instance2, SysUtils.FloatToStr((double)Value));
        }

        /// <summary>
        /// Normalizes a name for lock lookups: lowercases it, then replaces every character outside
        /// 0-9 and a-z with 'z'. For "Jean-Luc" the lowercase is "jean-luc" and the hyphen, below
        /// '0', becomes 'z', giving "jeanzluc". An empty result skips the loop and is returned as
        /// is.
        /// </summary>
        internal string NettoyerNom(string aValeur) {
            string Result = default;
            int I = 0;
            Result = SysUtils.LowerCase(aValeur);
            {
                int _stop = Result?.Length ?? 0;
                I = 1;
                if (I <= _stop)
                    do {
                        char c = Result[I - 1];
                        // Indexes are 1-based as in Delphi, hence Result[I - 1]. The tests catch
                        // everything below '0', the range ':' to '`', where uppercase ASCII
                        // letters would lie before lowering, and everything from '{' up, including
                        // non-ASCII letters.
                        if ((c < '0') || (c >= ':' && c < 'a') || (c >= '{')) {
                            // Rebuilds the string with 'z' at 1-based position I; the length never
                            // changes, so _stop stays valid.
                            Result = Result.Substring(0, I - 1) + "z" + Result.Substring(I);
                        }
                    } while (I++ != _stop);
            };
            return Result;
        }

        /// <summary>
        /// Renames while keeping rights: all nine are read under the old name first, because after
        /// base.SetNom the locks would no longer contain the name and would all read false; they
        /// are then resealed under the new name. A user renamed away from cAdmin keeps every right,
        /// since the getters returned true for the old name. Nothing happens when the new name
        /// equals the current one ordinally, so a case-only change does rename.
        /// </summary>
        protected internal override void SetNom([In] string Value) {
            bool vIsData = default, vIsBuilder = default, vIsViewer = default, vIsMessenger = default, vIsPage = default, vIsCenter = default, vIsGestionModele = default, vIsGestionUtilisateur = default, vIsGestionPassword = default;
            if (ComparerChaine(FNom, Value) != 0) {
                vIsData = GetIsData();
                vIsBuilder = GetIsBuilder();
                vIsViewer = GetIsViewer();
                vIsMessenger = GetIsMessenger();
                vIsPage = GetIsPage();
                vIsCenter = GetIsCenter();
                vIsGestionModele = GetIsGestionModele();
                vIsGestionUtilisateur = GetIsGestionUtilisateur();
                vIsGestionPassword = GetIsGestionPassword();
                base.SetNom(Value);
                SetIsData(vIsData);
                SetIsBuilder(vIsBuilder);
                SetIsViewer(vIsViewer);
                SetIsMessenger(vIsMessenger);
                SetIsPage(vIsPage);
                SetIsCenter(vIsCenter);
                SetIsGestionModele(vIsGestionModele);
                SetIsGestionUtilisateur(vIsGestionUtilisateur);
                SetIsGestionPassword(vIsGestionPassword);
            }
        }

        /// <summary>
        /// Main constructor: creates the owned history lists and authorized-model list that Liberer
        /// frees, and sets the directory flag to its configured default.
        /// </summary>
        public TmrUtilisateur(Component aOwner) : base(aOwner) {
            FNomUtilisateurParent = "";
            FmrMotDePasseHistoriqueClair = new TStringList();
            FmrMotDePasseHistoriqueCrypte = new TStringList();
            FmrModeleAutoriseList = new mrModeleAutorise.TmrModeleAutoriseList();
            FIsFromActiveDirectory = mrConstante.Units.mrConstante.cDefautIsFromActiveDirectory;
            FmrLangueParDefaut = null;
            FmrModeleEC = null;
        }

        /// <summary>
        /// Same initialisation as the one-argument constructor, with aList handed to the base
        /// constructor.
        /// </summary>
        public TmrUtilisateur(Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList) {
            FNomUtilisateurParent = "";
            FmrMotDePasseHistoriqueClair = new TStringList();
            FmrMotDePasseHistoriqueCrypte = new TStringList();
            FmrModeleAutoriseList = new mrModeleAutorise.TmrModeleAutoriseList();
            FIsFromActiveDirectory = mrConstante.Units.mrConstante.cDefautIsFromActiveDirectory;
            FmrLangueParDefaut = null;
            FmrModeleEC = null;
        }

        /// <summary>
        /// Builds a fully described user: FNom is assigned directly rather than through SetNom, so
        /// no rights are resealed here, and rights set later are sealed with this name. The
        /// password is encrypted at once by SetMotDePasse.
        /// </summary>
        public TmrUtilisateur(Component aOwner, TmrUtilisateurList aList, [In] TmrUtilisateur amrUtilisateurParent, string aNom, bool aIsGroupe, string aMotDePasse, string aEmail) : this(aOwner, aList) {
            FmrUtilisateurParent = amrUtilisateurParent;
            FNomUtilisateurParent = "";
            FNom = aNom;
            FIsGroupe = aIsGroupe;
            SetMotDePasse(aMotDePasse);
            FEmail = aEmail;
        }

        public TmrUtilisateur(Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom) {
        }

        public TmrUtilisateur(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText) {
        }

        /// <summary>
        /// Parameterless constructor used by the factory's CreateInstance().
        /// </summary>
        public TmrUtilisateur() {
        }

        /// <summary>
        /// Frees the three owned lists before the base release; whichever list mrModeleAutoriseList
        /// holds at that time is the one freed.
        /// </summary>
        public override void Liberer() {
            FmrModeleAutoriseList.Free();
            FmrMotDePasseHistoriqueClair.Free();
            FmrMotDePasseHistoriqueCrypte.Free();
            base.Liberer();
        }

        /// <summary>
        /// Deletes this user and, by default, its whole subtree. Children are visited from the
        /// highest index down, so a child leaving the list cannot shift the position of children
        /// not yet visited.
        /// </summary>
        public void Supprimer([DefaultParameterValueAttribute(true)] bool IsRecursif) {
            if (IsRecursif) {
                for (int I = GetCount() - 1; I >= 0; I--) {
                    this[I].Supprimer(true);
                }
            }
            base.Supprimer();
        }

        /// <summary>
        /// Rebuilds the user from its XML element. The name is read first because default rights
        /// below are sealed with FNom. Encrypted fields are copied as stored text rather than
        /// re-encrypted. aIsJusteLesNoms skips the filter lists; aIsDoitExisterVerrouProduit makes
        /// a missing right false instead of its default. Failures reading the name, parent or group
        /// flag are reported in a dialog and replaced by fallbacks, while a parent name that
        /// matches no loaded user raises.
        /// </summary>
        public void Charger([In] IXMLNode aXMLNode, bool aIsJusteLesNoms, bool aIsDoitExisterVerrouProduit) {
            IXMLNode Node = default;
            int J = default;
            string Chaine = default;
            try {
                // The name is an attribute of the element; if it cannot be read the user becomes
                // rs_UtilisateurAnonyme after a dialog.
                FNom = (string)aXMLNode[mrConstante.Units.mrConstante.cCleNom];
            }
            catch (Exception) {
                mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ImpLireNomUtilisateur, TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
                FNom = mrResourceString.Units.mrResourceString.rs_UtilisateurAnonyme;
            }
            try {
                // StrToBoolDef with the configured default covers unparseable text; the catch
                // covers a failure of the read itself.
                FIsFromActiveDirectory = SysUtils.StrToBoolDef(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsActiveDirectory), mrConstante.Units.mrConstante.cDefautIsFromActiveDirectory, false);
            }
            catch (Exception) {
                FIsFromActiveDirectory = mrConstante.Units.mrConstante.cDefautIsFromActiveDirectory;
            }
            // The stored password text is kept as is, since it is already ciphertext.
            FMotDePasseCrypte = aXMLNode.ChildNodes[(object)mrConstante.Units.mrConstante.cCleMotDePasse].Text;
            FmrMotDePasseHistoriqueClair.Clear();
            FmrMotDePasseHistoriqueCrypte.Clear();
            // Each history entry is stored as read and decrypted at once, keeping the clear and
            // encrypted lists the same length and order.
            Node = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleHistoriqueMotDePasse];
            {
                int _stop = Node.ChildNodes.Count - 1;
                J = 0;
                if (J <= _stop)
                    do {
                        FmrMotDePasseHistoriqueCrypte.Add(Node.ChildNodes[J].Text);
                        FmrMotDePasseHistoriqueClair.Add(ClassDecrypter(TmrUtilisateurClass.Instance2, FmrMotDePasseHistoriqueCrypte[FmrMotDePasseHistoriqueCrypte.Count - 1]));
                    } while (J++ != _stop);
            };
            // The history element is removed from aXMLNode once read, like the other sub-elements
            // handled as a block.
            aXMLNode.ChildNodes.Remove(Node);
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleDateGeneration);
            // A missing date becomes the encrypted "0", the TDateTime zero, so the getter decrypts
            // a value instead of an empty string.
            if (ComparerChaine(Chaine, "") == 0) {
                FDateGenerationMotDePasseCrypte = ClassCrypter(TmrUtilisateurClass.Instance2, SysUtils.FloatToStr(0d));
            }
            else {
                FDateGenerationMotDePasseCrypte = Chaine;
            }
            // The parent is reset before the lookup so a user without a parent name ends up
            // top-level.
            mrUtilisateurParent = null;
            try {
                Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleUtilisateurParent);
            }
            catch (Exception) {
                mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ImpLireGroupeParentUtilisateur, TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
                Chaine = "";
            }
            if (ComparerChaine(Chaine, "") != 0) {
                // Parents are found by name among users already in FList, so a parent must be
                // loaded before its children; a name matching nothing raises with both the parent
                // and user names.
                FmrUtilisateurParent = (TmrUtilisateur)FList.GetByNom(Chaine, null, true);
                if (FmrUtilisateurParent == null) {
                    throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_UtilisateurParentIntrouvable, new object[] { Chaine, FNom }));
                }
            }
            try {
                // StrToBool raises on unparseable text; the dialog reports it and the user is
                // treated as a plain user.
                FIsGroupe = SysUtils.StrToBool(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsGroupe), false);
            }
            catch (Exception) {
                mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ImpLireIsGroupeUtilisateur, TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
                FIsGroupe = false;
            }
            try {
                FEmail = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleEmail);
            }
            catch (Exception) {
                FEmail = "";
            }
            // A non-empty stored lock is copied verbatim. When absent, aIsDoitExisterVerrouProduit
            // forces the right off; otherwise the configured default is sealed under the name read
            // above. The next eight blocks repeat this for the other rights.
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsData);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsDataCrypte = Chaine;
            }
            else {
                if (aIsDoitExisterVerrouProduit) {
                    SetIsData(false);
                }
                else {
                    SetIsData(mrConstante.Units.mrConstante.cDefautIsData);
                }
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsBuilder);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsBuilderCrypte = Chaine;
            }
            else {
                if (aIsDoitExisterVerrouProduit) {
                    SetIsBuilder(false);
                }
                else {
                    SetIsBuilder(mrConstante.Units.mrConstante.cDefautIsBuilder);
                }
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsViewer);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsViewerCrypte = Chaine;
            }
            else {
                if (aIsDoitExisterVerrouProduit) {
                    SetIsViewer(false);
                }
                else {
                    SetIsViewer(mrConstante.Units.mrConstante.cDefautIsViewer);
                }
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsMessenger);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsMessengerCrypte = Chaine;
            }
            else {
                if (aIsDoitExisterVerrouProduit) {
                    SetIsMessenger(false);
                }
                else {
                    SetIsMessenger(mrConstante.Units.mrConstante.cDefautIsMessenger);
                }
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsPage);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsPageCrypte = Chaine;
            }
            else {
                if (aIsDoitExisterVerrouProduit) {
                    SetIsPage(false);
                }
                else {
                    SetIsPage(mrConstante.Units.mrConstante.cDefautIsPage);
                }
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsCenter);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsCenterCrypte = Chaine;
            }
            else {
                if (aIsDoitExisterVerrouProduit) {
                    SetIsCenter(false);
                }
                else {
                    SetIsCenter(mrConstante.Units.mrConstante.cDefautIsCenter);
                }
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsGestionModele);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsGestionModeleCrypte = Chaine;
            }
            else {
                if (aIsDoitExisterVerrouProduit) {
                    SetIsGestionModele(false);
                }
                else {
                    SetIsGestionModele(mrConstante.Units.mrConstante.cDefautIsGestionModele);
                }
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsGestionUtilisateur);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsGestionUtilisateurCrypte = Chaine;
            }
            else {
                if (aIsDoitExisterVerrouProduit) {
                    SetIsGestionUtilisateur(false);
                }
                else {
                    SetIsGestionUtilisateur(mrConstante.Units.mrConstante.cDefautIsGestionUtilisateur);
                }
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsGestionPassword);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsGestionPasswordCrypte = Chaine;
            }
            else {
                if (aIsDoitExisterVerrouProduit) {
                    SetIsGestionPassword(false);
                }
                else {
                    SetIsGestionPassword(mrConstante.Units.mrConstante.cDefautIsGestionPassword);
                }
            }
            // The authorized-model element is passed to the list's own loader, which receives
            // aIsJusteLesNoms, then removed.
            Node = aXMLNode.ChildNodes[(object)mrConstante.Units.mrConstante.cCleTmrModeleAutoriseList];
            FmrModeleAutoriseList.Charger(this, Node, aIsJusteLesNoms);
            aXMLNode.ChildNodes.Remove(Node);
            // Full loads replace the WHERE filter: the old group is released and a new one built
            // from the filter element.
            if (!aIsJusteLesNoms) {
                mrFiltreWhere.Liberer();
                mrFiltreWhere = null;
                Node = aXMLNode.ChildNodes[(object)mrConstante.Units.mrConstante.cCleTmrFiltreList];
                mrFiltreWhere = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.Instance, this, Node);
                aXMLNode.ChildNodes.Remove(Node);
            }
            if (!aIsJusteLesNoms) {
                // The HAVING element is optional: when present it replaces the group, otherwise
                // the existing group is emptied so no earlier HAVING filter survives.
                if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleTmrFiltreHaving) != -1) {
                    mrFiltreHaving.Liberer();
                    mrFiltreHaving = null;
                    Node = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTmrFiltreHaving];
                    mrFiltreHaving = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.Instance, this, Node);
                    aXMLNode.ChildNodes.Remove(Node);
                }
                else {
                    this.mrFiltreHaving.Vider();
                }
            }
            // A missing attempt counter becomes 0 and, below, a missing blocked flag becomes
            // false, both stored encrypted.
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleTentative);
            if (ComparerChaine(Chaine, "") != 0) {
                FCountTentativeCrypte = Chaine;
            }
            else {
                SetCountTentative(0);
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsBloque);
            if (ComparerChaine(Chaine, "") != 0) {
                FIsBloqueCrypte = Chaine;
            }
            else {
                SetIsBloque(false);
            }
            // A missing block end is set to the current moment rather than left empty, so
            // GetDateBlocageFini finds a parseable value.
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleDateBlocageFini);
            if (ComparerChaine(Chaine, "") != 0) {
                FDateBlocageFiniCrypte = Chaine;
            }
            else {
                SetDateBlocageFini(SysUtils.Now());
            }
            Chaine = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleLangueParDefaut);
            // Empty text and cAucune both mean no default language; any other value is looked up
            // by id in the owning project's language list.
            if (ComparerChaine(Chaine, "") == 0) {
                FmrLangueParDefaut = null;
            }
            else {
                if (ComparerChaine(Chaine, mrConstante.Units.mrConstante.cAucune) == 0) {
                    FmrLangueParDefaut = null;
                }
                else {
                    FmrLangueParDefaut = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrLangueList.GetById(Chaine, null);
                }
            }
        }

        /// <summary>
        /// Rebuilds the project's diffuse-folder model lists from this user's authorized models:
        /// every folder's list is emptied, then each authorized model is added to its folder,
        /// creating and registering a folder whose name is not yet known. Then, for a TCP/IP login
        /// or when the user file exists, this user's authorized-model list is reloaded from the
        /// file entry with the same name; the folder lists stay as built from the list before that
        /// reload.
        /// </summary>
        public void ChargerDossierEtChampInterdit(mrLogin.TmrLogin aLogin, bool aIsServeurCrypte, bool aIsCompatible5704) {
            int I = 0;
            mrDossierDiffuse.TmrDossierDiffuse DossierDiffuse = default;
            mrDossierDiffuse.TmrDossierDiffuseList DossierDiffuseList = default;
            mrProjet.TmrProjet MonProjet = default;
            TXMLDocument FichierDeSecuriteXML = default;
            MonProjet = (mrProjet.TmrProjet)TComponentHelper.get_Owner(this);
            DossierDiffuseList = MonProjet.mrDossierDiffuseList;
            {
                int _stop = DossierDiffuseList.Count - 1;
                I = 0;
                if (I <= _stop)
                    do {
                        DossierDiffuseList[I].mrModeleList.Clear();
                    } while (I++ != _stop);
            };
            {
                int _stop = FmrModeleAutoriseList.Count - 1;
                I = 0;
                if (I <= _stop)
                    do {
                        DossierDiffuse = DossierDiffuseList.GetByNom(FmrModeleAutoriseList[I].NomDossierDiffuse, null);
                        if (DossierDiffuse == null) {
                            DossierDiffuse = new mrDossierDiffuse.TmrDossierDiffuse(TComponentHelper.get_Owner(this), FmrModeleAutoriseList[I].NomDossierDiffuse);
                            DossierDiffuseList.Add(DossierDiffuse);
                        }
                        DossierDiffuse.mrModeleList.Add(FmrModeleAutoriseList[I].mrModele);
                    } while (I++ != _stop);
            };
            if (aLogin.TypeLogin == mrConstante.TLoginType.cTCPIP || SysUtils.FileExists(MonProjet.CheminUtilisateur())) {
                FichierDeSecuriteXML = new TXMLDocument(TComponentHelper.get_Owner(this));
                FichierDeSecuriteXML.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
                FichierDeSecuriteXML.Active = true;
                try {
                    FichierDeSecuriteXML.LoadFromFile(MonProjet.CheminUtilisateur());
                }
                catch (Exception E) {
                    // Load failures are rethrown with the file path in the message and the
                    // original message as detail.
                    throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { MonProjet.CheminUtilisateur() }), E.Message);
                }
                if (FichierDeSecuriteXML.DocumentElement.HasChildNodes) {
                    for (I = 0; I <= FichierDeSecuriteXML.DocumentElement.ChildNodes.Count - 1; I++) {
                        // The first entry whose name attribute equals FNom ordinally is used;
                        // later entries with the same name are ignored.
                        if (ComparerChaine((string)FichierDeSecuriteXML.DocumentElement.ChildNodes[I][mrConstante.Units.mrConstante.cCleNom], FNom) == 0) {
                            FmrModeleAutoriseList.Charger(this, FichierDeSecuriteXML.DocumentElement.ChildNodes[I].ChildNodes[mrConstante.Units.mrConstante.cCleTmrModeleAutoriseList], false);
                            break;
                        }
                    }
                }
                FichierDeSecuriteXML.Free();
            }
        }

        /// <summary>
        /// Reloads the default language from the project's user list. The source is either a
        /// stream, decrypted before parsing, or a file; when the file does not exist the method
        /// returns with the language left null, and the finally block still frees the document.
        /// </summary>
        public void ChargerLangue() {
            TXMLDocument FichierDeSecuriteXML = new TXMLDocument(TComponentHelper.get_Owner(this));
            FichierDeSecuriteXML.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            FichierDeSecuriteXML.Active = true;
            FmrLangueParDefaut = null;
            try {
                int I = 0;
                TStream Stream = default;
                mrConstante.TChargementInfo ChargementInfos = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).GetFichierUtilisateurList(false, this);
                // Both the source stream and its decrypted copy are freed right after parsing, so
                // ChargementInfos.Stream is no longer usable afterwards.
                if (ChargementInfos.IsStream) {
                    Stream = mrCommun.Units.mrCommun.DecrypterStream(ChargementInfos.Stream);
                    FichierDeSecuriteXML.LoadFromStream(Stream, TXMLEncodingType.xetUnknown);
                    ChargementInfos.Stream.Free();
                    Stream.Free();
                }
                else if (!SysUtils.FileExists(ChargementInfos.Fichier)) {
                    return;
                }
                else {
                    try {
                        FichierDeSecuriteXML.LoadFromFile(ChargementInfos.Fichier);
                    }
                    catch (Exception E) {
                        throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { ChargementInfos.Fichier }), E.Message);
                    }
                }
                FmrLangueParDefaut = null;
                if (FichierDeSecuriteXML.DocumentElement.HasChildNodes) {
                    // The loop does not stop at a match, so if several entries carry this name the
                    // last one's language is kept.
                    for (I = 0; I <= FichierDeSecuriteXML.DocumentElement.ChildNodes.Count - 1; I++) {
                        if (ComparerChaine((string)FichierDeSecuriteXML.DocumentElement.ChildNodes[I][mrConstante.Units.mrConstante.cCleNom], FNom) == 0) {
                            if (ComparerChaine(FichierDeSecuriteXML.DocumentElement.ChildNodes[I].ChildNodes[mrConstante.Units.mrConstante.cCleLangueParDefaut].Text, "") != 0 || ComparerChaine(FichierDeSecuriteXML.DocumentElement.ChildNodes[I].ChildNodes[mrConstante.Units.mrConstante.cCleLangueParDefaut].Text, mrConstante.Units.mrConstante.cAucune) != 0) {
                                FmrLangueParDefaut = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrLangueList.GetById(FichierDeSecuriteXML.DocumentElement.ChildNodes[I].ChildNodes[mrConstante.Units.mrConstante.cCleLangueParDefaut].Text, null);
                            }
                        }
                    }
                }
            }
            finally {
                FichierDeSecuriteXML.Free();
            }
        }

        /// <summary>
        /// Reloads only this user's WHERE and HAVING filters from the user list, using the same
        /// stream-or-file source as ChargerLangue. A missing file returns early and leaves the
        /// current filters untouched; otherwise both groups are emptied before the search, so a
        /// user with no entry ends with empty filters, and the first matching entry replaces both
        /// groups with newly loaded ones.
        /// </summary>
        public void ChargerFiltre() {
            TXMLDocument FichierDeSecuriteXML = new TXMLDocument(TComponentHelper.get_Owner(this));
            FichierDeSecuriteXML.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            FichierDeSecuriteXML.Active = true;
            try {
                int I = 0;
                TStream Stream = default;
                mrConstante.TChargementInfo ChargementInfos = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).GetFichierUtilisateurList(false, this);
                if (ChargementInfos.IsStream) {
                    Stream = mrCommun.Units.mrCommun.DecrypterStream(ChargementInfos.Stream);
                    FichierDeSecuriteXML.LoadFromStream(Stream, TXMLEncodingType.xetUnknown);
                    ChargementInfos.Stream.Free();
                    Stream.Free();
                }
                else if (!SysUtils.FileExists(ChargementInfos.Fichier)) {
                    return;
                }
                else {
                    try {
                        FichierDeSecuriteXML.LoadFromFile(ChargementInfos.Fichier);
                    }
                    catch (Exception E) {
                        throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { ChargementInfos.Fichier }), E.Message);
                    }
                }
                mrFiltreWhere.Vider();
                mrFiltreHaving.Vider();
                if (FichierDeSecuriteXML.DocumentElement.HasChildNodes) {
                    for (I = 0; I <= FichierDeSecuriteXML.DocumentElement.ChildNodes.Count - 1; I++) {
                        if (ComparerChaine((string)FichierDeSecuriteXML.DocumentElement.ChildNodes[I][mrConstante.Units.mrConstante.cCleNom], FNom) == 0) {
                            mrFiltreWhere.Liberer();
                            mrFiltreWhere = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.Instance, this, FichierDeSecuriteXML.DocumentElement.ChildNodes[I].ChildNodes[mrConstante.Units.mrConstante.cCleTmrFiltreList]);
                            mrFiltreHaving.Liberer();
                            mrFiltreHaving = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.Instance, this, FichierDeSecuriteXML.DocumentElement.ChildNodes[I].ChildNodes[mrConstante.Units.mrConstante.cCleTmrFiltreHaving]);
                            break;
                        }
                    }
                }
            }
            finally {
                FichierDeSecuriteXML.Free();
            }
        }

        /// <summary>
        /// Gives this user its own filters plus every ancestor's. Each ancestor first reloads its
        /// own filters from the file, so what gets merged is each ancestor's stored filters rather
        /// than a result merged earlier; the merge then runs once up the whole chain. Order
        /// matters: reloading after the merge would discard the merged part.
        /// </summary>
        public void ChargerFiltreAvecFiltreParent() {
            TmrUtilisateur Utilisateur = default;
            ChargerFiltre();
            Utilisateur = FmrUtilisateurParent;
            if (Utilisateur != null) {
                do {
                    Utilisateur.ChargerFiltre();
                    Utilisateur = Utilisateur.mrUtilisateurParent;
                } while (Utilisateur != null);
            }
            RajouterFiltreUtilisateurParent();
        }

        /// <summary>
        /// Checks each user-field filter in both groups, discards those that loaded without a
        /// field, then updates each group with MAJ(false).
        /// </summary>
        public void VerifierChargement() {
            VerifierChargementGroupe(mrFiltreWhere);
            mrFiltreWhere.MAJ(false);
            VerifierChargementGroupe(mrFiltreHaving);
            mrFiltreHaving.MAJ(false);
        }

        /// <summary>
        /// Walks one group depth-first: user-field filters are verified and released when marked
        /// loaded but left without a field; nested groups are processed recursively; other filter
        /// kinds are left alone.
        /// </summary>
        private static void VerifierChargementGroupe(mrFiltre.TmrFiltreGroupe filtreGroupe) {
            int I = 0;
            {
                int _stop = filtreGroupe.mrFiltreList.Count - 1;
                I = 0;
                if (I <= _stop)
                    do {
                        if (filtreGroupe.mrFiltreList[I] is mrFiltreUtilisateur.TmrFiltreUtilisateur) {
                            ((mrFiltreUtilisateur.TmrFiltreUtilisateur)filtreGroupe.mrFiltreList[I]).VerifierChargement();
                            if (((mrFiltreUtilisateur.TmrFiltreUtilisateur)filtreGroupe.mrFiltreList[I]).IsCharged && (((mrFiltreUtilisateur.TmrFiltreUtilisateur)filtreGroupe.mrFiltreList[I]).mrChamp == null)) {
                                filtreGroupe.mrFiltreList[I].Liberer();
                            }
                        }
                        else if (filtreGroupe.mrFiltreList[I] is mrFiltre.TmrFiltreGroupe) {
                            VerifierChargementGroupe((mrFiltre.TmrFiltreGroupe)filtreGroupe.mrFiltreList[I]);
                        }
                    } while (I++ != _stop);
            };
        }

        /// <summary>
        /// Merges the WHERE and HAVING filters of each ancestor into this user's, nearest parent
        /// first up to the root; Fusionner returns the merged group, which replaces the field.
        /// </summary>
        public void RajouterFiltreUtilisateurParent() {
            TmrUtilisateur Utilisateur = default;
            Utilisateur = FmrUtilisateurParent;
            if (Utilisateur != null) {
                do {
                    FmrFiltreWhere = FmrFiltreWhere.Fusionner(this, Utilisateur.mrFiltreWhere);
                    FmrFiltreHaving = FmrFiltreHaving.Fusionner(this, Utilisateur.mrFiltreHaving);
                    Utilisateur = Utilisateur.mrUtilisateurParent;
                } while (Utilisateur != null);
            }
        }

        /// <summary>
        /// Changes the password and records the previous one. With password management active and
        /// history on, the current clear password and its ClassCrypter ciphertext are appended,
        /// then the oldest entries are dropped until count + 1 fits CountPasswordHistoriqueClair,
        /// leaving room for the new current password: with a limit of 3 and two old entries, the
        /// push makes three, 3 + 1 &gt; 3 drops one, leaving two. With history off both lists are
        /// cleared; with management inactive they are left as they are. Date and new password are
        /// set in every case.
        /// </summary>
        public void ChangerMotDePasse(string aNouveau) {
            mrGestionPassword.TmrGestionPassword GestionPassword = default;
            GestionPassword = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrGestionPassword;
            if (GestionPassword.IsActifClair) {
                if (GestionPassword.IsHistoriserPasswordClair) {
                    FmrMotDePasseHistoriqueClair.Add(GetMotDePasse());
                    // The history uses ClassCrypter, not the password cipher of SetMotDePasse,
                    // matching the ClassDecrypter call in Charger.
                    FmrMotDePasseHistoriqueCrypte.Add(ClassCrypter(TmrUtilisateurClass.Instance2, FmrMotDePasseHistoriqueClair[FmrMotDePasseHistoriqueClair.Count - 1]));
                    while (FmrMotDePasseHistoriqueClair.Count + 1 > GestionPassword.CountPasswordHistoriqueClair) {
                        FmrMotDePasseHistoriqueClair.Delete(0);
                    }
                    while (FmrMotDePasseHistoriqueCrypte.Count + 1 > GestionPassword.CountPasswordHistoriqueClair) {
                        FmrMotDePasseHistoriqueCrypte.Delete(0);
                    }
                }
                else {
                    FmrMotDePasseHistoriqueClair.Clear();
                    FmrMotDePasseHistoriqueCrypte.Clear();
                }
            }
            SetDateGenerationMotDePasseClair(SysUtils.Now());
            SetMotDePasse(aNouveau);
        }

        /// <summary>
        /// Locks the account for aDureeBlocage minutes from now and resets the attempt counter; 15
        /// at 10:00 gives a block end of 10:15.
        /// </summary>
        public void Bloquer(int aDureeBlocage) {
            SetIsBloque(true);
            SetCountTentative(0);
            SetDateBlocageFini(DateUtils.IncMinute(SysUtils.Now(), aDureeBlocage));
        }

        /// <summary>
        /// Clears only the blocked flag; the counter and the stored block end stay as they were.
        /// </summary>
        public void Debloquer() {
            SetIsBloque(false);
        }

        /// <summary>
        /// True when aUtilisateur is the parent or any further ancestor, found by walking up one
        /// level per call; a user is not its own descendant. A null argument matches at the root,
        /// where Equals(null, null) is true, so it returns true.
        /// </summary>
        public bool IsDescendantDe(TmrUtilisateur aUtilisateur) {
            bool Result = default;
            if (Equals(FmrUtilisateurParent, aUtilisateur)) {
                Result = true;
            }
            else if (FmrUtilisateurParent == null) {
                Result = false;
            }
            else {
                Result = FmrUtilisateurParent.IsDescendantDe(aUtilisateur);
            }
            return Result;
        }

        /// <summary>
        /// Adds this user under att with the user as node data and icons chosen by the tree's name,
        /// then recurses into each child in FList order, building the whole subtree. Each child
        /// lookup rescans FList.
        /// </summary>
        public void RemplirTreeView(TTreeNode att, TTreeView atv) {
            TmrUtilisateur Utilisateur = default;
            int I = 0;
            TTreeNode tn = atv.Items.AddChildObject(att, FNom, this);
            tn.ImageIndex = ImageIndex(atv.Name);
            tn.SelectedIndex = SelectedIndex(atv.Name);
            {
                int _stop = GetCount() - 1;
                I = 0;
                if (I <= _stop)
                    do {
                        Utilisateur = GetItem(I);
                        Utilisateur.RemplirTreeView(tn, atv);
                    } while (I++ != _stop);
            };
        }

        /// <summary>
        /// Fills atv with one root node per authorized model, labelled by the model's NomArbre and
        /// carrying the model as data; a model authorized through two folders appears twice.
        /// BeginUpdate and EndUpdate in try/finally stop redraws per node and always re-enable
        /// drawing.
        /// </summary>
        public void RemplirtvChampSource(TTreeView atv) {
            TTreeNode tn = null;
            int I = 0;
            atv.Items.BeginUpdate();
            try {
                atv.Items.Clear();
                {
                    int _stop = FmrModeleAutoriseList.Count - 1;
                    I = 0;
                    if (I <= _stop)
                        do {
                            tn = atv.Items.AddObject(null, FmrModeleAutoriseList[I].mrModele.NomArbre(""), FmrModeleAutoriseList[I].mrModele);
                            tn.ImageIndex = FmrModeleAutoriseList[I].mrModele.ImageIndex(atv.Name);
                            tn.SelectedIndex = FmrModeleAutoriseList[I].mrModele.SelectedIndex(atv.Name);
                        } while (I++ != _stop);
                };
            }
            finally {
                atv.Items.EndUpdate();
            }
        }

        /// <summary>
        /// Appends an authorization for the model in the folder, without checking for an existing
        /// entry. For a group the same call runs on every direct child, and child groups pass it
        /// further down; a plain user's children are not visited.
        /// </summary>
        public void AutoriserModele(mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele) {
            int I = 0;
            FmrModeleAutoriseList.Add(new mrModeleAutorise.TmrModeleAutorise(this, aDossierDiffuse, aModele));
            if (FIsGroupe) {
                {
                    int _stop = GetCount() - 1;
                    I = 0;
                    if (I <= _stop)
                        do {
                            this[I].AutoriserModele(aDossierDiffuse, aModele);
                        } while (I++ != _stop);
                };
            }
        }

        /// <summary>
        /// Lifts a field ban on the entry for this folder and model, for this user only; unlike
        /// InterdireChamp nothing is passed on to children.
        /// </summary>
        public void AutoriserChamp(mrChampBI.TmrChampBI aChamp, mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele) {
            mrModeleAutorise.TmrModeleAutorise ModeleAutorise = default;
            ModeleAutorise = FmrModeleAutoriseList.ModeleAutorise(aDossierDiffuse, aModele);
            if (ModeleAutorise.mrChampInterditList.IndexOf(aChamp) != -1) {
                ModeleAutorise.mrChampInterditList.Remove(aChamp);
            }
        }

        /// <summary>
        /// Removes the entry for the folder and model and repeats on every child, group or not. A
        /// user without the entry stops the descent there, so its children keep theirs.
        /// </summary>
        public void InterdireModele(mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele) {
            int I = 0;
            mrModeleAutorise.TmrModeleAutorise ModeleAutorise = default;
            ModeleAutorise = FmrModeleAutoriseList.ModeleAutorise(aDossierDiffuse, aModele);
            if (ModeleAutorise != null) {
                ModeleAutorise.Supprimer();
                {
                    int _stop = GetCount() - 1;
                    I = 0;
                    if (I <= _stop)
                        do {
                            this[I].InterdireModele(aDossierDiffuse, aModele);
                        } while (I++ != _stop);
                };
            }
        }

        /// <summary>
        /// Adds the field to the banned list of the matching entry only if absent, so repeated
        /// calls leave one occurrence. The call then goes to every child even when this user has no
        /// such entry.
        /// </summary>
        public void InterdireChamp(mrChampBI.TmrChampBI aChamp, mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele) {
            int I = 0;
            mrModeleAutorise.TmrModeleAutorise ModeleAutorise = default;
            ModeleAutorise = FmrModeleAutoriseList.ModeleAutorise(aDossierDiffuse, aModele);
            if (ModeleAutorise != null && ModeleAutorise.mrChampInterditList.IndexOf(aChamp) == -1) {
                ModeleAutorise.mrChampInterditList.Add(aChamp);
            }
            {
                int _stop = GetCount() - 1;
                I = 0;
                if (I <= _stop)
                    do {
                        this[I].InterdireChamp(aChamp, aDossierDiffuse, aModele);
                    } while (I++ != _stop);
            };
        }

        /// <summary>
        /// Class-level accessor forwarding to the instance IsData property; Self is not used. The
        /// class getters and setters below follow the same pattern for the other rights.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static bool ClassGetIsData(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur) {
            bool Result = default;
            Result = aUtilisateur.IsData;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static bool ClassGetIsBuilder(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur) {
            bool Result = default;
            Result = aUtilisateur.IsBuilder;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static bool ClassGetIsViewer(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur) {
            bool Result = default;
            Result = aUtilisateur.IsViewer;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static bool ClassGetIsMessenger(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur) {
            bool Result = default;
            Result = aUtilisateur.IsMessenger;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static bool ClassGetIsPage(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur) {
            bool Result = default;
            Result = aUtilisateur.IsPage;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static bool ClassGetIsCenter(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur) {
            bool Result = default;
            Result = aUtilisateur.IsCenter;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static bool ClassGetIsGestionModele(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur) {
            bool Result = default;
            Result = aUtilisateur.IsGestionModele;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static bool ClassGetIsGestionUtilisateur(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur) {
            bool Result = default;
            Result = aUtilisateur.IsGestionUtilisateur;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static bool ClassGetIsGestionPassword(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur) {
            bool Result = default;
            Result = aUtilisateur.IsGestionPassword;
            return Result;
        }

        /// <summary>
        /// Sets the right through the instance property, so the lock is sealed with that user's
        /// current name.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static void ClassSetIsData(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur, bool aValeur) {
            aUtilisateur.IsData = aValeur;
        }

        [TMethodAttribute(0x00000004)]
        public static void ClassSetIsBuilder(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur, bool aValeur) {
            aUtilisateur.IsBuilder = aValeur;
        }

        [TMethodAttribute(0x00000004)]
        public static void ClassSetIsViewer(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur, bool aValeur) {
            aUtilisateur.IsViewer = aValeur;
        }

        [TMethodAttribute(0x00000004)]
        public static void ClassSetIsMessenger(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur, bool aValeur) {
            aUtilisateur.IsMessenger = aValeur;
        }

        [TMethodAttribute(0x00000004)]
        public static void ClassSetIsPage(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur, bool aValeur) {
            aUtilisateur.IsPage = aValeur;
        }

        [TMethodAttribute(0x00000004)]
        public static void ClassSetIsCenter(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur, bool aValeur) {
            aUtilisateur.IsCenter = aValeur;
        }

        [TMethodAttribute(0x00000004)]
        public static void ClassSetIsGestionModele(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur, bool aValeur) {
            aUtilisateur.IsGestionModele = aValeur;
        }

        [TMethodAttribute(0x00000004)]
        public static void ClassSetIsGestionUtilisateur(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur, bool aValeur) {
            aUtilisateur.IsGestionUtilisateur = aValeur;
        }

        [TMethodAttribute(0x00000004)]
        public static void ClassSetIsGestionPassword(TmrUtilisateurClass Self, TmrUtilisateur aUtilisateur, bool aValeur) {
            aUtilisateur.IsGestionPassword = aValeur;
        }

        /// <summary>
        /// Icon chosen by the tree view's component name: in tvUtilisateur groups use 0, users with
        /// IsFromActiveDirectory 2 and others 1; in htvUtilisateur, htvResumeUtilisateur and
        /// tvGestionUtilisateur groups use 11 and users 12. The group test wins over the directory
        /// flag. Any other name shows a message and falls back to 1.
        /// </summary>
        public int ImageIndex(string aNomTV) {
            int Result = default;
            if (ComparerChaine(aNomTV, "tvUtilisateur") == 0) {
                if (IsGroupe) {
                    Result = 0;
                }
                else if (IsFromActiveDirectory) {
                    Result = 2;
                }
                else {
                    Result = 1;
                }
            }
            else if (ComparerChaine(aNomTV, "htvUtilisateur") == 0 || ComparerChaine(aNomTV, "htvResumeUtilisateur") == 0 || ComparerChaine(aNomTV, "tvGestionUtilisateur") == 0) {
                if (IsGroupe) {
                    Result = 11;
                }
                else {
                    Result = 12;
                }
            }
            else {
                Result = 1;
                Dialogs.ShowMessage("TmrUtilisateur.ImageIndex, composant non reconnu : " + aNomTV);
            }
            return Result;
        }

        /// <summary>
        /// Same mapping as ImageIndex for the selected state; the two must stay in step when views
        /// or icons change.
        /// </summary>
        public int SelectedIndex(string aNomTV) {
            int Result = default;
            if (ComparerChaine(aNomTV, "tvUtilisateur") == 0) {
                if (IsGroupe) {
                    Result = 0;
                }
                else if (IsFromActiveDirectory) {
                    Result = 2;
                }
                else {
                    Result = 1;
                }
            }
            else if (ComparerChaine(aNomTV, "htvUtilisateur") == 0 || ComparerChaine(aNomTV, "htvResumeUtilisateur") == 0 || ComparerChaine(aNomTV, "tvGestionUtilisateur") == 0) {
                if (IsGroupe) {
                    Result = 11;
                }
                else {
                    Result = 12;
                }
            }
            else {
                Result = 1;
                Dialogs.ShowMessage("TmrUtilisateur.SelectedIndex, composant non reconnu : " + aNomTV);
            }
            return Result;
        }

        /// <summary>
        /// Counts distinct model names among authorized entries: the sorted list ignoring
        /// duplicates absorbs repeats, so entries for model M in folders F1 and F2 count as 1. An
        /// empty list gives 0.
        /// </summary>
        public int CountModele() {
            int Result = default;
            TStringList ListeModele = new TStringList();
            ListeModele.Sorted = true;
            ListeModele.Duplicates = TDuplicates.dupIgnore;
            int I = 0;
            {
                int _stop = FmrModeleAutoriseList.Count - 1;
                I = 0;
                if (I <= _stop)
                    do {
                        ListeModele.Add(FmrModeleAutoriseList[I].NomModele);
                    } while (I++ != _stop);
            };
            Result = ListeModele.Count;
            ListeModele.Free();
            return Result;
        }

        /// <summary>
        /// Drops authorizations whose model no longer appears in its folder's model list. The loop
        /// runs from the end so releasing an entry cannot shift entries still to be checked.
        /// </summary>
        public void NettoyerModeleAutoriseList() {
            for (int I = FmrModeleAutoriseList.Count - 1; I >= 0; I--) {
                if (FmrModeleAutoriseList[I].mrDossierDiffuse.mrModeleList.IndexOf(FmrModeleAutoriseList[I].mrModele) == -1) {
                    FmrModeleAutoriseList[I].Liberer();
                }
            }
        }

        [TMethodAttribute(0x00000004)]
        public static bool ClassIsEmailValide(TmrUtilisateurClass Self, string aEmail) {
            bool Result = default;
            Regex Expr = new Regex("[\\w\\d\\-\\.]+@[\\w\\d\\-]+(\\.[\\w\\d\\-]+)+");
            Result = Expr.IsMatch(aEmail);
            return Result;
        }

        /// <summary>
        /// Encryption for the counters, dates and password history: UTF-8 bytes are encrypted with
        /// DES in CBC mode, using the module's Key as both key and IV, and returned as Base64. With
        /// the default PKCS7 padding, output grows to the next multiple of 8 bytes, so a
        /// one-character input such as "0" gives 8 bytes, 12 Base64 characters. Crypto.Clear in
        /// finally releases the provider even if the transform throws.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static string ClassCrypter(TmrUtilisateurClass Self, string aChaine) {
            string Result = default;
            UTF8Encoding UTF8 = new UTF8Encoding();
            DESCryptoServiceProvider Crypto = new DESCryptoServiceProvider();
            byte[] TextByte = default, CypherByteArray = default;
            Crypto.Key = mrUtilisateur.Units.mrUtilisateur.Key;
            Crypto.IV = mrUtilisateur.Units.mrUtilisateur.Key;
            Crypto.Mode = CipherMode.CBC;
            TextByte = UTF8.GetBytes(aChaine);
            try {
                ICryptoTransform ic = Crypto.CreateEncryptor();
                CypherByteArray = ic.TransformFinalBlock(TextByte, 0, TextByte != null ? TextByte.Length : 0);
            }
            finally {
                Crypto.Clear();
            }
            Result = Convert.ToBase64String(CypherByteArray);
            return Result;
        }

        /// <summary>
        /// Inverse of ClassCrypter with the same key, IV and mode. An empty or null input returns
        /// null without decrypting, so callers parsing the result receive null text. Text that is
        /// not valid Base64 makes Convert.FromBase64String throw before the provider is used.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static string ClassDecrypter(TmrUtilisateurClass Self, string aChaine) {
            string Result = default;
            UTF8Encoding UTF8;
            DESCryptoServiceProvider Crypto;
            byte[] DecryptedByte = default;
            if (ComparerChaine(aChaine, "") != 0) {
                UTF8 = new UTF8Encoding();
                Crypto = new DESCryptoServiceProvider();
                byte[] TextByte = default;
                Crypto.Key = mrUtilisateur.Units.mrUtilisateur.Key;
                Crypto.IV = mrUtilisateur.Units.mrUtilisateur.Key;
                Crypto.Mode = CipherMode.CBC;
                TextByte = Convert.FromBase64String(aChaine);
                try {
                    ICryptoTransform ic = Crypto.CreateDecryptor();
                    DecryptedByte = ic.TransformFinalBlock(TextByte, 0, TextByte != null ? TextByte.Length : 0);
                }
                finally {
                    Crypto.Clear();
                }
                Result = UTF8.GetString(DecryptedByte);
            }
            return Result;
        }

        /// <summary>
        /// Direct child by position, as GetItem: null for out-of-range positions, and each access
        /// rescans FList.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public TmrUtilisateur this[int Index] {
            get { return GetItem(Index); }
        }

        /// <summary>
        /// Exposes the owned list itself; changes made through it bypass ChangerMotDePasse and must
        /// keep it aligned with mrMotDePasseHistoriqueCrypte.
        /// </summary>
        [Browsable(false)]
        public TStringList mrMotDePasseHistoriqueClair {
            get { return FmrMotDePasseHistoriqueClair; }
        }

        [Browsable(false)]
        public TStringList mrMotDePasseHistoriqueCrypte {
            get { return FmrMotDePasseHistoriqueCrypte; }
        }

        /// <summary>
        /// Counts direct children only, not every user in the shared list.
        /// </summary>
        [Browsable(true)]
        public int Count {
            get { return GetCount(); }
        }

        /// <summary>
        /// Read-only; the password changes through ChangerMotDePasse or the detailed constructor.
        /// </summary>
        [Browsable(true)]
        public string MotDePasseClair {
            get { return GetMotDePasse(); }
        }

        [Browsable(true)]
        public TDateTime DateGenerationMotDePasseClair {
            get { return GetDateGenerationMotDePasseClair(); }
            [param: In]
            set { SetDateGenerationMotDePasseClair(value); }
        }

        /// <summary>
        /// Replacing the list does not free the previous one; Liberer frees whichever list is
        /// assigned at that time.
        /// </summary>
        [Browsable(true)]
        public mrModeleAutorise.TmrModeleAutoriseList mrModeleAutoriseList {
            get { return FmrModeleAutoriseList; }
            set { FmrModeleAutoriseList = value; }
        }

        /// <summary>
        /// Assigning the parent moves the user in the computed tree at once; NomUtilisateurParent
        /// is not updated with it.
        /// </summary>
        [Browsable(true)]
        public TmrUtilisateur mrUtilisateurParent {
            get { return FmrUtilisateurParent; }
            set { FmrUtilisateurParent = value; }
        }

        [Browsable(true)]
        public string NomUtilisateurParent {
            get { return FNomUtilisateurParent; }
            set { FNomUtilisateurParent = value; }
        }

        [Browsable(true)]
        public bool IsGroupe {
            get { return FIsGroupe; }
            set { FIsGroupe = value; }
        }

        [Browsable(true)]
        public int IndexDsGroupeParent {
            get { return GetIndexDsGroupeParent(); }
        }

        [Browsable(true)]
        public bool IsAdmin {
            get { return GetIsAdmin(); }
        }

        [Browsable(true)]
        public string Email {
            get { return FEmail; }
            set { FEmail = value; }
        }

        /// <summary>
        /// Each right property reads and seals through the lock of the current name; see GetIsData
        /// and SetIsData for the exact text.
        /// </summary>
        [Browsable(true)]
        public bool IsData {
            get { return GetIsData(); }
            [param: In]
            set { SetIsData(value); }
        }

        [Browsable(true)]
        public bool IsBuilder {
            get { return GetIsBuilder(); }
            [param: In]
            set { SetIsBuilder(value); }
        }

        [Browsable(true)]
        public bool IsViewer {
            get { return GetIsViewer(); }
            [param: In]
            set { SetIsViewer(value); }
        }

        [Browsable(true)]
        public bool IsMessenger {
            get { return GetIsMessenger(); }
            [param: In]
            set { SetIsMessenger(value); }
        }

        [Browsable(true)]
        public bool IsPage {
            get { return GetIsPage(); }
            [param: In]
            set { SetIsPage(value); }
        }

        [Browsable(true)]
        public bool IsCenter {
            get { return GetIsCenter(); }
            [param: In]
            set { SetIsCenter(value); }
        }

        [Browsable(true)]
        public bool IsGestionModele {
            get { return GetIsGestionModele(); }
            [param: In]
            set { SetIsGestionModele(value); }
        }

        [Browsable(true)]
        public bool IsGestionUtilisateur {
            get { return GetIsGestionUtilisateur(); }
            [param: In]
            set { SetIsGestionUtilisateur(value); }
        }

        [Browsable(true)]
        public bool IsGestionPassword {
            get { return GetIsGestionPassword(); }
            [param: In]
            set { SetIsGestionPassword(value); }
        }

        [Browsable(true)]
        public bool IsTraited {
            get { return FIsTraited; }
            set { FIsTraited = value; }
        }

        [Browsable(true)]
        public bool IsFromActiveDirectory {
            get { return FIsFromActiveDirectory; }
            set { FIsFromActiveDirectory = value; }
        }

        [Browsable(true)]
        public mrComponent.TmrLangue mrLangueParDefaut {
            get { return FmrLangueParDefaut; }
            set { FmrLangueParDefaut = value; }
        }

        /// <summary>
        /// Setting writes a new encrypted counter; reading parses the decrypted text as an integer.
        /// </summary>
        [Browsable(true)]
        public int CountTentativeClair {
            get { return GetCountTentative(); }
            [param: In]
            set { SetCountTentative(value); }
        }

        /// <summary>
        /// Read-only; Bloquer and Debloquer change the state.
        /// </summary>
        [Browsable(true)]
        public bool IsBloqueClair {
            get { return GetIsBloque(); }
        }

        [Browsable(true)]
        public TDateTime DateBlocageFiniClair {
            get { return GetDateBlocageFini(); }
        }

        [Browsable(true)]
        public mrModele.TmrModele mrModeleEC {
            get { return FmrModeleEC; }
            set { FmrModeleEC = value; }
        }

        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public partial class TmrUtilisateurClass : mrOwnerFiltre.TmrOwnerFiltre.OwnerFilterFactory {
            /// <summary>
            /// Shared factory instance created once by the static constructor; every ClassCrypter
            /// and ClassDecrypter call in this class passes it as Self.
            /// </summary>
            public static TmrUtilisateurClass Instance2;
            /// <summary>
            /// Registers TmrUtilisateur as the type this factory builds and links to the base
            /// filter-owner factory as its parent.
            /// </summary>
            public TmrUtilisateurClass() {
                FInstanceTypeHandle = typeof(TmrUtilisateur).TypeHandle;
                FClassParent = mrOwnerFiltre.TmrOwnerFiltre.OwnerFilterFactory.Instance;
            }

            static TmrUtilisateurClass() {
                Instance2 = new TmrUtilisateurClass();
            }

            public override object CreateInstance(Component aOwner) {
                object Result = default;
                Result = new TmrUtilisateur(aOwner);
                return Result;
            }

            public override object CreateInstance(Component aOwner, mrComponent.TmrList aList) {
                object Result = default;
                Result = new TmrUtilisateur(aOwner, aList);
                return Result;
            }

            /// <summary>
            /// Extra overload for the detailed constructor, so the factory can build a user with
            /// parent, name, group flag, password and email in one call.
            /// </summary>
            public virtual object CreateInstance(Component aOwner, TmrUtilisateurList aList, [In] TmrUtilisateur amrUtilisateurParent, string aNom, bool aIsGroupe, string aMotDePasse, string aEmail) {
                object Result = default;
                Result = new TmrUtilisateur(aOwner, aList, amrUtilisateurParent, aNom, aIsGroupe, aMotDePasse, aEmail);
                return Result;
            }

            public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom) {
                object Result = default;
                Result = new TmrUtilisateur(aOwner, aList, aNom);
                return Result;
            }

            public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) {
                object Result = default;
                Result = new TmrUtilisateur(aOwner, aList, aNom, aTraductionListCommaText);
                return Result;
            }

            public override object CreateInstance() {
                object Result = default;
                Result = new TmrUtilisateur();
                return Result;
            }
        }
    }
}
