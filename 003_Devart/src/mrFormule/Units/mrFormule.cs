/*
 * Provides static text helpers for formula strings, and a check that builds a formula object and
 * reports any error in a dialog. Most string helpers walk the text one character at a time using
 * 1-based positions. They track whether the cursor is inside double-quoted text, brackets or
 * parentheses, so only characters outside those regions are counted or removed. Several helpers
 * scan from the end toward the start, so deleting a character never shifts the positions still to
 * be visited. Each of the two classes has a static constructor that forces its dependency units to
 * initialize in a fixed order before calling its own unit initializer.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
namespace mrFormule.Units
{
	public sealed class mrFormule
	{
		public static bool mrFormule_IsUtiliseFormatSettings;
		/// <summary>
		/// Initialized in the static constructor before any dependent unit is forced to load.
		/// </summary>
		public static TFormatSettings mrFormule_FormatSettings;
		/// <summary>
		/// Runs once, before first use of the class; the explicit RunClassConstructor calls make
		/// the listed units initialize in this exact order instead of whenever each is first
		/// touched.
		/// </summary>
		static mrFormule()
		{
			mrFormule_FormatSettings.__Initialize__();
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrTableCorres.Units.mrTableCorres).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrModeleConso.Units.mrModeleConso).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrTableDW.Units.mrTableDW).TypeHandle);
			InitializeFormuleUnit();
		}
		/// <summary>
		/// Counts the characters of aTexte that match any entry of aTableauChar and lie outside
		/// double quotes, parentheses and brackets; for example a,(b,c),d with ',' gives 2, because
		/// the comma inside the parentheses is skipped.
		/// </summary>
		public static int CountCaractere(string aTexte, params char[] aTableauChar)
		{
			int CountCaractereResult = 0;
			int position, finTexte, dernierIndex;
			bool isDansTexte;
			int nbTrouves, indexCaractere;
			int niveauParenthese = 0;
			int niveauCrochet = 0;
			isDansTexte = false;
			nbTrouves = 0;
			int premierePosition = 1;
			// A null text behaves like an empty one and yields 0.
			finTexte = aTexte?.Length ?? 0;
			position = premierePosition;
			if(finTexte >= position)
			{
				// finTexte becomes Length + 1, so the do-while visits positions 1 through Length
				// inclusive.
				finTexte++;
				do
				{
					// The quote toggles the flag before the tests below, so an opening quote is
					// never counted, while a closing one is counted if '"' is in aTableauChar.
					if(aTexte[position - 1] == '\"')
					{
						isDansTexte = !isDansTexte;
					}
					if(!isDansTexte)
					{
						// Depth changes are applied before the depth-zero test, so an opening '('
						// or '[' is never counted, and a closing one that returns to depth zero
						// can be. An unmatched ')' makes the depth negative and suppresses
						// counting until it is balanced again.
						if(aTexte[position - 1] == '(')
						{
							niveauParenthese++;
						}
						if(aTexte[position - 1] == ')')
						{
							niveauParenthese--;
						}
						if(aTexte[position - 1] == '[')
						{
							niveauCrochet++;
						}
						if(aTexte[position - 1] == ']')
						{
							niveauCrochet--;
						}
						if((niveauParenthese == 0) && (niveauCrochet == 0))
						{
							int premierIndex = 0;
							// A null or empty aTableauChar leaves dernierIndex at -1, and nothing
							// is counted.
							dernierIndex = (aTableauChar != null ? aTableauChar.Length : 0) - 1;
							indexCaractere = premierIndex;
							if(dernierIndex >= indexCaractere)
							{
								dernierIndex++;
								do
								{
									if(aTexte[position - 1] == aTableauChar[indexCaractere])
									{
										nbTrouves++;
										// Each position counts at most once, even if its character
										// appears several times in aTableauChar.
										break;
									}
									indexCaractere++;
								}
								while(indexCaractere != dernierIndex);
							}
						}
					}
					position++;
				}
				while(position != finTexte);
			}
			CountCaractereResult = nbTrouves;
			return CountCaractereResult;
		}
		/// <summary>
		/// A formula is accepted when TmrFormule.ClassConstruireFormule builds it without raising;
		/// the object is released at once, and aNomChamp only labels the error message.
		/// </summary>
		public static bool IsFormuleOk(System.ComponentModel.Component aOwner, string aNomChamp, string aTexteFormule, bool aIsAutoriserPreviousRecord)
		{
			bool IsFormuleOkResult = false;
			IsFormuleOkResult = true;
			try
			{
				TmrFormule formule = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, aTexteFormule, aIsAutoriserPreviousRecord);
				formule.Liberer();
			}
			catch(System.Exception ex)
			{
				// CurrentException is set for the handler's duration and cleared at its end, so it
				// is non-null only while the dialog is shown.
				Elrevia.Delphi.Units.System.CurrentException = ex;
				System.Exception erreur = ex;
				// The message is the field label, the field name, a line break, then the exception
				// text, shown as information with a single OK button.
				mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_Chp + " " + aNomChamp + "\r\n" + erreur.Message, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
				IsFormuleOkResult = false;
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
			return IsFormuleOkResult;
		}
		/// <summary>
		/// Returns true when the text holds any of '&lt;', '&gt;' or '=', with -1 from
		/// PositionCaractere taken as absent; a&gt;1 gives true, a+1 gives false.
		/// </summary>
		public static bool IsFormuleTest(string aTexte)
		{
			bool IsFormuleTestResult = false;
			if((mrCommun.Units.mrCommun.PositionCaractere(aTexte, '<', 1, 0, 1) == -1) && (mrCommun.Units.mrCommun.PositionCaractere(aTexte, '>', 1, 0, 1) == -1) && (mrCommun.Units.mrCommun.PositionCaractere(aTexte, '=', 1, 0, 1) == -1))
			{
				IsFormuleTestResult = false;
			}
			else
			{
				IsFormuleTestResult = true;
			}
			return IsFormuleTestResult;
		}
		/// <summary>
		/// aTexte must be non-empty, because its first character is read directly. While the text
		/// starts with '(' and PositionCaractere reports the ')' at the last position, the outer
		/// pair is stripped with Copy(texte, 2, Length - 2). A ')' reported elsewhere stops the
		/// loop, and no ')' at all raises rs_ParentheseFerIntrouvable.
		/// </summary>
		public static string OterParentheseInutile(string aTexte)
		{
			string OterParentheseInutileResult = "";
			int positionFermante;
			string texte = aTexte;
			if(texte[0] == '(')
			{
				while(texte[0] == '(')
				{
					positionFermante = mrCommun.Units.mrCommun.PositionCaractere(texte, ')', 1, 1, 1);
					if(positionFermante == -1)
					{
						throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvable);
					}
					if(positionFermante != (texte?.Length ?? 0))
					{
						break;
					}
					// For example, ((a+b)) becomes (a+b) and then a+b, provided each call reports
					// the final character.
					texte = Elrevia.Delphi.Units.System.Copy(texte, 2, (texte?.Length ?? 0) - 2);
				}
			}
			OterParentheseInutileResult = texte;
			return OterParentheseInutileResult;
		}
		/// <summary>
		/// Requires a non-empty text that begins and ends with a double quote; otherwise it raises
		/// rs_ChaineTexteNonValide with the text inserted.
		/// </summary>
		public static string OterDoubleCote(string aTexte)
		{
			string OterDoubleCoteResult = "";
			int position;
			if((aTexte[0] != '\"') || (aTexte[(aTexte?.Length ?? 0) - 1] != '\"'))
			{
				throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChaineTexteNonValide, new object[]{
					aTexte
				}));
			}
			// Drops the outer quotes, keeping Length - 2 characters from position 2.
			aTexte = Elrevia.Delphi.Units.System.Copy(aTexte, 2, (aTexte?.Length ?? 0) - 2);
			position = aTexte?.Length ?? 0;
			// Walking from the end, each doubled quote collapses to one, and the extra decrement
			// skips the kept quote so it cannot pair again. Example: the literal "a""b" loses its
			// outer quotes to a""b, then the pair at positions 2 and 3 collapses, giving a"b.
			if(position > 1)
			{
				do
				{
					if((aTexte[position - 1] == '\"') && (aTexte[position - 1 - 1] == '\"'))
					{
						aTexte = Elrevia.Vcl.Units.StrUtils.LeftStr(aTexte, position - 1) + Elrevia.Vcl.Units.StrUtils.RightStr(aTexte, (aTexte?.Length ?? 0) - position);
						position--;
					}
					position--;
				}
				while(position > 1);
			}
			OterDoubleCoteResult = aTexte;
			return OterDoubleCoteResult;
		}
		/// <summary>
		/// Removes spaces outside both double-quoted text and square brackets, scanning from the
		/// last character to the first. Because the scan runs backwards, ']' opens a bracket region
		/// and '[' closes it. Example: a + [b c] + "x y" becomes a+[b c]+"x y".
		/// </summary>
		public static string OterEspace(string aTexte)
		{
			string OterEspaceResult = "";
			int position;
			bool isDansTexte;
			bool isDansCrochet = false;
			isDansTexte = false;
			position = aTexte?.Length ?? 0;
			if(position >= 1)
			{
				do
				{
					// Brackets are only tracked outside quotes, and quotes only outside brackets,
					// so a quote inside brackets or a bracket inside quoted text changes no state.
					if(!isDansTexte)
					{
						if(aTexte[position - 1] == ']')
						{
							isDansCrochet = true;
						}
						if(aTexte[position - 1] == '[')
						{
							isDansCrochet = false;
						}
					}
					if(!isDansCrochet)
					{
						if(aTexte[position - 1] == '\"')
						{
							isDansTexte = !isDansTexte;
						}
						if((!isDansTexte) && (aTexte[position - 1] == ' '))
						{
							// Deleting at the current position leaves every lower position
							// unchanged, which keeps the backward walk valid.
							aTexte = Elrevia.Vcl.Units.StrUtils.LeftStr(aTexte, position - 1) + Elrevia.Vcl.Units.StrUtils.RightStr(aTexte, (aTexte?.Length ?? 0) - position);
						}
					}
					position--;
				}
				while(position != 0);
			}
			OterEspaceResult = aTexte;
			return OterEspaceResult;
		}
		/// <summary>
		/// Strips // comments that lie outside quotes and brackets, scanning backwards with the
		/// same bracket and quote tracking as OterEspace. A line holding two // markers loses the
		/// later one first, then the earlier one.
		/// </summary>
		public static string OterCommentaire(string aTexte)
		{
			string OterCommentaireResult = "";
			int position;
			bool isDansTexte;
			int positionFinLigne;
			bool isDansCrochet = false;
			isDansTexte = false;
			position = aTexte?.Length ?? 0;
			// Texts shorter than two characters cannot hold // and are returned unchanged.
			if(position >= 2)
			{
				do
				{
					if(!isDansTexte)
					{
						if(aTexte[position - 1] == ']')
						{
							isDansCrochet = true;
						}
						if(aTexte[position - 1] == '[')
						{
							isDansCrochet = false;
						}
					}
					if(!isDansCrochet)
					{
						if(aTexte[position - 1] == '\"')
						{
							isDansTexte = !isDansTexte;
						}
						if((!isDansTexte) && (aTexte[position - 1] == '/') && (aTexte[position - 1 - 1] == '/'))
						{
							// PosEx looks for a carriage return from the second slash onward; 0
							// means there is none, and everything from the first slash to the end
							// is dropped.
							positionFinLigne = Elrevia.Vcl.Units.StrUtils.PosEx("\r", aTexte, position);
							if(positionFinLigne == 0)
							{
								aTexte = Elrevia.Vcl.Units.StrUtils.LeftStr(aTexte, position - 2);
							}
							else
							{
								// Otherwise the comment, the carriage return and the one character
								// after it are removed. Example: a//x followed by CR, LF and b has
								// length 7, slashes at 2 and 3 and CR at 5, so LeftStr gives a and
								// RightStr(7 - 5 - 1) gives b, yielding ab.
								aTexte = Elrevia.Vcl.Units.StrUtils.LeftStr(aTexte, position - 2) + Elrevia.Vcl.Units.StrUtils.RightStr(aTexte, (aTexte?.Length ?? 0) - positionFinLigne - 1);
							}
							// The extra decrement steps past the first slash, which has just been
							// removed.
							position--;
						}
					}
					position--;
				}
				while(position > 1);
			}
			OterCommentaireResult = aTexte;
			return OterCommentaireResult;
		}
		/// <summary>
		/// Accepts both ',' and '.' along with the ten digits, so either decimal separator passes;
		/// signs and exponents do not.
		/// </summary>
		public static bool IsNumerique(char c)
		{
			bool IsNumeriqueResult = false;
			switch(c)
			{
				case ',':
				case '.':
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					IsNumeriqueResult = true;
					break;
				default:
					IsNumeriqueResult = false;
					break;
			}
			return IsNumeriqueResult;
		}
		/// <summary>
		/// Rewrites every '.' and ',' to the current DecimalSeparator, so 1.5 and 1,5 both end up
		/// in the same form.
		/// </summary>
		public static string ChangerDecimalOperator(string aTexte)
		{
			string ChangerDecimalOperatorResult = "";
			string resultat;
			resultat = Elrevia.Vcl.Units.SysUtils.StringReplace(aTexte, ".", Elrevia.Vcl.Units.SysUtils.DecimalSeparator, TReplaceFlags.rfReplaceAll);
			resultat = Elrevia.Vcl.Units.SysUtils.StringReplace(resultat, ",", Elrevia.Vcl.Units.SysUtils.DecimalSeparator, TReplaceFlags.rfReplaceAll);
			ChangerDecimalOperatorResult = resultat;
			return ChangerDecimalOperatorResult;
		}
		/// <summary>
		/// Any TChampType value not listed below returns null.
		/// </summary>
		public static string NomChampType(mrConstante.TChampType aTypeChamp)
		{
			string NomChampTypeResult = default(string);
			switch(aTypeChamp)
			{
				case mrConstante.TChampType.ftmrTexte:
					NomChampTypeResult = mrResourceString.Units.mrResourceString.rs_Texte;
					break;
				case mrConstante.TChampType.ftmrBooleen:
					NomChampTypeResult = mrResourceString.Units.mrResourceString.rs_Booleen;
					break;
				case mrConstante.TChampType.ftmrNumerique:
					NomChampTypeResult = mrResourceString.Units.mrResourceString.rs_Numerique;
					break;
				case mrConstante.TChampType.ftmrDateTime:
					NomChampTypeResult = mrResourceString.Units.mrResourceString.rs_DateHeure;
					break;
				case mrConstante.TChampType.ftmrDate:
					NomChampTypeResult = mrResourceString.Units.mrResourceString.rs_Date;
					break;
				case mrConstante.TChampType.ftmrTime:
					NomChampTypeResult = mrResourceString.Units.mrResourceString.rs_Heure;
					break;
			}
			return NomChampTypeResult;
		}
		/// <summary>
		/// Rounds the magnitude and then restores the sign, so x and -x give results of equal size
		/// that differ only in sign; with the default ADigit of -2, rounding is to two decimal
		/// places.
		/// </summary>
		public static double MyRoundTo(double AValue, TRoundToRange ADigit = (TRoundToRange)(-2))
		{
			double MyRoundToResult = 0;
			if(AValue < 0)
			{
				MyRoundToResult = -Elrevia.Vcl.Units.Math.SimpleRoundTo(-AValue, ADigit);
			}
			else
			{
				MyRoundToResult = Elrevia.Vcl.Units.Math.SimpleRoundTo(AValue, ADigit);
			}
			return MyRoundToResult;
		}
		public static void InitializeFormuleUnit()
		{
		}
		private static class FormuleListHolder
		{
			private static TmrTypeFormule TmrTypeFormule;
			private static TmrFormuleList TmrFormuleList;
		}
	}
}
namespace mrChamp.Units
{
	public sealed class mrChamp
	{
		/// <summary>
		/// Forces the listed units to initialize in this order, then calls InitializeChampUnit.
		/// </summary>
		static mrChamp()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChampConso.Units.mrChampConso).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChampDico.Units.mrChampDico).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConnection.Units.mrConnection).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrFiltreUtilisateur.Units.mrFiltreUtilisateur).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrGenerateurSQL.Units.mrGenerateurSQL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrJointure.Units.mrJointure).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrModeleConso.Units.mrModeleConso).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrModeleFichier.Units.mrModeleFichier).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrOwnerFiltre.Units.mrOwnerFiltre).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrRequete.Units.mrRequete).TypeHandle);
			InitializeChampUnit();
		}
		public static void InitializeChampUnit()
		{
		}
		private static class FieldListHolder
		{
			private static TRafraichirValeurList TRafraichirValeurList;
			private static TCompterCachedEntre TCompterCachedEntre;
			private static TmrNoLigne TmrNoLigne;
			private static TmrChampList TmrChampList;
		}
	}
}
