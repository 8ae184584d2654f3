/*
 * Turns a raw filter value into SQL literal text that follows the connection's syntax rules held
 * in FSyntaxeSQL. It can also remove, across every model, the tables built from a given source,
 * and it decides whether a user may change the connection. FormaterValeur works in a fixed order.
 * It first parses date and time input with the owning project's format settings, then adds LIKE
 * wildcards chosen by operator, then picks a branch by field type. A numeric value that does not
 * parse is sent back through the text branch. The published properties expose the fields these
 * methods read, mainly FSyntaxeSQL, FmrModeleList and FProprietaire.
 */
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;

using mrComponent;
using mrModele;

using mrCommun.Units;

using mrResourceString.Units;

namespace mrConnexion
{
	[TUnitNameAttribute("mrConnexion")]
	public partial class TmrConnexion : TmrComponent
	{
		/// <summary>
		/// Every StringReplace call in this file passes these flags, so all of them use the same
		/// replacement mode.
		/// </summary>
		private static readonly Elrevia.Vcl.TReplaceFlags cRemplacerTout = (Elrevia.Vcl.TReplaceFlags)1;
		/// <summary>
		/// Button set for the dialog shown when FSyntaxeSQL.FormatDate holds an order that none of
		/// the branches handle.
		/// </summary>
		private static readonly Elrevia.Vcl.TMsgDlgButtons cBoutonOK = Elrevia.Vcl.TMsgDlgButtons.mbOK;

