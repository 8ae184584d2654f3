/*
 * Shared static helpers for the rest of the application. They map field types and create
 * persistent fields on client datasets, compare versions, convert date lists, parse paths and
 * strings, build registry key paths, manage start-up entries, move licence values between
 * executables, and show message and input dialogs. All message dialogs follow one rule: when
 * GLOBAL_JOURNAL is set or the product is pServer they show nothing, log through Journal and
 * return a fixed answer. Otherwise they take their event handlers from mrCommun_fDetailClickForm,
 * which must be assigned first. The private helpers at the end supply ordinal comparison and
 * 1-based substring rules used throughout.
 */
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Units.CheckLst;
using static Elrevia.Vcl.Units.ComCtrls;
using static Elrevia.Vcl.Units.Controls;
using static Elrevia.Vcl.Units.Db;
using static Elrevia.Vcl.Units.DBClient;
using static Elrevia.Vcl.Units.Dialogs;
using static Elrevia.Vcl.Units.ExtCtrls;
using static Elrevia.Vcl.Units.Graphics;
using static Elrevia.Vcl.Units.Grids;
using static Elrevia.Vcl.Units.Math;
using static Elrevia.Vcl.Units.Registry;
using static Elrevia.Vcl.Units.StdCtrls;
using static Elrevia.Vcl.Units.StrUtils;
using static Elrevia.Vcl.Units.SysUtils;
using static Elrevia.Vcl.Units.Variants;
using static Elrevia.Vcl.Units.Windows;
using static Elrevia.Vcl.Units.XmlDoc;
using static Elrevia.Vcl.Units.XmlIntf;
using static mrChampBI.Units.mrChampBI;
using static mrComponent.Units.mrComponent;
using static mrConstante.Units.mrConstante;
using static mrModele.Units.mrModele;
using static mrVerrouProduit.Units.mrVerrouProduit;
using static Elrevia.Vcl.Units.Classes;
using static Elrevia.Vcl.Units.SyncObjs;
using static Elrevia.Vcl.Units.ActiveX;
using static Elrevia.Vcl.Units.ComObj;
using static Elrevia.Vcl.Units.Consts;
using static Elrevia.Vcl.Units.DateUtils;
using static IdStack.Units.IdStack;
using static Elrevia.Vcl.Units.IniFiles;
using static Elrevia.Vcl.Units.Menus;
using static Elrevia.Vcl.Units.ShellAPI;
using static Elrevia.Vcl.Units.ShlObj;
using static ULangue.Units.ULangue;
using static mrEditeur.Units.mrEditeur;
using static mrProjet.Units.mrProjet;
using static mrResourceString.Units.mrResourceString;
using static mrTimer.Units.mrTimer;
using static mrUtilisateur.Units.mrUtilisateur;
using static mrVerrou.Units.mrVerrou;
using static raltaLia.Units.raltaLia;
using static Elrevia.Vcl.Units.Types;
using static Elrevia.Vcl.Units.ImgList;

