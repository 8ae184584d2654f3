/*
 * Holds a quoted text constant as a formula term. Its value is the same for the current and the
 * previous record, and it uses no fields. ClassConstruireFormule checks the quoting and stores the
 * unquoted text in FElement, which the evaluation methods return unchanged.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace mrFormule
{

	/// <summary>
	/// TmrTexte = class(TmrFormule)
	/// </summary>
	[TUnitNameAttribute("mrFormule")]
	public partial class TmrTexte : mrFormule.TmrFormule
	{
		protected internal string FElement;
		#region Méthodes d'accès

		internal override mrConstante.TChampType GetTypeRetour()
		{
			mrConstante.TChampType Result;
			Result = mrConstante.TChampType.ftmrTexte;
			return Result;
		}
		#endregion /* Méthodes d'accès*/


		#region constructeur

		public TmrTexte(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			this.FType = TmrTypeFormule.mrTexte;
		}

		public TmrTexte()
		{
		}
		#endregion /* constructeur*/


		[CLSCompliant(false), ComVisible(false)]
		public partial class TexteFactory: mrFormule.TmrFormule.FormuleMetaclass
		{
			public static TexteFactory prototype;
			public TexteFactory() : base()
			{
				{
					FInstanceTypeHandle = typeof(mrFormule.TmrTexte).TypeHandle;

					FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;

				}
			}

			#region Constructeurs et Destructeurs de classe

			static TexteFactory()
			{
				prototype = new TexteFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.TmrTexte).TypeHandle);
			}
			#endregion /* Constructeurs et Destructeurs de classe*/

			public override  object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object Result = new mrFormule.TmrTexte(aOwner);
				return Result;
			}

			public override  object CreateInstance()
			{
				object Result = new mrFormule.TmrTexte();
				return Result;
			}
		}
		#region Méthodes de classe

		[TMethodAttribute(TMethodImplementationFlag.IsClassMethod)]
		public static mrFormule.TmrTexte ClassConstruireFormule(TexteFactory Self, System.ComponentModel.Component aOwner, string aTexte)
		{
			mrFormule.TmrTexte Result = Self.CreateInstance(aOwner) as mrFormule.TmrTexte;
			string S = "";
			// The check works on a copy: pairs of double quotes are removed, then the first and
			// last characters are dropped, so any double quote still left is unpaired. For "ab""c"
			// (with its quotes) this leaves abc and passes, while "a"b" leaves a"b and throws.
			S = Elrevia.Vcl.Units.SysUtils.StringReplace(aTexte, "\"\"", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);
			S = Elrevia.Vcl.Units.StrUtils.LeftStr(S, (S == null ? 0 : S.Length) - 1);
			S = Elrevia.Vcl.Units.StrUtils.RightStr(S, (S == null ? 0 : S.Length) - 1);
			if (Elrevia.Delphi.Units.System.Pos("\"", S) != 0)
			{
				throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FormuleTexteQuoteSimple, new object[]{aTexte}));
			}
			// A lone double quote skips OterDoubleCote and is stored as it is; any other text goes
			// through OterDoubleCote before it is stored.
			if (Elrevia.Delphi.Units.System.Compare(aTexte, "\"") != 0)
			{
				aTexte = mrFormule.Units.mrFormule.OterDoubleCote(aTexte);
			}
			Result.FElement = aTexte;
			return Result;
		}
		#endregion /* Méthodes de classe*/


		#region Méthodes d'instance

		public override  bool IsUtilisePreviousRecord()
		{
			bool Result;
			Result = false;
			return Result;
		}

		/// <summary>
		/// Null only when the stored text is empty.
		/// </summary>
		public override  bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result;
			Result = Elrevia.Delphi.Units.System.Compare(FElement, "") == 0;
			return Result;
		}

		public override  string ResultatTexte(mrChamp.TmrNoLigne aNoLigne)
		{
			string Result;
			Result = FElement;
			return Result;
		}

		public override  string ResultatPrecedentTexte(mrChamp.TmrNoLigne aNoLigne)
		{
			string Result;

			Result = FElement;
			return Result;
		}

		/// <summary>
		/// A constant refers to no fields, so nothing is added to either list.
		/// </summary>
		public override  void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{

		}

		public override  void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{

		}
		#endregion /* Méthodes d'instance*/


		#region Proriétés d'accés

		/// <summary>
		/// Unlike the field and multiplication terms, this property is browsable; setting it skips
		/// the quote check done by the parser.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public string Element
		{
			get
			{return FElement;
			}
			set
			{FElement = value;
			}
		}
		#endregion /* Proriétés d'accés*/


	}
}
