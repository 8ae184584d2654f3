/*
 * Stands for a null value in a formula tree. Both IsNull and IsPrecedentNull report true for any
 * row, and the numeric results fall back to 0.0. The return type is numeric, no fields are added
 * to either list, and the previous record is never needed. The factory creates instances with or
 * without an owner. Neither constructor sets FType, so the node keeps whatever the base
 * constructor assigns.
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
	public class TmrNull : TmrFormule
	{
		#region NullFactory
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class NullFactory : TmrFormule.FormuleMetaclass
		{
			/// <summary>
			/// Assigned once by the static constructor. No accessor exposes it in this class.
			/// </summary>
			private static NullFactory instance;
			public NullFactory()
			{
				FInstanceTypeHandle = typeof(TmrNull).TypeHandle;
				FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}
			static NullFactory()
			{
				// The static constructor builds the instance and then runs TmrNull's class
				// constructor, which initialises the mrFormule unit.
				instance = new TmrNull.NullFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrNull).TypeHandle);
			}
			public override object CreateInstance(Component AOwner)
			{
				return new TmrNull(AOwner);
			}
			public override object CreateInstance()
			{
				return new TmrNull();
			}
		}
		#endregion NullFactory
		public override bool IsUtilisePreviousRecord()
		{
			bool result = false;
			return result;
		}
		/// <summary>
		/// Always true, so callers that check IsNull first never use the 0.0 below.
		/// </summary>
		public override bool IsNull(TmrNoLigne aNoLigne)
		{
			bool result = true;
			return result;
		}
		public override double ResultatNumerique(TmrNoLigne aNoLigne)
		{
			// This is only a placeholder number; the null flag above carries the meaning.
			double result = 0.0;
			return result;
		}
		/// <summary>
		/// The previous row is null as well, matching the current one.
		/// </summary>
		public override bool IsPrecedentNull(TmrNoLigne aNoLigne)
		{
			bool result = true;
			return result;
		}
		public override double ResultatPrecedentNumerique(TmrNoLigne aNoLigne)
		{
			double result = 0.0;
			return result;
		}
		public override void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsPourTable)
		{
		}
		public override void RemplirToutChampUtilise(TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
		}
		/// <summary>
		/// The node is typed as numeric, so it can stand where a number is expected.
		/// </summary>
		internal override TChampType GetTypeRetour()
		{
			TChampType result = TChampType.ftmrNumerique;
			return result;
		}
		static TmrNull()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
		}
		public TmrNull(Component AOwner) : base(AOwner)
		{
		}
		public TmrNull()
		{
		}
	}
}
