/*
 * A filter node that only supplies display text inside a filter tree and plays no part in
 * evaluation or SQL. It reports itself inactive and unusable for SQL, returns an empty SQL
 * fragment, adds no source fields, and throws if asked to evaluate a row. Its display text comes
 * from the logical operator of the parent group it was built with, so instances meant to be
 * displayed need a parent group. The nested factory builds instances through the same set of
 * constructors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using mrChamp;
using mrComponent;
using mrConstante;
using mrTable;

namespace mrFiltre
{
	[TUnitName("mrFiltre")]
	public partial class TmrFiltreAffiche : TmrFiltreGeneral
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class TmrFiltreAfficheFactory : TmrFiltreGeneral.ClassInfo2
		{
			/// <summary>
			/// Single factory instance, assigned by the static constructor below before this field
			/// is first read.
			/// </summary>
			public static TmrFiltreAfficheFactory factoryInstance;
			public TmrFiltreAfficheFactory()
			{
				this.FInstanceTypeHandle = typeof(TmrFiltreAffiche).TypeHandle;
				// Records the base class's factory prototype as this factory's parent class
				// reference.
				this.FClassParent = TmrFiltreGeneral.ClassInfo2.ClassPrototype;
			}

			static TmrFiltreAfficheFactory()
			{
				TmrFiltreAffiche.TmrFiltreAfficheFactory.factoryInstance = new TmrFiltreAffiche.TmrFiltreAfficheFactory();
				// Forces the filter class's static constructor, which in turn initialises the
				// mrFiltre unit, so that setup has run before the factory is used.
				RuntimeHelpers.RunClassConstructor(typeof(TmrFiltreAffiche).TypeHandle);
			}

			/// <summary>
			/// Each CreateInstance overload passes its arguments unchanged to the matching
			/// TmrFiltreAffiche constructor.
			/// </summary>
			public override object CreateInstance(Component aOwner)
			{
				object result = new TmrFiltreAffiche(aOwner);
				return result;
			}

			public virtual object CreateInstance(Component aOwner, TmrFiltreGroupe aFiltreGroupeParent)
			{
				object result = new TmrFiltreAffiche(aOwner, aFiltreGroupeParent);
				return result;
			}

			public virtual object CreateInstance(Component aOwner, TmrFiltreGroupe aFiltreParent, TmrFiltreAffiche aFiltreAffiche)
			{
				object result = new TmrFiltreAffiche(aOwner, aFiltreParent, aFiltreAffiche);
				return result;
			}

			public override object CreateInstance(Component aOwner, TmrList aList)
			{
				object result = new TmrFiltreAffiche(aOwner, aList);
				return result;
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
			{
				object result = new TmrFiltreAffiche(aOwner, aList, aNom);
				return result;
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object result = new TmrFiltreAffiche(aOwner, aList, aNom, aTraductionListCommaText);
				return result;
			}

			public override object CreateInstance()
			{
				object result = new TmrFiltreAffiche();
				return result;
			}
		}

		/// <summary>
		/// Always reports inactive, whatever the parent group or IsNot value.
		/// </summary>
		protected internal override bool GetIsActif()
		{
			bool result = false;
			return result;
		}

		public TmrFiltreAffiche(Component aOwner) : base(aOwner)
		{
		}

		public TmrFiltreAffiche(Component aOwner, TmrFiltreGroupe aFiltreGroupeParent) : this(aOwner)
		{
			// GetTexteAfficher reads this parent group, and it throws when the field is null.
			this.FmrGroupeParent = aFiltreGroupeParent;
		}

		public TmrFiltreAffiche(Component aOwner, TmrFiltreGroupe aFiltreParent, TmrFiltreAffiche aFiltreAffiche) : this(aOwner, aFiltreParent)
		{
			this.FmrGroupeParent = aFiltreParent;
			// Copies only the negation flag from the given display filter. A null aFiltreAffiche
			// throws a NullReferenceException here, after the parent has already been set.
			this.FIsNot = aFiltreAffiche.IsNot;
		}

		public override TmrFiltreGeneral Clone(Component aOwner)
		{
			TmrFiltreGeneral result = base.Clone(aOwner);
			return result;
		}

		/// <summary>
		/// Always false, so this node is never reported as usable for SQL.
		/// </summary>
		public override bool IsBonPourSQL(TmrTableList aTableUtiliseModeleSansChargementList)
		{
			bool result = false;
			return result;
		}

		public override string GetTexteAfficher(TmrLangue aLangue, [DefaultParameterValue("")] string aTexteComplementaire)
		{
			string result;
			// The text is chosen by the parent group's operator: opEt gives rs_Et, opOu gives
			// rs_Ou, and any other value gives null rather than an error. With no parent group, it
			// throws with the rs_GroupeParentOpeIntrouvable message.
			if (this.FmrGroupeParent != null)
			{
				switch (this.FmrGroupeParent.FOperateurLogique)
				{
				case TOperateurLogique.opEt:
					result = mrResourceString.Units.mrResourceString.rs_Et;
					break;
				case TOperateurLogique.opOu:
					result = mrResourceString.Units.mrResourceString.rs_Ou;
					break;
				default:
					result = null;
					break;
				}
			}
			else
			{
				throw new Exception(mrResourceString.Units.mrResourceString.rs_GroupeParentOpeIntrouvable);
			}
			return result;
		}

		public override string SQL(TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, int aCountIndentation, [DefaultParameterValue(false)] bool aIsFiltreDeleteInsertSuppression, [DefaultParameterValue(null)] TmrComponent aConnexion, [DefaultParameterValue(false)] bool aIsNomChampCrochet)
		{
			// Returns an empty fragment whatever the indentation, connection or bracket arguments
			// are.
			string result = "";
			return result;
		}

		public override bool ResultatFiltre(TmrNoLigne aNoLigne)
		{
			// Evaluating this node against a row is forbidden, and every call throws.
			throw new Exception("Appel de la méthode TmrFiltreAffiche.ResultatFiltre interdit");
		}

		/// <summary>
		/// Leaves aListe unchanged.
		/// </summary>
		public override void GetChampSourceUtiliseList(TmrTableList aTableUtiliseModeleSansChargementList, TmrChampList aListe)
		{
		}

		static TmrFiltreAffiche()
		{
			// Runs the mrFiltre unit's static initialisation before this class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
		}

		public TmrFiltreAffiche(Component aOwner, TmrList aList) : base(aOwner, aList)
		{
		}

		public TmrFiltreAffiche(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
		}

		public TmrFiltreAffiche(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}

		public TmrFiltreAffiche()
		{
		}
	}
}