		#region Methodes
		/// <summary>
		/// Returns the formatted literal in lDate. The result is null when aTypeChamp matches none
		/// of the handled types, or when FormatDate is not DMY, MDY, YMD or YDM. In that second
		/// case the dialog is shown first. aIsVerifierPourcentage only controls whether the
		/// operator-based % wildcards are added.
		/// </summary>
		public string FormaterValeur(string aValeur, mrConstante.TChampType aTypeChamp, mrConstante.TFiltreOperateurType aOperateur, mrConstante.TAgregationType aAgregation, bool aIsVerifierPourcentage)
		{
			string result;
			string lDate = null;
		    TDateTime lValeurDateTime = default(TDateTime);
			// Date-time and time input is parsed before any other step, using the FormatSettings
			// of the owner, which is cast to TmrProjetWeb; an owner of any other type makes that
			// cast throw. For all other types lValeurDateTime keeps its default value, and only
			// the DateTime and Time branches read it.
			if(aTypeChamp == mrConstante.TChampType.ftmrDateTime || aTypeChamp == mrConstante.TChampType.ftmrTime)
			{
				lValeurDateTime = SysUtils.StrToDateTime(aValeur, ((mrProjetWeb.TmrProjetWeb)TComponentHelper.get_Owner(this)).FormatSettings);
			}
			if(aIsVerifierPourcentage)
			{
				// Operators in the range [opContient, opFinitPar) get a % at both ends, but only
				// when neither end already has one. For example, abc becomes %abc%, while abc% and
				// %abc are left as they are. All three ranges rely on the declared order of the
				// TFiltreOperateurType members.
				if(aOperateur >= mrConstante.TFiltreOperateurType.opContient && aOperateur < mrConstante.TFiltreOperateurType.opFinitPar)
				{
                    if (StrUtils.LeftStr(aValeur, 1) != "%" && StrUtils.RightStr(aValeur, 1) != "%")
                    {
                        aValeur = new string(new char[] { '%' }) + aValeur + new string(new char[] { '%' });
                    }
				}
				// Operators in the range [opCommencePar, opContient) only need a trailing %. For
				// example, abc becomes abc%, and abc% stays unchanged.
				if(aOperateur >= mrConstante.TFiltreOperateurType.opCommencePar && aOperateur < mrConstante.TFiltreOperateurType.opContient)
				{
                    if (StrUtils.RightStr(aValeur, 1) != "%")
                    {
                        aValeur = aValeur + new string(new char[] { '%' });
                    }
				}
				// This covers opFinitPar and the member declared right after it. Both get a
				// leading %, so abc becomes %abc.
				if(aOperateur >= mrConstante.TFiltreOperateurType.opFinitPar && aOperateur < mrConstante.TFiltreOperateurType.opFinitPar + 2)
				{
                    if (StrUtils.LeftStr(aValeur, 1) != "%")
                    {
                        aValeur = new string(new char[] { '%' }) + aValeur;
                    }
				}
			}
            // The value is treated as a number when the field is numeric, or when the aggregation
            // falls in the range [aSomme, aMinimum), whatever the field type. aMinimum is outside
            // that range, which is why the recursive call below passes it.
            if (aTypeChamp == mrConstante.TChampType.ftmrNumerique || (aAgregation >= mrConstante.TAgregationType.aSomme && aAgregation < mrConstante.TAgregationType.aMinimum))
			{
				// The locale DecimalSeparator is replaced with a dot across the whole delimited
				// string. For example, with a comma separator and empty numeric delimiters, 3,5
				// becomes 3.5.
				lDate = SysUtils.StringReplace(this.FSyntaxeSQL.DelimNumG + aValeur + this.FSyntaxeSQL.DelimNumD, Elrevia.Vcl.Units.SysUtils.DecimalSeparator, ".", cRemplacerTout);
                // Pos returns 0 when the character is absent. A value that holds % or _ is wrapped
                // in text delimiters, but only when both numeric delimiters are empty.
                if ((Elrevia.Delphi.Units.System.Pos("%", lDate) != 0 || Elrevia.Delphi.Units.System.Pos("_", lDate) != 0) && (string.IsNullOrEmpty(this.FSyntaxeSQL.DelimNumG) && string.IsNullOrEmpty(this.FSyntaxeSQL.DelimNumD)))
                {
					lDate = this.FSyntaxeSQL.DelimTexteG + lDate + this.FSyntaxeSQL.DelimTexteD;
				}
				double lNombre;
				// The check parses the dot-normalised value with the invariant culture. When
				// parsing fails, the value is formatted again as ftmrTexte with aMinimum and with
				// wildcard checking off. That call goes straight to the text branch and cannot
				// come back here. For example, with single-quote text delimiters, 12a becomes
				// '12a'.
				if (!double.TryParse(SysUtils.StringReplace(aValeur, Elrevia.Vcl.Units.SysUtils.DecimalSeparator, ".", cRemplacerTout), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out lNombre))
				{
					lDate = this.FormaterValeur(SysUtils.StringReplace(aValeur, Elrevia.Vcl.Units.SysUtils.DecimalSeparator, ".", cRemplacerTout), mrConstante.TChampType.ftmrTexte, aOperateur, mrConstante.TAgregationType.aMinimum, false);
				}
			}
			else
			{
                if (aTypeChamp == mrConstante.TChampType.ftmrTexte)
                {
                    // Each occurrence of the left text delimiter inside the value is doubled, and
                    // the delimiter is then added in front. For example, with quotes, O'Neil
                    // becomes 'O''Neil.
                    lDate = this.FSyntaxeSQL.DelimTexteG + SysUtils.StringReplace(aValeur, this.FSyntaxeSQL.DelimTexteG, this.FSyntaxeSQL.DelimTexteG + this.FSyntaxeSQL.DelimTexteG, cRemplacerTout);
                    // A null delimiter counts as empty here. When both delimiters are the same,
                    // the doubling is already done, so only the closing delimiter is added.
                    if ((this.FSyntaxeSQL.DelimTexteG ?? "") == (this.FSyntaxeSQL.DelimTexteD ?? ""))
                    {
                        lDate = lDate + this.FSyntaxeSQL.DelimTexteD;
                    }
                    else
                    {
                        // When the delimiters differ, right-delimiter occurrences are doubled as
                        // well. For example, with [ and ], a]b goes to [a]b, then to [a]]b, and
                        // finally to [a]]b].
                        lDate = SysUtils.StringReplace(lDate, this.FSyntaxeSQL.DelimTexteD, this.FSyntaxeSQL.DelimTexteD + this.FSyntaxeSQL.DelimTexteD, cRemplacerTout) + this.FSyntaxeSQL.DelimTexteD;
                    }
                }
                else
                {
                    if (aTypeChamp == mrConstante.TChampType.ftmrBooleen)
                    {
                        // A boolean value is placed between the boolean delimiters exactly as
                        // given, with no escaping and no check.
                        lDate = this.FSyntaxeSQL.DelimBoolG + aValeur + this.FSyntaxeSQL.DelimBoolD;
                    }
                    else
                    {
                        if (aTypeChamp == mrConstante.TChampType.ftmrDateTime)
                        {
                            // The DMY order gives the day and the month two digits, leaves the
                            // year unpadded, then adds a space and the time. Hour, minute and
                            // second are not padded and are joined by SysUtils.TimeSeparator. For
                            // example, 5 March 2021 14:07:09 with a / separator and a : time
                            // separator gives 05/03/2021 14:7:9 between the date delimiters.
                            if (this.FSyntaxeSQL.FormatDate == "DMY")
                            {
                                lDate = this.FSyntaxeSQL.DelimDateG;
                                lDate = lDate + StrUtils.IfThen(DateUtils.DayOf(lValeurDateTime) < 10, "0", "") + SysUtils.IntToStr(DateUtils.DayOf(lValeurDateTime));
                                lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                lDate = lDate + StrUtils.IfThen(DateUtils.MonthOf(lValeurDateTime) < 10, "0", "") + SysUtils.IntToStr(DateUtils.MonthOf(lValeurDateTime));
                                lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                lDate = lDate + SysUtils.IntToStr(DateUtils.YearOf(lValeurDateTime));
                                lDate = lDate + " " + SysUtils.IntToStr(DateUtils.HourOf(lValeurDateTime));
                                lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.MinuteOf(lValeurDateTime));
                                lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.SecondOf(lValeurDateTime));
                                lDate = lDate + this.FSyntaxeSQL.DelimDateD;
                                // For Access, every colon in the finished literal is doubled,
                                // including any colon inside the delimiters. For example, 14:7:9
                                // becomes 14::7::9.
                                if (this.IsAccess())
                                {
                                    lDate = SysUtils.StringReplace(lDate, ":", "::", cRemplacerTout);
                                }
                            }
                            else
                            {
                                // MDY uses the same steps as DMY with month and day swapped. For
                                // example, 5 March 2021 14:07:09 gives 03/05/2021 14:7:9.
                                if (this.FSyntaxeSQL.FormatDate == "MDY")
                                {
                                    lDate = this.FSyntaxeSQL.DelimDateG;
                                    lDate = lDate + StrUtils.IfThen(DateUtils.MonthOf(lValeurDateTime) < 10, "0", "") + SysUtils.IntToStr(DateUtils.MonthOf(lValeurDateTime));
                                    lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                    lDate = lDate + StrUtils.IfThen(DateUtils.DayOf(lValeurDateTime) < 10, "0", "") + SysUtils.IntToStr(DateUtils.DayOf(lValeurDateTime));
                                    lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                    lDate = lDate + SysUtils.IntToStr(DateUtils.YearOf(lValeurDateTime));
                                    lDate = lDate + " " + SysUtils.IntToStr(DateUtils.HourOf(lValeurDateTime));
                                    lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.MinuteOf(lValeurDateTime));
                                    lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.SecondOf(lValeurDateTime));
                                    lDate = lDate + this.FSyntaxeSQL.DelimDateD;
                                    if (this.IsAccess())
                                    {
                                        lDate = SysUtils.StringReplace(lDate, ":", "::", cRemplacerTout);
                                    }
                                }
                                else
                                {
                                    // YMD puts the unpadded year first, followed by the padded
                                    // month and day, then the same time part.
                                    if (this.FSyntaxeSQL.FormatDate == "YMD")
                                    {
                                        lDate = this.FSyntaxeSQL.DelimDateG;
                                        lDate = lDate + SysUtils.IntToStr(DateUtils.YearOf(lValeurDateTime));
                                        lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                        lDate = lDate + StrUtils.IfThen(DateUtils.MonthOf(lValeurDateTime) < 10, "0", "") + SysUtils.IntToStr(DateUtils.MonthOf(lValeurDateTime));
                                        lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                        lDate = lDate + StrUtils.IfThen(DateUtils.DayOf(lValeurDateTime) < 10, "0", "") + SysUtils.IntToStr(DateUtils.DayOf(lValeurDateTime));
                                        lDate = lDate + " " + SysUtils.IntToStr(DateUtils.HourOf(lValeurDateTime));
                                        lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.MinuteOf(lValeurDateTime));
                                        lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.SecondOf(lValeurDateTime));
                                        lDate = lDate + this.FSyntaxeSQL.DelimDateD;
                                        if (this.IsAccess())
                                        {
                                            lDate = SysUtils.StringReplace(lDate, ":", "::", cRemplacerTout);
                                        }
                                    }
                                    else
                                    {
                                        // YDM puts the year first, followed by the padded day and
                                        // then the padded month.
                                        if (this.FSyntaxeSQL.FormatDate == "YDM")
                                        {
                                            lDate = this.FSyntaxeSQL.DelimDateG;
                                            lDate = lDate + SysUtils.IntToStr(DateUtils.YearOf(lValeurDateTime));
                                            lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                            lDate = lDate + StrUtils.IfThen(DateUtils.DayOf(lValeurDateTime) < 10, "0", "") + SysUtils.IntToStr(DateUtils.DayOf(lValeurDateTime));
                                            lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                            lDate = lDate + StrUtils.IfThen(DateUtils.MonthOf(lValeurDateTime) < 10, "0", "") + SysUtils.IntToStr(DateUtils.MonthOf(lValeurDateTime));
                                            lDate = lDate + " " + SysUtils.IntToStr(DateUtils.HourOf(lValeurDateTime));
                                            lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.MinuteOf(lValeurDateTime));
                                            lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.SecondOf(lValeurDateTime));
                                            lDate = lDate + this.FSyntaxeSQL.DelimDateD;
                                            if (this.IsAccess())
                                            {
                                                lDate = SysUtils.StringReplace(lDate, ":", "::", cRemplacerTout);
                                            }
                                        }
                                        else
                                        {
                                            // For an unrecognised order, only an information
                                            // dialog is shown. lDate stays null, and the method
                                            // returns null.
                                            mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_FormatDateIncorrect, Elrevia.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (aTypeChamp == mrConstante.TChampType.ftmrDate)
                            {
                                // A date-only value is parsed again with StrToDate into its own
                                // variable and does not use lValeurDateTime.
                                TDateTime lValeurDate = SysUtils.StrToDate(aValeur, ((mrProjetWeb.TmrProjetWeb)TComponentHelper.get_Owner(this)).FormatSettings);
                                // For file connections, the input text is placed between the date
                                // delimiters exactly as typed. The parsed lValeurDate is not used
                                // on this path.
                                if (this.GetIsConnexionFichier())
                                {
                                    lDate = this.FSyntaxeSQL.DelimDateG + aValeur + this.FSyntaxeSQL.DelimDateD;
                                }
                                else
                                {
                                    // The date-only branches use the same day, month and year
                                    // rules as the date-time branches but add no time and never
                                    // apply the Access colon doubling.
                                    if (this.FSyntaxeSQL.FormatDate == "DMY")
                                    {
                                        lDate = this.FSyntaxeSQL.DelimDateG;
                                        lDate = lDate + StrUtils.IfThen(DateUtils.DayOf(lValeurDate) < 10, "0", "") + SysUtils.IntToStr(DateUtils.DayOf(lValeurDate));
                                        lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                        lDate = lDate + StrUtils.IfThen(DateUtils.MonthOf(lValeurDate) < 10, "0", "") + SysUtils.IntToStr(DateUtils.MonthOf(lValeurDate));
                                        lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                        lDate = lDate + SysUtils.IntToStr(DateUtils.YearOf(lValeurDate));
                                        lDate = lDate + this.FSyntaxeSQL.DelimDateD;
                                    }
                                    else
                                    {
                                        if (this.FSyntaxeSQL.FormatDate == "MDY")
                                        {
                                            lDate = this.FSyntaxeSQL.DelimDateG;
                                            lDate = lDate + StrUtils.IfThen(DateUtils.MonthOf(lValeurDate) < 10, "0", "") + SysUtils.IntToStr(DateUtils.MonthOf(lValeurDate));
                                            lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                            lDate = lDate + StrUtils.IfThen(DateUtils.DayOf(lValeurDate) < 10, "0", "") + SysUtils.IntToStr(DateUtils.DayOf(lValeurDate));
                                            lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                            lDate = lDate + SysUtils.IntToStr(DateUtils.YearOf(lValeurDate));
                                            lDate = lDate + this.FSyntaxeSQL.DelimDateD;
                                        }
                                        else
                                        {
                                            if (this.FSyntaxeSQL.FormatDate == "YMD")
                                            {
                                                lDate = this.FSyntaxeSQL.DelimDateG;
                                                lDate = lDate + SysUtils.IntToStr(DateUtils.YearOf(lValeurDate));
                                                lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                                lDate = lDate + StrUtils.IfThen(DateUtils.MonthOf(lValeurDate) < 10, "0", "") + SysUtils.IntToStr(DateUtils.MonthOf(lValeurDate));
                                                lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                                lDate = lDate + StrUtils.IfThen(DateUtils.DayOf(lValeurDate) < 10, "0", "") + SysUtils.IntToStr(DateUtils.DayOf(lValeurDate));
                                                lDate = lDate + this.FSyntaxeSQL.DelimDateD;
                                            }
                                            else
                                            {
                                                if (this.FSyntaxeSQL.FormatDate == "YDM")
                                                {
                                                    lDate = this.FSyntaxeSQL.DelimDateG;
                                                    lDate = lDate + SysUtils.IntToStr(DateUtils.YearOf(lValeurDate));
                                                    lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                                    lDate = lDate + StrUtils.IfThen(DateUtils.DayOf(lValeurDate) < 10, "0", "") + SysUtils.IntToStr(DateUtils.DayOf(lValeurDate));
                                                    lDate = lDate + this.FSyntaxeSQL.SeparateurDate;
                                                    lDate = lDate + StrUtils.IfThen(DateUtils.MonthOf(lValeurDate) < 10, "0", "") + SysUtils.IntToStr(DateUtils.MonthOf(lValeurDate));
                                                    lDate = lDate + this.FSyntaxeSQL.DelimDateD;
                                                }
                                                else
                                                {
                                                    // For an unrecognised order, this path returns null
                                                    // after the dialog, just as the date-time path does.
                                                    mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_FormatDateIncorrect, Elrevia.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A time value uses the date delimiters with unpadded hour, minute
                                // and second and ignores FormatDate. For example, 09:05:00 gives
                                // 9:5:0.
                                if (aTypeChamp == mrConstante.TChampType.ftmrTime)
                                {
                                    lDate = this.FSyntaxeSQL.DelimDateG;
                                    lDate = lDate + SysUtils.IntToStr(DateUtils.HourOf(lValeurDateTime));
                                    lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.MinuteOf(lValeurDateTime));
                                    lDate = lDate + SysUtils.TimeSeparator + SysUtils.IntToStr(DateUtils.SecondOf(lValeurDateTime));
                                    lDate = lDate + this.FSyntaxeSQL.DelimDateD;
                                    if (this.IsAccess())
                                    {
                                        lDate = SysUtils.StringReplace(lDate, ":", "::", cRemplacerTout);
                                    }
                                }
                            }
                        }
                    }
                }
			}
			// lDate is still null here when the field type is not one of those handled above.
			result = lDate;
			return result;
		}
		
