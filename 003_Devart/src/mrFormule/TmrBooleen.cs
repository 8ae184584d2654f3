/*
 * Represents a constant boolean inside a formula tree. ClassConstruireFormule asks the factory for
 * an instance, passes the text through the unit's parenthesis helper and parses it with StrToBool.
 * A conversion error is replaced by a plain Exception whose message is the resource string
 * formatted with the text. Once built, every evaluation returns the stored value whatever the row.
 * The node reports no null, no dependence on the previous record, no fields used and a boolean
 * return type.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
namespace mrFormule
{
	[TUnitName("mrFormule")]
	public partial class TmrBooleen : TmrFormule
	{
		/// <summary>
		/// Holds the parsed constant, which is also reachable through Element. Both the current and
		/// previous results read it.
		/// </summary>
		protected internal bool FElement;
		#region BooleanFactory
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class BooleanFactory : TmrFormule.FormuleMetaclass
		{
			/// <summary>
			/// Exposes the single instance that the static constructor creates.
			/// </summary>
			public static BooleanFactory prototype => instance;
			private static BooleanFactory instance;
			public BooleanFactory()
			{
				FInstanceTypeHandle = typeof(TmrBooleen).TypeHandle;
				FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}
			static BooleanFactory()
			{
				// Creating the instance and then running TmrBooleen's class constructor means that
				// touching the factory also initialises the mrFormule unit.
				instance = new TmrBooleen.BooleanFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrBooleen).TypeHandle);
			}
			public override object CreateInstance(Component aOwner)
			{
				return new TmrBooleen(aOwner);
			}
			public override object CreateInstance()
			{
				return new TmrBooleen();
			}
		}
		#endregion BooleanFactory
		// Methods
		[TMethod(4)]
		public static TmrBooleen ClassConstruireFormule(TmrBooleen.BooleanFactory Self, Component aOwner, string aTexte)
		{
			// Building through the factory's owner constructor is what sets FType to mrBooleen.
			TmrBooleen tmrBooleen = Self.CreateInstance(aOwner) as TmrBooleen;
			// Parsing sees the text as returned by the helper, and the error message below also
			// shows that form.
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			try
			{
				tmrBooleen.FElement = SysUtils.StrToBool(aTexte, false);
			}
			catch (EConvertError EConvert)
			{
				// The conversion error is recorded as the current exception before a new one is
				// thrown. The new exception carries only the formatted message, not the original
				// error.
				Elrevia.Delphi.Units.System.CurrentException = EConvert;
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ValeurPasBool, new object[]
				{
					aTexte
				}));
			}
			return tmrBooleen;
		}
		/// <summary>
		/// A constant never looks at the previous record.
		/// </summary>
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
		/// The row is ignored, so every row gives the same value.
		/// </summary>
		public override bool ResultatBooleen(mrChamp.TmrNoLigne aNoLigne)
		{
			bool result = this.FElement;
			return result;
		}
		public override bool ResultatPrecedentBooleen(mrChamp.TmrNoLigne aNoLigne)
		{
			bool result = this.FElement;
			return result;
		}
		/// <summary>
		/// Left empty because a constant reads no field, so it adds nothing to either list.
		/// </summary>
		public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
		}
		public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
		}
		internal override mrConstante.TChampType GetTypeRetour()
		{
			mrConstante.TChampType result = mrConstante.TChampType.ftmrBooleen;
			return result;
		}
		static TmrBooleen()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
		}
		public TmrBooleen(Component aOwner) : base(aOwner)
		{
			// Only this constructor sets the type. An instance built without an owner keeps
			// whatever FType the base constructor leaves.
			this.FType = TmrTypeFormule.mrBooleen;
		}
		public TmrBooleen()
		{
		}
		// Properties
		[Browsable(true)]
		public bool Element
		{
			get
			{
				bool result = this.FElement;
				return result;
			}
			set
			{
				this.FElement = value;
			}
		}
	}
}
