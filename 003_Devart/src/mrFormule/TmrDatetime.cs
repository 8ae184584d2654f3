/*
 * Represents a constant date-time inside a formula tree. ClassConstruireFormule gets an instance
 * from the factory, passes the text through the unit's parenthesis helper and parses it with
 * StrToDateTime. An EConvertError is recorded as the current exception and replaced by a plain
 * Exception whose message is built from the date-time resource string and the text. Every
 * evaluation then returns the stored value for any row. The node is never null, uses no previous
 * record, adds no fields to the lists and reports ftmrDateTime as its return type.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
namespace mrFormule
{
	[TUnitName("mrFormule")]
	public partial class TmrDateTime : TmrFormule
	{
		/// <summary>
		/// Parsed once at construction. Element and both result methods read it afterwards.
		/// </summary>
		protected internal Elrevia.Delphi.TDateTime FElement;
		#region DateTimeFactory
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class DateTimeFactory : TmrFormule.FormuleMetaclass
		{
			/// <summary>
			/// Returns the instance that the static constructor creates once.
			/// </summary>
			public static DateTimeFactory prototype => instance;
			private static DateTimeFactory instance;
			public DateTimeFactory()
			{
				FInstanceTypeHandle = typeof(TmrDateTime).TypeHandle;
				// Links this factory to the shared formula metaclass as its parent.
				FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}
			static DateTimeFactory()
			{
				// The instance is created before TmrDateTime's class constructor runs, and that
				// constructor in turn initialises the mrFormule unit.
				instance = new TmrDateTime.DateTimeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrDateTime).TypeHandle);
			}
			public override object CreateInstance(Component aOwner)
			{
				return new TmrDateTime(aOwner);
			}
			public override object CreateInstance()
			{
				return new TmrDateTime();
			}
		}
		#endregion DateTimeFactory
		// Methods
		[TMethod(4)]
		public static TmrDateTime ClassConstruireFormule(TmrDateTime.DateTimeFactory Self, Component aOwner, string aTexte)
		{
			// The factory's owner constructor is the one that sets FType to mrDateTime.
			TmrDateTime tmrDateTime = Self.CreateInstance(aOwner) as TmrDateTime;
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			try
			{
				// Any text StrToDateTime rejects ends up in the catch below. Whether it is
				// accepted depends on that function alone.
				tmrDateTime.FElement = SysUtils.StrToDateTime(aTexte);
			}
			catch (EConvertError EConvert)
			{
				// The new exception does not wrap the conversion error; only its message,
				// formatted with the text, reaches the caller.
				Elrevia.Delphi.Units.System.CurrentException = EConvert;
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ValeurPasDateTime, new object[]
				{
					aTexte
				}));
			}
			return tmrDateTime;
		}
		public override bool IsUtilisePreviousRecord()
		{
			bool result = false;
			return result;
		}
		public override bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool result = false;
			return result;
		}
		/// <summary>
		/// The row is ignored: current and previous results are the same stored value.
		/// </summary>
		public override TDateTime ResultatDateTime(mrChamp.TmrNoLigne aNoLigne)
		{
			TDateTime result = this.FElement;
			return result;
		}
		public override TDateTime ResultatPrecedentDateTime(mrChamp.TmrNoLigne aNoLigne)
		{
			TDateTime result = this.FElement;
			return result;
		}
		/// <summary>
		/// Left empty because a literal depends on no source field.
		/// </summary>
		public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
		}
		public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
		}
		/// <summary>
		/// The caller uses this return type to treat the node as a date-time.
		/// </summary>
		internal override mrConstante.TChampType GetTypeRetour()
		{
			mrConstante.TChampType result = mrConstante.TChampType.ftmrDateTime;
			return result;
		}
		static TmrDateTime()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
		}
		public TmrDateTime(Component aOwner) : base(aOwner)
		{
			// The parameterless constructor below skips this step, so FType is set only when an
			// owner is given.
			this.FType = TmrTypeFormule.mrDateTime;
		}
		public TmrDateTime()
		{
		}
		// Properties
		[Browsable(true)]
		public TDateTime Element
		{
			// Reads and writes FElement directly, with no parsing step.
			get
			{
				TDateTime result = this.FElement;
				return result;
			}
			set
			{
				this.FElement = value;
			}
		}
	}
}
