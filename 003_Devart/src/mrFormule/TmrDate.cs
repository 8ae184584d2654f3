/*
 * Represents a constant date inside a formula. ClassConstruireFormule parses the formula text into
 * FElement once, and every evaluation then returns that stored value whatever row is asked for.
 * The nested factory is the metaclass object through which the instance is created before the date
 * is parsed into it.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using mrChamp;
using mrConstante;
using mrFormule.Units;
using mrProjet;
using mrCommun.Units;
using mrResourceString.Units;
using System.ComponentModel;


namespace mrFormule
{
	[TUnitNameAttribute("mrFormule")]
	public partial class TmrDate : TmrFormule
	{
		/// <summary>
		/// The parsed date, set by ClassConstruireFormule or the Element property and returned
		/// unchanged by both result methods.
		/// </summary>
		protected internal Elrevia.Delphi.TDateTime FElement;

		internal override mrConstante.TChampType GetTypeRetour()
	{
		mrConstante.TChampType GetTypeRetourRet = default;
		GetTypeRetourRet = mrConstante.TChampType.ftmrDate;
		return GetTypeRetourRet;
	}


		public TmrDate(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			FType = TmrTypeFormule.mrDate;
		}

		[TMethodAttribute(4u)]
		public static TmrDate ClassConstruireFormule(TmrDate.DateFormuleFactory Self, System.ComponentModel.Component aOwner, string aTexte)
		{
			TmrDate result = default;
			// Self is the factory, so the instance is built through its CreateInstance override
			// with the given owner.
			result = Self.CreateInstance(aOwner) as TmrDate;
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			// Text that StrToDate cannot parse raises EConvertError, which is replaced by a plain
			// Exception whose message is rs_ValeurPasDate formatted with the cleaned text.
			try
			{
				result.FElement = SysUtils.StrToDate(aTexte);
			}
			catch (EConvertError)
			{
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ValeurPasDate, new object[]{aTexte}));
			}
			return result;
		}

		public override bool IsUtilisePreviousRecord()
		{
			bool IsUtilisePreviousRecordRet = default;
			IsUtilisePreviousRecordRet = false;
			return IsUtilisePreviousRecordRet;
		}

		/// <summary>
		/// A constant is never null, so the row number is ignored.
		/// </summary>
		public override bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool IsNullRet = default;
			IsNullRet = false;
			return IsNullRet;
		}

		public override Elrevia.Delphi.TDateTime ResultatDateTime(mrChamp.TmrNoLigne aNoLigne)
		{
			Elrevia.Delphi.TDateTime ResultatDateTimeRet = default;
			ResultatDateTimeRet = FElement;
			return ResultatDateTimeRet;
		}

		/// <summary>
		/// The previous row's value is the same constant, which is why IsUtilisePreviousRecord
		/// answers false.
		/// </summary>
		public override Elrevia.Delphi.TDateTime ResultatPrecedentDateTime(mrChamp.TmrNoLigne aNoLigne)
		{
			Elrevia.Delphi.TDateTime ResultatPrecedentDateTimeRet = default;
			ResultatPrecedentDateTimeRet = FElement;
			return ResultatPrecedentDateTimeRet;
		}

		/// <summary>
		/// A constant reads no field, so nothing is added to either list.
		/// </summary>
		public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
		}

		public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
		}

		[System.ComponentModel.Browsable(true)]
		public Elrevia.Delphi.TDateTime Element
		{
			get
			{
				Elrevia.Delphi.TDateTime ElementRet = default;
				ElementRet = FElement;
				return ElementRet;
			}
			set
			{
				FElement = value;
			}
		}

		static TmrDate()
		{
			// Forces the mrFormule unit's class constructor to run before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
		}

		public TmrDate()
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class DateFormuleFactory : TmrFormule.FormuleMetaclass
		{
			public static DateFormuleFactory prototype => instance;

			internal static DateFormuleFactory instance;

			public DateFormuleFactory()
			{
				FInstanceTypeHandle = typeof(TmrDate).TypeHandle;
				FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}

			static DateFormuleFactory()
			{
				// Builds the single factory object exposed by prototype, then triggers TmrDate's
				// own static constructor.
				instance = new TmrDate.DateFormuleFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrDate).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object CreateRet = default;
				CreateRet = new TmrDate(aOwner);
				return CreateRet;
			}

			public override object CreateInstance()
			{
				object CreateRet = default;
				CreateRet = new TmrDate();
				return CreateRet;
			}

		}

	}
}