		public void Dupliquer(string aNouveauNom)
		{
			
		}
		
		public void DupliquerDossier(string aNomDossier)
		{
			
		}

		/// <summary>
		/// Searches every table of every model for tables whose mrModeleSource equals Sender, then
		/// deletes each match and saves its model. Both loops run from the last index to the first,
		/// so the indices still to be visited stay valid if Supprimer removes the entry from
		/// mrTableList.
		/// </summary>
		public void SupprimerTableCorrespondante(Component Sender)
		{
			int l;
			int k;

			if(FmrModeleList.Count > 0)
			{
				for(l = FmrModeleList.Count - 1; l >= 0; l -= 1)
				{
					if(FmrModeleList[l].mrTableList.Count > 0)
					{
						for(k = FmrModeleList[l].mrTableList.Count - 1; k >= 0; k -= 1)
						{
							// Every table is cast to TmrTableDW, so a table of any other type
							// makes the cast throw. object.Equals also returns true when both
							// sides are null.
							if(object.Equals(((mrTableDW.TmrTableDW)(object)FmrModeleList[l].mrTableList[k]).mrModeleSource, Sender))
							{
								FmrModeleList[l].mrTableList[k].Supprimer();
								// The model is saved after each table removed, so a model with
								// three matching tables is saved three times.
								FmrModeleList[l].Sauver();
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Administrators always get true. Any other user gets true only when Nom equals
		/// FProprietaire, with null treated as empty. For example, a user with a null name matches
		/// a connection whose owner is empty. Passing a null aUtilisateur throws.
		/// </summary>
		public bool IsModifiable(mrUtilisateur.TmrUtilisateur aUtilisateur)
		{
			bool result;
            if (!aUtilisateur.IsAdmin && (aUtilisateur.Nom ?? "") != (this.FProprietaire ?? ""))
            {
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		#endregion Methodes

		#region Proprietes
		
		//Proprietes Publiees
		[Browsable(true)]
		public string Description { get { return FDescription; } set { FDescription = value; } }
		/// <summary>
		/// Has no setter. The value is worked out by GetNomSQL on every read.
		/// </summary>
		[Browsable(true)]
		public string NomSQL { get { return GetNomSQL(); } }
		/// <summary>
		/// The value is read from the field but written through SetCoucheDBExpress, so every
		/// assignment runs that method. Pilote, ParametreCommaText, User_name and Password are also
		/// written through their setter methods.
		/// </summary>
		[Browsable(true)]
		public string CoucheDBExpress { get { return FCoucheDBExpress; } set { SetCoucheDBExpress(value); } }
		[Browsable(true)]
		public string Pilote { get { return FPilote; } set { SetPilote(value); } }
		[Browsable(true)]
		public string ParametreCommaText { get { return GetParametreCommaText(); } set { SetParametreCommaText(value); } }
		[Browsable(true)]
		public mrConnection.TmrConnection mrConnectionSource { get { return FmrConnectionSource; } set { FmrConnectionSource = value; } }
		[Browsable(true)]
		public mrConnection.TmrConnection mrConnectionDestination { get { return FmrConnectionDestination; } set { FmrConnectionDestination = value; } }
		/// <summary>
		/// FmrModeleList is read when SupprimerTableCorrespondante is called, so replacing the list
		/// changes which models that method searches.
		/// </summary>
		[Browsable(true)]
		public TmrModeleList mrModeleList { get { return FmrModeleList; } set { FmrModeleList = value; } }
		/// <summary>
		/// FormaterValeur reads every delimiter, SeparateurDate and FormatDate from this object, so
		/// replacing it changes all literals formatted afterwards.
		/// </summary>
		[Browsable(true)]
		public TSyntaxeSQL SyntaxeSQL { get { return FSyntaxeSQL; } set { FSyntaxeSQL = value; } }
		[Browsable(true)]
		public bool IsBooleenBooleen { get { return GetIsBooleenBooleen(); } }
		/// <summary>
		/// Has no setter, so callers cannot replace the list reference.
		/// </summary>
		[Browsable(true)]
		public TStringList NomTableList { get { return FNomTableList; } }
		/// <summary>
		/// This is the same getter FormaterValeur uses to decide whether a date-only value is
		/// passed through unchanged.
		/// </summary>
		[Browsable(true)]
		public bool IsConnexionFichier { get { return GetIsConnexionFichier(); } }
		[Browsable(true)]
		public mrDossierDW.TmrDossierDWList mrDossierDWList { get { return FmrDossierDWList; } }
		[Browsable(true)]
		public int ImageIndex { get { return GetImageIndex(); } }
		[Browsable(true)]
		public string CheminRepertoire { get { return GetCheminRepertoire(); } }
		[Browsable(true)]
		public string CheminDictionnaire { get { return GetCheminDictionnaire(); } }
		[Browsable(true)]
		public bool IsGererErreurSource { get { return FIsGererErreurSource; } set { FIsGererErreurSource = value; } }
		[Browsable(true)]
		public bool IsOpenDansThread { get { return FIsOpenDansThread; } set { FIsOpenDansThread = value; } }
		[Browsable(true)]
		public bool IsAliasChamp { get { return FIsAliasChamp; } set { FIsAliasChamp = value; } }
		[Browsable(true)]
		public bool IsOracleToutRecuperer { get { return FIsOracleToutRecuperer; } set { FIsOracleToutRecuperer = value; } }
		[Browsable(true)]
		public bool IsOracleGererTailleDW { get { return FIsOracleGererTailleDW; } set { FIsOracleGererTailleDW = value; } }
		[Browsable(true)]
		public bool IsIB { get { return FIsIB; } set { FIsIB = value; } }
		[Browsable(true)]
		public bool IsAutoCommit { get { return FIsAutoCommit; } set { FIsAutoCommit = value; } }
		[Browsable(true)]
		public bool IsVentePartner { get { return FIsVentePartner; } set { FIsVentePartner = value; } }
		[Browsable(true)]
		public bool IsListeTableRefreshAuto { get { return FIsListeTableRefreshAuto; } set { FIsListeTableRefreshAuto = value; } }
		[Browsable(true)]
		public bool IsUniDAC { get { return FIsUniDAC; } set { FIsUniDAC = value; } }
		[Browsable(true)]
		public bool IsUniverse { get { return FIsUniverse; } set { FIsUniverse = value; } }
		/// <summary>
		/// Both connection types are worked out by getter methods on each read and cannot be set.
		/// </summary>
		[Browsable(true)]
		public mrConstante.TConnectionType TypeConnectionSource { get { return GetConnectionTypeSource(); } }
		[Browsable(true)]
		public mrConstante.TConnectionType TypeConnectionDestination { get { return GetConnectionTypeDestination(); } }
		[Browsable(true)]
		public mrChampDico.TmrChampDicoList ChampDicoList { get { return FChampDicoList; } set { FChampDicoList = value; } }
		[Browsable(true)]
		public TStringList VariableList { get { return FVariableList; } set { FVariableList = value; } }
		[Browsable(true)]
		public string Database { get { return GetDatabase(); } }
		[Browsable(true)]
		public string User_name { get { return GetUser_name(); } set { SetUser_name(value); } }
		[Browsable(true)]
		public string Password { get { return GetPassword(); } set { SetPassword(value); } }
		/// <summary>
		/// IsModifiable compares this owner name with the user's Nom.
		/// </summary>
		[Browsable(true)]
		public string Proprietaire { get { return FProprietaire; } set { FProprietaire = value; } }
		[Browsable(true)]
		public string ProprietaireModifie { get { return FProprietaireModifie; } set { FProprietaireModifie = value; } }
		[Browsable(true)]
		public bool IsVisible { get { return FIsVisible; } set { FIsVisible = value; } }
		#endregion Proprietes

		/// <summary>
		/// Every constructor passes its arguments straight to TmrComponent and sets no field of its
		/// own.
		/// </summary>
		public TmrConnexion(Component aOwner, TmrList aList) : base(aOwner, aList) { }
		public TmrConnexion(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom) { }
		public TmrConnexion(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText) { }
		public TmrConnexion()
		{
		}

	}
}
