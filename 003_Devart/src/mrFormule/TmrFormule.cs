/*
 * Builds and represents formula trees. The static ClassConstruireFormule takes a formula text and
 * returns a node made by one of many specialised builder classes. The caller then queries that
 * node for a given TmrNoLigne through the virtual IsNull, Resultat* and Precedent* methods. Those
 * methods, and the field-listing ones, throw in this base class, so only the kinds returned by the
 * builders can answer them; the base itself holds the formula kind in FType, which Nom turns back
 * into a function name. Construction first rewrites the text, then chooses a builder by testing,
 * in a fixed order, for a test expression, '&', '+' or '-', '*' or '/', and finally the first
 * character and leading word. The remaining members hand component, persistence and
 * class-reference behaviour to TComponentHelper, TPersistentHelper and TObjectHelper, with
 * FormuleMetaclass standing for the class in the static methods and creating instances.
 */
namespace mrFormule
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using mrChamp;
    using mrConnexion;
    using mrConstante;
    using mrModele;

    [TUnitName("mrFormule")]
    public partial class TmrFormule : Component, IComponentHost, IPersistentObject
    {
		/// <summary>
		/// Formula kind of this node, read by TypeFormule as is and by GetNom as a name. Neither
		/// constructor shown here assigns it, so an instance they create keeps the enum's default
		/// value.
		/// </summary>
		protected internal TmrTypeFormule FType;
        /// <summary>
        /// Get Nom.
        /// <para/>Lire la propriété Nom.
        /// </summary>
        internal String GetNom()
        {
            string Result;

            // Looks up the declared identifier for the current FType value; the ordinal goes
            // through Byte and then sbyte before the lookup.
            Result = Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TmrTypeFormule), (sbyte)((Byte)FType));
            // With Delphi's 1-based Copy, start 3 and length (length - 2) keep everything from the
            // third character on, which drops the two-letter prefix of the identifier. Example:
            // mrAbs has length 5, so Copy("mrAbs", 3, 3) yields Abs, the same word the builder
            // compares in ClassConstruireFormule. The ternary counts a null name as length 0.
            Result = Elrevia.Delphi.Units.System.Copy(Result, 3, (Result == null ? 0 : Result.Length) - 2);
            return Result;
        }


        /// <summary>
        /// Constructeur d'une formule.
        ///<para/>Les formules sont de structure évolutive.
        ///<para/>La structure d'une formule est définie par une grammaire.
        ///<para/>Les règles de grammaire sont en partie communes avec la syntaxe du langage Delphi.
        ///<para/>Les fonctions par exemple sont dans les deux cas respectives identiques.
        ///<para/>La subtilité vient du faite que certaines règles sont très différentes.
        ///<para/>Les fonctions dans Delphi possèdent des pramètres clairement délimités, alors que les fonctions pour Mormule sont complexes.
        ///<para/>Exemple pour mormule : CaseWhen ('a',['Code'],0,'A','b',['Code'],0,'B',NULL).
        ///<para/>La conséquence de cette particularité et d'autres similaires, est que pour construire la formule certaines expressions ne sont pas caractérisées au premier abord.
        ///<para/>La grammaire des formules contient un opérateur '&', ainsi que '+' et '-'.
        ///<para/>Exemple pour mormule : [CodeExercice]+IncMonth ([CodeExercice], -12).
        ///<para/>Il est donc possible de dire que les composants entrant dans une formule n'ont pas une définition distincte.
        ///<para/>Ce ne sont pas les composants qui caractérisent la structure d'une formule, mais au contraire c'est la structure de la formule qui défini ses composants.
        ///<para/>Ainsi pour pouvoir définir la formule, l'étape du traitement est de parcourir le texte de la formule.
        ///<para/>Les différents composants de la formule sont donc assemblés sous la forme d'une pyramide de composants.
        ///<para/>Le premier composant appelé dans la construction des composants servira de totalité à tous les autres composants.
        ///<para/>Le composant initial est aussi appelé Racine.
        ///<para/>La racine est sensée contenir l'ensemble des composants obtenu par le parcours du texte de la formule.
        ///<para/>La construction d'un composant est différenciée en fonction des caractères contenus dans le texte de formule à analyser.
        ///<para/>Lorsque le texte s'étend sur plusieurs composants, le procédé est répété pour chaque composant appartenant à la formule.
        /// </summary>
        [TMethod(4u)]
        public static TmrFormule ClassConstruireFormule(FormuleMetaclass Self, Component aOwner, string aTexte, bool aIsAutoriserPreviousRecord)
        {
            // Every path below either assigns Result from a builder or throws, so the value
            // returned is always whatever the chosen builder gave back.
            TmrFormule Result = null;

            // The empty text is refused before any rewriting, because the first-character tests
            // further down index aTexte[0] and need at least one character.
            if (Elrevia.Delphi.Units.System.StrComp(aTexte, "") == 0)
            {
                // The message depends on where the formula lives: when the owner of aOwner is a
                // TmrModele, aOwner itself is taken to be the field holding the formula, so the
                // message can name both the field and the model.
                if (TComponentHelper.get_Owner(aOwner) is TmrModele)
                {
                    // The parts are joined with CR and LF so the field name, the model's tree name
                    // from NomArbre and the empty-parameter text show on separate lines. The cast
                    // of aOwner to TmrChamp throws InvalidCastException if aOwner is some other
                    // kind of component.
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_Champ + " : " + ((TmrChamp)(object)aOwner).Nom + "\r" + "\n" + mrResourceString.Units.mrResourceString.rs_Modele + " : " + ((TmrModele)(object)TComponentHelper.get_Owner(aOwner)).NomArbre("") + "\r" + "\n" + mrResourceString.Units.mrResourceString.rs_ParamVide);
                }
                else
                {
                    // Without a model above the owner only the generic empty-parameter message is
                    // raised, with no field or model name.
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_ParamVide);
                }
            }
            // The text is rewritten by four helpers in turn, each taking the previous result.
            // Every test and builder below sees only the final rewritten text, so both the order
            // of these calls and their place before the dispatch matter; the error messages that
            // quote aTexte also show it in rewritten form.
            aTexte = mrFormule.Units.mrFormule.OterCommentaire(aTexte);
            aTexte = mrCommun.Units.mrCommun.OterDiese(aTexte);
            aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
            aTexte = mrFormule.Units.mrFormule.OterEspace(aTexte);
            // First dispatch test. Anything IsFormuleTest accepts becomes a TmrFormuleTest before
            // any operator search, so a test expression that also contains '&', '+' or '*' still
            // goes to the test builder.
            if (mrFormule.Units.mrFormule.IsFormuleTest(aTexte))
            {
                // Each builder is reached through its factory's prototype, which serves as the
                // class reference its static ClassConstruireFormule expects as Self; aOwner and
                // aIsAutoriserPreviousRecord are passed on unchanged.
                Result = TmrFormuleTest.ClassConstruireFormule(TmrFormuleTest.TmrFormuleTestFactory.prototype, aOwner, aTexte, aIsAutoriserPreviousRecord);
            }
            else
            {
                // _with1 is only another name for the rewritten aTexte, used for the '&' count.
                var _with1 = aTexte;
                // Concatenation is tested before the additive and multiplicative searches, so a
                // text such as [A]&[B]+1 goes to TmrFormuleConcatene whenever CountCaractere
                // returns a non-zero count for '&', regardless of the other operators present.
                if (mrFormule.Units.mrFormule.CountCaractere(_with1, new char[] { '&' }) != 0)
                {
                    // The whole text is handed over, not a part of it; any splitting at '&'
                    // happens inside TmrFormuleConcatene.
                    Result = TmrFormuleConcatene.ClassConstruireFormule(TmrFormuleConcatene.ConcatenateFactory.prototype, aOwner, aTexte, aIsAutoriserPreviousRecord);
                }
                else
                {
                    // Additive operators are searched only when no '&' was counted. -1 is taken as
                    // "not found", so any other position sends the whole text to the addition
                    // builder. Example from the constructor's summary:
                    // [CodeExercice]+IncMonth([CodeExercice],-12) reaches this branch when the
                    // search reports the '+'.
                    if (mrCommun.Units.mrCommun.PositionCaractere(aTexte, '+', '-', 1, 0) != -1)
                    {
                        // As with concatenation, the addition builder receives the full rewritten
                        // text, every sign included.
                        Result = TmrFormuleAddition.ClassConstruireFormule(TmrFormuleAddition.AdditionFactory.prototype, aOwner, aTexte, aIsAutoriserPreviousRecord);
                    }
                    else
                    {
                        // Multiplicative operators are looked for only after the additive search
                        // fails, so with both present, e.g. [A]*2+1, the text goes to
                        // TmrFormuleAddition rather than here, provided the '+' is reported.
                        if (mrCommun.Units.mrCommun.PositionCaractere(aTexte, '*', '/', 1, 0) != -1)
                        {
                            // TmrFormuleMultiplication is therefore only reached for texts with no
                            // '&' counted and no '+' or '-' reported.
                            Result = TmrFormuleMultiplication.ClassConstruireFormule(TmrFormuleMultiplication.MultiplicationFactory.prototype, aOwner, aTexte, aIsAutoriserPreviousRecord);
                        }
                        else
                        {
                            // From here the text is treated as a single operand and classified by
                            // its first character. iValidChar1 is a 1-based position that stays at
                            // 1, hence the iValidChar1 - 1 index into the 0-based C# string.
                            int iValidChar1 = 0;
                            // iMot1 is only filled when the first character passes IsValidChar;
                            // the literal branches never read it.
                            string iMot1 = null;

                            iValidChar1 = 1;
                            // A first character that IsNumerique accepts makes the whole text a
                            // numeric literal; the test looks at that one character only.
                            if (mrFormule.Units.mrFormule.IsNumerique(aTexte[iValidChar1 - 1]))
                            {
                                // Literal builders get the owner and the text but no
                                // PreviousRecord flag.
                                Result = TmrNumerique.ClassConstruireFormule(TmrNumerique.NumeriqueFactory.prototype, aOwner, aTexte);
                            }
                            else
                            {
                                // A leading double quote marks a text literal; the whole text,
                                // quotes included, goes to TmrTexte. Several functions below that
                                // yield a fixed string build the same kind of literal by wrapping
                                // a value in quotes.
                                if (aTexte[iValidChar1 - 1] == '"')
                                {
                                    Result = TmrTexte.ClassConstruireFormule(TmrTexte.TexteFactory.prototype, aOwner, aTexte);
                                }
                                else
                                {
                                    // A leading '[' marks a field reference such as [Code], built
                                    // from the whole text by TmrFormuleChamp.
                                    if (aTexte[iValidChar1 - 1] == '[')
                                    {
                                        Result = TmrFormuleChamp.ClassConstruireFormule(TmrFormuleChamp.FormuleChampFactory.prototype, aOwner, aTexte);
                                    }
                                    else
                                    {
                                        // Anything else must start with a character IsValidChar
                                        // accepts; otherwise the final else raises the
                                        // unforeseen-case error quoting the text.
                                        if (mrCommun.Units.mrCommun.IsValidChar(aTexte[iValidChar1 - 1]))
                                        {
                                            // RecupererMot reads the word that starts at position
                                            // 1. Only this word is compared by the branches below,
                                            // while the chosen builder still receives the whole
                                            // aTexte, arguments included.
                                            iMot1 = mrCommun.Units.mrCommun.RecupererMot(aTexte, iValidChar1);
                                            // The word must appear in the table checked by
                                            // ClassIsFonction. A word missing from cFonctionArray
                                            // is refused here with rs_FonctionNonValide even if a
                                            // branch below would handle it, and a listed word that
                                            // no branch names ends in rs_CasNonPrevu.
                                            if (!ClassIsFonction(Self, iMot1))
                                            {
                                                // Format fills the message with the rejected word as
                                                // its only argument.
                                                throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FonctionNonValide, new Object[] { iMot1 }));
                                            }
                                            // These eleven names take no arguments, so for them a
                                            // '(' reported by PositionCaractere, as in Now(), is
                                            // an error. Random and Null are not in this list and
                                            // reach their branches without this check.
                                            if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ConnexionName") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Date") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ETLDate") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ETLDateOK") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "False") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Inc") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ModelFullName") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ModelName") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Now") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Quote") || Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "True"))
                                            {
                                                // This PositionCaractere call takes '(' with the
                                                // arguments 1, 0, 1, a different form from the
                                                // operator searches above; only a result other than
                                                // -1 raises the error.
                                                if (mrCommun.Units.mrCommun.PositionCaractere(aTexte, '(', 1, 0, 1) != -1)
                                                {
                                                    throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FormuleSansParametre, new Object[] { iMot1 }));
                                                }
                                            }
                                            // The chain below compares iMot1 with each name in
                                            // turn and stops at the first match. For the shared
                                            // builders TmrFormule1Elem, TmrFormule2Elem,
                                            // TmrFormule3Elem and TmrFormuleXElem, the
                                            // TmrTypeFormule value is the only argument that
                                            // differs between branches, so it alone separates,
                                            // say, Abs from Ceil for TmrFormule1Elem.
                                            if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Abs"))
                                            {
                                                // TmrFormule1Elem takes the largest group of names
                                                // in this chain, from Abs to YearOf, each with its
                                                // own TmrTypeFormule value and the whole call text.
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrAbs, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "And"))
                                            {
                                                // And, Concat, Max, Min, Or and ReEncodeDate share
                                                // TmrFormuleXElem, told apart only by their
                                                // TmrTypeFormule values.
                                                Result = TmrFormuleXElem.ClassConstruireFormule(TmrFormuleXElem.XElemFactory.prototype, aOwner, TmrTypeFormule.mrAnd, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "BoolToStr"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrBoolToStr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Capitalize"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrCapitalize, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "CaseWhen"))
                                            {
                                                // CaseWhen, Corres and Test each have a dedicated
                                                // builder that takes no TmrTypeFormule value, only
                                                // the owner, the text and the PreviousRecord flag.
                                                Result = TmrFormuleCaseWhen.ClassConstruireFormule(TmrFormuleCaseWhen.CaseWhenClassFactory.prototype, aOwner, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Ceil"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrCeil, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Char"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrChar, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Concat"))
                                            {
                                                Result = TmrFormuleXElem.ClassConstruireFormule(TmrFormuleXElem.XElemFactory.prototype, aOwner, TmrTypeFormule.mrConcat, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ConnexionName"))
                                            {
                                                // ConnexionName is resolved while building: the
                                                // owner of aOwner's owner is cast to TmrConnexion
                                                // and its Nom is wrapped in double quotes, giving an
                                                // ordinary TmrTexte literal whose value is fixed at
                                                // construction. The cast throws InvalidCastException
                                                // if that component is of another type.
                                                Result = TmrTexte.ClassConstruireFormule(TmrTexte.TexteFactory.prototype, aOwner, "\"" + ((TmrConnexion)(object)TComponentHelper.get_Owner(TComponentHelper.get_Owner(aOwner))).Nom + "\"");
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Copy"))
                                            {
                                                // Copy, Delete, EncodeDate, Extract, If, Insert,
                                                // PosEx, RepeatLeft, RepeatRight and StringReplace
                                                // all go to TmrFormule3Elem.
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrCopy, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Corres"))
                                            {
                                                Result = TmrFormuleCorres.ClassConstruireFormule(TmrFormuleCorres.CorresFormuleFactory.prototype, aOwner, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "CurrToDateTime"))
                                            {
                                                // CurrToDateTime is compared before CurrToDate, but
                                                // each test compares the whole word, so their order
                                                // does not change which branch is taken.
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrCurrToDateTime, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "CurrToDate"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrCurrToDate, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "CurrToTime"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrCurrToTime, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "CurrToStr"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrCurrToStr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Date"))
                                            {
                                                // Date becomes a TmrDate built from today's date,
                                                // converted to text with DateToStr when the formula
                                                // is constructed; the date is captured at that
                                                // moment.
                                                Result = TmrDate.ClassConstruireFormule(TmrDate.DateFormuleFactory.prototype, aOwner, Elrevia.Vcl.Units.SysUtils.DateToStr(Elrevia.Vcl.Units.SysUtils.Date()));
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DateOf"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDateOf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DateSAPToDate"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDateSAPToDate, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DateTimeToCurr"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDateTimeToCurr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DateTimeToFloat"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDateTimeToFloat, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DateTimeToStr"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDateTimeToStr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DateToDateSAP"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDateToDateSAP, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DateToStr"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDateToStr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DayOf"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDayOf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DayOfTheWeek"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDayOfTheWeek, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DayOfTheYear"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDayOfTheYear, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DaysInAMonth"))
                                            {
                                                // DaysInAMonth uses TmrFormule2Elem while
                                                // DaysInMonth below uses TmrFormule1Elem. The
                                                // TmrFormule2Elem group also holds DaySpan, the Span
                                                // functions from HourSpan to YearSpan, IncDay to
                                                // IncYear, LeftStr, RightStr, Mod, Pos, Power,
                                                // RoundTo and TruncTo.
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrDaysInAMonth, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DaysInAYear"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDaysInAYear, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DaysInMonth"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDaysInMonth, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DaysInYear"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrDaysInYear, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "DaySpan"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrDaySpan, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Delete"))
                                            {
                                                // Delete shares TmrFormule3Elem with Copy; only
                                                // mrDelete in place of mrCopy separates them.
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrDelete, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "EncodeDate"))
                                            {
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrEncodeDate, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ETLDate"))
                                            {
                                                // ETLDate needs a model: the owner of aOwner, cast
                                                // to TmrOwnerFormule, must return one from
                                                // GetModele, otherwise construction fails with a
                                                // message naming the function.
                                                if (((TmrOwnerFormule)(object)TComponentHelper.get_Owner(aOwner)).GetModele() == null)
                                                {
                                                    throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FormuleImpossibleSansModele, new Object[] { "ETLDate" }));
                                                }
                                                // The model's DateDernierETL is turned into text
                                                // with DateTimeToStr and frozen into a TmrDateTime
                                                // literal, so later changes to that date do not
                                                // reach an already built formula.
                                                Result = TmrDateTime.ClassConstruireFormule(TmrDateTime.DateTimeFactory.prototype, aOwner, Elrevia.Vcl.Units.SysUtils.DateTimeToStr(((TmrOwnerFormule)(object)TComponentHelper.get_Owner(aOwner)).GetModele().DateDernierETL));
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Exp"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrExp, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ETLDateOK"))
                                            {
                                                // ETLDateOK follows the same pattern as ETLDate,
                                                // with the same model check, but reads
                                                // DateDernierETLOK.
                                                if (((TmrOwnerFormule)(object)TComponentHelper.get_Owner(aOwner)).GetModele() == null)
                                                {
                                                    throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FormuleImpossibleSansModele, new Object[] { "ETLDateOK" }));
                                                }
                                                Result = TmrDateTime.ClassConstruireFormule(TmrDateTime.DateTimeFactory.prototype, aOwner, Elrevia.Vcl.Units.SysUtils.DateTimeToStr(((TmrOwnerFormule)(object)TComponentHelper.get_Owner(aOwner)).GetModele().DateDernierETLOK));
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Extract"))
                                            {
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrExtract, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "False"))
                                            {
                                                // True and False make the very same call with the
                                                // whole text, so TmrBooleen has to tell them apart
                                                // from that text.
                                                Result = TmrBooleen.ClassConstruireFormule(TmrBooleen.BooleanFactory.prototype, aOwner, aTexte);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "FloatToDateTime"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrFloatToDateTime, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "FloatToDate"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrFloatToDate, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "FloatToTime"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrFloatToTime, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "FloatToStr"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrFloatToStr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Floor"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrFloor, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "HourOf"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrHourOf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "HourSpan"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrHourSpan, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "If"))
                                            {
                                                // If goes to TmrFormule3Elem like the string
                                                // functions, set apart only by mrIf.
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrIf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "IfNullZero"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrIfNullZero, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Inc"))
                                            {
                                                // Inc and Random are built from the owner alone; no
                                                // text or flag is passed, so nothing after the word
                                                // reaches a builder. For Inc a '(' has already been
                                                // refused by the no-argument check.
                                                Result = TmrFormuleInc.ClassConstruireFormule(TmrFormuleInc.IncFactory.prototype, aOwner);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "IncDay"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrIncDay, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "IncHour"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrIncHour, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "IncMinute"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrIncMinute, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "IncMonth"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrIncMonth, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "IncSecond"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrIncSecond, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "IncWeek"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrIncWeek, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "IncYear"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrIncYear, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Insert"))
                                            {
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrInsert, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "IsNull"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrIsNull, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "LeftStr"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrLeftStr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Length"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrLength, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "LowerCase"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrLowerCase, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Max"))
                                            {
                                                Result = TmrFormuleXElem.ClassConstruireFormule(TmrFormuleXElem.XElemFactory.prototype, aOwner, TmrTypeFormule.mrMax, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Min"))
                                            {
                                                Result = TmrFormuleXElem.ClassConstruireFormule(TmrFormuleXElem.XElemFactory.prototype, aOwner, TmrTypeFormule.mrMin, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "MinuteOf"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrMinuteOf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "MinuteOfTheDay"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrMinuteOfTheDay, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "MinuteSpan"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrMinuteSpan, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Mod"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrMod, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ModelFullName"))
                                            {
                                                // ModelFullName and ModelName need a model just as
                                                // ETLDate does; the full name comes from NomArbre
                                                // with an empty argument and the short one from Nom,
                                                // each quoted into a TmrTexte literal at
                                                // construction time.
                                                if (((TmrOwnerFormule)(object)TComponentHelper.get_Owner(aOwner)).GetModele() == null)
                                                {
                                                    throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FormuleImpossibleSansModele, new Object[] { "ModelFullName" }));
                                                }
                                                Result = TmrTexte.ClassConstruireFormule(TmrTexte.TexteFactory.prototype, aOwner, "\"" + ((TmrOwnerFormule)(object)TComponentHelper.get_Owner(aOwner)).GetModele().NomArbre("") + "\"");
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ModelName"))
                                            {
                                                if (((TmrOwnerFormule)(object)TComponentHelper.get_Owner(aOwner)).GetModele() == null)
                                                {
                                                    throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FormuleImpossibleSansModele, new Object[] { "ModelName" }));
                                                }
                                                Result = TmrTexte.ClassConstruireFormule(TmrTexte.TexteFactory.prototype, aOwner, "\"" + ((TmrOwnerFormule)(object)TComponentHelper.get_Owner(aOwner)).GetModele().Nom + "\"");
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "MonthOf"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrMonthOf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "MonthSpan"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrMonthSpan, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Not"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrNot, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Now"))
                                            {
                                                // Now captures the current date and time through
                                                // DateTimeToStr when the formula is built, in the
                                                // same way Date captures the day.
                                                Result = TmrDateTime.ClassConstruireFormule(TmrDateTime.DateTimeFactory.prototype, aOwner, Elrevia.Vcl.Units.SysUtils.DateTimeToStr(Elrevia.Vcl.Units.SysUtils.Now()));
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Null"))
                                            {
                                                // Null is the one branch that calls a constructor
                                                // directly instead of a factory prototype; the text
                                                // is not passed on.
                                                Result = new TmrNull(aOwner);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Or"))
                                            {
                                                Result = TmrFormuleXElem.ClassConstruireFormule(TmrFormuleXElem.XElemFactory.prototype, aOwner, TmrTypeFormule.mrOr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Pos"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrPos, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "PosEx"))
                                            {
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrPosEx, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Power"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrPower, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "PreviousRecord"))
                                            {
                                                // PreviousRecord is only accepted when the caller
                                                // allows it; otherwise construction stops with
                                                // rs_FonctionPreviousRecordNonAutorisee before any
                                                // builder runs.
                                                if (!aIsAutoriserPreviousRecord)
                                                {
                                                    throw new Exception(mrResourceString.Units.mrResourceString.rs_FonctionPreviousRecordNonAutorisee);
                                                }
                                                // When allowed, it is built by TmrFormule1Elem with
                                                // mrPreviousRecord, and the flag, true on this path,
                                                // is passed on.
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrPreviousRecord, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Quote"))
                                            {
                                                // Quote yields a TmrTexte made from a text of one
                                                // double quote, the same character that marks a text
                                                // literal above.
                                                Result = TmrTexte.ClassConstruireFormule(TmrTexte.TexteFactory.prototype, aOwner, "\"");
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Random"))
                                            {
                                                Result = TmrRandom.ClassConstruireFormule(TmrRandom.RandomFactory.prototype, aOwner);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "ReEncodeDate"))
                                            {
                                                Result = TmrFormuleXElem.ClassConstruireFormule(TmrFormuleXElem.XElemFactory.prototype, aOwner, TmrTypeFormule.mrReEncodeDate, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "RepeatLeft"))
                                            {
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrRepeatLeft, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "RepeatRight"))
                                            {
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrRepeatRight, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "RightStr"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrRightStr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Round"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrRound, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "RoundTo"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrRoundTo, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "SecondOf"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrSecondOf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "SecondOfTheHour"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrSecondOfTheHour, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "SecondSpan"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrSecondSpan, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Sign"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrSign, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Sqr"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrSqr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Sqrt"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrSqrt, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "StringReplace"))
                                            {
                                                Result = TmrFormule3Elem.ClassConstruireFormule(TmrFormule3Elem.TmrFormule3ElemFactory.prototype, aOwner, TmrTypeFormule.mrStringReplace, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "StrToBool"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrStrToBool, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "StrToCurr"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrStrToCurr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "StrToDate"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrStrToDate, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "StrToDateTime"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrStrToDateTime, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "StrToFloat"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrStrToFloat, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "StrToTime"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrStrToTime, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Test"))
                                            {
                                                // Test named explicitly goes to the same builder as
                                                // the IsFormuleTest case at the top, for texts
                                                // IsFormuleTest did not accept.
                                                Result = TmrFormuleTest.ClassConstruireFormule(TmrFormuleTest.TmrFormuleTestFactory.prototype, aOwner, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "TimeOf"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrTimeOf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "TimeToStr"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrTimeToStr, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Trim"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrTrim, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "TrimLeft"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrTrimLeft, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "TrimRight"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrTrimRight, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "True"))
                                            {
                                                // True shares TmrBooleen and the whole-text call
                                                // with False.
                                                Result = TmrBooleen.ClassConstruireFormule(TmrBooleen.BooleanFactory.prototype, aOwner, aTexte);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "Trunc"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrTrunc, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "TruncTo"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrTruncTo, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "UpperCase"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrUpperCase, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "WeekOf"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrWeekOf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "WeekOfTheMonth"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrWeekOfTheMonth, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "WeekSpan"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrWeekSpan, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "YearOf"))
                                            {
                                                Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.ElementFormulaFactory.prototype, aOwner, TmrTypeFormule.mrYearOf, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else if (Elrevia.Vcl.Units.SysUtils.SameText(iMot1, "YearSpan"))
                                            {
                                                Result = TmrFormule2Elem.ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory.prototype, aOwner, TmrTypeFormule.mrYearSpan, aTexte, aIsAutoriserPreviousRecord);
                                            }
                                            else
                                            {
                                                // A word accepted by ClassIsFonction but named by no
                                                // branch ends here, with rs_CasNonPrevu followed by
                                                // the rewritten text.
                                                throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu + " : " + aTexte);
                                            }
                                        }
                                        else
                                        {
                                            // Reached when the first character fits none of the
                                            // kinds tested above.
                                            throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu + " : " + aTexte);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Result holds the node from whichever branch ran, since every other path has thrown.
            return Result;
        }  // of function ClassConstruireFormule



        /// <summary>
        /// Destruire la formule.
        ///<para/>La destruction agit sur la totalité de la formule.
        ///<para/>Les composants chaînés, sont eux aussi détruits.
        ///<para/>Cela libère la mémoire utilisée du même coup. 
        /// </summary>
        public virtual void Liberer()
        {
            // Liberer and Supprimer have the same body: both go straight to Free, which passes
            // this instance to TObjectHelper.Free. Being virtual, either can be overridden by a
            // formula kind.
            Free();
        }  // of function Liberer


        /// <summary>
        /// Destruire la formule.
        ///<para/>La destruction agit sur la totalité de la formule.
        ///<para/>Les composants chaînés, sont eux aussi détruits.
        ///<para/>Cela libère la mémoire utilisée du même coup. 
        /// </summary>
        public virtual void Supprimer()
        {
            // Same body as Liberer; callers may use either name.
            Free();
        }  // of function Supprimer

        /// <summary>
        /// The type of the formula's result; each concrete formula kind gives its own.
        /// </summary>
        internal virtual TChampType GetTypeRetour()
        {
            // The base throws: each concrete formula kind must override this, and reading
            // TypeRetour on a plain TmrFormule fails with this internal error.
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }

        /// <summary>
        /// Déterminer si le contenu est null, en case aNoLigne ; influencée par la complexité de la formule.
        /// </summary>
        public virtual bool IsNull(TmrNoLigne aNoLigne)
        {
            // Like every evaluation method of the base class, this throws, so a TmrFormule made by
            // a constructor or by FormuleMetaclass.CreateInstance cannot be evaluated; only
            // overriding kinds answer.
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function IsNull


        /// <summary>
        /// Déterminer le résultat booléen en case aNoLigne ; influencée par la complexité de la formule.
        /// </summary>
        public virtual bool ResultatBooleen(TmrNoLigne aNoLigne)
        {
            // A formula kind that does not override a given Resultat* method keeps this throwing
            // version.
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function ResultatBooleen


        /// <summary>
        /// Déterminer le résultat DateTime en case aNoLigne ; influencée par la complexité de la formule.
        /// </summary>
        public virtual TDateTime ResultatDateTime(TmrNoLigne aNoLigne)
        {
            // Date results come back as TDateTime; the base supplies none.
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function ResultatDateTime


        /// <summary>
        /// Déterminer le résultat Numérique en case aNoLigne ; influencée par la complexité de la formule.
        /// </summary>
        public virtual double ResultatNumerique(TmrNoLigne aNoLigne)
        {
            // Numeric results come back as double; the base supplies none.
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function ResultatNumerique


        /// <summary>
        /// Déterminer le résultat texte en case aNoLigne ; influencée par la complexité de la formule.
        /// </summary>
        public virtual string ResultatTexte(TmrNoLigne aNoLigne)
        {
            // Text results come back as string; the base supplies none.
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function ResultatTexte


        /// <summary>
        /// Utilise PreviousRecord.
        ///<para/>La méthode IsPrecedentNull est la méthode jumelle de IsNull :
        ///<para/>IsNull permet d'obtenir le résultat NULL de la cellule n
        ///<para/>IsPrecedentNull permet d'obtenir le résultat NULL de la cellule n-1
        /// </summary>
        public virtual bool IsPrecedentNull(TmrNoLigne aNoLigne)
        {
            // Twin of IsNull for the preceding row, as the summary says; here it throws like the
            // rest.
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function IsPrecedentNull


        /// <summary>
        /// Si la fonction PreviousRecord est utilisée
        /// </summary>
        public virtual bool IsUtilisePreviousRecord()
        {
            // The base throws, so asking a plain TmrFormule whether it uses PreviousRecord fails
            // instead of returning false.
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function IsUtilisePreviousRecord


        /// <summary>
        /// Preceding-row counterpart of ResultatBooleen, read alongside IsPrecedentNull; throws in
        /// the base class.
        /// </summary>
        public virtual bool ResultatPrecedentBooleen(TmrNoLigne aNoLigne)
        {
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function ResultatPrecedentBooleen


        /// <summary>
        /// Preceding-row counterpart of ResultatDateTime; throws in the base class.
        /// </summary>
        public virtual TDateTime ResultatPrecedentDateTime(TmrNoLigne aNoLigne)
        {
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function ResultatPrecedentDateTime


        /// <summary>
        /// Preceding-row counterpart of ResultatNumerique; throws in the base class.
        /// </summary>
        public virtual double ResultatPrecedentNumerique(TmrNoLigne aNoLigne)
        {
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function ResultatPrecedentNumerique


        /// <summary>
        /// Preceding-row counterpart of ResultatTexte; throws in the base class.
        /// </summary>
        public virtual string ResultatPrecedentTexte(TmrNoLigne aNoLigne)
        {
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function ResultatPrecedentTexte


        /// <summary>
        /// Remplir la liste des champs utilisés directement par une formule.
        /// </summary>
        public virtual void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsPourTable)
        {
            // Fills the list passed in; aIsPourTable only matters to overriding kinds, since the
            // base throws.
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function RemplirChampSourceUtilise


        /// <summary>
        /// Collects into aChampList like RemplirChampSourceUtilise; IsDescendDansChampBDD is left
        /// to overriding kinds, as this version throws.
        /// </summary>
        public virtual void RemplirToutChampUtilise(TmrChampList aChampList, bool IsDescendDansChampBDD)
        {
            throw new Exception("Interne : la méthode ne doit pas être appelée");
        }  // of function RemplirToutChampUtilise


        /// <summary>
        /// Static class methods carry TMethod(4u) and take a FormuleMetaclass as Self in place of
        /// an instance; ClassConstruireFormule passes its own Self on to this one.
        /// </summary>
        [TMethod(4u)]
        public static bool ClassIsFonction(FormuleMetaclass Self, string aTexte)
        {
            // Result is set to false at declaration and again before the loop; either way a word
            // that is not found returns false.
            bool Result = false;
            int i = 0;

            Result = false;
            // i is a 1-based counter over cFonctionArray, read as cFonctionArray[i - 1].
            i = 1;
            // A do-while, so the first entry is compared before any exit test; the loop ends on a
            // match or when i reaches 117.
            do
            {
                // The candidate is trimmed before each comparison, so surrounding spaces in aTexte
                // do not prevent a match; the table entry is used as stored.
                if (SysUtils.SameText(SysUtils.Trim(aTexte), mrConstante.Units.mrConstante.cFonctionArray[i - 1]))
                {
                    Result = true;
                    // Stops at the first match, so a name listed twice changes nothing.
                    break;
                }
                // After i = 116 is compared, i becomes 117 and the loop exits: entries 0 to 115,
                // 116 in all, are checked when nothing matches. cFonctionArray needs at least that
                // many entries, and any beyond index 115 are never compared.
                i = i + 1;
            }
            while (!(i == 117));

            return Result;
        }  // of function ClassIsFonction

        /// <summary>
        /// Nom has no setter; it is derived from FType through GetNom on each read.
        /// </summary>
        [Browsable(true)]
        public String Nom
        {
            get
            {
                String result = GetNom();
                return result;
            }
        }

        /// <summary>
        /// Forwards to the virtual GetTypeRetour, so on the base class reading this property
        /// throws.
        /// </summary>
        [Browsable(true)]
        public TChampType TypeRetour
        {
            get
            {
                TChampType result = GetTypeRetour();
                return result;
            }
        }

        /// <summary>
        /// Exposes FType unchanged, prefix included, unlike Nom.
        /// </summary>
        [Browsable(true)]
        public TmrTypeFormule TypeFormule
        {
            get
            {
                TmrTypeFormule result = FType;
                return result;
            }
        }
        /// <summary>
        /// Lire la propriété Name.
        /// </summary>
        [return: TComponentName]
        public String get_Name()
        {
            // get_Name returns the same value as GetName.
            String result = GetName();
            return result;
        }

        /// <summary>
        /// Lire la propriété Name.
        /// </summary>
        [return: TComponentName]
        protected internal String GetName()
        {
            // Reads the component name through TComponentHelper for this instance.
            String result = TComponentHelper.GetName(this);
            return result;
        }

        /// <summary>
        /// Affecter la propriété Name.
        /// </summary>
        /// <param name="NewName">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void SetName([In] [TComponentName] String NewName)
        {
            // Virtual so a subclass can intercept renaming; set_Name and the IComponentHost
            // implementation both route here.
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Affecter la propriété Name.
        /// </summary>
        /// <param name="NewName">
        /// Paramètre de la fonction.
        /// </param>
        void IComponentHost.SetName(String NewName)
        {
            // Explicit interface implementation that forwards to the virtual SetName, so callers
            // through IComponentHost still reach any override.
            this.SetName(NewName);
        }

        /// <summary>
        /// Affecter la propriété Name.
        /// </summary>
        /// <param name="NewName">
        /// Paramètre de la fonction.
        /// </param>
        public void set_Name([In] [TComponentName] String NewName)
        {
            // Public setter form, going through the same virtual SetName.
            SetName(NewName);
        }

        /// <summary>
        /// stored_Name.
        /// </summary>
        public bool stored_Name()
        {
            // The answer comes from TComponentHelper.stored_Name for this instance.
            bool result = TComponentHelper.stored_Name(this);
            return result;
        }

        /// <summary>
        /// Lire la propriété Tag.
        /// </summary>
        [return: Variant]
        protected internal Object GetTag()
        {
            // Tag is an untyped value reached only through TComponentHelper; the Tag property's
            // getter and setter go through GetTag and SetTag.
            Object result = TComponentHelper.GetTag(this);
            return result;
        }

        /// <summary>
        /// Lire la propriété Tag.
        /// </summary>
        [Variant]
        [Browsable(true)]
        public Object Tag
        {
            [return: Variant]
            get
            {
                Object result = GetTag();
                return result;
            }
            [param: Variant]
            set { SetTag(value); }
        }

        /// <summary>
        /// Affecter la propriété Tag.
        /// </summary>
        /// <param name="Value">
        /// Paramètre de la fonction.
        /// </param>
        protected internal void SetTag([Variant] Object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        /// <summary>
        /// ChangeName.
        /// </summary>
        /// <param name="NewName">
        /// Paramètre de la fonction.
        /// </param>
        protected internal void ChangeName([In] [TComponentName] String NewName)
        {
            // Not virtual, unlike SetName; it calls TComponentHelper.ChangeName directly.
            TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// DefineProperties.
        /// </summary>
        /// <param name="Filer">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            // Virtual hook receiving the Filer; the base defers to TComponentHelper.
            TComponentHelper.DefineProperties(this, Filer);
        }

        /// <summary>
        /// DefineProperties.
        /// </summary>
        /// <param name="Filer">
        /// Paramètre de la fonction.
        /// </param>
        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            // Forwarding through this.DefineProperties keeps subclass overrides in effect for
            // IPersistentObject callers.
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// GetChildren.
        /// </summary>
        /// <param name="Proc">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="Root">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            // Proc and Root go to TComponentHelper unchanged.
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        /// <summary>
        /// GetChildren.
        /// </summary>
        /// <param name="Proc">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="Root">
        /// Paramètre de la fonction.
        /// </param>
        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
        {
            // Same forwarding pattern as the other explicit IComponentHost members, so an override
            // of GetChildren is honoured.
            this.GetChildren(Proc, Root);
        }

        /// <summary>
        /// GetChildOwner.
        /// </summary>
        protected internal virtual Component GetChildOwner()
        {
            // The child owner is whatever TComponentHelper reports for this instance.
            Component result = TComponentHelper.GetChildOwner(this);
            return result;
        }

        /// <summary>
        /// GetChildOwner.
        /// </summary>
        Component IComponentHost.GetChildOwner()
        {
            Component result = this.GetChildOwner();
            return result;
        }

        /// <summary>
        /// GetChildParent.
        /// </summary>
        protected internal virtual Component GetChildParent()
        {
            // The child parent is whatever TComponentHelper reports for this instance.
            Component result = TComponentHelper.GetChildParent(this);
            return result;
        }

        /// <summary>
        /// GetChildParent.
        /// </summary>
        Component IComponentHost.GetChildParent()
        {
            Component result = this.GetChildParent();
            return result;
        }

        /// <summary>
        /// GetOwner.
        /// </summary>
        protected internal virtual MarshalByRefObject GetOwner()
        {
            // Returns a MarshalByRefObject rather than a Component, matching the IPersistentObject
            // signature implemented below.
            MarshalByRefObject result = TComponentHelper.GetOwner(this);
            return result;
        }

        /// <summary>
        /// GetOwner.
        /// </summary>
        MarshalByRefObject IPersistentObject.GetOwner()
        {
            MarshalByRefObject result = this.GetOwner();
            return result;
        }

        /// <summary>
        /// GetSiteObject.
        /// </summary>
        protected internal TComponentSite GetSiteObject()
        {
            // Non-virtual accessor for the site object, delegating to the helper.
            TComponentSite result = TComponentHelper.GetSiteObject(this);
            return result;
        }

        /// <summary>
        /// HandleDisposed.
        /// </summary>
        /// <param name="Sender">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="Args">
        /// Paramètre de la fonction.
        /// </param>
        protected internal void HandleDisposed(Object Sender, EventArgs Args)
        {
            // The (Object, EventArgs) signature matches EventHandler, so this method can be
            // attached to such an event; the handling itself is the helper's.
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Loaded.
        /// </summary>
        protected internal virtual void Loaded()
        {
            // Virtual so a formula kind can add its own work; the base defers to TComponentHelper.
            TComponentHelper.Loaded(this);
        }

        /// <summary>
        /// Loaded.
        /// </summary>
        void IComponentHost.Loaded()
        {
            // Forwards to the virtual Loaded so overrides run for IComponentHost callers.
            this.Loaded();
        }

        /// <summary>
        /// Notification.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="Operation">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            // Both the component and the operation go to TComponentHelper unchanged.
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        /// <summary>
        /// Notification.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="Operation">
        /// Paramètre de la fonction.
        /// </param>
        void IComponentHost.Notification(Component AComponent, TOperation Operation)
        {
            // Forwards to the virtual Notification, keeping overrides in effect.
            this.Notification(AComponent, Operation);
        }

        /// <summary>
        /// PaletteCreated.
        /// </summary>
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        /// <summary>
        /// PaletteCreated.
        /// </summary>
        void IComponentHost.PaletteCreated()
        {
            this.PaletteCreated();
        }

        /// <summary>
        /// ReadState.
        /// </summary>
        /// <param name="Reader">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void ReadState(TReader Reader)
        {
            // Reader is passed straight to TComponentHelper.ReadState.
            TComponentHelper.ReadState(this, Reader);
        }

        /// <summary>
        /// ReadState.
        /// </summary>
        /// <param name="Reader">
        /// Paramètre de la fonction.
        /// </param>
        void IComponentHost.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        /// <summary>
        /// SetAncestor.
        /// </summary>
        /// <param name="Value">
        /// Paramètre de la fonction.
        /// </param>
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// SetDesigning.
        /// </summary>
        /// <param name="Value">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="SetChildren">
        /// Paramètre de la fonction.
        /// </param>
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
        {
            // SetChildren carries a DefaultParameterValue of true; both flags go to
            // TComponentHelper.SetDesigning.
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        /// <summary>
        /// SetInline.
        /// </summary>
        /// <param name="Value">
        /// Paramètre de la fonction.
        /// </param>
        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        /// <summary>
        /// SetDesignInstance.
        /// </summary>
        /// <param name="Value">
        /// Paramètre de la fonction.
        /// </param>
        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        /// <summary>
        /// SetChildOrder.
        /// </summary>
        /// <param name="Child">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="Order">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            // Child and Order go unchanged to TComponentHelper.SetChildOrder.
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        /// <summary>
        /// SetChildOrder.
        /// </summary>
        /// <param name="Child">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="Order">
        /// Paramètre de la fonction.
        /// </param>
        void IComponentHost.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        /// <summary>
        /// Updating.
        /// </summary>
        protected internal virtual void Updating()
        {
            // Updating and Updated are separate virtual hooks, each forwarding to its own helper
            // method.
            TComponentHelper.Updating(this);
        }

        /// <summary>
        /// Updating.
        /// </summary>
        void IComponentHost.Updating()
        {
            this.Updating();
        }

        /// <summary>
        /// Updated.
        /// </summary>
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        /// <summary>
        /// Updated.
        /// </summary>
        void IComponentHost.Updated()
        {
            this.Updated();
        }

        /// <summary>
        /// ValidateRename.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="CurName">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="NewName">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            // CurName and NewName are passed as [In] strings to the helper together with
            // AComponent.
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        /// <summary>
        /// ValidateRename.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="CurName">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="NewName">
        /// Paramètre de la fonction.
        /// </param>
        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        /// <summary>
        /// ValidateContainer.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        /// <summary>
        /// ValidateContainer.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        void IComponentHost.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        /// <summary>
        /// ValidateInsert.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        /// <summary>
        /// ValidateInsert.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        void IComponentHost.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        /// <summary>
        /// WriteState.
        /// </summary>
        /// <param name="Writer">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void WriteState(TWriter Writer)
        {
            // Writer is passed straight to TComponentHelper.WriteState; the explicit interface
            // version below forwards here.
            TComponentHelper.WriteState(this, Writer);
        }

        /// <summary>
        /// WriteState.
        /// </summary>
        /// <param name="Writer">
        /// Paramètre de la fonction.
        /// </param>
        void IComponentHost.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        /// <summary>
        /// Méthode spéciale - Constructeur.
        /// </summary>
        /// <param name="AOwner">
        /// Paramètre du constructeur.
        /// </param>
        public TmrFormule(Component AOwner)
            : base()
        {
            // The owning constructor runs the base constructor and then TComponentHelper.Create,
            // which receives AOwner; FType is left at its default.
            TComponentHelper.Create(this, AOwner);
        }

        /// <summary>
        /// DestroyComponents.
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        /// <summary>
        /// Destroying.
        /// </summary>
        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        /// <summary>
        /// ExecuteAction.
        /// </summary>
        /// <param name="Action">
        /// Paramètre de la fonction.
        /// </param>
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            // The helper's boolean is returned unchanged.
            bool result = TComponentHelper.ExecuteAction(this, Action);
            return result;
        }

        /// <summary>
        /// FindComponent.
        /// </summary>
        /// <param name="AName">
        /// Paramètre de la fonction.
        /// </param>
        public Component FindComponent([In] string AName)
        {
            // Returns whatever TComponentHelper.FindComponent finds for AName, typed as Component.
            Component result = TComponentHelper.FindComponent(this, AName);
            return result;
        }

        /// <summary>
        /// FreeNotification.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        /// <summary>
        /// RemoveFreeNotification.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        /// <summary>
        /// GetEnumerator.
        /// </summary>
        public TComponentEnumerator GetEnumerator()
        {
            // A public GetEnumerator is what C# foreach looks for, so this instance can be
            // enumerated if TComponentEnumerator supplies Current and MoveNext.
            TComponentEnumerator result = TComponentHelper.GetEnumerator(this);
            return result;
        }

        /// <summary>
        /// GetParentComponent.
        /// </summary>
        public virtual Component GetParentComponent()
        {
            Component result = TComponentHelper.GetParentComponent(this);
            return result;
        }

        /// <summary>
        /// GetNamePath.
        /// </summary>
        public virtual string GetNamePath()
        {
            string result = TComponentHelper.GetNamePath(this);
            return result;
        }

        /// <summary>
        /// HasParent.
        /// </summary>
        public virtual bool HasParent()
        {
            bool result = TComponentHelper.HasParent(this);
            return result;
        }

        /// <summary>
        /// InsertComponent.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        /// <summary>
        /// RemoveComponent.
        /// </summary>
        /// <param name="AComponent">
        /// Paramètre de la fonction.
        /// </param>
        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        /// <summary>
        /// SetParentComponent.
        /// </summary>
        /// <param name="Value">
        /// Paramètre de la fonction.
        /// </param>
        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        /// <summary>
        /// SetSubComponent.
        /// </summary>
        /// <param name="IsSubComponent">
        /// Paramètre de la fonction.
        /// </param>
        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        /// <summary>
        /// UpdateAction.
        /// </summary>
        /// <param name="Action">
        /// Paramètre de la fonction.
        /// </param>
        public virtual bool UpdateAction(TBasicAction Action)
        {
            // As with ExecuteAction, the helper's boolean is returned unchanged.
            bool result = TComponentHelper.UpdateAction(this, Action);
            return result;
        }

        /// <summary>
        /// IsImplementorOf.
        /// </summary>
        /// <param name="I">
        /// Paramètre de la fonction.
        /// </param>
        public bool IsImplementorOf([In] [IInterface] Object I)
        {
            bool result = TComponentHelper.IsImplementorOf(this, I);
            return result;
        }

        /// <summary>
        /// ReferenceInterface.
        /// </summary>
        /// <param name="I">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="Operation">
        /// Paramètre de la fonction.
        /// </param>
        public bool ReferenceInterface([In] [IInterface] Object I, TOperation Operation)
        {
            // Both the interface object and the operation go to the helper, which gives the
            // boolean answer.
            bool result = TComponentHelper.ReferenceInterface(this, I, Operation);
            return result;
        }

        /// <summary>
        /// Méthode statique ChangeComponentName.
        /// </summary>
        /// <param name="Instance">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="NewName">
        /// Paramètre de la fonction.
        /// </param>
        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            // Static: acts on any Component passed as Instance, not on this one.
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        /// <summary>
        /// Méthode statique SetComponentParent.
        /// </summary>
        /// <param name="Instance">
        /// Paramètre de la fonction.
        /// </param>
        /// <param name="Parent">
        /// Paramètre de la fonction.
        /// </param>
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            // Static like ChangeComponentName; Instance and Parent go to the helper unchanged.
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// AssignTo.
        /// </summary>
        /// <param name="Dest">
        /// Paramètre de la fonction.
        /// </param>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // Persistence copying goes through TPersistentHelper rather than TComponentHelper, for
            // both AssignTo and Assign.
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// AssignTo.
        /// </summary>
        /// <param name="Dest">
        /// Paramètre de la fonction.
        /// </param>
        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            // Forwards to the virtual AssignTo so overrides are reached through IPersistentObject.
            this.AssignTo(Dest);
        }

        /// <summary>
        /// Assign.
        /// </summary>
        /// <param name="Source">
        /// Paramètre de la fonction.
        /// </param>
        public virtual void Assign(MarshalByRefObject Source)
        {
            // Source is typed MarshalByRefObject, matching the Dest parameter of AssignTo.
            TPersistentHelper.Assign(this, Source);
        }

        /// <summary>
        /// GetRootDesigner.
        /// </summary>
        public virtual IDesignerNotify GetRootDesigner()
        {
            IDesignerNotify result = TPersistentHelper.GetRootDesigner(this);
            return result;
        }

        /// <summary>
        /// Free is what Liberer and Supprimer call; it passes this instance to TObjectHelper.Free.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            // Per-instance counterpart of the static Class* methods, which take a FormuleMetaclass
            // instead of an instance.
            ClassReference result = TObjectHelper.ClassType(this);
            return result;
        }

        [TMethod(4u)]
        public static string ClassName(FormuleMetaclass Self)
        {
            // The name comes from TObjectHelper for the class given by Self.
            string result = TObjectHelper.ClassName(Self);
            return result;
        }

        [TMethod(4u)]
        public static bool ClassNameIs(FormuleMetaclass Self, [In] string Name)
        {
            // Name is compared with the class name of Self by TObjectHelper.
            bool result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [return: TAliasType(typeof(ClassReference))]
        [TMethod(4u)]
        public static ClassReference ClassParent(FormuleMetaclass Self)
        {
            // The parent class is returned as a ClassReference, as the TAliasType attribute marks.
            ClassReference result = TObjectHelper.ClassParent(Self);
            return result;
        }

        [TMethod(4u)]
        public static Type ClassInfo(FormuleMetaclass Self)
        {
            // Class information comes back as a System.Type.
            Type result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [TMethod(4u)]
        public static bool InheritsFrom(FormuleMetaclass Self, ClassReference AClass)
        {
            bool result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(FormuleMetaclass Self, [In] string AName)
        {
            // Maps a method name to a MemberInfo for the class given by Self; MethodName below
            // goes the other way.
            MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        [TMethod(4u)]
        public static string MethodName(FormuleMetaclass Self, MemberInfo ACode)
        {
            // Maps a MemberInfo back to its name through TObjectHelper.
            string result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            // The field is looked up by name on this instance and returned as object.
            Object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref Object Message)
        {
            // Message is passed by ref, so TObjectHelper may replace it and the caller sees the
            // new value.
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Méthode spéciale.
        /// </summary>
        static TmrFormule()
        {
            // Forces the type initializer of mrFormule.Units.mrFormule to run first, so whatever
            // it sets up is ready before TmrFormule is used; RunClassConstructor does not run an
            // initializer a second time.
            RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
        }

        /// <summary>
        /// Méthode spéciale - Constructeur.
        /// </summary>
        public TmrFormule()
        {
        }

        /// <summary>
        /// Instance type handle.
        /// <para/>Type de l'instance
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public partial class FormuleMetaclass : ClassReference
        {
            /// <summary>
            /// One shared metaclass object, created in the static constructor below.
            /// </summary>
            public static FormuleMetaclass sharedInstance;
            /// <summary>
            /// Méthode spéciale.
            /// </summary>
            static FormuleMetaclass()
            {
                // The shared instance is created before TmrFormule's static constructor is forced
                // to run, giving the order FormuleMetaclass, then TmrFormule, then
                // mrFormule.Units.mrFormule.
                sharedInstance = new FormuleMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TmrFormule).TypeHandle);
            }

            public FormuleMetaclass() : base()
            {
                // Records TmrFormule as the type this class reference describes; being set in the
                // instance constructor, it holds for every FormuleMetaclass, not only
                // sharedInstance.
                FInstanceTypeHandle = typeof(TmrFormule).TypeHandle;
            }

            /// <summary>
            /// UpdateRegistry.
            /// </summary>
            /// <param name="Register">
            /// Paramètre de la fonction.
            /// </param>
            /// <param name="ClassID">
            /// Paramètre de la fonction.
            /// </param>
            /// <param name="ProgID">
            /// Paramètre de la fonction.
            /// </param>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                // Register, ClassID and ProgID go to TComponentHelper with the metaclass itself as
                // subject.
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            public virtual object CreateInstance(Component AOwner)
            {
                // Uses the owning constructor, so the new object goes through
                // TComponentHelper.Create; the result is a plain TmrFormule, whose evaluation
                // methods all throw.
                object Result = new TmrFormule(AOwner);
                return Result;
            }

            public virtual object CreateInstance()
            {
                // The parameterless overload uses the empty constructor and never calls
                // TComponentHelper.Create.
                object Result = new TmrFormule();
                return Result;
            }
        }  // of class FormuleMetaclass
    }  // of class TmrFormule
}  // of namespace mrFormule
