/*
 * Supplies a random number inside a formula. Each call to ResultatNumerique or
 * ResultatPrecedentNumerique draws a fresh value from the unit's Random. Evaluating the same row
 * twice therefore gives two different results, and the previous result is not tied to any earlier
 * current one. ClassConstruireFormule builds the node through the factory and then sets FType to
 * mrRandom itself, because neither constructor does so. The node is never null, reads no fields
 * and reports a numeric type.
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
	public class TmrRandom : TmrFormule
	{
		#region RandomFactory
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class RandomFactory : TmrFormule.FormuleMetaclass
		{
			/// <summary>
			/// Exposes the single instance that the static constructor creates.
			/// </summary>
			public static RandomFactory prototype => instance;
			private static RandomFactory instance;
			public RandomFactory()
			{
				FInstanceTypeHandle = typeof(TmrRandom).TypeHandle;
				FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}
			static RandomFactory()
			{
				// Creating the instance also runs TmrRandom's class constructor, which in turn
				// initialises the mrFormule unit.
				instance = new TmrRandom.RandomFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrRandom).TypeHandle);
			}
			public override object CreateInstance(Component AOwner)
			{
				return new TmrRandom(AOwner);
			}
			public override object CreateInstance()
			{
				return new TmrRandom();
			}
		}
		#endregion RandomFactory
		// Methods
		[TMethod(4)]
		public static TmrRandom ClassConstruireFormule(TmrRandom.RandomFactory Self, Component aOwner)
		{
			TmrRandom tmrRandom = Self.CreateInstance(aOwner) as TmrRandom;
			// FType must be set here because the owner constructor leaves it unchanged. Code that
			// creates a TmrRandom without this method keeps the base default.
			tmrRandom.FType = TmrTypeFormule.mrRandom;
			return tmrRandom;
		}
		public override bool IsUtilisePreviousRecord()
		{
			bool result = false;
			return result;
		}
		/// <summary>
		/// Always false: a random draw always yields a number.
		/// </summary>
		public override bool IsNull(TmrNoLigne aNoLigne)
		{
			bool result = false;
			return result;
		}
		public override double ResultatNumerique(TmrNoLigne aNoLigne)
		{
			// The row is ignored, and every call consumes the next value from the shared
			// generator.
			double result = Elrevia.Delphi.Units.System.Random();
			return result;
		}
		public override double ResultatPrecedentNumerique(TmrNoLigne aNoLigne)
		{
			// This is a new draw, not the value returned for the previous row.
			double result = Elrevia.Delphi.Units.System.Random();
			return result;
		}
		/// <summary>
		/// Left empty because the result depends on no source field.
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
		static TmrRandom()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
		}
		public TmrRandom(Component AOwner) : base(AOwner)
		{
		}
		public TmrRandom()
		{
		}
	}
}