namespace mrCommun.Units;
#pragma warning disable CS9113
public sealed partial class mrCommun
{
	/// <summary>
	/// Sets this unit's fields, then forces the class constructors of every unit it uses to run
	/// now, in this fixed order. Their static state then exists before any helper here is called.
	/// RunClassConstructor does nothing for a type whose constructor has already run.
	/// </summary>
	static mrCommun()
	{
		mrCommun_NomDisqueDur = "";
		MyFormatSettings.__Initialize__();
		mrCommun_CheminJournal = "";
		mrCommun_IsSDK = true;
		PrimaryCryptKey = "KEY_PLACEHOLDER";
		SecondaryCryptKey = "KEY_PLACEHOLDER";
		AppDataPathToken = "%APPDATA%";
		AppDataVariableName = "APPDATA";
		DefaultTimeout = 300;
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CheckLst).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBClient).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Grids).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrouProduit.Units.mrVerrouProduit).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActiveX).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComObj).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Consts).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdStack.Units.IdStack).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShellAPI).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShlObj).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ULangue.Units.ULangue).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrEditeur.Units.mrEditeur).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTimer.Units.mrTimer).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrou.Units.mrVerrou).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
		VerifierHookSchemaEtenduPE();
	}

	/// <summary>
	/// Windows version-info flags with the same values as the Windows constants of these names: two
	/// suite masks, the suite-name type bit and the AND condition used in a condition mask.
	/// </summary>
	public const byte VER_SUITE_TERMINAL = 0x10;

	public const ushort VER_SUITE_SINGLEUSERTS = 0x100;

	public const byte VER_SUITENAME = 0x40;

	public const byte VER_AND = 0x06;

	/// <summary>
	/// Current interface language as a number. GetLanguageSuffix maps 1 to "_fr", 2 to "_us" and
	/// anything else to "_es". EcrireLangueDansBaseRegistre stores it in the parameter key.
	/// </summary>
	public static int mrLangueEC;

	/// <summary>
	/// Supplies the handlers the mrMessageDlg family attaches: OK key-down, Details click, FAQ link
	/// click and timer end. It must be assigned before any dialog is built in interactive mode.
	/// </summary>
	public static TDetailClickForm mrCommun_fDetailClickForm;

	/// <summary>
	/// Set by the detail overload of mrMessageDlg just before its dialog opens, so the link handler
	/// can read the target of the dialog on screen. Each later call overwrites it.
	/// </summary>
	public static string mrlienFAQ;

	public static bool mrIsMajAuto;

	public static int mrCommun_CountCheatCode;

	public static string mrCommun_NomMachine;

	public static string mrCommun_NomSessionWindows;

	public static string mrCommun_NomDisqueDur;

	/// <summary>
	/// Format settings passed to FloatToStr and StrToFloat in the two date-list converters. The
	/// numeric text one writes is parsed by the other with the same decimal separator, whatever the
	/// user's locale.
	/// </summary>
	public static Elrevia.Vcl.TFormatSettings MyFormatSettings;

	/// <summary>
	/// Path of the log file that Journal appends to.
	/// </summary>
	public static string mrCommun_CheminJournal;

	public static bool mrCommun_IsSDK;

	/// <summary>
	/// Characters added to each character code by CrypterMotDePasse. It is indexed modulo 15, so it
	/// must hold at least 15 characters.
	/// </summary>
	internal static readonly string PrimaryCryptKey;

	/// <summary>
	/// Characters subtracted by DecrypterMotDePasse. It is also indexed modulo 15, so it must hold
	/// at least 15 characters.
	/// </summary>
	internal static readonly string SecondaryCryptKey;

	/// <summary>
	/// Token that InterpreterPourcent replaces by the value of the environment variable named in
	/// AppDataVariableName.
	/// </summary>
	internal static readonly string AppDataPathToken;

	internal static readonly string AppDataVariableName;

	internal static readonly int DefaultTimeout;

	/// <summary>
	/// Folds a dataset field type into one of six broad categories: text, numeric, boolean, date,
	/// time or date-time. Binary, blob, memo, GUID and nested-dataset types count as text, while
	/// ftTypedBinary counts as numeric. Any type not listed, such as ftGraphic, ftADT or ftFMTBcd,
	/// falls to the default, which is numeric.
	/// </summary>
	public static mrConstante.TChampType AffecterTypeChamp(Elrevia.Vcl.TFieldType aFieldType)
	{
		switch (aFieldType)
		{
			case Elrevia.Vcl.TFieldType.ftUnknown:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftString:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftSmallint:
				return mrConstante.TChampType.ftmrNumerique;

			case Elrevia.Vcl.TFieldType.ftInteger:
				return mrConstante.TChampType.ftmrNumerique;

			case Elrevia.Vcl.TFieldType.ftWord:
				return mrConstante.TChampType.ftmrNumerique;

			case Elrevia.Vcl.TFieldType.ftBoolean:
				return mrConstante.TChampType.ftmrBooleen;

			case Elrevia.Vcl.TFieldType.ftFloat:
				return mrConstante.TChampType.ftmrNumerique;

			case Elrevia.Vcl.TFieldType.ftCurrency:
				return mrConstante.TChampType.ftmrNumerique;

			case Elrevia.Vcl.TFieldType.ftBCD:
				return mrConstante.TChampType.ftmrNumerique;

			case Elrevia.Vcl.TFieldType.ftDate:
				return mrConstante.TChampType.ftmrDate;

			case Elrevia.Vcl.TFieldType.ftTime:
				return mrConstante.TChampType.ftmrTime;

			case Elrevia.Vcl.TFieldType.ftDateTime:
				return mrConstante.TChampType.ftmrDateTime;

			case Elrevia.Vcl.TFieldType.ftBytes:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftVarBytes:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftAutoInc:
				return mrConstante.TChampType.ftmrNumerique;

			case Elrevia.Vcl.TFieldType.ftBlob:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftMemo:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftFmtMemo:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftTypedBinary:
				return mrConstante.TChampType.ftmrNumerique;

			case Elrevia.Vcl.TFieldType.ftFixedChar:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftWideString:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftLargeint:
				return mrConstante.TChampType.ftmrNumerique;

			case Elrevia.Vcl.TFieldType.ftDataSet:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftOraBlob:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftOraClob:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftGuid:
				return mrConstante.TChampType.ftmrTexte;

			case Elrevia.Vcl.TFieldType.ftTimeStamp:
				return mrConstante.TChampType.ftmrDateTime;

			default:
				return mrConstante.TChampType.ftmrNumerique;
		}
	}

	/// <summary>
	/// Shaped as an application-wide exception handler taking a sender and an exception. An
	/// ExceptionDetail with a non-empty Detail shows its message with that detail behind a Details
	/// button, and one with an empty Detail shows a plain message. Any other exception shows the
	/// localized incident text and puts the exception message in the detail area.
	/// </summary>
	public static void AfficherException(System.Object Sender, System.Exception E)
	{
		if (E is ExceptionDetail)
		{
			if (CompareChaine(((E as ExceptionDetail)?.Detail ?? ""), "") != 0)
				mrMessageDlg(E.Message, Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0, ((E as ExceptionDetail)?.Detail ?? ""), "");
			else
				mrMessageDlg(E.Message, Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0);
		}
		else
			mrMessageDlg(mrResourceString.Units.mrResourceString.rs_IncidentSurvenu, Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0, E.Message, "");
	}

	/// <summary>
	/// Adds a persistent field and a matching field definition to a client dataset. The field class
	/// follows TypeDonnee, and types without a specific class fall back to a plain TField. Alias
	/// becomes the display label and TypeChamp the field kind. Taille becomes the size, except for
	/// floats, which always get 0.
	/// </summary>
	public static void ChampPersistant(Elrevia.Vcl.TClientDataSet cds, string Alias, string NomChamp, Elrevia.Vcl.TFieldType TypeDonnee, Elrevia.Vcl.TFieldKind TypeChamp, int Taille, bool aIsSource)
	{
		Elrevia.Vcl.TField champ;
		switch (TypeDonnee)
		{
			case Elrevia.Vcl.TFieldType.ftUnknown:
				champ = new Elrevia.Vcl.TField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftString:
				champ = new Elrevia.Vcl.TStringField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftSmallint:
				champ = new Elrevia.Vcl.TSmallintField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftInteger:
				champ = new Elrevia.Vcl.TIntegerField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftWord:
				champ = new Elrevia.Vcl.TWordField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftBoolean:
				champ = new Elrevia.Vcl.TBooleanField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftFloat:
				champ = new Elrevia.Vcl.TFloatField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftCurrency:
				champ = new Elrevia.Vcl.TCurrencyField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftBCD:
				champ = new Elrevia.Vcl.TBCDField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftDate:
				champ = new Elrevia.Vcl.TDateField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftTime:
				champ = new Elrevia.Vcl.TTimeField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftDateTime:
				champ = new Elrevia.Vcl.TDateTimeField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftBytes:
				champ = new Elrevia.Vcl.TBytesField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftVarBytes:
				champ = new Elrevia.Vcl.TVarBytesField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftAutoInc:
				champ = new Elrevia.Vcl.TAutoIncField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftBlob:
				champ = new Elrevia.Vcl.TBlobField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftMemo:
				// A memo column becomes a string field unless the caller marks the dataset as the
				// source with aIsSource.
				if (aIsSource)
					champ = new Elrevia.Vcl.TMemoField(cds);
				else
					champ = new Elrevia.Vcl.TStringField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftGraphic:
				champ = new Elrevia.Vcl.TGraphicField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftFmtMemo:
				champ = new Elrevia.Vcl.TMemoField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftParadoxOle:
				champ = new Elrevia.Vcl.TField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftDBaseOle:
				champ = new Elrevia.Vcl.TField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftTypedBinary:
				champ = new Elrevia.Vcl.TField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftCursor:
				champ = new Elrevia.Vcl.TField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftFixedChar:
				champ = new Elrevia.Vcl.TField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftWideString:
				champ = new Elrevia.Vcl.TWideStringField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftLargeint:
				champ = new Elrevia.Vcl.TLargeintField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftADT:
				champ = new Elrevia.Vcl.TADTField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftArray:
				champ = new Elrevia.Vcl.TArrayField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftReference:
				champ = new Elrevia.Vcl.TReferenceField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftDataSet:
				champ = new Elrevia.Vcl.TDataSetField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftOraBlob:
				champ = new Elrevia.Vcl.TBlobField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftOraClob:
				champ = new Elrevia.Vcl.TField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftGuid:
				champ = new Elrevia.Vcl.TGuidField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftTimeStamp:
				champ = new Elrevia.Vcl.TSQLTimeStampField(cds);
				break;

			case Elrevia.Vcl.TFieldType.ftFMTBcd:
				champ = new Elrevia.Vcl.TFMTBCDField(cds);
				break;

			default:
				champ = new Elrevia.Vcl.TField(cds);
				break;
		}
		champ.FieldName = NomChamp;
		champ.FieldKind = TypeChamp;
		champ.DisplayLabel = Alias;
		// Assigning DataSet appends the field to cds.Fields, which is why the last entry of Fields
		// is treated below as this field.
		champ.DataSet = cds;

		// Turns off currency formatting so currency values display as plain numbers.
		if (champ is Elrevia.Vcl.TCurrencyField)
			((Elrevia.Vcl.TCurrencyField)champ).currency = false;

		// Float fields take no size, so both the definition and the field get 0 whatever Taille
		// holds.
		if (TypeDonnee == Elrevia.Vcl.TFieldType.ftFloat)
		{
			cds.FieldDefs.Add(NomChamp, champ.DataType, 0, false);
			cds.Fields[cds.Fields.Count - 1].Size = 0;
		}
		else
		{
			cds.FieldDefs.Add(NomChamp, champ.DataType, Taille, false);
			cds.Fields[cds.Fields.Count - 1].Size = Taille;
		}
	}

	/// <summary>
	/// Returns the integer at zero-based Index of a dotted version string, or 0 when the string has
	/// fewer parts. For "5.1.1", index 1 gives 1 and index 3 gives 0.
	/// </summary>
	internal static int ReadVersionPart(string Version, int Index)
	{
		int AfirstDigit;
		var ln = new Elrevia.Vcl.TStringList();

		try
		{
			DonnerListeMot('.', Version, ref ln);

			if (ln.Count > Index)
				AfirstDigit = StrToInt(ln.get_Strings(Index));
			else
				AfirstDigit = 0;
		}
		finally
		{
			ln.Free();
		}
		return AfirstDigit;
	}

	public static int ComparerVersion(string aVersion, string bVersion)
	{
		var CompareResult = CompareValue(ReadVersionPart(aVersion, 0), ReadVersionPart(bVersion, 0));

		if (CompareResult == 0)
		{
			CompareResult = CompareValue(ReadVersionPart(aVersion, 1), ReadVersionPart(bVersion, 1));

			if (CompareResult == 0)
			{
				CompareResult = CompareValue(ReadVersionPart(aVersion, 2), ReadVersionPart(bVersion, 2));

				if (CompareResult == 0)
					CompareResult = CompareValue(ReadVersionPart(aVersion, 3), ReadVersionPart(bVersion, 3));
			}
		}
		return CompareResult;
	}

	/// <summary>
	/// Builds a new list in which each date text of sl becomes its TDateTime value written as a
	/// float. Marker entries (cAll, cEmpty, the empty string, cETLDate, cDate, cETLDateOK) are
	/// copied unchanged. The caller owns the returned list. If any entry fails to convert, the
	/// partial list is freed and null is returned.
	/// </summary>
	public static Elrevia.Vcl.TStringList ConvertirSLDateToNumerique(Elrevia.Vcl.TStringList sl)
	{
		int i;

		Elrevia.Vcl.TStringList ConvertirSLDateToNumerique = new Elrevia.Vcl.TStringList();
		// The list is sorted as text and ignores duplicates, so repeated dates collapse into one
		// entry and numbers order by characters: "45000.5" comes before "9".
		ConvertirSLDateToNumerique.Sorted = true;
		ConvertirSLDateToNumerique.Duplicates = Elrevia.Vcl.TDuplicates.dupIgnore;
		ConvertirSLDateToNumerique.CaseSensitive = true;

		try
		{
			for (i = 0; i < sl.Count; i++)
			{
				if (CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cAll) == 0 || CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cEmpty) == 0 || CompareChaine(sl.get_Strings(i), "") == 0 || CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cETLDate) == 0 || CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cDate) == 0 || CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cETLDateOK) == 0)
				{
					ConvertirSLDateToNumerique.Add(sl.get_Strings(i));
				}
				else
				{
					// The date text is parsed with the global settings, but the number is written
					// with MyFormatSettings.
					ConvertirSLDateToNumerique.Add(FloatToStr((double)StrToDateTime(sl.get_Strings(i)), MyFormatSettings));
				}
			}
		}
		catch (System.Exception)
		{
			ConvertirSLDateToNumerique.Free();
			ConvertirSLDateToNumerique = null;
		}
		return ConvertirSLDateToNumerique;
	}

	/// <summary>
	/// Counterpart of the previous converter. Markers are kept, and other entries are parsed as
	/// floats with MyFormatSettings and written as date-time text for ftmrDateTime or as date text
	/// for ftmrDate. For any other aTypeChamp the non-marker entries are dropped, leaving only
	/// markers. The result is sorted, caller-owned, and null after a parse failure.
	/// </summary>
	public static Elrevia.Vcl.TStringList ConvertirSLNumeriqueToDate(Elrevia.Vcl.TStringList sl, mrConstante.TChampType aTypeChamp)
	{
		int i;

		Elrevia.Vcl.TStringList ConvertirSLNumeriqueToDate = new Elrevia.Vcl.TStringList();
		ConvertirSLNumeriqueToDate.Sorted = true;
		ConvertirSLNumeriqueToDate.Duplicates = Elrevia.Vcl.TDuplicates.dupIgnore;
		ConvertirSLNumeriqueToDate.CaseSensitive = true;

		try
		{
			for (i = 0; i < sl.Count; i++)
			{
				if (CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cAll) == 0 || CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cEmpty) == 0 || CompareChaine(sl.get_Strings(i), "") == 0 || CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cETLDate) == 0 || CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cDate) == 0 || CompareChaine(sl.get_Strings(i), mrConstante.Units.mrConstante.cETLDateOK) == 0)
				{
					ConvertirSLNumeriqueToDate.Add(sl.get_Strings(i));
				}
				else
				{
					switch (aTypeChamp)
					{
						case mrConstante.TChampType.ftmrDateTime:
							// Parsing uses MyFormatSettings to match the writer above, while the
							// text produced follows the global date settings.
							ConvertirSLNumeriqueToDate.Add(DateTimeToStr((Elrevia.Delphi.TDateTime)StrToFloat(sl.get_Strings(i), MyFormatSettings)));
							break;

						case mrConstante.TChampType.ftmrDate:
							ConvertirSLNumeriqueToDate.Add(DateToStr((Elrevia.Delphi.TDateTime)StrToFloat(sl.get_Strings(i), MyFormatSettings)));
							break;

						default:
							break;
					}
				}
			}
		}
		catch (System.Exception)
		{
			ConvertirSLNumeriqueToDate.Free();
			ConvertirSLNumeriqueToDate = null;
		}
		return ConvertirSLNumeriqueToDate;
	}

	public static bool CopierRepertoire(string aOld, string aNew)
	{
		bool CopierRepertoire = default;
		return CopierRepertoire;
	}

	/// <summary>
	/// Returns a colour as "#rrggbb", two lowercase hex digits per channel. ColorToRGB first turns
	/// a system colour into its current RGB value. Red 255, green 128 and blue 0 give "#ff8000".
	/// </summary>
	public static string CouleurToHTML(Elrevia.Vcl.TColor aColor)
	{
		string CouleurToHTML;
		int ColorRGB;
		System.Object[] Args;

		ColorRGB = ColorToRGB(aColor);
		Args = new System.Object[3];
		Args[0] = GetRValue((uint)ColorRGB);
		Args[1] = GetGValue((uint)ColorRGB);
		Args[2] = GetBValue((uint)ColorRGB);
		CouleurToHTML = Format("#%.2x%.2x%.2x", Args);
		return CouleurToHTML;
	}

	/// <summary>
	/// Counts the items for which the check list box indexer returns true, scanning indexes 0 to
	/// Count-1. An empty list gives 0.
	/// </summary>
	public static int CountChecked(Elrevia.Vcl.TCheckListBox aCheckListBox)
	{
		int i, cnt;
		int CountChecked = 0;

		for (i = 0, cnt = aCheckListBox.Count - 1; i <= cnt; ++i)
			if (aCheckListBox[i])
				CountChecked++;

		return CountChecked;
	}

	public static int CountProcessus(string aNomProcessus)
	{
		int CountProcessus = default;
		return CountProcessus;
	}

	/// <summary>
	/// Encodes a text as decimal digits. One random byte gives RandInt between 100 and 199. Each
	/// character code, plus the key character at (I-1) mod 15, plus RandInt, is appended as a
	/// decimal number. RandInt + 200 (300 to 399) goes in front as a three-digit header, so a byte
	/// of 57 gives RandInt 157 and a header "357".
	/// </summary>
	public static string CrypterMotDePasse(string aChaine)
	{
		int I;
		int RandInt;

		string Chaine = "";

		var Octets = new byte[1];
		using (var Generateur = new System.Security.Cryptography.RNGCryptoServiceProvider())
			Generateur.GetBytes(Octets);
		RandInt = 100 + Octets[0] % 100;

		for (I = 1; I <= (aChaine?.Length ?? 0); ++I)
			Chaine = Chaine + IntToStr(aChaine[I - 1] + PrimaryCryptKey[(I - 1) % 15] + RandInt);

		Chaine = IntToStr(RandInt + 200) + Chaine;
		return Chaine;
	}

	/// <summary>
	/// Writes the visible fields of a dataset to a text file, overwritten and written with
	/// Encoding.Default. The first line holds display labels, then each record gets one line, with
	/// values joined by separateur. Text-type fields are wrapped by AnsiQuotedStr when delimiteur
	/// is not '\0'; other types are written as their display text.
	/// </summary>
	public static void DatasetToTextFile(Elrevia.Vcl.TDataSet ds, string nomFichier, string separateur = ";", char delimiteur = '\0')
	{
		System.IO.StreamWriter fichier;
		int i;
		bool fermerdataset;
		string temp;

		try
		{
			// Failure to create the file is rethrown with the localized creation-error text before
			// the dataset is touched, so nothing needs restoring.
			fichier = new System.IO.StreamWriter(nomFichier, false, System.Text.Encoding.Default);
		}
		catch (System.Exception e)
		{
			throw new System.Exception(Format(mrResourceString.Units.mrResourceString.rs_ErrCreationFichier, new System.Object[] { nomFichier }) + "\r\n" + e.Message);
		}

		// DisableControls stops bound controls from repainting on every Next, and the finally
		// block re-enables them. A closed dataset is opened, then closed again afterwards. An open
		// one is bookmarked, rewound and returned to the bookmark, so the caller keeps its
		// position.
		ds.DisableControls();
		fermerdataset = !ds.Active;

		System.IntPtr bookmark = System.IntPtr.Zero;

		try
		{
			if (fermerdataset)
				ds.Open();
			else
			{
				bookmark = ds.GetBookmark();
				ds.First();
			}

			for (i = 0; i < ds.FieldCount; ++i)
				if (ds.Fields[i].Visible)
					if (i > 0)
						fichier.Write(separateur + ds.Fields[i].DisplayLabel);
					else
						fichier.Write(ds.Fields[i].DisplayLabel);
			fichier.WriteLine();

			while (!ds.Eof)
			{
				for (i = 0; i < ds.FieldCount; ++i)
					if (ds.Fields[i].Visible)
					{
						switch (ds.Fields[i].DataType)
						{
							case Elrevia.Vcl.TFieldType.ftString:
							case Elrevia.Vcl.TFieldType.ftMemo:
							case Elrevia.Vcl.TFieldType.ftFmtMemo:
							case Elrevia.Vcl.TFieldType.ftFixedChar:
							case Elrevia.Vcl.TFieldType.ftWideString:
								// AnsiQuotedStr surrounds the value with the delimiter and doubles
								// any delimiter inside it: with '"', the text a"b is written as
								// "a""b".
								if (delimiteur != '\0')
									temp = AnsiQuotedStr(ds.Fields[i].Text, delimiteur);
								else
									temp = ds.Fields[i].Text;
								break;

							default:
								temp = ds.Fields[i].Text;
								break;
						}

						if (i > 0)
							fichier.Write(separateur + temp);
						else
							fichier.Write(temp);
					}
				fichier.WriteLine();
				ds.Next();
			}
		}
		finally
		{
			if (fermerdataset)
				ds.Close();
			else
			{
				ds.GotoBookmark(bookmark);
				ds.FreeBookmark(ref bookmark);
			}
			ds.EnableControls();
			fichier.Close();
		}
	}

	/// <summary>
	/// Walks left from the 1-based Position over word characters (see IsValidChar) and returns the
	/// position just before the word's first character. When the character at Position is not a
	/// word character, the result is Position - 1. In "ab cd" with Position 4, the walk passes 'c',
	/// stops at the space and returns 3.
	/// </summary>
	public static int DebutDeMot(string Texte, int Position)
	{
		int Res = Position;
		if (Res > 0)
		{
			do
			{
				if (!IsValidChar(Texte[Res - 1]))
					break;

				Res = Res - 1;
			}
			while (!(Res <= 0));
		}

		if (Res == Position)
			Res = Position - 1;

		int DebutDeMot = Res;
		return DebutDeMot;
	}

	/// <summary>
	/// Reads the first three characters as a number and subtracts 200 to get RandInt; if they are
	/// not a number, the input is returned unchanged. Each following group of exactly three digits,
	/// minus the key character at (I-1) mod 15 and RandInt, gives one character. Leftover digits
	/// that do not fill a group are ignored. Twelve digits give 12 / 3 - 1 = 3 characters.
	/// </summary>
	public static string DecrypterMotDePasse(string aChaine)
	{
		int I;
		int RandInt;

		string DecrypterMotDePasse = "";

		if ((aChaine?.Length ?? 0) != 0)
		{
			try
			{
				RandInt = StrToInt(CopierChaine(aChaine, 1, 3)) - 200;
			}
			catch (System.Exception)
			{
				return aChaine;
			}

			for (I = 1; I <= aChaine.Length / 3 - 1; ++I)
				DecrypterMotDePasse = DecrypterMotDePasse + (char)(StrToInt(CopierChaine(aChaine, I * 3 + 1, 3)) - SecondaryCryptKey[(I - 1) % 15] - RandInt);
		}

		return DecrypterMotDePasse;
	}

	/// <summary>
	/// Returns a new TStringStream, owned by the caller, holding the whole content of aStream after
	/// ClassDecrypter. aStream is rewound first, and the result is rewound to 0 so it can be read
	/// at once.
	/// </summary>
	public static Elrevia.Vcl.TStream DecrypterStream(Elrevia.Vcl.TStream aStream)
	{
		var Copy = new Elrevia.Vcl.TStringStream("");
		aStream.Position = 0L;

		if (!(aStream is Elrevia.Vcl.TStringStream))
		{
			// Any other stream type is copied in first so its bytes can be read as DataString. The
			// decrypted text is then written over that copy from position 0.
			Copy.CopyFrom(aStream, aStream.Size);
			Copy.Position = 0L;
			Copy.WriteString(mrUtilisateur.TmrUtilisateur.ClassDecrypter(mrUtilisateur.TmrUtilisateur.TmrUtilisateurClass.Instance2, Copy.DataString));
		}
		else
			Copy.WriteString(mrUtilisateur.TmrUtilisateur.ClassDecrypter(mrUtilisateur.TmrUtilisateur.TmrUtilisateurClass.Instance2, ((Elrevia.Vcl.TStringStream)aStream).DataString));
		Copy.Position = 0L;

		Elrevia.Vcl.TStream DecrypterStream = Copy;
		return DecrypterStream;
	}

	/// <summary>
	/// Strips the folder and only the last extension: "C:\rep\archive.tar.gz" gives "archive.tar".
	/// A name without a dot comes back unchanged.
	/// </summary>
	public static string DonnerFichierSansExtension(string aNom)
	{
		string DonnerFichierSansExtension;
		string Ext;
		int LenNom;

		aNom = mrExtractFileName(aNom);
		Ext = mrExtractFileExt(aNom);
		LenNom = Ext.Length;
		DonnerFichierSansExtension = LeftStr(aNom, aNom.Length - LenNom);
		return DonnerFichierSansExtension;
	}

	/// <summary>
	/// Splits chaine on every Separateur into liste after clearing it. Empty pieces are kept and a
	/// final piece is always added, so "a..b" gives "a", "", "b" and "a." gives "a", "". liste must
	/// already exist and stays owned by the caller.
	/// </summary>
	public static void DonnerListeMot(char Separateur, string chaine, ref Elrevia.Vcl.TStringList liste)
	{
		int I;
		char val;
		string temp = "";

		liste.Clear();

		for (I = 1; I <= (chaine?.Length ?? 0); ++I)
		{
			val = chaine[I - 1];
			if (val == Separateur)
			{
				liste.Add(temp);
				temp = "";
			}
			else
				temp = temp + val;
		}
		liste.Add(temp);
	}

	/// <summary>
	/// Counts lines as ReadLine sees them. A final line break adds no extra line, so "a\nb\n"
	/// counts 2 and an empty file counts 0. The file is read with Encoding.Default.
	/// </summary>
	public static int DonnerNbLigneAscii(string Fichier)
	{
		int Res = 0;

		using (var text = new System.IO.StreamReader(Fichier, System.Text.Encoding.Default))
		{
			while (text.ReadLine() != null)
				Res++;
		}
		return Res;
	}

	/// <summary>
	/// Stores mrLangueEC as an integer under cCleLangue in the key returned by
	/// ClassOuvrirRegistreParametre. When that call returns null, nothing is written. The key is
	/// closed and freed even if the write fails.
	/// </summary>
	public static void EcrireLangueDansBaseRegistre()
	{
		var Reg = mrProjet.TmrProjet.ClassOuvrirRegistreParametre(mrProjet.TmrProjet.ProjetFactoryBase.SharedPrototype, true, 0u);

		if (Reg != null)
			try
			{
				Reg.WriteInteger(mrConstante.Units.mrConstante.cCleLangue, mrLangueEC);
			}
			finally
			{
				Reg.CloseKey();
				Reg.Free();
			}
	}

	public static bool EffaceDossierEtFichier(string s)
	{
		bool EffaceDossierEtFichier = default(bool);
		return EffaceDossierEtFichier;
	}

	/// <summary>
	/// Returns the last segment of a '/'-separated tree path of two or three parts, so
	/// "Groupe/Modele" and "Racine/Groupe/Modele" both give "Modele". A name with no slash, or with
	/// four or more segments, comes back unchanged.
	/// </summary>
	public static string ExtraireNomModele(string aNomArbre)
	{
		string ExtraireNomModele;
		var lst = new Elrevia.Vcl.TStringList();

		try
		{
			DonnerListeMot('/', aNomArbre, ref lst);

			if (lst.Count == 2)
				ExtraireNomModele = lst.get_Strings(1);
			else if (lst.Count == 3)
				ExtraireNomModele = lst.get_Strings(2);
			else
				ExtraireNomModele = aNomArbre;
		}
		finally
		{
			lst.Free();
		}
		return ExtraireNomModele;
	}

	/// <summary>
	/// Walks right from the 1-based Position over word characters and returns the position of the
	/// word's last character, or Position itself when the character there is not a word character.
	/// In "ab cd" with Position 4 it passes 'c' and 'd', runs past the end to 6 and returns 5.
	/// </summary>
	public static int FinDeMot(string Texte, int Position)
	{
		int Res = Position;

		while (Res <= (Texte?.Length ?? 0))
		{
			if (!IsValidChar(Texte[Res - 1]))
				break;

			Res = Res + 1;
		}

		if (Res != Position)
			Res = Res - 1;

		int FinDeMot = Res;
		return FinDeMot;
	}

	/// <summary>
	/// Maps mrLangueEC to a file suffix: 1 gives "_fr", 2 gives "_us", and every other value, 0
	/// included, gives "_es".
	/// </summary>
	internal static string GetLanguageSuffix()
	{
		string LangageChar_;

		if (mrLangueEC == 1)
			LangageChar_ = "_fr";
		else if (mrLangueEC == 2)
			LangageChar_ = "_us";
		else
			LangageChar_ = "_es";
		return LangageChar_;
	}

	/// <summary>
	/// Builds the help file name beside the executable from the global product and the language
	/// suffix. pBuilder with mrLangueEC 1 ends in "Builder_fr.chm". pConsole and pWebServer share
	/// the Messenger file, and any other product gets null.
	/// </summary>
	public static string GetCheminAide()
	{
		string GetCheminAide = default(string);

		if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pData)
			GetCheminAide = mrExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName) + "Data" + GetLanguageSuffix() + ".chm";
		else if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pBuilder)
			GetCheminAide = mrExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName) + "Builder" + GetLanguageSuffix() + ".chm";
		else if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pConsole || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pWebServer)
			GetCheminAide = mrExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName) + "Messenger" + GetLanguageSuffix() + ".chm";

		return GetCheminAide;
	}

	public static string GetCheminApplicationData()
	{
		string GetCheminApplicationData = default(string);
		return GetCheminApplicationData;
	}

	public static string GetCheminExe()
	{
		string GetCheminExe = mrExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName);
		return GetCheminExe;
	}

	public static string GetCheminWindows()
	{
		string GetCheminWindows = default(string);
		return GetCheminWindows;
	}

	/// <summary>
	/// Parameter file beside the executable that MigrerParamIni_5_1_1 reads and then renames or
	/// deletes.
	/// </summary>
	public static string GetFichierIniParametreOld()
	{
		string GetFichierIniParametreOld = GetCheminExe() + "mrParam.ini";
		return GetFichierIniParametreOld;
	}

	/// <summary>
	/// True when the global QuelProduit is one of pDisque, pWeb, pConsole, pBuilder, pWebServer or
	/// pPage.
	/// </summary>
	public static bool GetIsBuilderAndCo()
	{
		bool GetIsBuilderAndCo;

		GetIsBuilderAndCo = (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pDisque || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pWeb || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pConsole || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pBuilder || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pWebServer || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage);
		return GetIsBuilderAndCo;
	}

	public static bool GetIsCenter()
	{
		bool GetIsCenter = true;
		return GetIsCenter;
	}

	/// <summary>
	/// Tests the product passed in, not the global QuelProduit: true only for pDisque, pWeb and
	/// pPage.
	/// </summary>
	public static bool GetIsChargerAvecUtilisateur(mrConstante.TProduitType aProduit)
	{
		bool GetIsChargerAvecUtilisateur;
		GetIsChargerAvecUtilisateur = (aProduit == mrConstante.TProduitType.pDisque || aProduit == mrConstante.TProduitType.pWeb || aProduit == mrConstante.TProduitType.pPage);
		return GetIsChargerAvecUtilisateur;
	}

	public static bool GetIsDataAndCo()
	{
		bool GetIsDataAndCo;
		GetIsDataAndCo = (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pData || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pDataRun || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pDataRunWin);
		return GetIsDataAndCo;
	}

	/// <summary>
	/// Tells whether the Run key holds a value named after the executable without folder or
	/// extension. aIsUtilisateurUnique selects the current-user hive, otherwise the local-machine
	/// hive. A Run key that cannot be opened counts as not registered. This reads the entry that
	/// SetIsLancerDemarrageWindows writes.
	/// </summary>
	public static bool GetIsLancerDemarrageWindows(bool aIsUtilisateurUnique)
	{
		var Reg = new Elrevia.Vcl.TRegistry();
		bool GetIsLancerDemarrageWindows;

		try
		{
			if (aIsUtilisateurUnique)
				Reg.RootKey = Elrevia.Vcl.Units.Windows.HKEY_CURRENT_USER;
			else
				Reg.RootKey = Elrevia.Vcl.Units.Windows.HKEY_LOCAL_MACHINE;

			if (Reg.OpenKey("\\Software\\Microsoft\\Windows\\CurrentVersion\\Run", false))
			{
				GetIsLancerDemarrageWindows = Reg.ValueExists(DonnerFichierSansExtension(Elrevia.Vcl.Units.Forms.Application.ExeName));
				Reg.CloseKey();
			}
			else
				GetIsLancerDemarrageWindows = false;
		}
		finally
		{
			Reg.Free();
		}
		return GetIsLancerDemarrageWindows;
	}

	/// <summary>
	/// Counts the user as logged in when the connection key holds a cCleMotPasse value; the content
	/// of that value is not checked. A null key from ClassOuvrirRegistreConnexion gives false.
	/// </summary>
	public static bool GetIsLogged()
	{
		bool GetIsLogged = false;
		var Reg = mrProjet.TmrProjet.ClassOuvrirRegistreConnexion(mrProjet.TmrProjet.ProjetFactoryBase.SharedPrototype, true, 0u);

		if (Reg != null)
			try
			{
				GetIsLogged = Reg.ValueExists(mrConstante.Units.mrConstante.cCleMotPasse);
			}
			finally
			{
				Reg.CloseKey();
				Reg.Free();
			}
		return GetIsLogged;
	}

	/// <summary>
	/// True when HKEY_USERS contains the S-1-5-20 hive, the well-known SID of the NetworkService
	/// account. GetKeyRegOn uses this to choose its prefix for pConsole.
	/// </summary>
	public static bool GetIsNetworkService()
	{
		var Reg = new Elrevia.Vcl.TRegistry();

		try
		{
			Reg.RootKey = Elrevia.Vcl.Units.Windows.HKEY_USERS;
			return Reg.KeyExists("S-1-5-20\\");
		}
		finally
		{
			Reg.Free();
		}
	}

	/// <summary>
	/// Decides whether a scheduled update falls on aAujourdhui, given the reference date aDateMAJ.
	/// Manual and daily updates always run, none never runs, a one-off runs only on the same
	/// calendar day, and weekly on the same weekday. Monthly and longer periods need the same day
	/// of the month, so a reference on the 31st never matches a 30-day month.
	/// </summary>
	public static bool GetIsPrevuAujourdhui(mrConstante.TFrequenceMAJType aFrequenceMAJ, Elrevia.Delphi.TDateTime aDateMAJ, Elrevia.Delphi.TDateTime aAujourdhui)
	{
		bool GetIsPrevuAujourdhui;

		switch (aFrequenceMAJ)
		{
			case mrConstante.TFrequenceMAJType.fAucune:
				GetIsPrevuAujourdhui = false;
				break;

			case mrConstante.TFrequenceMAJType.fManuelle:
				GetIsPrevuAujourdhui = true;
				break;

			case mrConstante.TFrequenceMAJType.fUnique:
				GetIsPrevuAujourdhui = DateOf(aDateMAJ) == DateOf(aAujourdhui);
				break;

			case mrConstante.TFrequenceMAJType.fQuotidienne:
				GetIsPrevuAujourdhui = true;
				break;

			case mrConstante.TFrequenceMAJType.fHebdomadaire:
				GetIsPrevuAujourdhui = Elrevia.Vcl.Units.SysUtils.DayOfWeek(aDateMAJ) == Elrevia.Vcl.Units.SysUtils.DayOfWeek(aAujourdhui);
				break;

			case mrConstante.TFrequenceMAJType.fMensuelle:
				GetIsPrevuAujourdhui = DayOfTheMonth(aDateMAJ) == DayOfTheMonth(aAujourdhui);
				break;

			case mrConstante.TFrequenceMAJType.fBimestrielle:
				// The month difference ignores the year and may be negative, but a remainder of
				// zero stays zero. Because 12 is a multiple of 2, 3, 4 and 6, the cycle holds
				// across year ends. Reference November (11) with today January (1) gives 10: it
				// fits every two months but not every three, since 10 % 3 = 1.
				GetIsPrevuAujourdhui = DayOfTheMonth(aDateMAJ) == DayOfTheMonth(aAujourdhui) && (MonthOf(aDateMAJ) - MonthOf(aAujourdhui)) % 2 == 0;
				break;

			case mrConstante.TFrequenceMAJType.fTrimestrielle:
				GetIsPrevuAujourdhui = DayOfTheMonth(aDateMAJ) == DayOfTheMonth(aAujourdhui) && (MonthOf(aDateMAJ) - MonthOf(aAujourdhui)) % 3 == 0;
				break;

			case mrConstante.TFrequenceMAJType.fQuadrimestrielle:
				GetIsPrevuAujourdhui = DayOfTheMonth(aDateMAJ) == DayOfTheMonth(aAujourdhui) && (MonthOf(aDateMAJ) - MonthOf(aAujourdhui)) % 4 == 0;
				break;

			case mrConstante.TFrequenceMAJType.fSemestrielle:
				GetIsPrevuAujourdhui = DayOfTheMonth(aDateMAJ) == DayOfTheMonth(aAujourdhui) && (MonthOf(aDateMAJ) - MonthOf(aAujourdhui)) % 6 == 0;
				break;

			case mrConstante.TFrequenceMAJType.fAnnuelle:
				GetIsPrevuAujourdhui = DayOfTheMonth(aDateMAJ) == DayOfTheMonth(aAujourdhui) && MonthOf(aDateMAJ) == MonthOf(aAujourdhui);
				break;

			default:
				GetIsPrevuAujourdhui = false;
				break;
		}
		return GetIsPrevuAujourdhui;
	}

	/// <summary>
	/// Returns the localized day name for 1 = Monday through 7 = Sunday, the numbering of
	/// DayOfTheWeek rather than SysUtils.DayOfWeek, where 1 is Sunday. Any other number gives null.
	/// </summary>
	public static string GetJourSemaine(int aJour)
	{
		string GetJourSemaine = default(string);

		switch (aJour)
		{
			case 1:
				GetJourSemaine = mrResourceString.Units.mrResourceString.rs_Lundi;
				break;

			case 2:
				GetJourSemaine = mrResourceString.Units.mrResourceString.rs_Mardi;
				break;

			case 3:
				GetJourSemaine = mrResourceString.Units.mrResourceString.rs_Mercredi;
				break;

			case 4:
				GetJourSemaine = mrResourceString.Units.mrResourceString.rs_Jeudi;
				break;

			case 5:
				GetJourSemaine = mrResourceString.Units.mrResourceString.rs_Vendredi;
				break;

			case 6:
				GetJourSemaine = mrResourceString.Units.mrResourceString.rs_Samedi;
				break;

			case 7:
				GetJourSemaine = mrResourceString.Units.mrResourceString.rs_Dimanche;
				break;

			default:
				break;
		}
		return GetJourSemaine;
	}

	public static string GetKeyConnexion()
	{
		// Each key getter here appends a fixed subkey name to the root returned by GetKeyMyReport,
		// so changing that root moves all of them. MigrerParamIni_5_1_1 copies settings into seven
		// of these keys.
		string GetKeyConnexion = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\Connexion";
		return GetKeyConnexion;
	}

	public static string GetKeyMiseaJour()
	{
		string GetKeyMiseaJour = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\MiseaJour";
		return GetKeyMiseaJour;
	}

	public static string GetKeyDuplicat()
	{
		string GetKeyDuplicat = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\Duplicat";
		return GetKeyDuplicat;
	}

	public static string GetKeyInstallation()
	{
		string GetKeyInstallation = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\Installation";
		return GetKeyInstallation;
	}

	public static string GetKeyMasqueAffichage()
	{
		string GetKeyMasqueAffichage = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\MasqueAffichage";
		return GetKeyMasqueAffichage;
	}

	public static string GetKeyOffice()
	{
		// Unlike its neighbours, this is a fixed path and does not sit under GetKeyMyReport.
		string GetKeyOffice = "Software\\Microsoft\\Office";
		return GetKeyOffice;
	}

	public static string GetKeyParametre()
	{
		string GetKeyParametre = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\Parametre";
		return GetKeyParametre;
	}

	public static string GetKeyPreferenceBuilder()
	{
		string GetKeyPreferenceBuilder = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\PreferenceBuilder";
		return GetKeyPreferenceBuilder;
	}

	public static string GetKeyPreferenceData()
	{
		string GetKeyPreferenceData = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\PreferenceData";
		return GetKeyPreferenceData;
	}

	public static string GetKeyPreferenceMessenger()
	{
		string GetKeyPreferenceMessenger = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\PreferenceMessenger";
		return GetKeyPreferenceMessenger;
	}

	/// <summary>
	/// For pConsole, the fixed path gets a profile prefix under HKEY_USERS: the NetworkService SID
	/// when that hive exists, otherwise .DEFAULT. Other products get the path as is, relative to
	/// whatever root the caller opens.
	/// </summary>
	public static string GetKeyRegOn()
	{
		string GetKeyRegOn = "Software\\Microsoft\\RegOn";

		if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pConsole)
		{
			if (GetIsNetworkService())
				GetKeyRegOn = "S-1-5-20\\" + GetKeyRegOn;
			else
				GetKeyRegOn = ".DEFAULT\\" + GetKeyRegOn;
		}
		return GetKeyRegOn;
	}

	public static string GetKeyReportFormat()
	{
		string GetKeyReportFormat = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\ReportFormatDefaut";
		return GetKeyReportFormat;
	}

	public static string GetKeyReportProp()
	{
		string GetKeyReportProp = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\ReportPropDefaut";
		return GetKeyReportProp;
	}

	/// <summary>
	/// Reads the text of the child named aCle, then removes that node from the list, so a second
	/// call with the same key no longer finds it. The node is used without a check, so it must
	/// exist.
	/// </summary>
	public static string GetNodeTextEtSuppression(Elrevia.Vcl.IXMLNodeList aNodeList, string aCle)
	{
		Elrevia.Vcl.IXMLNode Noeud = aNodeList[aCle];
		string GetNodeTextEtSuppression = Noeud.Text;
		aNodeList.Delete(aNodeList.IndexOf(Noeud));
		return GetNodeTextEtSuppression;
	}

	public static string GetNomGroupeTravail()
	{
		string GetNomGroupeTravail = default(string);
		return GetNomGroupeTravail;
	}

	public static string GetNomMachine()
	{
		string GetNomMachine = default(string);
		return GetNomMachine;
	}

	public static string GetNomServeurDNS()
	{
		string GetNomServeurDNS = default(string);
		return GetNomServeurDNS;
	}

	public static string GetNomSessionWindows()
	{
		string GetNomSessionWindows = default(string);
		return GetNomSessionWindows;
	}

	/// <summary>
	/// Turns the volume serial number of the root path aLecteur into decimal text. The text is cut
	/// to cTailleCodeTemporaire - 1 characters and padded on the right with 'a' to exactly that
	/// length. With a length of 8, serial 12345 would give "12345aaa".
	/// </summary>
	public static string GetNoSerie(string aLecteur)
	{
		string GetNoSerie;
		uint NoSerie, LongueurMax, Options;

		GetVolumeInformation(aLecteur, null, 0u, out NoSerie, out LongueurMax, out Options, null, 0u);
		GetNoSerie = LeftStr(IntToStr(NoSerie), mrConstante.Units.mrConstante.cTailleCodeTemporaire - 1);

		while ((GetNoSerie?.Length ?? 0) < mrConstante.Units.mrConstante.cTailleCodeTemporaire - 1)
			GetNoSerie = GetNoSerie + "a";

		return GetNoSerie;
	}

	/// <summary>
	/// Searches aTexte for the first two entries of cMotsSQLInterditArray, ignoring case and all
	/// spaces on both sides, so a two-word entry still matches when written with extra or no
	/// spaces. An occurrence with a double quote immediately before and after it is skipped as
	/// quoted text. On the first other occurrence it shows the localized forbidden-sequence message
	/// naming the entry and returns true.
	/// </summary>
	public static bool HasMotSQLInterdit(string aTexte)
	{
		int a, b, c;
		string Texte;
		string Mot;
		bool HasMotSQLInterdit = false;

		Texte = StringReplace(LowerCase(aTexte), " ", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);

		for (c = 1; c <= 2 && !HasMotSQLInterdit; c++)
		{
			Mot = StringReplace(LowerCase(mrConstante.Units.mrConstante.cMotsSQLInterditArray[c - 1]), " ", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);

			for (a = 1; PosEx(Mot, Texte, a) != 0; a++)
			{
				b = PosEx(Mot, Texte, a);

				if (b != 0)
				{
					if (CompareChaine(CopierChaine(Texte, b - 1, 1), "\"") == 0 && CompareChaine(CopierChaine(Texte, b + (Mot?.Length ?? 0), 1), "\"") == 0)
						continue;

					mrMessageDlg(Format(mrResourceString.Units.mrResourceString.rs_SequenceInterdite, new System.Object[] { mrConstante.Units.mrConstante.cMotsSQLInterditArray[c - 1] }), Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0);
					HasMotSQLInterdit = true;
					break;
				}
			}
		}
		return HasMotSQLInterdit;
	}

	/// <summary>
	/// Ordinal, case-sensitive search returning the first zero-based index whose text equals
	/// aValeur, or -1. Through CompareChaine, null and empty strings compare as equal.
	/// </summary>
	public static int IndexOfCaseSensitive(Elrevia.Vcl.TStrings aStrings, string aValeur)
	{
		int i;

		for (i = 0; i < aStrings.Count; i++)
			if (CompareChaine(aStrings.get_Strings(i), aValeur) == 0)
				return i;

		return -1;
	}

	/// <summary>
	/// Appends a backslash unless the path already ends with one.
	/// </summary>
	public static void InsureSlashFinal(ref string aChemin)
	{
		if (CompareChaine(RightStr(aChemin, 1), "\\") != 0)
			aChemin = aChemin + "\\";
	}

	/// <summary>
	/// Replaces the first occurrence of the %APPDATA% token, matched case-sensitively, with the
	/// current value of that environment variable. No replace-all flag is passed, so later
	/// occurrences are left as they are. "%APPDATA%\log.txt" becomes that folder followed by
	/// "\log.txt".
	/// </summary>
	public static string InterpreterPourcent(string aTexte)
	{
		string InterpreterPourcent = aTexte;

		if (Pos(AppDataPathToken, InterpreterPourcent) != 0)
			InterpreterPourcent = StringReplace(InterpreterPourcent, AppDataPathToken, Elrevia.Vcl.Units.SysUtils.GetEnvironmentVariable(AppDataVariableName), default(Elrevia.Vcl.TReplaceFlags));

		return InterpreterPourcent;
	}

	/// <summary>
	/// This test and the three after it parse with the global format settings, not
	/// MyFormatSettings, so their answer follows the user's regional formats.
	/// </summary>
	public static bool IsDate(string aInput)
	{
		Elrevia.Delphi.TDateTime Valeur;
		bool IsDate = TryStrToDate(aInput, out Valeur);
		return IsDate;
	}

	public static bool IsDateTime(string aInput)
	{
		Elrevia.Delphi.TDateTime Valeur;
		bool IsDateTime = TryStrToDateTime(aInput, out Valeur);
		return IsDateTime;
	}

	public static bool IsHeure(string aInput)
	{
		Elrevia.Delphi.TDateTime Valeur;
		bool IsHeure = TryStrToTime(aInput, out Valeur);
		return IsHeure;
	}

	public static bool IsNumerique(string aInput)
	{
		double Valeur;
		bool IsNumerique = TryStrToFloat(aInput, out Valeur);
		return IsNumerique;
	}

	public static bool IsWindows64Bits()
	{
		bool IsWindows64Bits = default(bool);
		return IsWindows64Bits;
	}

	/// <summary>
	/// Major version 6 or above: any later release also passes.
	/// </summary>
	public static bool IsWindowsVistaOuSuperieur()
	{
		bool IsWindowsVistaOuSuperieur = Win32MajorVersion >= 6;
		return IsWindowsVistaOuSuperieur;
	}

	/// <summary>
	/// Appends one line "&lt;date time&gt;, &lt;exe name&gt; : &lt;text&gt;" to
	/// mrCommun_CheminJournal, creating the file when it does not exist. Every error, such as a
	/// missing folder or a locked file, is swallowed, so logging never throws into the caller. The
	/// message dialogs depend on this in journal mode.
	/// </summary>
	public static void Journal(string aTexte, string aChemin = "")
	{
		string Chemin = mrCommun_CheminJournal;

		aTexte = DateTimeToStr(Now()) + ", " + mrExtractFileName(Elrevia.Vcl.Units.Forms.Application.ExeName) + " : " + aTexte;

		try
		{
			using (var Fichier = new System.IO.StreamWriter(Chemin, FileExists(Chemin), System.Text.Encoding.Default))
				Fichier.WriteLine(aTexte);
		}
		catch (System.Exception)
		{
		}
	}

	/// <summary>
	/// Classifies an executable name by prefix and substring after cutting everything from the
	/// first dot; all comparisons ignore case. "WS" names need a Std, Pro or Ent ending, and
	/// "totem" names a 1, 2 or 3 ending. Order decides overlaps: "MgData.exe" gives eBrideZa and
	/// "GestionnaireData.exe" gives eZalneren, because those tests come before "data".
	/// </summary>
	internal static mrConstante.TEditeurType GetEditorType(string aNomExe)
	{
		mrConstante.TEditeurType GetEditorType;

		if (Pos(".", aNomExe) != 0)
			aNomExe = LeftStr(aNomExe, Pos(".", aNomExe) - 1);

		if (SameText(LeftStr(aNomExe, 2), "WS"))
		{
			if (SameText(RightStr(aNomExe, 3), "Std"))
				GetEditorType = mrConstante.TEditeurType.eRallaNiaStd;
			else if (SameText(RightStr(aNomExe, 3), "Pro"))
				GetEditorType = mrConstante.TEditeurType.eRallaNiaPro;
			else if (SameText(RightStr(aNomExe, 3), "Ent"))
				GetEditorType = mrConstante.TEditeurType.eRallaNiaEnt;
			else
				GetEditorType = mrConstante.TEditeurType.eAucun;
		}
		else if (SameText(LeftStr(aNomExe, 5), "totem"))
		{
			if (SameText(RightStr(aNomExe, 1), "1"))
				GetEditorType = mrConstante.TEditeurType.eTotem1;
			else if (SameText(RightStr(aNomExe, 1), "2"))
				GetEditorType = mrConstante.TEditeurType.eTotem2;
			else if (SameText(RightStr(aNomExe, 1), "3"))
				GetEditorType = mrConstante.TEditeurType.eTotem3;
			else
				GetEditorType = mrConstante.TEditeurType.eAucun;
		}
		else if (SameText(LeftStr(aNomExe, 2), "Mg"))
			GetEditorType = mrConstante.TEditeurType.eBrideZa;
		else if (Pos("donnees", LowerCase(aNomExe)) != 0)
			GetEditorType = mrConstante.TEditeurType.eZalneren;
		else if (Pos("gestionnaire", LowerCase(aNomExe)) != 0)
			GetEditorType = mrConstante.TEditeurType.eZalneren;
		else if (Pos("utilisateur", LowerCase(aNomExe)) != 0)
			GetEditorType = mrConstante.TEditeurType.eZalneren;
		else if (Pos("data", LowerCase(aNomExe)) != 0)
			GetEditorType = mrConstante.TEditeurType.eMyReport;
		else if (Pos("builder", LowerCase(aNomExe)) != 0)
			GetEditorType = mrConstante.TEditeurType.eMyReport;
		else if (Pos("viewer", LowerCase(aNomExe)) != 0)
			GetEditorType = mrConstante.TEditeurType.eMyReport;
		else if (Pos("messenger", LowerCase(aNomExe)) != 0)
			GetEditorType = mrConstante.TEditeurType.eMyReport;
		else if (Pos("server", LowerCase(aNomExe)) != 0)
			GetEditorType = mrConstante.TEditeurType.eMyReport;
		else
			GetEditorType = mrConstante.TEditeurType.eAucun;

		return GetEditorType;
	}

	/// <summary>
	/// Classifies an executable name by substring after cutting at the first dot, ignoring case.
	/// Longer names are tested first because they contain shorter ones: "xdatarunwin" also contains
	/// "datarun" and "data", so testing datarunwin, then datarun, then data picks the right one of
	/// pDataRunWin, pDataRun and pData.
	/// </summary>
	internal static mrConstante.TProduitType GetProductType(string aNomExe)
	{
		mrConstante.TProduitType GetProductType;

		if (Pos(".", aNomExe) != 0)
			aNomExe = LeftStr(aNomExe, Pos(".", aNomExe) - 1);

		if (Pos("datarunwin", LowerCase(aNomExe)) != 0)
			GetProductType = mrConstante.TProduitType.pDataRunWin;
		else if (Pos("datarun", LowerCase(aNomExe)) != 0)
			GetProductType = mrConstante.TProduitType.pDataRun;
		else if (Pos("data", LowerCase(aNomExe)) != 0)
			GetProductType = mrConstante.TProduitType.pData;
		else if (Pos("builder", LowerCase(aNomExe)) != 0)
			GetProductType = mrConstante.TProduitType.pBuilder;
		else if (Pos("viewer", LowerCase(aNomExe)) != 0)
			GetProductType = mrConstante.TProduitType.pViewer;
		else
			GetProductType = mrConstante.TProduitType.pAucun;

		return GetProductType;
	}

	/// <summary>
	/// Copies four values stored under a name plus aLettreProduit to the same name plus
	/// aLettreProduit plus aLettreProjetOwner, in the key open in aInfo.aRegistre. The values are
	/// the licence, the expiry flag, the install date and the activation key, each copied only when
	/// it exists. With product "b" and owner "WP", cCleLicence + "b" is copied to cCleLicence +
	/// "bWP".
	/// </summary>
	internal static void CopyLicenseValues(ref InstallInfo aInfo, string aLettreProduit, string aLettreProjetOwner, bool aIsChangerGamme, mrConstante.TGamme aGamme)
	{
		string CleActivation;

		if (aInfo.aRegistre.ValueExists(mrConstante.Units.mrConstante.cCleLicence + aLettreProduit))
			aInfo.aRegistre.WriteString(mrConstante.Units.mrConstante.cCleLicence + aLettreProduit + aLettreProjetOwner, aInfo.aRegistre.ReadString(mrConstante.Units.mrConstante.cCleLicence + aLettreProduit));

		if (aInfo.aRegistre.ValueExists(mrConstante.Units.mrConstante.cCleIsExpired + aLettreProduit))
			aInfo.aRegistre.WriteBool(mrConstante.Units.mrConstante.cCleIsExpired + aLettreProduit + aLettreProjetOwner, aInfo.aRegistre.ReadBool(mrConstante.Units.mrConstante.cCleIsExpired + aLettreProduit));

		if (aInfo.aRegistre.ValueExists(mrConstante.Units.mrConstante.cCleDateInstall + aLettreProduit))
			aInfo.aRegistre.WriteDate(mrConstante.Units.mrConstante.cCleDateInstall + aLettreProduit + aLettreProjetOwner, aInfo.aRegistre.ReadDate(mrConstante.Units.mrConstante.cCleDateInstall + aLettreProduit));

		if (aInfo.aRegistre.ValueExists(mrConstante.Units.mrConstante.cCleCleActivation + aLettreProduit))
		{
			CleActivation = aInfo.aRegistre.ReadString(mrConstante.Units.mrConstante.cCleCleActivation + aLettreProduit);

			// To change range, the activation key is decoded by two ClassDecrypterVerrou passes.
			// Its twelfth character (zero-based index 11) is set to 'l', 's' or 'a' for light,
			// standard or advanced, and the key is re-encoded by two ClassCrypterVerrou passes.
			// The decoded key must have at least 12 characters, or RemplacerCaractere throws.
			if (aIsChangerGamme)
			{
				CleActivation = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, CleActivation));

				switch (aGamme)
				{
					case mrConstante.TGamme.gLight:
						RemplacerCaractere(ref CleActivation, 11, 'l');
						break;

					case mrConstante.TGamme.gStandard:
						RemplacerCaractere(ref CleActivation, 11, 's');
						break;

					case mrConstante.TGamme.gAdvanced:
						RemplacerCaractere(ref CleActivation, 11, 'a');
						break;
				}

				CleActivation = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance, CleActivation));
			}
			aInfo.aRegistre.WriteString(mrConstante.Units.mrConstante.cCleCleActivation + aLettreProduit + aLettreProjetOwner, CleActivation);
		}
	}

	/// <summary>
	/// True when any of the four licence values (install date, expiry, licence, activation key)
	/// exists for suffix aExtension in the open key.
	/// </summary>
	internal static bool HasLicenseEntries(ref InstallInfo aInfo, string aExtension)
	{
		bool HasLicenseEntries = aInfo.aRegistre.ValueExists(mrConstante.Units.mrConstante.cCleDateInstall + aExtension) || aInfo.aRegistre.ValueExists(mrConstante.Units.mrConstante.cCleIsExpired + aExtension) || aInfo.aRegistre.ValueExists(mrConstante.Units.mrConstante.cCleLicence + aExtension) || aInfo.aRegistre.ValueExists(mrConstante.Units.mrConstante.cCleCleActivation + aExtension);
		return HasLicenseEntries;
	}

	/// <summary>
	/// Visits every *.exe in aDossier, which must end with a path separator, and records what it
	/// finds in aInfo. eMyReport executables mark their product as both kept and found. Other
	/// recognised editors get an owner code and a range, and their licence values for product
	/// letter d, b or v are copied under that owner. aInfo is passed by reference so the flags and
	/// search state reach the caller.
	/// </summary>
	internal static void ScanExecutables(ref InstallInfo aInfo, string aDossier)
	{
		aInfo.Resultat = FindFirst(aDossier + "*.exe", faAnyFile, ref aInfo.Info);

		while (aInfo.Resultat == 0)
		{
			string Proprietaire = "";
			bool IsChangerGamme = true;
			mrConstante.TGamme Gamme = mrConstante.TGamme.gAdvanced;

			// Editor and product are read independently from the file name alone.
			aInfo.aEditeur = GetEditorType(aInfo.Info.Name);
			aInfo.aProduit = GetProductType(aInfo.Info.Name);

			switch (aInfo.aEditeur)
			{
				case mrConstante.TEditeurType.eMyReport:
					switch (aInfo.aProduit)
					{
						case mrConstante.TProduitType.pData:
							aInfo.IsConserverData = true;
							aInfo.IsTrouveData = true;
							break;

						case mrConstante.TProduitType.pBuilder:
							aInfo.IsConserverBuilder = true;
							aInfo.IsTrouveBuilder = true;
							break;

						case mrConstante.TProduitType.pViewer:
							aInfo.IsConserverViewer = true;
							aInfo.IsTrouveViewer = true;
							break;
					}
					break;

				case mrConstante.TEditeurType.eRallaNiaStd:
					Proprietaire = "WS";
					Gamme = mrConstante.TGamme.gLight;
					break;

				case mrConstante.TEditeurType.eRallaNiaPro:
					Proprietaire = "WP";
					Gamme = mrConstante.TGamme.gStandard;
					break;

				case mrConstante.TEditeurType.eRallaNiaEnt:
					Proprietaire = "WE";
					Gamme = mrConstante.TGamme.gAdvanced;
					break;

				case mrConstante.TEditeurType.eBrideZa:
					Proprietaire = "MG";
					// eBrideZa keeps the range already stored in the activation key; every other
					// owner has it rewritten to the range set here.
					IsChangerGamme = false;
					Gamme = mrConstante.TGamme.gAdvanced;
					break;

				case mrConstante.TEditeurType.eTotem1:
					Proprietaire = "T1";
					Gamme = mrConstante.TGamme.gLight;
					break;

				case mrConstante.TEditeurType.eTotem2:
					Proprietaire = "T2";
					Gamme = mrConstante.TGamme.gStandard;
					break;

				case mrConstante.TEditeurType.eTotem3:
					Proprietaire = "T3";
					Gamme = mrConstante.TGamme.gAdvanced;
					break;
			}

			// eMyReport and eAucun leave Proprietaire empty, so no licence values are copied for
			// them.
			if (Proprietaire != "")
			{
				switch (aInfo.aProduit)
				{
					case mrConstante.TProduitType.pData:
						CopyLicenseValues(ref aInfo, "d", Proprietaire, IsChangerGamme, Gamme);
						aInfo.IsTrouveData = true;
						break;

					case mrConstante.TProduitType.pBuilder:
						CopyLicenseValues(ref aInfo, "b", Proprietaire, IsChangerGamme, Gamme);
						aInfo.IsTrouveBuilder = true;
						break;

					case mrConstante.TProduitType.pViewer:
						CopyLicenseValues(ref aInfo, "v", Proprietaire, IsChangerGamme, Gamme);
						aInfo.IsTrouveViewer = true;
						break;
				}
			}

			aInfo.Resultat = FindNext(ref aInfo.Info);
		}
	}

	public static void MigrerActivationPartenaire()
	{
	}

	/// <summary>
	/// Moves settings from mrParam.ini beside the executable into the registry under the current
	/// user. Cles and Sections are parallel arrays: ini section j is copied key by key, as strings,
	/// into registry key j, which is created when missing. The ini is then renamed with an "_Old"
	/// suffix, or deleted if the rename fails, so the next call finds no file and does nothing.
	/// </summary>
	public static void MigrerParamIni_5_1_1()
	{
		int i, j;
		Elrevia.Vcl.TStringList Liste;
		Elrevia.Vcl.TRegistry Reg;
		Elrevia.Vcl.TIniFile Ini;
		string[] Cles;
		string[] Sections;

		if (FileExists(GetFichierIniParametreOld()))
		{
			Ini = new Elrevia.Vcl.TIniFile(GetFichierIniParametreOld());
			Liste = new Elrevia.Vcl.TStringList();
			Reg = new Elrevia.Vcl.TRegistry();
			Reg.RootKey = Elrevia.Vcl.Units.Windows.HKEY_CURRENT_USER;

			Cles = new string[] { GetKeyParametre(), GetKeyConnexion(), GetKeyReportFormat(), GetKeyReportProp(), GetKeyInstallation(), GetKeyDuplicat(), GetKeyMasqueAffichage() };
			Sections = new string[] { mrConstante.Units.mrConstante.cSectionParametre, mrConstante.Units.mrConstante.cSectionConnexion, mrConstante.Units.mrConstante.cSectionReportFormat, mrConstante.Units.mrConstante.cSectionReportProp, mrConstante.Units.mrConstante.cSectionInstallation, mrConstante.Units.mrConstante.cSectionDuplicat, mrConstante.Units.mrConstante.cSectionMasqueAffichage };

			for (j = 0; j < Cles.Length; j++)
			{
				Reg.OpenKey(Cles[j], true);
				Ini.ReadSection(Sections[j], Liste);

				for (i = 0; i < Liste.Count; i++)
					Reg.WriteString(Liste.get_Strings(i), Ini.ReadString(Sections[j], Liste.get_Strings(i), ""));

				Reg.CloseKey();
			}

			Ini.Free();
			Reg.Free();
			Liste.Free();

			if (!RenameFile(GetFichierIniParametreOld(), GetFichierIniParametreOld() + "_Old"))
				Elrevia.Vcl.Units.SysUtils.DeleteFile(GetFichierIniParametreOld());
		}
	}

	/// <summary>
	/// GetFileAttributes returns all bits set on failure, which becomes -1 after the cast, so a
	/// missing path gives false. Otherwise the directory bit decides, so an existing file also
	/// gives false.
	/// </summary>
	public static bool mrDirectoryExists(string Directory)
	{
		int Attributs = (int)GetFileAttributes(Directory);
		bool mrDirectoryExists = Attributs != -1 && (faDirectory & Attributs) != 0;
		return mrDirectoryExists;
	}

	/// <summary>
	/// Like mrExtractFilePath but without the trailing backslash, except one right after a drive
	/// colon: "C:\a\b.txt" gives "C:\a", while "C:\b.txt" gives "C:\".
	/// </summary>
	public static string mrExtractFileDir(string FileName)
	{
		string Delimiteurs = PathDelim.ToString() + DriveDelim.ToString();
		int I = LastDelimiter(Delimiteurs, FileName);

		if (I > 1 && FileName[I - 1] == PathDelim && !IsDelimiter(Delimiteurs, FileName, I - 1))
			I--;

		string mrExtractFileDir = CopierChaine(FileName, 1, I);
		return mrExtractFileDir;
	}

	/// <summary>
	/// Returns the extension with its dot, taken at the last dot only when no backslash or colon
	/// follows it: "c.tar.gz" gives ".gz" and "a.b\c" gives "".
	/// </summary>
	public static string mrExtractFileExt(string FileName)
	{
		string mrExtractFileExt;
		int I = LastDelimiter("." + PathDelim.ToString() + DriveDelim.ToString(), FileName);

		if (I > 0 && FileName[I - 1] == '.')
			mrExtractFileExt = CopierChaine(FileName, I, int.MaxValue);
		else
			mrExtractFileExt = "";
		return mrExtractFileExt;
	}

	/// <summary>
	/// Returns everything after the last backslash or colon, so "C:\a\b.txt" gives "b.txt" and a
	/// bare name comes back whole.
	/// </summary>
	public static string mrExtractFileName(string FileName)
	{
		int I = LastDelimiter(PathDelim.ToString() + DriveDelim.ToString(), FileName);
		string mrExtractFileName = CopierChaine(FileName, I + 1, int.MaxValue);
		return mrExtractFileName;
	}

	/// <summary>
	/// Returns everything up to and including the last backslash or colon, so "C:\a\b.txt" gives
	/// "C:\a\".
	/// </summary>
	public static string mrExtractFilePath(string FileName)
	{
		int I = LastDelimiter(PathDelim.ToString() + DriveDelim.ToString(), FileName);
		string mrExtractFilePath = CopierChaine(FileName, 1, I);
		return mrExtractFilePath;
	}

	/// <summary>
	/// Routes the prompt through the language component's InputQuery when fLangue exists, and
	/// through the plain InputQuery otherwise.
	/// </summary>
	public static bool mrInputQuery(string ACaption, string APrompt, ref string Value)
	{
		bool mrInputQuery;

		if (ULangue.Units.ULangue.fLangue != null)
			mrInputQuery = ULangue.Units.ULangue.fLangue.siLang.InputQuery(ACaption, APrompt, ref Value, '\0');
		else
			mrInputQuery = InputQuery(ACaption, APrompt, ref Value);
		return mrInputQuery;
	}

	/// <summary>
	/// Measures the 52 ASCII letters in the canvas font and returns their average width in X and
	/// the text height in Y. The dialogs below use these as base units, with a quarter of X per
	/// horizontal unit and an eighth of Y per vertical unit, through MulDiv.
	/// </summary>
	internal static Elrevia.Vcl.TPoint MeasureAlphabetExtent(Elrevia.Vcl.TCanvas Canvas)
	{
		int I;
		Elrevia.Vcl.TPoint Resultat = default(Elrevia.Vcl.TPoint);
		Elrevia.Vcl.TSize Taille;
		char[] Buffer = new char[52];

		for (I = 0; I < 26; I++)
			Buffer[I] = (char)('A' + I);
		for (I = 0; I < 26; I++)
			Buffer[I + 26] = (char)('a' + I);

		GetTextExtentPoint(Canvas.Handle, new string(Buffer, 0, 52), 52, out Taille);
		Resultat.X = Taille.cx;
		Resultat.Y = Taille.cy;
		Resultat.X = Resultat.X / 52;
		return Resultat;
	}

	/// <summary>
	/// Builds an input dialog with a read-only box beside the prompt that holds aTexteCopier, so
	/// the user can select and copy it. Value is shown preselected and is replaced, with a true
	/// result, only when OK closes the dialog. With an average letter width of 7 and a height of
	/// 16, the form is 315 pixels wide and each button is about 88 by 28.
	/// </summary>
	public static bool mrInputQueryCopier(string ACaption, string APrompt, string aTexteCopier, ref string Value)
	{
		Elrevia.Vcl.TForm Form;
		Elrevia.Vcl.TLabel Prompt;
		Elrevia.Vcl.TEdit Edit, EditCopier;
		Elrevia.Vcl.TPoint DialogUnits;
		int ButtonTop, ButtonWidth, ButtonHeight;
		bool mrInputQueryCopier = false;

		Form = new Elrevia.Vcl.TForm(Elrevia.Vcl.Units.Forms.Application);
		try
		{
			// The canvas takes the form's font before measuring, so the units match the text the
			// controls will show.
			Form.Canvas.Font = Form.Font;
			DialogUnits = MeasureAlphabetExtent(Form.Canvas);
			Form.BorderStyle = Elrevia.Vcl.TFormBorderStyle.bsDialog;
			Form.Caption = ACaption;
			Form.ClientWidth = MulDiv(180, DialogUnits.X, 4);
			Form.Position = Elrevia.Vcl.TPosition.poScreenCenter;

			Prompt = new Elrevia.Vcl.TLabel(Form);
			Prompt.Parent = Form;
			Prompt.Caption = APrompt;
			Prompt.Left = MulDiv(8, DialogUnits.X, 4);
			Prompt.Top = MulDiv(8, DialogUnits.Y, 8);
			Prompt.Constraints.MaxWidth = (Elrevia.Vcl.TConstraintSize)MulDiv(164, DialogUnits.X, 4);
			Prompt.WordWrap = true;

			Edit = new Elrevia.Vcl.TEdit(Form);
			Edit.Parent = Form;
			Edit.Left = Prompt.Left;
			// Controls are laid out top-down from the prompt's height after word wrap, so a long
			// prompt pushes the edit box and buttons down. ClientHeight is set last from the
			// bottom of the Cancel button.
			Edit.Top = Prompt.Top + Prompt.Height + 5;
			Edit.Width = MulDiv(164, DialogUnits.X, 4);
			Edit.MaxLength = 255;
			Edit.Text = Value;
			Edit.SelectAll();

			EditCopier = new Elrevia.Vcl.TEdit(Form);
			EditCopier.Parent = Form;
			EditCopier.Left = Prompt.Left + Prompt.Width + 5;
			EditCopier.Top = Prompt.Top - 4;
			EditCopier.Width = 80;
			EditCopier.Text = aTexteCopier;
			EditCopier.Color = clBtnFace;
			EditCopier.ReadOnly = true;

			ButtonTop = Edit.Top + Edit.Height + 15;
			ButtonWidth = MulDiv(50, DialogUnits.X, 4);
			ButtonHeight = MulDiv(14, DialogUnits.Y, 8);

			var BoutonOK = new Elrevia.Vcl.TButton(Form);
			BoutonOK.Parent = Form;
			BoutonOK.Caption = mrResourceString.Units.mrResourceString.rs_OK;
			BoutonOK.ModalResult = (Elrevia.Vcl.TModalResult)Elrevia.Vcl.Units.Controls.mrOk;
			BoutonOK.Default = true;
			BoutonOK.SetBounds(MulDiv(38, DialogUnits.X, 4), ButtonTop, ButtonWidth, ButtonHeight);

			var BoutonAnnuler = new Elrevia.Vcl.TButton(Form);
			BoutonAnnuler.Parent = Form;
			BoutonAnnuler.Caption = mrResourceString.Units.mrResourceString.rs_Annuler;
			BoutonAnnuler.ModalResult = (Elrevia.Vcl.TModalResult)Elrevia.Vcl.Units.Controls.mrCancel;
			BoutonAnnuler.Cancel = true;
			BoutonAnnuler.SetBounds(MulDiv(92, DialogUnits.X, 4), Edit.Top + Edit.Height + 15, ButtonWidth, ButtonHeight);

			Form.ClientHeight = BoutonAnnuler.Top + BoutonAnnuler.Height + 13;

			if (Form.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk)
			{
				Value = Edit.Text;
				mrInputQueryCopier = true;
			}
		}
		finally
		{
			// Freeing the form also frees every control it owns, including the buttons held in
			// local variables.
			Form.Free();
		}
		return mrInputQueryCopier;
	}

	/// <summary>
	/// Same measurement as MeasureAlphabetExtent, used by the password dialog.
	/// </summary>
	internal static Elrevia.Vcl.TPoint MeasurePasswordAlphabetExtent(Elrevia.Vcl.TCanvas Canvas)
	{
		int I;
		Elrevia.Vcl.TPoint Resultat = default(Elrevia.Vcl.TPoint);
		Elrevia.Vcl.TSize Taille;
		char[] Buffer = new char[52];

		for (I = 0; I < 26; I++)
			Buffer[I] = (char)('A' + I);
		for (I = 0; I < 26; I++)
			Buffer[I + 26] = (char)('a' + I);

		GetTextExtentPoint(Canvas.Handle, new string(Buffer, 0, 52), 52, out Taille);
		Resultat.X = Taille.cx;
		Resultat.Y = Taille.cy;
		Resultat.X = Resultat.X / 52;
		return Resultat;
	}

	/// <summary>
	/// Same layout as mrInputQueryCopier without the copy box, with input masked by '*'. Value
	/// changes only when OK closes the dialog.
	/// </summary>
	public static bool mrInputQueryPassword(string ACaption, string APrompt, ref string Value)
	{
		Elrevia.Vcl.TForm Form;
		Elrevia.Vcl.TEdit Edit;
		Elrevia.Vcl.TLabel Prompt;
		Elrevia.Vcl.TButton BoutonAnnuler;
		Elrevia.Vcl.TPoint DialogUnits;
		int ButtonTop, ButtonWidth, ButtonHeight;
		bool mrInputQueryPassword = false;

		Form = new Elrevia.Vcl.TForm(Elrevia.Vcl.Units.Forms.Application);
		try
		{
			Form.Canvas.Font = Form.Font;
			DialogUnits = MeasurePasswordAlphabetExtent(Form.Canvas);
			Form.BorderStyle = Elrevia.Vcl.TFormBorderStyle.bsDialog;
			Form.Caption = ACaption;
			Form.ClientWidth = MulDiv(180, DialogUnits.X, 4);
			Form.Position = Elrevia.Vcl.TPosition.poScreenCenter;

			Prompt = new Elrevia.Vcl.TLabel(Form);
			Prompt.Parent = Form;
			Prompt.Caption = APrompt;
			Prompt.Left = MulDiv(8, DialogUnits.X, 4);
			Prompt.Top = MulDiv(8, DialogUnits.Y, 8);
			Prompt.Constraints.MaxWidth = (Elrevia.Vcl.TConstraintSize)MulDiv(164, DialogUnits.X, 4);
			Prompt.WordWrap = true;

			Edit = new Elrevia.Vcl.TEdit(Form);
			Edit.PasswordChar = '*';
			Edit.Parent = Form;
			Edit.Left = Prompt.Left;
			Edit.Top = Prompt.Top + Prompt.Height + 5;
			Edit.Width = MulDiv(164, DialogUnits.X, 4);
			Edit.MaxLength = 255;
			Edit.Text = Value;
			Edit.SelectAll();

			ButtonTop = Edit.Top + Edit.Height + 15;
			ButtonWidth = MulDiv(50, DialogUnits.X, 4);
			ButtonHeight = MulDiv(14, DialogUnits.Y, 8);

			var BoutonOK = new Elrevia.Vcl.TButton(Form);
			BoutonOK.Parent = Form;
			BoutonOK.Caption = mrResourceString.Units.mrResourceString.rs_OK;
			BoutonOK.ModalResult = (Elrevia.Vcl.TModalResult)Elrevia.Vcl.Units.Controls.mrOk;
			BoutonOK.Default = true;
			BoutonOK.SetBounds(MulDiv(38, DialogUnits.X, 4), ButtonTop, ButtonWidth, ButtonHeight);

			BoutonAnnuler = new Elrevia.Vcl.TButton(Form);
			BoutonAnnuler.Parent = Form;
			BoutonAnnuler.Caption = mrResourceString.Units.mrResourceString.rs_Annuler;
			BoutonAnnuler.ModalResult = (Elrevia.Vcl.TModalResult)Elrevia.Vcl.Units.Controls.mrCancel;
			BoutonAnnuler.Cancel = true;
			BoutonAnnuler.SetBounds(MulDiv(92, DialogUnits.X, 4), Edit.Top + Edit.Height + 15, ButtonWidth, ButtonHeight);

			Form.ClientHeight = BoutonAnnuler.Top + BoutonAnnuler.Height + 13;

			if (Form.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk)
			{
				Value = Edit.Text;
				mrInputQueryPassword = true;
			}
		}
		finally
		{
			Form.Free();
		}
		return mrInputQueryPassword;
	}

	/// <summary>
	/// Shows a standard message dialog with the executable's own icon and the version appended to
	/// the caption, and returns its modal result. In journal or pServer mode nothing is shown: the
	/// message is logged, and the answer is mrYes when a Yes button was requested, else mrOk. A
	/// Help button is kept only when the editor is eMyReport.
	/// </summary>
	public static int mrMessageDlg(string Msg, Elrevia.Vcl.TMsgDlgType DlgType = Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons Buttons = Elrevia.Vcl.TMsgDlgButtons.mbOK, int HelpCtx = 0)
	{
		Elrevia.Vcl.TForm Dialogue;
		Elrevia.Vcl.TImage Image;
		int Resultat;

		if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pServer)
		{
			if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbYes) != 0)
				Resultat = Elrevia.Vcl.Units.Controls.mrYes;
			else
				Resultat = Elrevia.Vcl.Units.Controls.mrOk;
			Journal(Msg, "");
		}
		else
		{
			if (mrEditeur.Units.mrEditeur.QuelEditeur() != mrConstante.TEditeurType.eMyReport && (Buttons & Elrevia.Vcl.TMsgDlgButtons.mbHelp) != 0)
				Buttons &= ~Elrevia.Vcl.TMsgDlgButtons.mbHelp;

			Dialogue = CreateMessageDialog(Msg, DlgType, Buttons);
			try
			{
				uint[] GrandesIcones = new uint[1];
				uint[] PetitesIcones = new uint[1];
				// Takes the first large icon of the executable; the dialog's default icon handle
				// is released first so the new handle replaces it.
				ExtractIconEx(Elrevia.Vcl.Units.Forms.Application.ExeName, 0, GrandesIcones, PetitesIcones, 1u);
				Dialogue.Caption = Dialogue.Caption + " - " + mrConstante.Units.mrConstante.GetVersion();
				Image = Dialogue.FindComponent("image") as Elrevia.Vcl.TImage;
				Image.Picture.Icon.ReleaseHandle();
				Image.Picture.Icon.Handle = GrandesIcones[0];
				_ = Image.Picture.Icon.Palette;
				Image.Center = true;

				// When an OK button exists, it gets the shared key-down handler from
				// mrCommun_fDetailClickForm.
				if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbOK) != 0)
					((Elrevia.Vcl.TButton)Dialogue.FindComponent("OK")).OnKeyDown = new Elrevia.Vcl.TKeyEvent(mrCommun_fDetailClickForm.MessageDlgKeyDown);

				Dialogue.HelpContext = (Elrevia.Vcl.THelpContext)HelpCtx;
				Dialogue.Position = Elrevia.Vcl.TPosition.poScreenCenter;
				Resultat = Dialogue.ShowModal();
			}
			finally
			{
				Dialogue.Free();
			}
		}
		return Resultat;
	}

	/// <summary>
	/// Adds a check box above the buttons and returns its final state through IsChecked. In journal
	/// or pServer mode, IsChecked is left as passed in.
	/// </summary>
	public static int mrMessageDlg(string Msg, Elrevia.Vcl.TMsgDlgType DlgType, Elrevia.Vcl.TMsgDlgButtons Buttons, int HelpCtx, string TexteCheck, ref bool IsChecked)
	{
		Elrevia.Vcl.TForm Dialogue;
		Elrevia.Vcl.TCheckBox Coche;
		Elrevia.Vcl.TImage Image;
		System.ComponentModel.Component Composant;
		int i, Compte;
		int TopBouton = 0;
		int Resultat;

		if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pServer)
		{
			if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbYes) != 0)
				Resultat = Elrevia.Vcl.Units.Controls.mrYes;
			else
				Resultat = Elrevia.Vcl.Units.Controls.mrOk;
			Journal(Msg, "");
		}
		else
		{
			Dialogue = CreateMessageDialog(Msg, DlgType, Buttons);
			try
			{
				uint[] GrandesIcones = new uint[1];
				uint[] PetitesIcones = new uint[1];
				ExtractIconEx(Elrevia.Vcl.Units.Forms.Application.ExeName, 0, GrandesIcones, PetitesIcones, 1u);
				Dialogue.Caption = Dialogue.Caption + " - " + mrConstante.Units.mrConstante.GetVersion();
				Image = Dialogue.FindComponent("image") as Elrevia.Vcl.TImage;
				Image.Picture.Icon.ReleaseHandle();
				Image.Picture.Icon.Handle = GrandesIcones[0];
				_ = Image.Picture.Icon.Palette;

				Coche = new Elrevia.Vcl.TCheckBox(Dialogue);
				// The client area grows by the check box height plus 4, every button moves down by
				// that amount and the message label by 8. TopBouton keeps the top of the last
				// button found, and the box sits 10 pixels above it, aligned with the icon.
				Dialogue.ClientHeight = Dialogue.ClientHeight + Coche.Height + 4;

				Compte = Elrevia.Vcl.TComponentHelper.get_ComponentCount(Dialogue);
				for (i = 0; i < Compte; i++)
				{
					Composant = Elrevia.Vcl.TComponentHelper.get_Components(Dialogue, i);
					if (Composant is Elrevia.Vcl.TButton)
					{
						((Elrevia.Vcl.TButton)Composant).Top = ((Elrevia.Vcl.TButton)Composant).Top + Coche.Height + 4;
						TopBouton = ((Elrevia.Vcl.TButton)Composant).Top;
					}
					else if (CompareChaine(Elrevia.Vcl.TComponentHelper.get_Name(Composant), "Message") == 0)
						((Elrevia.Vcl.TLabel)Composant).Top = ((Elrevia.Vcl.TLabel)Composant).Top + 8;
				}

				Coche.Checked = IsChecked;
				Coche.Caption = TexteCheck;
				Coche.Left = Image.Left;
				Coche.Top = TopBouton - Coche.Height - 10;
				Coche.Width = Dialogue.ClientWidth;
				Coche.Parent = Dialogue;

				Dialogue.HelpContext = (Elrevia.Vcl.THelpContext)HelpCtx;
				Dialogue.Position = Elrevia.Vcl.TPosition.poScreenCenter;
				Resultat = Dialogue.ShowModal();
				IsChecked = Coche.Checked;
			}
			finally
			{
				Dialogue.Free();
			}
		}
		return Resultat;
	}

	/// <summary>
	/// Message dialog with a Details button and an optional FAQ link. The platform's
	/// invalid-file-name text is replaced by the localized file-not-found message before use. In
	/// journal or pServer mode, the message and the detail are logged as two lines.
	/// </summary>
	public static int mrMessageDlg(string Msg, Elrevia.Vcl.TMsgDlgType DlgType, Elrevia.Vcl.TMsgDlgButtons Buttons, int HelpCtx, string aTexteDetail, string aLienVersFAQ = "")
	{
		Elrevia.Vcl.TForm Dialogue;
		Elrevia.Vcl.TMemo Memo;
		Elrevia.Vcl.TLabel Lien;
		Elrevia.Vcl.TImage Image;
		Elrevia.Vcl.TButton BoutonAide;
		System.ComponentModel.Component Composant;
		string Detail;
		int i, Compte;
		int Resultat;

		if (CompareChaine(aTexteDetail, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Delphi.Units.System), "Elrevia.Delphi.System:SInvalidFilename")) == 0)
			Detail = Format(mrResourceString.Units.mrResourceString.rs_FichierIntrouvable, new System.Object[] { "" });
		else
			Detail = aTexteDetail;

		if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pServer)
		{
			if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbYes) != 0)
				Resultat = Elrevia.Vcl.Units.Controls.mrYes;
			else
				Resultat = Elrevia.Vcl.Units.Controls.mrOk;
			Journal(mrResourceString.Units.mrResourceString.rs_Message + " : " + Msg, "");
			Journal(mrResourceString.Units.mrResourceString.rs_Detail + " : " + Detail, "");
		}
		else
		{
			// Stored globally for the link handler. The Help button is always added and then
			// turned into the Details button, whatever Buttons held.
			mrlienFAQ = aLienVersFAQ;
			Dialogue = CreateMessageDialog(Msg, DlgType, Buttons | Elrevia.Vcl.TMsgDlgButtons.mbHelp);
			try
			{
				uint[] GrandesIcones = new uint[1];
				uint[] PetitesIcones = new uint[1];
				ExtractIconEx(Elrevia.Vcl.Units.Forms.Application.ExeName, 0, GrandesIcones, PetitesIcones, 1u);
				Dialogue.Caption = Dialogue.Caption + " - " + mrConstante.Units.mrConstante.GetVersion();
				Image = Dialogue.FindComponent("image") as Elrevia.Vcl.TImage;
				Image.Picture.Icon.ReleaseHandle();
				Image.Picture.Icon.Handle = GrandesIcones[0];
				_ = Image.Picture.Icon.Palette;

				BoutonAide = (Elrevia.Vcl.TButton)Dialogue.FindComponent("Help");
				BoutonAide.Caption = mrResourceString.Units.mrResourceString.rs_Details + " >>";
				BoutonAide.OnClick = new Elrevia.Vcl.TNotifyEvent(mrCommun_fDetailClickForm.DetailClick);

				// A link label placed 15 pixels above the Details button adds 21 pixels of height,
				// and every button moves down 21 to make room.
				if (CompareChaine(mrlienFAQ, "") != 0)
				{
					Lien = new Elrevia.Vcl.TLabel(Dialogue);
					Lien.Font.Style = Lien.Font.Style | Elrevia.Vcl.TFontStyles.fsUnderline;
					Lien.Font.Color = clBlue;
					Lien.Top = BoutonAide.Top - 15;
					Lien.Left = 59;
					Lien.Parent = Dialogue;
					Lien.Caption = mrResourceString.Units.mrResourceString.rs_VoirFAQ;
					Lien.OnClick = new Elrevia.Vcl.TNotifyEvent(mrCommun_fDetailClickForm.LienClick);
					Lien.Cursor = crHandPoint;
					Dialogue.ClientHeight = Dialogue.ClientHeight + 21;

					Compte = Elrevia.Vcl.TComponentHelper.get_ComponentCount(Dialogue);
					for (i = 0; i < Compte; i++)
					{
						Composant = Elrevia.Vcl.TComponentHelper.get_Components(Dialogue, i);
						if (Composant is Elrevia.Vcl.TButton)
							((Elrevia.Vcl.TButton)Composant).Top = ((Elrevia.Vcl.TButton)Composant).Top + 21;
					}
				}

				// The detail memo starts just below the current client area, 8 pixels high and
				// anchored on all sides, so it begins outside the visible dialog. Its name
				// memoDetail lets handlers find it.
				Memo = new Elrevia.Vcl.TMemo(Dialogue);
				Memo.Name = "memoDetail";
				Memo.Text = Detail;
				Memo.ReadOnly = true;
				Memo.Anchors = Elrevia.Vcl.TAnchors.akLeft | Elrevia.Vcl.TAnchors.akTop | Elrevia.Vcl.TAnchors.akRight | Elrevia.Vcl.TAnchors.akBottom;
				Memo.Top = Dialogue.ClientHeight + 8;
				Memo.Height = 8;
				Memo.Left = 4;
				Memo.Width = Dialogue.ClientWidth - 8;
				Memo.Parent = Dialogue;
				Memo.ScrollBars = Elrevia.Vcl.TScrollStyle.ssVertical;

				Dialogue.Position = Elrevia.Vcl.TPosition.poScreenCenter;
				Resultat = Dialogue.ShowModal();
			}
			finally
			{
				Dialogue.Free();
			}
		}
		return Resultat;
	}

	/// <summary>
	/// Same as the first mrMessageDlg, with custom captions for the Yes, No and Cancel buttons,
	/// applied only to buttons present in Buttons.
	/// </summary>
	public static int mrMessageDlg_Bouton(string Msg, Elrevia.Vcl.TMsgDlgType DlgType, Elrevia.Vcl.TMsgDlgButtons Buttons, int HelpCtx, string aYes, string aNo, string aCancel)
	{
		Elrevia.Vcl.TForm Dialogue;
		Elrevia.Vcl.TImage Image;
		int Resultat;

		if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pServer)
		{
			if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbYes) != 0)
				Resultat = Elrevia.Vcl.Units.Controls.mrYes;
			else
				Resultat = Elrevia.Vcl.Units.Controls.mrOk;
			Journal(Msg, "");
		}
		else
		{
			if (mrEditeur.Units.mrEditeur.QuelEditeur() != mrConstante.TEditeurType.eMyReport && (Buttons & Elrevia.Vcl.TMsgDlgButtons.mbHelp) != 0)
				Buttons &= ~Elrevia.Vcl.TMsgDlgButtons.mbHelp;

			Dialogue = CreateMessageDialog(Msg, DlgType, Buttons);
			try
			{
				uint[] GrandesIcones = new uint[1];
				uint[] PetitesIcones = new uint[1];
				ExtractIconEx(Elrevia.Vcl.Units.Forms.Application.ExeName, 0, GrandesIcones, PetitesIcones, 1u);
				Dialogue.Caption = Dialogue.Caption + " - " + mrConstante.Units.mrConstante.GetVersion();
				Image = Dialogue.FindComponent("image") as Elrevia.Vcl.TImage;
				Image.Picture.Icon.ReleaseHandle();
				Image.Picture.Icon.Handle = GrandesIcones[0];
				_ = Image.Picture.Icon.Palette;
				Image.Center = true;

				if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbOK) != 0)
					((Elrevia.Vcl.TButton)Dialogue.FindComponent("OK")).OnKeyDown = new Elrevia.Vcl.TKeyEvent(mrCommun_fDetailClickForm.MessageDlgKeyDown);

				if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbYes) != 0)
					((Elrevia.Vcl.TButton)Dialogue.FindComponent("Yes")).Caption = aYes;

				if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbNo) != 0)
					((Elrevia.Vcl.TButton)Dialogue.FindComponent("No")).Caption = aNo;

				if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbCancel) != 0)
					((Elrevia.Vcl.TButton)Dialogue.FindComponent("Cancel")).Caption = aCancel;

				Dialogue.HelpContext = (Elrevia.Vcl.THelpContext)HelpCtx;
				Dialogue.Position = Elrevia.Vcl.TPosition.poScreenCenter;
				Resultat = Dialogue.ShowModal();
			}
			finally
			{
				Dialogue.Free();
			}
		}
		return Resultat;
	}

	/// <summary>
	/// Combines the check box of the second overload with custom Yes and No captions. IsChecked
	/// returns the box state after the dialog closes.
	/// </summary>
	public static int mrMessageDlg_Bouton(string Msg, Elrevia.Vcl.TMsgDlgType DlgType, Elrevia.Vcl.TMsgDlgButtons Buttons, int HelpCtx, string aYes, string aNo, string TexteCheck, ref bool IsChecked)
	{
		Elrevia.Vcl.TForm Dialogue;
		Elrevia.Vcl.TCheckBox Coche;
		Elrevia.Vcl.TImage Image;
		System.ComponentModel.Component Composant;
		int i, Compte;
		int TopBouton = 0;
		int Resultat;

		if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pServer)
		{
			if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbYes) != 0)
				Resultat = Elrevia.Vcl.Units.Controls.mrYes;
			else
				Resultat = Elrevia.Vcl.Units.Controls.mrOk;
			Journal(Msg, "");
		}
		else
		{
			if (mrEditeur.Units.mrEditeur.QuelEditeur() != mrConstante.TEditeurType.eMyReport && (Buttons & Elrevia.Vcl.TMsgDlgButtons.mbHelp) != 0)
				Buttons &= ~Elrevia.Vcl.TMsgDlgButtons.mbHelp;

			Dialogue = CreateMessageDialog(Msg, DlgType, Buttons);
			try
			{
				uint[] GrandesIcones = new uint[1];
				uint[] PetitesIcones = new uint[1];
				ExtractIconEx(Elrevia.Vcl.Units.Forms.Application.ExeName, 0, GrandesIcones, PetitesIcones, 1u);
				Dialogue.Caption = Dialogue.Caption + " - " + mrConstante.Units.mrConstante.GetVersion();
				Image = Dialogue.FindComponent("image") as Elrevia.Vcl.TImage;
				Image.Picture.Icon.ReleaseHandle();
				Image.Picture.Icon.Handle = GrandesIcones[0];
				_ = Image.Picture.Icon.Palette;
				Image.Center = true;

				Coche = new Elrevia.Vcl.TCheckBox(Dialogue);
				Dialogue.ClientHeight = Dialogue.ClientHeight + Coche.Height + 4;

				Compte = Elrevia.Vcl.TComponentHelper.get_ComponentCount(Dialogue);
				for (i = 0; i < Compte; i++)
				{
					Composant = Elrevia.Vcl.TComponentHelper.get_Components(Dialogue, i);
					if (Composant is Elrevia.Vcl.TButton)
					{
						((Elrevia.Vcl.TButton)Composant).Top = ((Elrevia.Vcl.TButton)Composant).Top + Coche.Height + 4;
						TopBouton = ((Elrevia.Vcl.TButton)Composant).Top;
					}
					else if (CompareChaine(Elrevia.Vcl.TComponentHelper.get_Name(Composant), "Message") == 0)
						((Elrevia.Vcl.TLabel)Composant).Top = ((Elrevia.Vcl.TLabel)Composant).Top + 8;
				}

				Coche.Checked = IsChecked;
				Coche.Caption = TexteCheck;
				Coche.Left = Image.Left;
				Coche.Top = TopBouton - Coche.Height - 10;
				Coche.Width = Dialogue.ClientWidth;
				Coche.Parent = Dialogue;

				if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbOK) != 0)
					((Elrevia.Vcl.TButton)Dialogue.FindComponent("OK")).OnKeyDown = new Elrevia.Vcl.TKeyEvent(mrCommun_fDetailClickForm.MessageDlgKeyDown);

				if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbYes) != 0)
					((Elrevia.Vcl.TButton)Dialogue.FindComponent("Yes")).Caption = aYes;

				if ((Buttons & Elrevia.Vcl.TMsgDlgButtons.mbNo) != 0)
					((Elrevia.Vcl.TButton)Dialogue.FindComponent("No")).Caption = aNo;

				Dialogue.HelpContext = (Elrevia.Vcl.THelpContext)HelpCtx;
				Dialogue.Position = Elrevia.Vcl.TPosition.poScreenCenter;
				Resultat = Dialogue.ShowModal();
				IsChecked = Coche.Checked;
			}
			finally
			{
				Dialogue.Free();
			}
		}
		return Resultat;
	}

	/// <summary>
	/// OK-only information dialog with a TmrTimer attached to its OK button, whose end event goes
	/// to TimerFini on mrCommun_fDetailClickForm. In journal or pServer mode it logs the message
	/// and returns mrOk.
	/// </summary>
	public static int mrMessageDlg_Timer(string Msg)
	{
		Elrevia.Vcl.TForm Dialogue;
		Elrevia.Vcl.TImage Image;
		mrTimer.TmrTimer Minuteur;
		int Resultat;

		if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pServer)
		{
			Resultat = Elrevia.Vcl.Units.Controls.mrOk;
			Journal(Msg, "");
		}
		else
		{
			Dialogue = CreateMessageDialog(Msg, Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK);
			Minuteur = new mrTimer.TmrTimer(Dialogue, (Elrevia.Vcl.TButton)Dialogue.FindComponent("OK"), "OK");
			Minuteur.set_OnTimerFini(new Elrevia.Vcl.TNotifyEvent(mrCommun_fDetailClickForm.TimerFini));
			try
			{
				uint[] GrandesIcones = new uint[1];
				uint[] PetitesIcones = new uint[1];
				ExtractIconEx(Elrevia.Vcl.Units.Forms.Application.ExeName, 0, GrandesIcones, PetitesIcones, 1u);
				Dialogue.Caption = Dialogue.Caption + " - " + mrConstante.Units.mrConstante.GetVersion();
				Image = Dialogue.FindComponent("image") as Elrevia.Vcl.TImage;
				Image.Picture.Icon.ReleaseHandle();
				Image.Picture.Icon.Handle = GrandesIcones[0];
				_ = Image.Picture.Icon.Palette;
				Image.Center = true;

				((Elrevia.Vcl.TButton)Dialogue.FindComponent("OK")).OnKeyDown = new Elrevia.Vcl.TKeyEvent(mrCommun_fDetailClickForm.MessageDlgKeyDown);
				Dialogue.HelpContext = (Elrevia.Vcl.THelpContext)0;
				Dialogue.Position = Elrevia.Vcl.TPosition.poScreenCenter;
				Resultat = Dialogue.ShowModal();
			}
			finally
			{
				// The timer is released before the dialog that owns the button it refers to.
				Minuteur.Liberer();
				Dialogue.Free();
			}
		}
		return Resultat;
	}

	public static bool mrShellExecuteWait(string aFileName, string aParams)
	{
		bool mrShellExecuteWait = default(bool);
		return mrShellExecuteWait;
	}

	/// <summary>
	/// Shows diagnostic messages only when GLOBAL_TEST is set. They are logged in journal or
	/// pServer mode, shown through the language component when it and its owner exist, and
	/// otherwise shown with ShowMessage.
	/// </summary>
	public static void mrShowMessageTest(string Msg)
	{
		if (mrConstante.Units.mrConstante.GLOBAL_TEST)
		{
			if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pServer)
				Journal(Msg, "");
			else if (ULangue.Units.ULangue.fLangue != null && Elrevia.Vcl.TComponentHelper.get_Owner(ULangue.Units.ULangue.fLangue.sildLangue) != null)
				ULangue.Units.ULangue.fLangue.siLang.ShowMessage(Msg);
			else
				Elrevia.Vcl.Units.Dialogs.ShowMessage(Msg);
		}
	}

	public static void mrShowMessageTest(bool Msg)
	{
		// BoolToStr with true gives the words "True" or "False" rather than numeric text.
		mrShowMessageTest(BoolToStr(Msg, true));
	}

	public static void mrShowMessageTest(int Msg)
	{
		mrShowMessageTest(IntToStr(Msg));
	}

	/// <summary>
	/// Exact, ordinal, case-sensitive match against a fixed list of uppercase SQL keywords, so
	/// "SELECT" is found but "select" is not; callers must uppercase first.
	/// </summary>
	public static bool IsMotCleSQL(string aNomSQL)
	{
		int i;
		bool IsMotCleSQL = false;
		string[] MotsCles =
		{
			"ABSOLUTE", "ACTION", "ADD", "ALL", "ALLOCATE", "ALTER", "AND", "ANY", "ARE", "AS", "ASC", "ASSERTION", "AT", "AUTHORIZATION", "AVG",
			"BEGIN", "BETWEEN", "BIT", "BIT_LENGTH", "BOTH", "BY",
			"CASCADE", "CASCADED", "CASE", "CAST", "CATALOG", "CHAR", "CHARACTER", "CHAR_LENGTH", "CHARACTER_LENGTH", "CHECK", "CLOSE", "COALESCE", "COLLATE", "COLLATION", "COLUMN", "COMMIT", "CONNECT", "CONNECTION", "CONSTRAINT", "CONSTRAINTS", "CONTINUE", "CONVERT", "CORRESPONDING", "COUNT", "CREATE", "CROSS", "CURRENT", "CURRENT_DATE", "CURRENT_TIME", "CURRENT_TIMESTAMP", "CURRENT_USER", "CURSOR",
			"DATE", "DAY", "DEALLOCATE", "DEC", "DECIMAL", "DECLARE", "DEFAULT", "DEFERRABLE", "DEFERRED", "DELETE", "DESC", "DESCRIBE", "DESCRIPTOR", "DIAGNOSTICS", "DISCONNECT", "DISTINCT", "DOMAIN", "DOUBLE", "DROP",
			"ELSE", "END", "END-EXEC", "ESCAPE", "EXCEPT", "EXCEPTION", "EXEC", "EXECUTE", "EXISTS", "EXTERNAL", "EXTRACT",
			"FALSE", "FETCH", "FIRST", "FLOAT", "FOR", "FOREIGN", "FOUND", "FROM", "FULL",
			"GET", "GLOBAL", "GO", "GOTO", "GRANT", "GROUP",
			"HAVING", "HOUR",
			"IDENTITY", "IMMEDIATE", "IN", "INDICATOR", "INITIALLY", "INNER", "INPUT", "INSENSITIVE", "INSERT", "INT", "INTEGER", "INTERSECT", "INTERVAL", "INTO", "IS", "ISOLATION",
			"JOIN", "KEY",
			"LANGUAGE", "LAST", "LEADING", "LEFT", "LEVEL", "LIKE", "LOCAL", "LOWER",
			"MATCH", "MAX", "MIN", "MINUTE", "MODULE", "MONTH",
			"NAMES", "NATIONAL", "NATURAL", "NCHAR", "NEXT", "NO", "NOT", "NULL", "NULLIF", "NUMERIC",
			"OCTET_LENGTH", "OF", "ON", "ONLY", "OPEN", "OPTION", "OR", "ORDER", "OUTER", "OUTPUT", "OVERLAPS",
			"PAD", "PAGE", "PARTIAL", "PLAN", "POSITION", "PRECISION", "PREPARE", "PRESERVE", "PRIMARY", "PRIOR", "PRIVILEGES", "PROCEDURE", "PUBLIC",
			"READ", "REAL", "REFERENCES", "RELATIVE", "RESTRICT", "REVOKE", "RIGHT", "ROLLBACK", "ROWS",
			"SCHEMA", "SCROLL", "SECOND", "SECTION", "SEGMENT", "SELECT", "SESSION", "SESSION_USER", "SET", "SIZE", "SMALLINT", "SOME", "SPACE", "SQL", "SQLCODE", "SQLERROR", "SQLSTATE", "SUBSTRING", "SUM", "SYSTEM_USER",
			"TABLE", "TEMPORARY", "THEN", "TIME", "TIMESTAMP", "TIMEZONE_HOUR", "TIMEZONE_MINUTE", "TO", "TRAILING", "TRANSACTION", "TRANSLATE", "TRANSLATION", "TRIM", "TRUE",
			"UNION", "UNIQUE", "UNKNOWN", "UPDATE", "UPPER", "USAGE", "USER", "USING",
			"VALUE", "VALUES", "VARCHAR", "VARYING", "VIEW",
			"WHEN", "WHENEVER", "WHERE", "WITH", "WORK", "WRITE",
			"YEAR", "ZONE",
			"DATETIME_INTERVAL_PRECISION", "DYNAMIC_FUNCTION", "FORTRAN", "LENGTH", "MESSAGE_LENGTH", "MESSAGE_OCTET_LENGTH", "MESSAGE_TEXT", "MORE", "MUMPS", "NAME", "NULLABLE", "NUMBER", "PASCAL", "PLI", "REPEATABLE", "RETURNED_LENGTH", "RETURNED_OCTET_LENGTH", "RETURNED_SQLSTATE", "ROW_COUNT", "SCALE", "SCHEMA_NAME", "SERIALIZABLE", "SERVER_NAME", "SUBCLASS_ORIGIN", "TABLE_NAME", "TYPE", "UNCOMMITTED", "UNNAMED"
		};

		for (i = 0; i < MotsCles.Length; i++)
			if (CompareChaine(aNomSQL, MotsCles[i]) == 0)
			{
				IsMotCleSQL = true;
				break;
			}

		return IsMotCleSQL;
	}

	/// <summary>
	/// Rejects a name containing any of \ / : * ? " &lt; &gt; |, the characters Windows forbids in
	/// file names, after telling the user.
	/// </summary>
	public static bool IsNomFichierAutorise(string s)
	{
		bool IsNomFichierAutorise = true;

		if (Pos("\\", s) != 0 || Pos("/", s) != 0 || Pos(":", s) != 0 || Pos("*", s) != 0 || Pos("?", s) != 0 || Pos("\"", s) != 0 || Pos("<", s) != 0 || Pos(">", s) != 0 || Pos("|", s) != 0)
		{
			mrMessageDlg(mrResourceString.Units.mrResourceString.rs_CaractereInterdit, Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0);
			IsNomFichierAutorise = false;
		}
		return IsNomFichierAutorise;
	}

	public static bool IsProcessusActifByPID(uint aPID, bool aKillerProcessus)
	{
		bool IsProcessusActifByPID = default(bool);
		return IsProcessusActifByPID;
	}

	public static bool IsProcessusActif(string aNomProcessus, bool aKillerProcessus)
	{
		bool IsProcessusActif = default(bool);
		return IsProcessusActif;
	}

	/// <summary>
	/// Word characters for DebutDeMot and FinDeMot are only the ASCII letters and the underscore;
	/// digits and accented letters end a word.
	/// </summary>
	public static bool IsValidChar(char c)
	{
		bool IsValidChar = Pos(c.ToString(), "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_") != 0;
		return IsValidChar;
	}

	/// <summary>
	/// Returns the label for an aggregation in aLangue from the project's i18n table. aProjet must
	/// be a TmrProjet, and aAucune gives null. NomTotal below uses the same mapping.
	/// </summary>
	public static string NomSousTotal(mrConstante.TAgregationType aAgregation, mrComponent.TmrComponent aProjet, bool aIsLangueActive, mrComponent.TmrLangue aLangue)
	{
		string NomSousTotal = default(string);

		switch (aAgregation)
		{
			case mrConstante.TAgregationType.aSomme:
				NomSousTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nSomme].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aMoyenne:
				NomSousTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMoyenne].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aNombreDe:
				NomSousTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nNombreDe].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aNombreDeSansDoublon:
				NomSousTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nNombreDeSsDoublon].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aMaximum:
				NomSousTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMaximum].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aMinimum:
				NomSousTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMinimum].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aDefaut:
				NomSousTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nTotal].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aAucune:
				break;
		}
		return NomSousTotal;
	}

	public static string NomTotal(mrConstante.TAgregationType aAgregation, mrComponent.TmrComponent aProjet, bool aIsLangueActive, mrComponent.TmrLangue aLangue)
	{
		string NomTotal = default(string);

		switch (aAgregation)
		{
			case mrConstante.TAgregationType.aSomme:
				NomTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nSomme].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aMoyenne:
				NomTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMoyenne].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aNombreDe:
				NomTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nNombreDe].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aNombreDeSansDoublon:
				NomTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nNombreDeSsDoublon].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aMaximum:
				NomTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMaximum].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aMinimum:
				NomTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMinimum].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aDefaut:
				NomTotal = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nTotal].GetLibelle(aLangue);
				break;

			case mrConstante.TAgregationType.aAucune:
				break;
		}
		return NomTotal;
	}

	/// <summary>
	/// Localized name of a sort type; a value not listed gives null.
	/// </summary>
	public static string NomTri(mrConstante.TTriType aTri)
	{
		string NomTri = default(string);

		switch (aTri)
		{
			case mrConstante.TTriType.tAucun:
				NomTri = mrResourceString.Units.mrResourceString.rs_Aucun;
				break;

			case mrConstante.TTriType.tCroissant:
				NomTri = mrResourceString.Units.mrResourceString.rs_Croissant;
				break;

			case mrConstante.TTriType.tDecroissant:
				NomTri = mrResourceString.Units.mrResourceString.rs_Decroissant;
				break;

			case mrConstante.TTriType.tFixeSansAjout:
				NomTri = mrResourceString.Units.mrResourceString.rs_FixeSansAjout;
				break;

			case mrConstante.TTriType.tFixeAjoutDebut:
				NomTri = mrResourceString.Units.mrResourceString.rs_FixeAjoutDebut;
				break;

			case mrConstante.TTriType.tFixeAjoutFin:
				NomTri = mrResourceString.Units.mrResourceString.rs_FixeAjoutFin;
				break;
		}
		return NomTri;
	}

	/// <summary>
	/// Removes every carriage return, line feed and tab, leaving all other characters.
	/// </summary>
	public static string OterDiese(string aTexte)
	{
		aTexte = StringReplace(aTexte, "\r", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
		aTexte = StringReplace(aTexte, "\n", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
		aTexte = StringReplace(aTexte, "\t", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
		string OterDiese = aTexte;
		return OterDiese;
	}

	/// <summary>
	/// Removes spaces from a formula except inside double quotes or square brackets. It scans from
	/// the end so a deletion never shifts positions still to be visited, and going backward, ']'
	/// opens a bracket region and '[' closes it. A space directly after the word distinct is kept
	/// when it sits at position 14 or later, so "count(distinct x)" keeps its space while "a b"
	/// becomes "ab".
	/// </summary>
	public static string OterEspaceFormule(string aTexte)
	{
		int I;
		bool IsGuillemet = false;
		bool IsCrochet = false;

		for (I = aTexte?.Length ?? 0; I >= 1; I--)
		{
			if (!IsGuillemet)
			{
				if (aTexte[I - 1] == ']')
					IsCrochet = true;
				if (aTexte[I - 1] == '[')
					IsCrochet = false;
			}

			if (!IsCrochet)
			{
				if (aTexte[I - 1] == '"')
					IsGuillemet = !IsGuillemet;

				if (!IsGuillemet && aTexte[I - 1] == ' ')
				{
					if (I < 14 || CompareChaine(CopierChaine(LowerCase(aTexte), I - 8, 8), "distinct") != 0)
						aTexte = LeftStr(aTexte, I - 1) + RightStr(aTexte, (aTexte?.Length ?? 0) - I);
				}
			}
		}

		string OterEspaceFormule = aTexte;
		return OterEspaceFormule;
	}

	public static unsafe void OverwriteProcedure(void* OldProcedure, void* NewProcedure)
	{
	}

	/// <summary>
	/// Returns the 1-based position of the Compteur-th occurrence of c at parenthesis depth
	/// NbreParentheseInterne, searching from aOffSet, or -1. Text in double quotes or square
	/// brackets is skipped unless c is that delimiter. Depth changes after the match test, so an
	/// opening parenthesis matches at the outer depth. In "a(b,c),d", searching ',' at depth 0
	/// gives 7, because the comma at 4 sits at depth 1.
	/// </summary>
	public static int PositionCaractere(string aTexte, char c, int Compteur, int NbreParentheseInterne = 0, int aOffSet = 1)
	{
		int I;
		int Nombre = 0;
		int NbParenthese = 0;
		bool IsCrochet = false;
		bool IsGuillemet = false;

		for (I = aOffSet; I <= (aTexte?.Length ?? 0); I++)
		{
			// When c is '[', brackets are counted as matches and never open a skipped region.
			if (!IsGuillemet && aTexte[I - 1] == '[')
			{
				if (c != '[')
					IsCrochet = true;
				else
				{
					Nombre++;
					if (Nombre == Compteur)
						return I;
				}
			}

			if (IsCrochet && aTexte[I - 1] == ']')
			{
				if (c != ']')
					IsCrochet = false;
				else
				{
					Nombre++;
					if (Nombre == Compteur)
						return I;
				}
			}

			if (!IsCrochet)
			{
				if (aTexte[I - 1] == '"' && c != '"')
					IsGuillemet = !IsGuillemet;

				if (!IsGuillemet)
				{
					if (aTexte[I - 1] == c && NbParenthese == NbreParentheseInterne)
					{
						Nombre++;
						if (Nombre == Compteur)
							return I;
					}

					if (aTexte[I - 1] == '(')
						NbParenthese++;
					if (aTexte[I - 1] == ')')
						NbParenthese--;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Same search for either of two characters, always from position 1. Brackets always open a
	/// skipped region here, and quotes toggle only when neither character is a double quote. In
	/// "x=1 or y&lt;2", searching '=' or '&lt;' with Compteur 2 gives 9.
	/// </summary>
	public static int PositionCaractere(string aTexte, char c1, char c2, int Compteur, int NbreParentheseInterne = 0)
	{
		int I;
		int Nombre = 0;
		int NbParenthese = 0;
		bool IsCrochet = false;
		bool IsGuillemet = false;

		for (I = 1; I <= (aTexte?.Length ?? 0); I++)
		{
			if (!IsGuillemet && aTexte[I - 1] == '[')
				IsCrochet = true;

			if (IsCrochet && aTexte[I - 1] == ']')
				IsCrochet = false;

			if (!IsCrochet)
			{
				if (aTexte[I - 1] == '"' && c1 != '"' && c2 != '"')
					IsGuillemet = !IsGuillemet;

				if (!IsGuillemet)
				{
					if ((aTexte[I - 1] == c1 || aTexte[I - 1] == c2) && NbParenthese == NbreParentheseInterne)
					{
						Nombre++;
						if (Nombre == Compteur)
							return I;
					}

					if (aTexte[I - 1] == '(')
						NbParenthese++;
					if (aTexte[I - 1] == ')')
						NbParenthese--;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Places the control 6 pixels right of its label and stretches it to 15 pixels short of the
	/// form's outer width. A label at 10 with width 80 on a form 400 wide gives Left 96 and Width
	/// 289.
	/// </summary>
	public static void RedimensionnerComposant(Elrevia.Vcl.TControl aComposant, Elrevia.Vcl.TLabel aLabel, Elrevia.Vcl.TForm aForm)
	{
		aComposant.Left = aLabel.Left + aLabel.Width + 6;
		aComposant.Width = aForm.Width - aComposant.Left - 15;
	}

	/// <summary>
	/// Returns the word around the 1-based Position using the two scanners. In "ab cd" at 4 it
	/// copies from 4 for 5 - 3 = 2 characters, giving "cd". On a non-word character it returns that
	/// single character.
	/// </summary>
	public static string RecupererMot(string Texte, int Position)
	{
		int Debut = DebutDeMot(Texte, Position);
		int Fin = FinDeMot(Texte, Position);
		string RecupererMot = CopierChaine(Texte, Debut + 1, Fin - Debut);
		return RecupererMot;
	}

	/// <summary>
	/// Replaces the list with the local IP addresses reported by the global stack GStack, which
	/// must exist before this call.
	/// </summary>
	public static void RemplirIPList(Elrevia.Vcl.TStrings aList)
	{
		int i;

		aList.Clear();

		for (i = 0; i < IdStack.Units.IdStack.GStack.LocalAddresses.Count; i++)
			aList.Add(IdStack.Units.IdStack.GStack.LocalAddresses.get_Strings(i));
	}

	public static void RemplirLecteurUSBList(Elrevia.Vcl.TStringList aListe, bool aIsRemovable, bool aIsRemote)
	{
	}

	public static void RemplirUserSessionList_TropLent(Elrevia.Vcl.TStrings aList)
	{
	}

	/// <summary>
	/// Walks the ownership tree below aComposant and shows "Owner.Name" for each owned control
	/// whose HelpContext equals the number in aNombre.sNb. The text is parsed on every comparison,
	/// so a non-numeric entry fails at the first control. Each level reports its direct children
	/// first, then recurses into each of them.
	/// </summary>
	internal static void SearchHelpContext(ref NumberHolder aNombre, System.ComponentModel.Component aComposant)
	{
		int i;
		System.ComponentModel.Component Composant;

		for (i = 0; i < Elrevia.Vcl.TComponentHelper.get_ComponentCount(aComposant); i++)
		{
			Composant = Elrevia.Vcl.TComponentHelper.get_Components(aComposant, i);
			if (Composant is Elrevia.Vcl.TControl && (int)((Elrevia.Vcl.TControl)Composant).HelpContext == StrToInt(aNombre.sNb))
				mrMessageDlg(Elrevia.Vcl.TComponentHelper.get_Name(aComposant) + "." + Elrevia.Vcl.TComponentHelper.get_Name(Composant), Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0);
		}

		for (i = 0; i < Elrevia.Vcl.TComponentHelper.get_ComponentCount(aComposant); i++)
			SearchHelpContext(ref aNombre, Elrevia.Vcl.TComponentHelper.get_Components(aComposant, i));
	}

	/// <summary>
	/// Asks for a help context number and searches from Application, which owns the forms, so the
	/// controls of every form are checked.
	/// </summary>
	public static void RetrouverHelpContext()
	{
		NumberHolder Nombre = default(NumberHolder);

		if (InputQuery("Choix de l'HelpContext", "Quel numéro d'HelpContext ? ", ref Nombre.sNb))
			SearchHelpContext(ref Nombre, Elrevia.Vcl.Units.Forms.Application);
	}

	/// <summary>
	/// Saves the document and returns true. On any exception it shows the localized read-only
	/// message, adds the raw exception text when GLOBAL_TEST is on, and returns false.
	/// </summary>
	public static bool SauverXMLDocument(Elrevia.Vcl.TXMLDocument aXMLDocument, string aFichier)
	{
		bool SauverXMLDocument;

		try
		{
			aXMLDocument.SaveToFile(aFichier);
			SauverXMLDocument = true;
		}
		catch (System.Exception E)
		{
			SauverXMLDocument = false;
			mrMessageDlg(Format(mrResourceString.Units.mrResourceString.rs_FichierLectureSeule, new System.Object[] { aFichier }), Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0);
			mrShowMessageTest(E.Message);
		}
		return SauverXMLDocument;
	}

	/// <summary>
	/// Adds or removes the executable in the Run key of both hives: local machine by
	/// aIsTousUtilisateur, current user by aIsUtilisateurUnique. The value name is the executable
	/// name without extension; the data is its quoted full path plus aParametre. For C:\App\x.exe
	/// with /auto, value x holds "C:\App\x.exe" /auto. A hive whose Run key cannot be opened is
	/// left unchanged.
	/// </summary>
	public static void SetIsLancerDemarrageWindows(bool aIsTousUtilisateur, bool aIsUtilisateurUnique, string aParametre)
	{
		var Reg = new Elrevia.Vcl.TRegistry();
		string NomValeur;
		string Commande;

		try
		{
			NomValeur = DonnerFichierSansExtension(Elrevia.Vcl.Units.Forms.Application.ExeName);
			Commande = "\"" + Elrevia.Vcl.Units.Forms.Application.ExeName + "\"" + IfThen(CompareChaine(aParametre, "") != 0, " " + aParametre, "");

			Reg.RootKey = Elrevia.Vcl.Units.Windows.HKEY_LOCAL_MACHINE;
			if (Reg.OpenKey("\\Software\\Microsoft\\Windows\\CurrentVersion\\Run", false))
			{
				if (aIsTousUtilisateur)
					Reg.WriteString(NomValeur, Commande);
				else if (Reg.ValueExists(NomValeur))
					Reg.DeleteValue(NomValeur);
				Reg.CloseKey();
			}

			Reg.RootKey = Elrevia.Vcl.Units.Windows.HKEY_CURRENT_USER;
			if (Reg.OpenKey("\\Software\\Microsoft\\Windows\\CurrentVersion\\Run", false))
			{
				if (aIsUtilisateurUnique)
					Reg.WriteString(NomValeur, Commande);
				else if (Reg.ValueExists(NomValeur))
					Reg.DeleteValue(NomValeur);
				Reg.CloseKey();
			}
		}
		finally
		{
			Reg.Free();
		}
	}

	public static string SiShortCutToText(Elrevia.Vcl.TShortCut ShortCut)
	{
		string SiShortCutToText = default(string);
		return SiShortCutToText;
	}

	public static bool SupprimerFichier(string aFichier, bool aIsDansCorbeille)
	{
		bool SupprimerFichier = default(bool);
		return SupprimerFichier;
	}

	/// <summary>
	/// Deletes the content of aRepertoire, which must end with a backslash, recursing into
	/// subfolders and skipping . and .. entries. Each file has its read-only bit cleared before
	/// SupprimerFichier is called. The folder itself is removed only when
	/// aIsSupprimerRepertoireRacine is set, and the result reflects only that last RemoveDir.
	/// </summary>
	public static bool SupprimerRepertoire(string aRepertoire, bool aIsDansCorbeille, bool aIsSupprimerRepertoireRacine)
	{
		int Resultat;
		bool IsSupprime;
		string Chemin;
		Elrevia.Vcl.TSearchRec Recherche = default(Elrevia.Vcl.TSearchRec);

		aRepertoire = aRepertoire + "*.*";
		Resultat = FindFirst(aRepertoire, faAnyFile, ref Recherche);

		while (Resultat == 0)
		{
			Chemin = mrExtractFilePath(aRepertoire) + Recherche.Name;

			if ((Recherche.Attr & faDirectory) == faDirectory)
			{
				if (CompareChaine(Recherche.Name, "") != 0 && CompareChaine(Recherche.Name, ".") != 0 && CompareChaine(Recherche.Name, "..") != 0)
					SupprimerRepertoire(Chemin + "\\", aIsDansCorbeille, true);
			}
			else
			{
				if ((Recherche.Attr & faArchive) != faArchive)
					FileSetAttr(Chemin, Recherche.Attr | faArchive);

				if ((Recherche.Attr & faReadOnly) == faReadOnly)
					FileSetAttr(Chemin, Recherche.Attr ^ faReadOnly);

				SupprimerFichier(Chemin, aIsDansCorbeille);
			}

			Resultat = FindNext(ref Recherche);
		}
		Elrevia.Vcl.Units.SysUtils.FindClose(ref Recherche);

		// mrExtractFileDir strips both the "*.*" mask and the trailing backslash, so "C:\t\*.*"
		// gives "C:\t".
		if (aIsSupprimerRepertoireRacine)
			IsSupprime = RemoveDir(mrExtractFileDir(aRepertoire), false);
		else
			IsSupprime = true;

		return IsSupprime;
	}

	/// <summary>
	/// Makes an identifier by uppercasing, cutting to NbMax characters when NbMax is not 0, and
	/// replacing every character outside A–Z and 0–9 with '_'. "Net à payer" gives "NET___PAYER".
	/// </summary>
	public static string Syntaxer(string Nom, int NbMax = 0)
	{
		int I;
		string Syntaxer;

		if (NbMax != 0)
			Syntaxer = UpperCase(LeftStr(Nom, NbMax));
		else
			Syntaxer = UpperCase(Nom);

		// RemplacerCaractere takes a zero-based index, hence I - 1 for this 1-based loop.
		for (I = 1; I <= (Syntaxer?.Length ?? 0); I++)
			if ((Syntaxer[I - 1] < 'A' || Syntaxer[I - 1] > 'Z') && (Syntaxer[I - 1] < '0' || Syntaxer[I - 1] > '9'))
				RemplacerCaractere(ref Syntaxer, I - 1, '_');

		return Syntaxer;
	}

	/// <summary>
	/// Writes every cell of the grid row by row, row 0 first, joined by separateur, overwriting the
	/// file. A cell containing a space is quoted with delimiteur through AnsiQuotedStr, and other
	/// cells are written as they are.
	/// </summary>
	public static void StringGridToTextFile(Elrevia.Vcl.TStringGrid sg, string nomFichier, string separateur = ";", char delimiteur = '"')
	{
		int Colonne, Ligne;
		System.IO.StreamWriter fichier;
		string temp;

		try
		{
			fichier = new System.IO.StreamWriter(nomFichier, false, System.Text.Encoding.Default);
		}
		catch (System.Exception e)
		{
			throw new System.Exception(Format(mrResourceString.Units.mrResourceString.rs_ErrCreationFichier, new System.Object[] { nomFichier }) + "\r\n" + e.Message);
		}

		try
		{
			for (Colonne = 0; Colonne < sg.ColCount; Colonne++)
			{
				if (Pos(" ", sg.get_Cells(Colonne, 0)) != 0)
					temp = AnsiQuotedStr(sg.get_Cells(Colonne, 0), delimiteur);
				else
					temp = sg.get_Cells(Colonne, 0);

				if (Colonne > 0)
					fichier.Write(separateur + temp);
				else
					fichier.Write(temp);
			}
			fichier.WriteLine();

			for (Ligne = 1; Ligne < sg.RowCount; Ligne++)
			{
				for (Colonne = 0; Colonne < sg.ColCount; Colonne++)
				{
					if (Pos(" ", sg.get_Cells(Colonne, Ligne)) != 0)
						temp = AnsiQuotedStr(sg.get_Cells(Colonne, Ligne), delimiteur);
					else
						temp = sg.get_Cells(Colonne, Ligne);

					if (Colonne > 0)
						fichier.Write(separateur + temp);
					else
						fichier.Write(temp);
				}
				fichier.WriteLine();
			}
		}
		finally
		{
			fichier.Close();
		}
	}

	public static void StringGridToExcel(Elrevia.Vcl.TStringGrid sg, string aNomFeuille, bool aFiltre, mrModele.TmrModele aModele, string aNomModele)
	{
	}

	/// <summary>
	/// Returns the selected nodes in item order, in an array sized from SelectionCount and filled
	/// while scanning every item.
	/// </summary>
	public static Elrevia.Vcl.TTreeNode[] TreeViewNodeArray(Elrevia.Vcl.TTreeView atv)
	{
		int i;
		int Compteur = 0;
		var TreeViewNodeArray = new Elrevia.Vcl.TTreeNode[(int)atv.SelectionCount];

		for (i = 0; i < atv.Items.Count; i++)
			if (atv.Items[i].Selected)
			{
				TreeViewNodeArray[Compteur] = atv.Items[i];
				Compteur++;
			}

		return TreeViewNodeArray;
	}

	/// <summary>
	/// Shakes the form. For each step i from 0 to aDuree it makes 51 random moves of i pixels, up
	/// or down and left or right, so the shake grows with i. It then puts the form back where it
	/// was. The default 50 gives 51 × 51 = 2601 moves per axis.
	/// </summary>
	public static void Wizz(Elrevia.Vcl.TForm aForm, int aDuree = 50)
	{
		int i, j;
		int TopInitial = aForm.Top;
		int LeftInitial = aForm.Left;

		for (i = 0; i <= aDuree; i++)
			for (j = 51; j > 0; j--)
			{
				if (Elrevia.Delphi.Units.System.Random() > 0.5)
					aForm.Top = aForm.Top + i;
				else
					aForm.Top = aForm.Top - i;

				if (Elrevia.Delphi.Units.System.Random() > 0.5)
					aForm.Left = aForm.Left + i;
				else
					aForm.Left = aForm.Left - i;
			}

		aForm.Top = TopInitial;
		aForm.Left = LeftInitial;
	}

	/// <summary>
	/// Draw-item helper for an owner-drawn list box. Unselected rows alternate between the window
	/// colour on odd indexes and a fixed tint on even ones, while a selected row keeps the brush
	/// the list box set. The row is filled, then the text is drawn, with image aIndexImage before
	/// it when an image list is given.
	/// </summary>
	public static void ZebrerList(Elrevia.Vcl.TCustomListBox aListBox, int aIndex, Elrevia.Vcl.TRect aRect, Elrevia.Vcl.TOwnerDrawState aState, Elrevia.Vcl.TImageList aImageList, int aIndexImage)
	{
		int Decalage;

		if ((aState & Elrevia.Vcl.TOwnerDrawState.odSelected) == 0)
		{
			if (aIndex % 2 != 0)
				aListBox.Canvas.Brush.Color = clWindow;
			else
				aListBox.Canvas.Brush.Color = (Elrevia.Vcl.TColor)0xA7E8DD;
		}
		aListBox.Canvas.FillRect(aRect);

		if (aImageList != null)
		{
			// Centres the image vertically: a 20-pixel row with a 16-pixel image gives an offset
			// of 2. The text starts 6 pixels after the image.
			Decalage = (aRect.Bottom - aRect.Top - aImageList.Height) / 2;
			aListBox.Canvas.TextOut(aRect.Left + aImageList.Width + 6, aRect.Top, aListBox.Items.get_Strings(aIndex));
			aImageList.Draw(aListBox.Canvas, aRect.Left + 2, aRect.Top + Decalage, aIndexImage, true);
		}
		else
			aListBox.Canvas.TextOut(aRect.Left + 2, aRect.Top, aListBox.Items.get_Strings(aIndex));
	}

	public static string CreerFichierTemporaire(string aPrefix = "TMP")
	{
		string CreerFichierTemporaire = default(string);
		return CreerFichierTemporaire;
	}

	/// <summary>
	/// Appends the executable name to the folder found by GetExePathFromWindowsPath; when no folder
	/// is registered, the result is the bare name.
	/// </summary>
	public static string GetExcelExePathFromWindowsPath()
	{
		string GetExcelExePathFromWindowsPath = GetExePathFromWindowsPath("excel.exe") + "excel.exe";
		return GetExcelExePathFromWindowsPath;
	}

	/// <summary>
	/// Reads the Path value for aApplicationName under cCleRegWindowsPath in the local-machine
	/// hive, returning "" when the key or value is missing.
	/// </summary>
	public static string GetExePathFromWindowsPath(string aApplicationName)
	{
		string GetExePathFromWindowsPath = "";
		var Reg = new Elrevia.Vcl.TRegistry();

		try
		{
			Reg.RootKey = Elrevia.Vcl.Units.Windows.HKEY_LOCAL_MACHINE;
			if (Reg.OpenKey(mrConstante.Units.mrConstante.cCleRegWindowsPath + aApplicationName, false) && Reg.ValueExists("Path"))
				GetExePathFromWindowsPath = Reg.ReadString("Path");
		}
		finally
		{
			Reg.Free();
		}
		return GetExePathFromWindowsPath;
	}

	/// <summary>
	/// The double is cast directly to TDateTime, a day count with the time in the fraction, and its
	/// date part is formatted with the global settings. No other day numbering is converted.
	/// </summary>
	public static string ConvertirDateJulianToString(double dateDouble)
	{
		Elrevia.Delphi.TDateTime Date = (Elrevia.Delphi.TDateTime)dateDouble;
		string ConvertirDateJulianToString = DateToStr(Date);
		return ConvertirDateJulianToString;
	}

	/// <summary>
	/// Called once when the unit starts. Nothing in this code tells what it checked, and no other
	/// member depends on it.
	/// </summary>
	private static void VerifierHookSchemaEtenduPE()
	{
	}

	public static TEXEVersionData GetEXEVersionData(string aFileName)
	{
		TEXEVersionData GetEXEVersionData = default(TEXEVersionData);
		return GetEXEVersionData;
	}

	/// <summary>
	/// Ordinal comparison in which null counts as "", so null and "" compare equal.
	/// </summary>
	private static int CompareChaine(string aChaine1, string aChaine2)
	{
		return string.CompareOrdinal(aChaine1 ?? "", aChaine2 ?? "");
	}

	/// <summary>
	/// 1-based substring with clamping. An index below 1 counts as 1, an index past the end or a
	/// non-positive count gives "", and a count running past the end is cut. CopierChaine("abcdef",
	/// 5, 10) gives "ef".
	/// </summary>
	private static string CopierChaine(string aChaine, int aIndex, int aNombre)
	{
		int Longueur = aChaine?.Length ?? 0;

		if (aIndex < 1)
			aIndex = 1;
		if (aIndex > Longueur || aNombre <= 0)
			return "";
		if (aNombre > Longueur - aIndex + 1)
			aNombre = Longueur - aIndex + 1;
		return aChaine.Substring(aIndex - 1, aNombre);
	}

	/// <summary>
	/// Replaces one character at a zero-based index, unlike CopierChaine's 1-based index; an index
	/// outside the string throws.
	/// </summary>
	private static void RemplacerCaractere(ref string aChaine, int aIndex, char aCaractere)
	{
		var Tampon = new System.Text.StringBuilder(aChaine);
		Tampon[aIndex] = aCaractere;
		aChaine = Tampon.ToString();
	}
}
