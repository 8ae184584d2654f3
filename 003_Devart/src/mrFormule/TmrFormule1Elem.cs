/*
 * Implements formula nodes that apply one function, chosen by FType, to a single operand
 * subformula, such as Abs, Trim, DateOf or StrToFloat. ClassConstruireFormule parses text of the
 * form name(argument) and builds the operand through the base factory. It then rejects the operand
 * when BonType1 finds that its return type does not fit what GetElement1Type expects. Evaluation
 * runs through the typed Resultat methods for the current row and the ResultatPrecedent methods
 * for the previous row; each switches on FType and pulls the operand's value in the type the
 * function consumes. IsNull, IsUtilisePreviousRecord, the field-list fillers, Liberer and
 * Supprimer all recurse into the operand, which this node releases with itself.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrConstante;
using mrChamp;
using mrResourceString;
using mrFormule;
using mrCommun;

namespace mrFormule
{
  [TUnitNameAttribute ("mrFormule")]
  public partial class TmrFormule1Elem : TmrFormule
  {
		/// <summary>
		/// The single operand subformula, set by ClassConstruireFormule and released together with
		/// this node by Liberer or Supprimer. Every evaluation, every traversal and the type query
		/// for mrPreviousRecord dereference it, so it must be assigned before any of them runs.
		/// </summary>
		protected internal TmrFormule FElement1;
    // Récupère le type de retour de l'élément 1 de la formule
    
    internal TChampType GetElement1Type()
    {
      // Maps each function to the operand type it consumes, and BonType1 compares that with the
      // operand's actual return type. mrIsNull has no entry and would reach the default throw, but
      // BonType1 answers true for mrIsNull before this is ever asked, so the error path in
      // ClassConstruireFormule never reaches it for that function.
      TChampType Result;
      switch (this.FType)
      {
        case TmrTypeFormule.mrAbs:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrBoolToStr:
          Result = TChampType.ftmrBooleen;
          break;
        case TmrTypeFormule.mrCapitalize:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrCeil:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrChar:
          Result = TChampType.ftmrNumerique;
          break;
        // The date extractors list Date here, but BonType1 widens any Date or Time expectation to
        // also accept a DateTime operand, so DateOf over a DateTime field passes.
        case TmrTypeFormule.mrDateOf:
          Result = TChampType.ftmrDate;
          break;
        // mrDateSAPToDate consumes text; BonType1 tests this function separately and requires the
        // operand to be exactly Texte.
        case TmrTypeFormule.mrDateSAPToDate:
          Result = TChampType.ftmrTexte;
          break;
        // Both conversions list DateTime here, yet BonType1 handles them in its own branch and
        // accepts a Date, DateTime or Time operand alike, so this entry only shows up in error
        // messages.
        case TmrTypeFormule.mrDateTimeToCurr:
        case TmrTypeFormule.mrDateTimeToFloat:
          Result = TChampType.ftmrDateTime;
          break;
        case TmrTypeFormule.mrDateTimeToStr:
          Result = TChampType.ftmrDateTime;
          break;
        // mrDateToDateSAP is also tested separately by BonType1, which requires exactly Date here;
        // unlike the other Date expectations, a DateTime operand is refused.
        case TmrTypeFormule.mrDateToDateSAP:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrDateToStr:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrDayOf:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrDayOfTheWeek:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrDayOfTheYear:
          Result = TChampType.ftmrDate;
          break;
        // DaysInAYear takes a year as a plain number, not a date, which is why its operand is
        // Numerique while DaysInYear below takes a Date.
        case TmrTypeFormule.mrDaysInAYear:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrDaysInMonth:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrDaysInYear:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrExp:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrCurrToDateTime:
        case TmrTypeFormule.mrFloatToDateTime:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrCurrToDate:
        case TmrTypeFormule.mrFloatToDate:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrCurrToTime:
        case TmrTypeFormule.mrFloatToTime:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrCurrToStr:
        case TmrTypeFormule.mrFloatToStr:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrFloor:
          Result = TChampType.ftmrNumerique;
          break;
        // Hour, minute and second extractors expect Time, and the Date-or-Time widening in
        // BonType1 lets a DateTime operand through as well, while a Date operand is refused.
        case TmrTypeFormule.mrHourOf:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrIfNullZero:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrLength:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrLowerCase:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrMinuteOf:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrMinuteOfTheDay:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrMonthOf:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrNot:
          Result = TChampType.ftmrBooleen;
          break;
        // Previous-record passes through whatever type its operand returns, so this case never
        // causes a type mismatch; BonType1 instead requires the operand to be a field formula.
        case TmrTypeFormule.mrPreviousRecord:
          Result = this.FElement1.TypeRetour;
          break;
        case TmrTypeFormule.mrRound:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrSecondOf:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrSecondOfTheHour:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrSign:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrSqr:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrSqrt:
          Result = TChampType.ftmrNumerique;
          break;
        // The StrTo conversions all consume text, and their result types differ only in
        // GetTypeRetour.
        case TmrTypeFormule.mrStrToBool:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrStrToDate:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrStrToDateTime:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrStrToCurr:
        case TmrTypeFormule.mrStrToFloat:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrStrToTime:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrTimeOf:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrTimeToStr:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrTrim:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrTrimLeft:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrTrimRight:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrTrunc:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrUpperCase:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrWeekOf:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrWeekOfTheMonth:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrYearOf:
          Result = TChampType.ftmrDate;
          break;
        default:
          // Any FType without a case, including mrIsNull, raises the shared rs_CasNonPrevu
          // message.
          throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
      } // *CASE
      return Result;
    } // ~GetElement1Type

    // Retourne le type de retour


    internal override TChampType GetTypeRetour()
    {
      // Maps each function to the type it produces, and callers use that type to pick which
      // Resultat method to call. Each entry must agree with the Resultat method holding that
      // function's case: mrLength returns Numerique and is computed in ResultatNumerique, and
      // mrTrim returns Texte and is computed in ResultatTexte.
      TChampType Result;
      switch ((TmrTypeFormule) this.FType)
      {
        case TmrTypeFormule.mrAbs:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrBoolToStr:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrCapitalize:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrCeil:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrChar:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrDateOf:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrDateSAPToDate:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrDateTimeToCurr:
        case TmrTypeFormule.mrDateTimeToFloat:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrDateTimeToStr:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrDateToDateSAP:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrDateToStr:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrDayOf:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrDayOfTheWeek:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrDayOfTheYear:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrDaysInAYear:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrDaysInMonth:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrDaysInYear:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrExp:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrCurrToDateTime:
        case TmrTypeFormule.mrFloatToDateTime:
          Result = TChampType.ftmrDateTime;
          break;
        case TmrTypeFormule.mrCurrToDate:
        case TmrTypeFormule.mrFloatToDate:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrCurrToTime:
        case TmrTypeFormule.mrFloatToTime:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrCurrToStr:
        case TmrTypeFormule.mrFloatToStr:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrFloor:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrHourOf:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrIfNullZero:
          Result = TChampType.ftmrNumerique;
          break;
        // mrIsNull appears here but not in GetElement1Type, because its operand may be of any
        // type.
        case TmrTypeFormule.mrIsNull:
          Result = TChampType.ftmrBooleen;
          break;
        case TmrTypeFormule.mrLength:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrLowerCase:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrMinuteOf:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrMinuteOfTheDay:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrMonthOf:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrNot:
          Result = TChampType.ftmrBooleen;
          break;
        // Previous-record reports its field's own type, so enclosing functions type-check against
        // that field as if it were read directly.
        case TmrTypeFormule.mrPreviousRecord:
          Result = this.FElement1.TypeRetour;
          break;
        case TmrTypeFormule.mrRound:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrSecondOf:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrSecondOfTheHour:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrSign:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrSqr:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrSqrt:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrStrToBool:
          Result = TChampType.ftmrBooleen;
          break;
        case TmrTypeFormule.mrStrToDate:
          Result = TChampType.ftmrDate;
          break;
        case TmrTypeFormule.mrStrToDateTime:
          Result = TChampType.ftmrDateTime;
          break;
        case TmrTypeFormule.mrStrToCurr:
        case TmrTypeFormule.mrStrToFloat:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrStrToTime:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrTimeOf:
          Result = TChampType.ftmrTime;
          break;
        case TmrTypeFormule.mrTimeToStr:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrTrim:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrTrimLeft:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrTrimRight:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrTrunc:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrUpperCase:
          Result = TChampType.ftmrTexte;
          break;
        case TmrTypeFormule.mrWeekOf:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrWeekOfTheMonth:
          Result = TChampType.ftmrNumerique;
          break;
        case TmrTypeFormule.mrYearOf:
          Result = TChampType.ftmrNumerique;
          break;
        default:
          // An FType outside this table raises rs_CasNonPrevu, so adding a function means adding
          // it here and to GetElement1Type together.
          throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
      } // *CASE
      return Result;
    }

    // ~GetTypeRetour


    public static TmrFormule1Elem ClassConstruireFormule(ElementFormulaFactory aSelf, System.ComponentModel.Component aOwner, TmrTypeFormule TypeFormule, string aTexte, bool aIsAutoriserPreviousRecord)
    {
      // Builds a node for function TypeFormule from its call text, which must end with the closing
      // parenthesis of the call. The text between the outer parentheses is parsed recursively by
      // the general factory, so nested calls such as Trim(UpperCase(x)) become a chain of these
      // nodes. aIsAutoriserPreviousRecord is handed down unchanged to that recursive parse.
      TmrFormule1Elem result;
      // Width of the closing parenthesis, subtracted when sizing the operand substring.
      const int iNbParenthese = 1;
      TmrFormule1Elem Self;
      int Po1;
      int Po2;
      string TexteElement1;
      string MsgErreur;

      // The factory passed as aSelf decides the concrete object; the as cast yields null if the
      // factory creates something other than a TmrFormule1Elem.
      Self = aSelf.CreateInstance(aOwner) as TmrFormule1Elem;
      // FType is set first because BonType1, Element1Type and GetTypeRetour all switch on it.
      Self.FType = TypeFormule;
      aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);

      // Cherche la parenthèse ouvrante   
      Po1 = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '(', 1, 0, 1);
      // -1 signals that no opening parenthesis was found, and the message is formatted with this
      // function's Nom.
      if (Po1 == -1)
        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseOuvIntrouvableFonction, new Object[]{Self.Nom}));

      // Cherche la parenthèse fermante
      Po2 = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ')', 1, 1, 1);
      // The arithmetic treats Po1 and Po2 as 1-based positions, so the closing parenthesis must be
      // the last character and Po2 must equal the text length. Otherwise Substring(Po2, Length -
      // Po2), everything after it, is reported as stray text.
      if (Po2 == -1)
        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvableFonction, new Object[]{Self.Nom}));

      // Vérifie qu'il n'y à rien en dehors des parenthèses
      if (Po2 != aTexte.Length)
        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TexteInutileFonction, new Object[]{aTexte.Substring(Po2 + 1 - 1, aTexte.Length - Po2), Self.Nom}));

      // Construit l'élément 1
      TexteElement1 = aTexte.Substring(Po1 + 1 - 1, Po2 - Po1 - iNbParenthese);
      // The operand goes through the general factory, so it can be any formula kind, and the same
      // owner and previous-record permission apply to it.
      Self.FElement1 = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, TexteElement1, aIsAutoriserPreviousRecord);

      // On a type mismatch the message names the operand text, this function, and the operand's
      // actual and expected types, and the operand is released before throwing. mrPreviousRecord
      // gets its own message because its requirement is a field formula rather than a type.
      if (! Self.BonType1())
      {
        if (Self.FType == TmrTypeFormule.mrPreviousRecord)
          MsgErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementFonctionMauvaisTypePreviousRecord, new Object[]{TexteElement1, Self.Nom, mrFormule.Units.mrFormule.NomChampType(Self.FElement1.TypeRetour), mrFormule.Units.mrFormule.NomChampType(Self.Element1Type)});
        else
          MsgErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementFonctionMauvaisType, new Object[]{TexteElement1, Self.Nom, mrFormule.Units.mrFormule.NomChampType(Self.FElement1.TypeRetour), mrFormule.Units.mrFormule.NomChampType(Self.Element1Type)});
        Self.FElement1.Liberer();
        throw new System.Exception(MsgErreur);
      }
      result = Self;
      return result;
    }

    // ~ClassConstruireFormule


    public override void Liberer()
    {
      // Releases the operand first and then this node through the base, so releasing the top of a
      // nested chain releases every node below it.
      this.FElement1.Liberer();
      base.Liberer();
    }

    // ~Liberer


    public override void Supprimer()
    {
      // Same order as Liberer: operand first, then this node through the base.
      this.FElement1.Supprimer();
      base.Supprimer();
    }

    // ~Supprimer


    public override bool IsUtilisePreviousRecord()
    {
      // True as soon as this node or any node below it is a previous-record call. BonType1 relies
      // on the operand's answer to forbid a previous-record call inside another one.
      bool Result;
      if (this.FType == TmrTypeFormule.mrPreviousRecord)
        Result = true;
      else
        Result = this.FElement1.IsUtilisePreviousRecord();
      return Result;
    }

    // ~IsUtilisePreviousRecord


    // Retourne si l'expression retourne nulle
    public override bool IsNull(TmrNoLigne aNoLigne)
    {
      // Nullness follows the operand except where the function always yields a value. IfNullZero
      // turns null into 0, IsNull answers with a boolean, and Length counts null text as 0.
      bool Result;
      switch (this.FType)
      {
        case TmrTypeFormule.mrIfNullZero:
        case TmrTypeFormule.mrIsNull:
        case TmrTypeFormule.mrLength:
          Result = false;
          break;
        case TmrTypeFormule.mrPreviousRecord:
          // Previous-record asks about the operand's value on the previous row, the same row that
          // the ResultatPrecedent methods read.
          Result = this.FElement1.IsPrecedentNull(aNoLigne);
          break;
        case TmrTypeFormule.mrTrim:
        case TmrTypeFormule.mrTrimLeft:
        case TmrTypeFormule.mrTrimRight:
          // Trim functions also count as null when trimming leaves nothing, so three spaces trim
          // to an empty string and the node is null. The operand check comes first and
          // short-circuits, so the trim only runs on a non-null operand.
          Result = this.FElement1.IsNull(aNoLigne) || System.String.IsNullOrEmpty(this.ResultatTexte(aNoLigne));
          break;
        default:
          // Every other function is null exactly when its operand is.
          Result = this.FElement1.IsNull(aNoLigne);
          break;
      } // *CASE
      return Result;
    }

    // ~IsNull


    // Retourne le résultat d'une formule booléenne
    public override bool ResultatBooleen(TmrNoLigne aNoLigne)
    {
      // Serves the Booleen-returning functions Not, StrToBool and IsNull, plus previous-record
      // over a boolean field; any other FType throws.
      TChampType TypeElement1;
      bool Result;
      switch (this.FType)
      {
        case TmrTypeFormule.mrNot:
          Result = ! this.FElement1.ResultatBooleen(aNoLigne);
          break;

        case TmrTypeFormule.mrStrToBool:
          Result = Elrevia.Vcl.Units.SysUtils.StrToBool(this.FElement1.ResultatTexte(aNoLigne), false);
          break;

        // The operand counts as present only if it reports non-null and can also be evaluated.
        // Text must also be non-empty, other types are evaluated and the value discarded, and any
        // exception during that evaluation counts as null.
        case TmrTypeFormule.mrIsNull:
          if (this.FElement1.IsNull(aNoLigne))
            Result = true;
          else
          {
            try
              {
                // Si on obtient un résultat alors c'est que ce n'est pas null
                Result = false;
                // Result was set to false just above, and it stays false for the non-text types
                // and for any operand type not listed below, since nothing then overrides it.
                TypeElement1 = this.FElement1.TypeRetour;
                switch (TypeElement1)
                {
                  case TChampType.ftmrTexte:
                    // Only the text branch inspects the value: a text field holding an empty
                    // string is reported null even when the field's own IsNull said it was not.
                    Result = System.String.IsNullOrEmpty(this.FElement1.ResultatTexte(aNoLigne));
                    break;
                  case TChampType.ftmrBooleen:
                    // Called only to see whether evaluation throws; the returned value is
                    // discarded.
                    this.FElement1.ResultatBooleen(aNoLigne);
                    break;
                  case TChampType.ftmrNumerique:
                    this.FElement1.ResultatNumerique(aNoLigne);
                    break;
                  case TChampType.ftmrDate:
                  case TChampType.ftmrDateTime:
                  case TChampType.ftmrTime:
                    this.FElement1.ResultatDateTime(aNoLigne);
                    break;
                } // *CASE
              }
            
              catch(System.Exception)
              {
                // Any failure inside the operand, such as a conversion that cannot parse its
                // input, becomes true instead of propagating.
                Result = true;
              }
            
            
          } // *IF
          break;

        case TmrTypeFormule.mrPreviousRecord:
          // Reads the field's value on the previous row.
          Result = this.FElement1.ResultatPrecedentBooleen(aNoLigne);
          break;

        default:
          throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
      } // *CASE
      return Result;
    }

    // ~ResultatBooleen
    // Retourne le résultat d'une formule DateTime
    public override Elrevia.Delphi.TDateTime ResultatDateTime(TmrNoLigne aNoLigne)
    {
      // Serves the functions whose GetTypeRetour is Date, DateTime or Time, converting the operand
      // as each requires; any other FType throws.
      Elrevia.Delphi.TDateTime Result;
      string TexteElement1;

      switch (this.FType)
      {
        case TmrTypeFormule.mrDateOf:
          // DateOf drops the time-of-day fraction and keeps the whole day.
          Result = DateUtils.DateOf(this.FElement1.ResultatDateTime(aNoLigne));
          break;

          case TmrTypeFormule.mrCurrToDateTime:
        case TmrTypeFormule.mrFloatToDateTime:
          // The number becomes a TDateTime unchanged: the whole part counts days and the fraction
          // is the time of day, so 1.25 is day 1 at 06:00. The date variants keep only the day
          // and the time variants keep only the time of day.
          Result =  (Elrevia.Delphi.TDateTime) this.FElement1.ResultatNumerique(aNoLigne);
          break;

          case TmrTypeFormule.mrCurrToDate:
        case TmrTypeFormule.mrFloatToDate:
          Result = DateUtils.DateOf((Elrevia.Delphi.TDateTime) this.FElement1.ResultatNumerique(aNoLigne));
          break;

          case TmrTypeFormule.mrCurrToTime:
        case TmrTypeFormule.mrFloatToTime:
          Result = DateUtils.TimeOf((Elrevia.Delphi.TDateTime) this.FElement1.ResultatNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrPreviousRecord:
          // Reads the field's date-time on the previous row.
          Result = this.FElement1.ResultatPrecedentDateTime(aNoLigne);
          break;

        case TmrTypeFormule.mrDateSAPToDate:
            {
              // SAP : YYYYMMDD
              TexteElement1 = this.FElement1.ResultatTexte(aNoLigne);
            // The year is the first four characters, the month the characters at 0-based indices 4
            // and 5, and the day the last two, so an eight-character text splits without overlap.
            // Text shorter than six characters throws on the index access, and each part goes
            // through StrToInt before EncodeDate.
            string year = StrUtils.LeftStr(TexteElement1, 4);
            string month = TexteElement1[4].ToString() + TexteElement1[5].ToString();
            string day = StrUtils.RightStr(TexteElement1, 2);
            Result = SysUtils.EncodeDate((ushort)SysUtils.StrToInt(year), (ushort)SysUtils.StrToInt(month), (ushort)SysUtils.StrToInt(day));
          }
          break;

        case TmrTypeFormule.mrStrToDate:
            try
            {
              // Le strtodate ne convertit pas les nombres en date !!! Donc test sur les caractère / ou -
                        // Exemple en formule  strtodate(1013849600000) donne 30/12/1899 alors que StrToFloat donne un résultat correct
            
              TexteElement1 = this.FElement1.ResultatTexte(aNoLigne);
              // Pos returns 0 when a character is absent, so this branch runs only when both
              // separators are missing. A text such as 45000 is then parsed as the float 45000 and
              // cast to a TDateTime day count.
              if (Elrevia.Delphi.Units.System.Pos("/", TexteElement1) == 0 && Elrevia.Delphi.Units.System.Pos("-", TexteElement1) == 0)
              {
                  // mrFormule_IsUtiliseFormatSettings is a global switch. When it is set, every
                  // parse and format in this class uses the shared mrFormule_FormatSettings;
                  // otherwise the library's default settings apply.
                  if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                    Result = (Elrevia.Delphi.TDateTime) Elrevia.Vcl.Units.SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
                  else
                    Result = (Elrevia.Delphi.TDateTime) Elrevia.Vcl.Units.SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne));
              }
              else
              {
                if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                  Result = SysUtils.StrToDate(this.FElement1.ResultatTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
                else
                  Result = SysUtils.StrToDate(this.FElement1.ResultatTexte(aNoLigne));
              }
            
            }
            
            catch(System.Exception)
            {
              // If the chosen parse throws, the text is retried as a plain number. Should that
              // also fail, the second exception propagates, and the operand text is evaluated
              // again for each attempt.
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne));
            
            }
            
            
            break;

        case TmrTypeFormule.mrStrToDateTime:
            try
            {
              
              // A text that the date-time parser rejects is retried as a number, so 45000.5 can
              // still give day 45000 at noon.
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result = SysUtils.StrToDateTime(this.FElement1.ResultatTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result = SysUtils.StrToDateTime(this.FElement1.ResultatTexte(aNoLigne));
            
            }
            
            catch(System.Exception)
            {
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne));
            
            }
            
            
            break;

        case TmrTypeFormule.mrStrToTime:
            try
            {
              
              // Same fallback as StrToDateTime: a numeric text is read as a day fraction, so 0.75
              // becomes 18:00.
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result = SysUtils.StrToTime(this.FElement1.ResultatTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result = SysUtils.StrToTime(this.FElement1.ResultatTexte(aNoLigne));
            
            }
            
            catch(System.Exception)
            {
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne));
            
            }
            
            break;

        case TmrTypeFormule.mrTimeOf:
          // TimeOf keeps only the fraction of the operand, so the day part becomes zero.
          Result = DateUtils.TimeOf(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        default:
          throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
      } // *CASE
      return Result;
    }

    // ~ResultatDateTime
    // Retourne le résultat d'une formule numérique
    public override double ResultatNumerique(TmrNoLigne aNoLigne)
    {
      // Serves the Numerique-returning functions and previous-record over a numeric field; any
      // other FType throws.
      double Result;
    

      switch (this.FType)
      {
        case TmrTypeFormule.mrAbs:
          // ERREUR does not fit in double (valeur max du double +1.79769e308)
          Result = System.Math.Abs(this.FElement1.ResultatNumerique(aNoLigne));
          // Abs of a finite double is always finite, so this check only fires when the operand
          // itself is infinite or NaN, and both cases become OverflowException.
          if (double.IsInfinity(Result) || double.IsNaN(Result))
            throw new System.OverflowException();
          break;

        case TmrTypeFormule.mrCeil:
          Result = Elrevia.Vcl.Units.Math.Ceil(this.FElement1.ResultatNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrDayOf:
          Result = DateUtils.DayOf(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDayOfTheWeek:
          Result = DateUtils.DayOfTheWeek(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDayOfTheYear:
          Result = DateUtils.DayOfTheYear(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDaysInAYear:
          // The operand is rounded to a whole year with Math.Round, which sends halves to the even
          // neighbour, so 2.5 gives 2 and 3.5 gives 4. The checked conversion raises
          // OverflowException for NaN or values outside the long range before the value is
          // narrowed to ushort.
          Result = DateUtils.DaysInAYear((ushort) checked((long) System.Math.Round(this.FElement1.ResultatNumerique(aNoLigne))));
          break;

        case TmrTypeFormule.mrDaysInMonth:
          Result = DateUtils.DaysInMonth(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDaysInYear:
          Result = DateUtils.DaysInYear(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrExp:
          Result = Elrevia.Delphi.Units.System.Exp(this.FElement1.ResultatNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrDateTimeToCurr:
        case TmrTypeFormule.mrDateTimeToFloat:
          // Turns the TDateTime back into its day count with the time as the fraction, the reverse
          // of the FloatToDateTime case.
          Result = (double) this.FElement1.ResultatDateTime(aNoLigne);
          break;

        case TmrTypeFormule.mrFloor:
          Result = Elrevia.Vcl.Units.Math.Floor(this.FElement1.ResultatNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrHourOf:
          Result = DateUtils.HourOf(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrIfNullZero:
          // A null operand becomes 0, so IfNullZero(x) is never null, which matches its entry in
          // IsNull.
          if (this.FElement1.IsNull(aNoLigne))
            Result = 0;
          else
            Result = this.FElement1.ResultatNumerique(aNoLigne);
          break;

        case TmrTypeFormule.mrLength:
          // Null text counts as length 0.
          Result = (this.FElement1.ResultatTexte(aNoLigne) ?? "").Length;
          break;

        case TmrTypeFormule.mrMinuteOf:
          Result = DateUtils.MinuteOf(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrMinuteOfTheDay:
          Result = DateUtils.MinuteOfTheDay(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrMonthOf:
          Result = DateUtils.MonthOf(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrPreviousRecord:
          Result = this.FElement1.ResultatPrecedentNumerique(aNoLigne);
          break;

        case TmrTypeFormule.mrRound:
          Result = mrFormule.Units.mrFormule.MyRoundTo(this.FElement1.ResultatNumerique(aNoLigne), 0);
          break;

        case TmrTypeFormule.mrSecondOf:
          Result = DateUtils.SecondOf(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrSecondOfTheHour:
          Result = DateUtils.SecondOfTheHour(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrSign:
          // Sign gives -1, 0 or 1, so -3.7 gives -1; the Int16 cast then widens back to double.
          Result = (System.Int16) Elrevia.Vcl.Units.Math.Sign(this.FElement1.ResultatNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrSqr:
          // ERREUR does not fit en double
            {
              // The square overflows to infinity once the operand's magnitude passes about
              // 1.34e154, the square root of the largest double. That result, like a NaN operand,
              // becomes OverflowException.
              double Temp = this.FElement1.ResultatNumerique(aNoLigne);
  Result = Temp * Temp;
              if (double.IsInfinity(Result) || double.IsNaN(Result))
                throw new System.OverflowException();
            }
          break;

        case TmrTypeFormule.mrSqrt:
          Result = Elrevia.Delphi.Units.System.Sqrt(this.FElement1.ResultatNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrStrToCurr:
        case TmrTypeFormule.mrStrToFloat:
            try
              {
              // First parse with the active settings. On failure, every dot is replaced by the
              // active decimal separator and the text is parsed again, so 3.5 still reads as 3.5
              // where the separator is a comma; a second failure propagates.
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(this.FElement1.ResultatTexte(aNoLigne));
              }
            
            catch(System.Exception)
              {
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                  Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(Elrevia.Vcl.Units.SysUtils.StringReplace(this.FElement1.ResultatTexte(aNoLigne), ".", mrFormule.Units.mrFormule.mrFormule_FormatSettings.DecimalSeparator, TReplaceFlags.rfReplaceAll), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(Elrevia.Vcl.Units.SysUtils.StringReplace(this.FElement1.ResultatTexte(aNoLigne), ".", SysUtils.DecimalSeparator, TReplaceFlags.rfReplaceAll));
              }
          break;

        case TmrTypeFormule.mrTrunc:
          // Trunc drops the fraction toward zero, so -2.7 gives -2, unlike Floor, which gives -3.
          Result = Elrevia.Delphi.Units.System.Trunc(this.FElement1.ResultatNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrWeekOf:
          Result = DateUtils.WeekOf(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrWeekOfTheMonth:
          Result = DateUtils.WeekOfTheMonth(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrYearOf:
          Result = DateUtils.YearOf(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        default:
          throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
      } // *CASE
      return Result;
    }

    // ~ResultatNumerique
    // Retourne le résultat d'une formule texte
    public override string ResultatTexte(TmrNoLigne aNoLigne)
    {
      // Serves the Texte-returning functions and previous-record over a text field. Unlike the
      // other Resultat methods, an unlisted FType returns null instead of throwing.
      string Result;
      Elrevia.Delphi.TDateTime DateTime1;
      switch (this.FType)
      {
        case TmrTypeFormule.mrBoolToStr:
          Result = Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FElement1.ResultatBooleen(aNoLigne), false);
          break;

        case TmrTypeFormule.mrCapitalize:
          Result = this.FElement1.ResultatTexte(aNoLigne);
          // Upper-cases the first character and lower-cases the rest, so hELLO wORLD becomes Hello
          // world; the ?? only guards the length read when the operand yields null.
          Result = SysUtils.UpperCase(StrUtils.LeftStr(Result, 1)) + SysUtils.LowerCase(StrUtils.RightStr(Result, (Result ?? "").Length - 1));
          break;

        case TmrTypeFormule.mrChar:
          // Rounds the operand to a character code, so 65.4 rounds to 65 and yields A. The checked
          // conversion raises OverflowException for NaN or values outside the long range.
          Result = "" + (char) checked((long) System.Math.Round(this.FElement1.ResultatNumerique(aNoLigne)));
          break;

        case TmrTypeFormule.mrCurrToStr:
        case TmrTypeFormule.mrFloatToStr:
          // The number is formatted with either the shared settings or the defaults, following the
          // global switch.
          if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
            Result = Elrevia.Vcl.Units.SysUtils.FloatToStr(this.FElement1.ResultatNumerique(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
          else
            Result = Elrevia.Vcl.Units.SysUtils.FloatToStr(this.FElement1.ResultatNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrDateTimeToStr:
          if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
            Result = SysUtils.DateTimeToStr(this.FElement1.ResultatDateTime(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
          else
            Result = SysUtils.DateTimeToStr(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDateToDateSAP:
            // SAP : YYYYMMDD
            DateTime1 = this.FElement1.ResultatDateTime(aNoLigne);
          // Packs the date as year*10000 + month*100 + day, so month 3 and day 7 add 307 to
          // year*10000. The arithmetic, not the formatting, gives month and day two digits each;
          // CurrToStr then prints that whole number.
          Result = SysUtils.CurrToStr((Currency) (DateUtils.YearOf(DateTime1) * 10000 + DateUtils.MonthOf(DateTime1) * 100 + DateUtils.DayOf(DateTime1)));
          break;

        case TmrTypeFormule.mrDateToStr:
          if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
            Result = SysUtils.DateToStr(this.FElement1.ResultatDateTime(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
          else
            Result = SysUtils.DateToStr(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrLowerCase:
          Result = SysUtils.LowerCase(this.FElement1.ResultatTexte(aNoLigne));
          break;

        case TmrTypeFormule.mrPreviousRecord:
          // Reads the field's text on the previous row.
          Result = this.FElement1.ResultatPrecedentTexte(aNoLigne);
          break;

        case TmrTypeFormule.mrTimeToStr:
          if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
            Result = SysUtils.TimeToStr(this.FElement1.ResultatDateTime(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
          else
            Result = SysUtils.TimeToStr(this.FElement1.ResultatDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrTrim:
          // Trim removes leading and trailing blanks; IsNull treats an empty result as null.
          Result = SysUtils.Trim(this.FElement1.ResultatTexte(aNoLigne));
          break;

        case TmrTypeFormule.mrTrimLeft:
          Result = SysUtils.TrimLeft(this.FElement1.ResultatTexte(aNoLigne));
          break;

        case TmrTypeFormule.mrTrimRight:
          Result = SysUtils.TrimRight(this.FElement1.ResultatTexte(aNoLigne));
          break;

        case TmrTypeFormule.mrUpperCase:
          Result = SysUtils.UpperCase(this.FElement1.ResultatTexte(aNoLigne));
          break;

        default:
          // Toutes les fonctions du type double
          // Toutes les fonctions du type TDateTIme
          // Autres
          Result = null;
          break;
      } // *CASE
      return Result;
    }

    // ~ResultatTexte
    // Retourne le résultat d'une formule booléenne
    public override bool ResultatPrecedentBooleen(TmrNoLigne aNoLigne)
    {
      // Mirrors ResultatBooleen on the previous row by calling the operand's ResultatPrecedent
      // methods. mrPreviousRecord has no case here and reaches the default throw.
      TChampType TypeElement1;
      bool Result;
      switch (this.FType)
      {
        case TmrTypeFormule.mrNot:
          Result = ! this.FElement1.ResultatPrecedentBooleen(aNoLigne);
          break;

        case TmrTypeFormule.mrStrToBool:
          Result = Elrevia.Vcl.Units.SysUtils.StrToBool(this.FElement1.ResultatPrecedentTexte(aNoLigne), false);
          break;

        case TmrTypeFormule.mrIsNull:
          // The same presence test as the current-row IsNull, but against the operand's
          // previous-row nullness.
          if (this.FElement1.IsPrecedentNull(aNoLigne))
            Result = true;
          else
          {
            try
              {
                // Si on obtient un résultat alors c'est que ce n'est pas null
                Result = false;
                TypeElement1 = this.FElement1.TypeRetour;
                switch (TypeElement1)
                {
                  case TChampType.ftmrTexte:
                    // Empty previous-row text counts as null, as in the current-row version.
                    Result = System.String.IsNullOrEmpty(this.FElement1.ResultatPrecedentTexte(aNoLigne));
                    break;
                  case TChampType.ftmrBooleen:
                    this.FElement1.ResultatPrecedentBooleen(aNoLigne);
                    break;
                  case TChampType.ftmrNumerique:
                    this.FElement1.ResultatPrecedentNumerique(aNoLigne);
                    break;
                  case TChampType.ftmrDate:
                  case TChampType.ftmrDateTime:
                  case TChampType.ftmrTime:
                    this.FElement1.ResultatPrecedentDateTime(aNoLigne);
                    break;
                } // *CASE
              }
            
              catch(System.Exception)
              {
                // Any failure while evaluating the previous-row value is reported as null.
                Result = true;
              }
            
            
          } // *IF
          break;

        default:
          throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
      } // *CASE
      return Result;
    }

    // ~ResultatPrecedentBooleen
    // Retourne le résultat d'une formule DateTime
    public override Elrevia.Delphi.TDateTime ResultatPrecedentDateTime(TmrNoLigne aNoLigne)
    {
      // Mirrors ResultatDateTime on the previous row, with the same parsing and fallbacks.
      // mrPreviousRecord has no case here and reaches the default throw.
      Elrevia.Delphi.TDateTime Result;
      string TexteElement1;

      switch (this.FType)
      {
        case TmrTypeFormule.mrDateOf:
          Result = DateUtils.DateOf(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

          case TmrTypeFormule.mrCurrToDateTime:
        case TmrTypeFormule.mrFloatToDateTime:
          Result =  (Elrevia.Delphi.TDateTime) this.FElement1.ResultatPrecedentNumerique(aNoLigne);
          break;

          case TmrTypeFormule.mrCurrToDate:
        case TmrTypeFormule.mrFloatToDate:
          Result = DateUtils.DateOf((Elrevia.Delphi.TDateTime) this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          break;

          case TmrTypeFormule.mrCurrToTime:
        case TmrTypeFormule.mrFloatToTime:
          Result = DateUtils.TimeOf((Elrevia.Delphi.TDateTime) this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrDateSAPToDate:
          // SAP : YYYYMMDD

          TexteElement1 = this.FElement1.ResultatPrecedentTexte(aNoLigne);
          // Same fixed-position split as the current-row version, applied to the previous row's
          // text.
          string year = StrUtils.LeftStr(TexteElement1, 4);
          string month = TexteElement1[4].ToString() + TexteElement1[5].ToString();
          string day = StrUtils.RightStr(TexteElement1, 2);
          Result = SysUtils.EncodeDate((ushort)SysUtils.StrToInt(year), (ushort)SysUtils.StrToInt(month), (ushort)SysUtils.StrToInt(day));
          break;

        case TmrTypeFormule.mrStrToDate:
            try
            {
              // Le strtodate ne convertit pas les nombres en date !!! Donc test sur les caractère / ou -
                        // Exemple en formule  strtodate(1013849600000) donne 30/12/1899 alors que StrToFloat donne un résultat correct
            
              TexteElement1 = this.FElement1.ResultatPrecedentTexte(aNoLigne);
              // The same separator test decides between a numeric day count and a date string.
              if (Elrevia.Delphi.Units.System.Pos("/", TexteElement1) == 0 && Elrevia.Delphi.Units.System.Pos("-", TexteElement1) == 0)
              {
                  if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                    Result = (Elrevia.Delphi.TDateTime) Elrevia.Vcl.Units.SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
                  else
                    Result = (Elrevia.Delphi.TDateTime) Elrevia.Vcl.Units.SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne));
              }
              else
              {
                if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                  Result = SysUtils.StrToDate(this.FElement1.ResultatPrecedentTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
                else
                  Result = SysUtils.StrToDate(this.FElement1.ResultatPrecedentTexte(aNoLigne));
              }
            
            }
            
            catch(System.Exception)
            {
              // The previous-row text is retried as a plain number, and a second failure
              // propagates.
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne));
            
            }
            
            
          break;

        case TmrTypeFormule.mrStrToDateTime:
            try
            {
              
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result = SysUtils.StrToDateTime(this.FElement1.ResultatPrecedentTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result = SysUtils.StrToDateTime(this.FElement1.ResultatPrecedentTexte(aNoLigne));
            
            }
            
            catch(System.Exception)
            {
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne));
            
            }
            
            
          break;

        case TmrTypeFormule.mrStrToTime:
            try
            {
              
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result = SysUtils.StrToTime(this.FElement1.ResultatPrecedentTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result = SysUtils.StrToTime(this.FElement1.ResultatPrecedentTexte(aNoLigne));
            
            }
            
            catch(System.Exception)
            {
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result =  (Elrevia.Delphi.TDateTime)SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne));
            
            }
            
            
          break;

        case TmrTypeFormule.mrTimeOf:
          Result = DateUtils.TimeOf(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        default:
          throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
      } // *CASE
      return Result;
    }

    // ~ResultatPrecedentDateTime
    // Retourne le résultat d'une formule numérique
    public override double ResultatPrecedentNumerique(TmrNoLigne aNoLigne)
    {
      // Mirrors ResultatNumerique on the previous row. mrPreviousRecord has no case here and
      // reaches the default throw.
      double Result;
      switch (this.FType)
      {
        case TmrTypeFormule.mrAbs:
            // ERREUR does not fit in double (valeur max du double +1.79769e308)
          Result = System.Math.Abs(this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          if (double.IsInfinity(Result) || double.IsNaN(Result))
            throw new System.OverflowException();
          break;

        case TmrTypeFormule.mrCeil:
          Result = Elrevia.Vcl.Units.Math.Ceil(this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrDayOf:
          Result = DateUtils.DayOf(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDayOfTheWeek:
          Result = DateUtils.DayOfTheWeek(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDayOfTheYear:
          Result = DateUtils.DayOfTheYear(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDaysInAYear:
          // Same year rounding and checked conversion as the current-row DaysInAYear.
          Result = DateUtils.DaysInAYear((ushort) checked((long) System.Math.Round(this.FElement1.ResultatPrecedentNumerique(aNoLigne))));
          break;

        case TmrTypeFormule.mrDaysInMonth:
          Result = DateUtils.DaysInMonth(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDaysInYear:
          Result = DateUtils.DaysInYear(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrExp:
          Result = Elrevia.Delphi.Units.System.Exp(this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrDateTimeToCurr:
        case TmrTypeFormule.mrDateTimeToFloat:
          Result = (double) this.FElement1.ResultatPrecedentDateTime(aNoLigne);
          break;

        case TmrTypeFormule.mrFloor:
          Result = Elrevia.Vcl.Units.Math.Floor(this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrHourOf:
          Result = DateUtils.HourOf(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrIfNullZero:
          // Here a null operand is detected by its previous-row text being null or empty, not by
          // IsPrecedentNull as the current-row version does with IsNull.
          if (System.String.IsNullOrEmpty(this.FElement1.ResultatPrecedentTexte(aNoLigne)))
            Result = 0;
          else
            Result = this.FElement1.ResultatPrecedentNumerique(aNoLigne);
          break;

        case TmrTypeFormule.mrLength:
          Result = (this.FElement1.ResultatPrecedentTexte(aNoLigne) ?? "").Length;
          break;

        case TmrTypeFormule.mrMinuteOf:
          Result = DateUtils.MinuteOf(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrMinuteOfTheDay:
          Result = DateUtils.MinuteOfTheDay(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrMonthOf:
          Result = DateUtils.MonthOf(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrRound:
          Result = mrFormule.Units.mrFormule.MyRoundTo(this.FElement1.ResultatPrecedentNumerique(aNoLigne), 0);
          break;

        case TmrTypeFormule.mrSecondOf:
          Result = DateUtils.SecondOf(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrSecondOfTheHour:
          Result = DateUtils.SecondOfTheHour(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrSign:
          Result = (System.Int16) Elrevia.Vcl.Units.Math.Sign(this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrSqr:
          // ERREUR does not fit en double
          {
            double Temp = this.FElement1.ResultatPrecedentNumerique(aNoLigne);
  // Same overflow rule as the current-row square.
  Result = Temp * Temp;
            if (double.IsInfinity(Result) || double.IsNaN(Result))
              throw new System.OverflowException();
          }
          break;

        case TmrTypeFormule.mrSqrt:
          Result = Elrevia.Delphi.Units.System.Sqrt(this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrStrToCurr:
        case TmrTypeFormule.mrStrToFloat:
            try
              {
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(this.FElement1.ResultatPrecedentTexte(aNoLigne));
              }
            
            catch(System.Exception)
              {
              // Same dot-to-separator retry as the current-row StrToFloat.
              if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
                  Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(Elrevia.Vcl.Units.SysUtils.StringReplace(this.FElement1.ResultatPrecedentTexte(aNoLigne), ".", mrFormule.Units.mrFormule.mrFormule_FormatSettings.DecimalSeparator, TReplaceFlags.rfReplaceAll), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
              else
                Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(Elrevia.Vcl.Units.SysUtils.StringReplace(this.FElement1.ResultatPrecedentTexte(aNoLigne), ".", SysUtils.DecimalSeparator, TReplaceFlags.rfReplaceAll));
              }
          break;

        case TmrTypeFormule.mrTrunc:
          Result = Elrevia.Delphi.Units.System.Trunc(this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrWeekOf:
          Result = DateUtils.WeekOf(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrWeekOfTheMonth:
          Result = DateUtils.WeekOfTheMonth(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrYearOf:
          Result = DateUtils.YearOf(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        default:
          throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
      } // *CASE
      return Result;
    }

    // ~ResultatPrecedentNumerique
    // Retourne le résultat d'une formule texte
    public override string ResultatPrecedentTexte(TmrNoLigne aNoLigne)
    {
      // Mirrors ResultatTexte on the previous row. mrPreviousRecord, like every other unlisted
      // FType, falls to the default and returns null.
      string Result;
      Elrevia.Delphi.TDateTime DateTime1;
      switch (this.FType)
      {
        case TmrTypeFormule.mrBoolToStr:
          Result = Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FElement1.ResultatPrecedentBooleen(aNoLigne), false);
          break;

        case TmrTypeFormule.mrCapitalize:
          Result = this.FElement1.ResultatPrecedentTexte(aNoLigne);
          Result = SysUtils.UpperCase(StrUtils.LeftStr(Result, 1)) + SysUtils.LowerCase(StrUtils.RightStr(Result, (Result ?? "").Length - 1));
          break;

        case TmrTypeFormule.mrChar:
          // Same rounding to a character code as the current-row Char.
          Result = "" + (char) checked((long) System.Math.Round(this.FElement1.ResultatPrecedentNumerique(aNoLigne)));
          break;

        case TmrTypeFormule.mrCurrToStr:
        case TmrTypeFormule.mrFloatToStr:
          if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
            Result = Elrevia.Vcl.Units.SysUtils.FloatToStr(this.FElement1.ResultatPrecedentNumerique(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
          else
            Result = Elrevia.Vcl.Units.SysUtils.FloatToStr(this.FElement1.ResultatPrecedentNumerique(aNoLigne));
          break;

        case TmrTypeFormule.mrDateTimeToStr:
          if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
            Result = SysUtils.DateTimeToStr(this.FElement1.ResultatPrecedentDateTime(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
          else
            Result = SysUtils.DateTimeToStr(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrDateToDateSAP:
          // SAP : YYYYMMDD
          DateTime1 = this.FElement1.ResultatPrecedentDateTime(aNoLigne);
          // Same year*10000 + month*100 + day packing, taken from the previous row's date.
          Result = SysUtils.CurrToStr((Currency) (DateUtils.YearOf(DateTime1) * 10000 + DateUtils.MonthOf(DateTime1) * 100 + DateUtils.DayOf(DateTime1)));
          break;

        case TmrTypeFormule.mrDateToStr:
          if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
            Result = SysUtils.DateToStr(this.FElement1.ResultatPrecedentDateTime(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
          else
            Result = SysUtils.DateToStr(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrLowerCase:
          Result = SysUtils.LowerCase(this.FElement1.ResultatPrecedentTexte(aNoLigne));
          break;

        case TmrTypeFormule.mrTimeToStr:
          if (mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
            Result = SysUtils.TimeToStr(this.FElement1.ResultatPrecedentDateTime(aNoLigne), mrFormule.Units.mrFormule.mrFormule_FormatSettings);
          else
            Result = SysUtils.TimeToStr(this.FElement1.ResultatPrecedentDateTime(aNoLigne));
          break;

        case TmrTypeFormule.mrTrim:
          Result = SysUtils.Trim(this.FElement1.ResultatPrecedentTexte(aNoLigne));
          break;

        case TmrTypeFormule.mrTrimLeft:
          Result = SysUtils.TrimLeft(this.FElement1.ResultatPrecedentTexte(aNoLigne));
          break;

        case TmrTypeFormule.mrTrimRight:
          Result = SysUtils.TrimRight(this.FElement1.ResultatPrecedentTexte(aNoLigne));
          break;

        case TmrTypeFormule.mrUpperCase:
          Result = SysUtils.UpperCase(this.FElement1.ResultatPrecedentTexte(aNoLigne));
          break;

        default:
          // Toutes les fonctions du type double
          // Toutes les fonctions du type TDateTIme
          // Autres
          Result = null;
          break;
      } // *CASE
      return Result;
    }

    // ~ResultatPrecedentTexte
    // Retourne si le type de l'élément 1 est ok

    
    public bool BonType1()
    {
      // Checks the operand already built against this function's requirement, and the special
      // cases come first. IsNull takes any operand, DateTimeToCurr and DateTimeToFloat take Date,
      // DateTime or Time, and PreviousRecord needs a field formula that itself uses no previous
      // record. The two date-code conversions need exactly Date or exactly Texte, and all
      // remaining functions compare with Element1Type.
      bool Result;
      if (this.FType == TmrTypeFormule.mrIsNull)
        Result = true;
      else if (this.FType == TmrTypeFormule.mrDateTimeToCurr || this.FType == TmrTypeFormule.mrDateTimeToFloat)
        Result = (this.FElement1.TypeRetour == TChampType.ftmrDate) || (this.FElement1.TypeRetour == TChampType.ftmrDateTime) || (this.FElement1.TypeRetour == TChampType.ftmrTime);
      else if (this.FType == TmrTypeFormule.mrPreviousRecord)
        Result = (this.FElement1 is TmrFormuleChamp) && ! this.FElement1.IsUtilisePreviousRecord();
      else if (this.FType == TmrTypeFormule.mrDateToDateSAP)
        Result = this.FElement1.TypeRetour == TChampType.ftmrDate;
      else if (this.FType == TmrTypeFormule.mrDateSAPToDate)
        Result = this.FElement1.TypeRetour == TChampType.ftmrTexte;
      else
      {
        switch (this.Element1Type)
        {
          case TChampType.ftmrBooleen:
          case TChampType.ftmrNumerique:
          case TChampType.ftmrTexte:
          case TChampType.ftmrDateTime:
            // These four types need an exact match: a Numerique function refuses a Texte operand,
            // and a DateTime expectation accepts neither Date nor Time.
            Result = this.FElement1.TypeRetour == this.GetElement1Type();
            break;
          case TChampType.ftmrDate:
          case TChampType.ftmrTime:
            // A Date or Time expectation also accepts a DateTime operand, so HourOf over a
            // DateTime field passes while HourOf over a Date field fails.
            Result = (this.FElement1.TypeRetour == this.Element1Type) || (this.FElement1.TypeRetour == TChampType.ftmrDateTime);
            break;
          default:
            // An expected type outside those listed rejects the operand.
            Result = false;
            break;
        } // *CASE
      } // *IF
      return Result;

    }

    // ~BonType1
    // Remplir la liste de CHamp utilisé dans cette formule
    public override void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsPourTable)
    {
      {
        // Delegates to the operand, so the fields reported are exactly those found below this
        // node.
        this.FElement1.RemplirChampSourceUtilise(aChampList, aIsPourTable);
      }
      
    }

    // ~RemplirChampSourceUtilise
    public override void RemplirToutChampUtilise(TmrChampList aChampList, bool IsDescendDansChampBDD)
    {
      {
        // Same delegation, with the descent flag passed down unchanged.
        this.FElement1.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
      }
      
    }

    // ~RemplirToutChampUtilise
    [Browsable (true)]
    public TmrFormule Element1
    {
      get
      {
        TmrFormule Result;
        Result = this.FElement1;
        return Result;
      }

      // Assigns the reference directly, without BonType1 and without releasing the previous
      // operand, so callers that swap operands must handle both.
      set
      {
        this.FElement1 = value;
      }
    }

    // ~Element1
    [Browsable (true)]
    public TChampType Element1Type
    {
      // Recomputed from FType on every read, never cached.
      get
      {
        TChampType Result;
        Result = this.GetElement1Type();
        return Result;
      }

    }

    // ~Element1Type

    public TmrFormule1Elem(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Creates a node without an owner; FType and FElement1 still need setting before any
    /// evaluation, as ClassConstruireFormule does.
    /// </summary>
    public TmrFormule1Elem()
    {
    }

    /// <summary>
    /// Metaclass object standing in for the class itself. ClassConstruireFormule receives it as
    /// aSelf and calls CreateInstance to obtain a node of this type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible (false)]
    [CLSCompliant (false)]
    public class ElementFormulaFactory : TmrFormule.FormuleMetaclass
    {
      /// <summary>
      /// prototype is an alias that reads sharedInstance.
      /// </summary>
      public static ElementFormulaFactory prototype => sharedInstance;
      /// <summary>
      /// The new modifier hides the base metaclass's sharedInstance, so this factory and the base
      /// one are separate singletons.
      /// </summary>
      public static new ElementFormulaFactory sharedInstance = new ElementFormulaFactory();

      public ElementFormulaFactory()
      {
        // Records the runtime type this factory builds and links to the base formula metaclass as
        // its parent, matching the class inheritance.
        this.FInstanceTypeHandle = typeof(TmrFormule1Elem).TypeHandle;
        this.FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
      }

      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        object Result;
        // Passes the owner on to the constructor, which hands it to the base.
        Result = new TmrFormule1Elem(AOwner);
        return Result;
      }

      public override object CreateInstance()
      {
        object Result;
        Result = new TmrFormule1Elem();
        return Result;
      }
    }

    // ~ElementFormulaFactory
  }

  // ~TmrFormule1Elem
}
