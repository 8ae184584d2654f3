/*
 * Produces a running counter inside a formula: its numeric result is the row number it is asked
 * about. The previous result is that row number minus one, so it needs no stored state and reads
 * no field. ClassConstruireFormule builds the node directly with the owner constructor, which sets
 * FType to mrInc; it does not go through the factory it is given. The node is never null, does not
 * ask for the previous record and reports a numeric return type.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using mrChamp;
using mrConstante;
namespace mrFormule
{
	[TUnitName("mrFormule")]
	public class TmrFormuleInc : TmrFormule
	{
		#region IncFactory
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class IncFactory : TmrFormule.FormuleMetaclass
		{
			/// <summary>
			/// Exposes the instance built once by the static constructor.
			/// </summary>
			public static IncFactory prototype => instance;
			private static IncFactory instance;
			public IncFactory()
			{
				FInstanceTypeHandle = typeof(TmrFormuleInc).TypeHandle;
				FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}
			static IncFactory()
			{
				// Creating the factory also runs TmrFormuleInc's class constructor, which
				// initialises the mrFormule unit.
				instance = new TmrFormuleInc.IncFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFormuleInc).TypeHandle);
			}
			public override object CreateInstance(Component aOwner)
			{
				return new TmrFormuleInc(aOwner);
			}
			public override object CreateInstance()
			{
				return new TmrFormuleInc();
			}
		}
		#endregion IncFactory
		// Methods
		[TMethod(4)]
		public static TmrFormuleInc ClassConstruireFormule(TmrFormuleInc.IncFactory Self, Component aOwner)
		{
			// The Self factory is not consulted; a TmrFormuleInc is always constructed directly.
			return new TmrFormuleInc(aOwner);
		}
		public override bool IsUtilisePreviousRecord()
		{
			bool result = false;
			return result;
		}
		public override bool IsNull(TmrNoLigne aNoLigne)
		{
			bool result = false;
			return result;
		}
		/// <summary>
		/// For a row with NoLigne 5, this returns 5.0.
		/// </summary>
		public override double ResultatNumerique(TmrNoLigne aNoLigne)
		{
			double result = aNoLigne.NoLigne;
			return result;
		}
		public override double ResultatPrecedentNumerique(TmrNoLigne aNoLigne)
		{
			// The previous value is computed from the same row rather than stored; NoLigne 5 gives
			// 4.0, and NoLigne 0 gives -1.0.
			double result = aNoLigne.NoLigne - 1;
			return result;
		}
		/// <summary>
		/// Left empty because the counter depends only on the row passed in, not on any field.
		/// </summary>
		public override void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsPourTable)
		{
		}
		public override void RemplirToutChampUtilise(TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
		}
		internal override TChampType GetTypeRetour()
		{
			TChampType result = TChampType.ftmrNumerique;
			return result;
		}
		static TmrFormuleInc()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
		}
		public TmrFormuleInc(Component aOwner) : base(aOwner)
		{
			// The owner constructor is the only one that sets FType.
			this.FType = TmrTypeFormule.mrInc;
		}
		public TmrFormuleInc()
		{
		}
	}
}
