/*
 * Defines a filter stored by names (a model, a field and up to two destination fields) and
 * resolved to field objects only later. Charger reads the names from an XML node and, when
 * cDefautIsOverrideCharger is set, resolves them at once through ChargerDecale; otherwise
 * VerifierChargement does this on demand, and FIsCharged records whether resolution has succeeded.
 * Sauver, GetModele and GetTexteAfficher reach the model through the owner of FmrChamp, so they
 * depend on the field being resolved. IsBonPourSQL decides from the owner chain whether the filter
 * takes part in SQL generation, while ResultatFiltre lets every line through.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace mrFiltreUtilisateur
{
	using SysUtils = Elrevia.Vcl.Units.SysUtils;
	
	
	/// <summary>
	/// TmrFiltreUtilisateur
	/// </summary>
	[TUnitName("mrFiltreUtilisateur")]
	public partial class TmrFiltreUtilisateur : mrFiltre.TmrFiltre
	{
		/// <summary>
		/// These names are read from XML. FNomChampDest1 and FNomChampDest2 are empty when the node
		/// lacks them.
		/// </summary>
		protected internal string FNomModele;
		protected internal string FNomChamp;
		protected internal string FNomChampDest1;
		protected internal string FNomChampDest2;
		/// <summary>
		/// Set to true by ChargerDecale once the fields have been looked up in a loaded model.
		/// </summary>
		protected internal bool FIsCharged;

		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)] [CLSCompliant(false)] public partial class TmrFiltreUtilisateurFactory : mrFiltre.TmrFiltre.TmrFiltreFactory
		{
			public static TmrFiltreUtilisateurFactory Instance;
			
			public TmrFiltreUtilisateurFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(mrFiltreUtilisateur.TmrFiltreUtilisateur).TypeHandle;
				this.FClassParent = mrFiltre.TmrFiltre.TmrFiltreFactory.Prototype;
			}
			
			
			static TmrFiltreUtilisateurFactory() 
			{
				Instance = new mrFiltreUtilisateur.TmrFiltreUtilisateur.TmrFiltreUtilisateurFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltreUtilisateur.TmrFiltreUtilisateur).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object tmpnamedresult = new mrFiltreUtilisateur.TmrFiltreUtilisateur(aOwner);
				return tmpnamedresult;
			}
			
			/// <summary>
			/// This overload is declared virtual rather than override and builds a copy through the
			/// copying constructor.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component aOwner, mrFiltre.TmrFiltreGroupe aFiltreParent, mrFiltreUtilisateur.TmrFiltreUtilisateur aFiltreUtilisateur)
			{
				object tmpnamedresult = new mrFiltreUtilisateur.TmrFiltreUtilisateur(aOwner, aFiltreParent, aFiltreUtilisateur);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
			{
				object tmpnamedresult = new mrFiltreUtilisateur.TmrFiltreUtilisateur(aOwner, aList);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				object tmpnamedresult = new mrFiltreUtilisateur.TmrFiltreUtilisateur(aOwner, aList, aNom);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object tmpnamedresult = new mrFiltreUtilisateur.TmrFiltreUtilisateur(aOwner, aList, aNom, aTraductionListCommaText);
				return tmpnamedresult;
			}
			
			public override object CreateInstance()
			{
				object tmpnamedresult = new mrFiltreUtilisateur.TmrFiltreUtilisateur();
				return tmpnamedresult;
			}
		}
		
		public TmrFiltreUtilisateur(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			// FIsCharged starts at cDefautIsCharged.
			this.FIsCharged = mrConstante.Units.mrConstante.cDefautIsCharged;
		}
		
		public TmrFiltreUtilisateur(System.ComponentModel.Component aOwner, mrFiltre.TmrFiltreGroupe aFiltreParent, mrFiltreUtilisateur.TmrFiltreUtilisateur aFiltreUtilisateur) : this(aOwner)
		{
			// Copies the filter settings from aFiltreUtilisateur into a filter placed under
			// aFiltreParent. Valeur1 receives the other filter's values through CommaText instead
			// of having the list object assigned. The stored FNom... names are not set by this
			// constructor.
			this.FmrGroupeParent = aFiltreParent;
			this.IsActif = aFiltreUtilisateur.IsActif;
			this.IsNot = aFiltreUtilisateur.IsNot;
			this.mrChamp = aFiltreUtilisateur.mrChamp;
			this.Operateur = aFiltreUtilisateur.Operateur;
			this.Valeur1.CommaText = aFiltreUtilisateur.Valeur1.CommaText;
			this.Valeur2 = aFiltreUtilisateur.Valeur2;
			this.FIsCharged = mrConstante.Units.mrConstante.cDefautIsCharged;
		}
		
		public override mrFiltre.TmrFiltreGeneral Clone(System.ComponentModel.Component aOwner)
		{
			mrFiltre.TmrFiltreGeneral tmpnamedresult;
			// The casts below assume base.Clone produced a TmrFiltreUtilisateur; any other type
			// throws InvalidCastException. Only the four stored names are copied here, and
			// FIsCharged keeps the clone's own value.
			tmpnamedresult = base.Clone(aOwner);
			((mrFiltreUtilisateur.TmrFiltreUtilisateur)tmpnamedresult).FNomChamp = this.FNomChamp;
			((mrFiltreUtilisateur.TmrFiltreUtilisateur)tmpnamedresult).FNomModele = this.FNomModele;
			((mrFiltreUtilisateur.TmrFiltreUtilisateur)tmpnamedresult).FNomChampDest1 = this.FNomChampDest1;
			((mrFiltreUtilisateur.TmrFiltreUtilisateur)tmpnamedresult).FNomChampDest2 = this.FNomChampDest2;
			return tmpnamedresult;
		}
		
		public override void Charger(IXMLNode aXMLNode)
		{
			// Base data is read first. The model and field names are then read directly, without a
			// presence check.
			base.Charger(aXMLNode);
			this.FNomModele = aXMLNode.ChildNodes[OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClemrModele)].Text;
			this.FNomChamp = aXMLNode.ChildNodes[OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleChamp)].Text;
			// Destination fields are optional: IndexOf returns -1 when the child is absent, and
			// the name is then set to empty so ChargerDecale skips its lookup.
			if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleChampDest1) != -1)
			{
				this.FNomChampDest1 = aXMLNode.ChildNodes[OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleChampDest1)].Text;
			}
			else
			{
				this.FNomChampDest1 = "";
			}
			if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleChampDest2) != -1)
			{
				this.FNomChampDest2 = aXMLNode.ChildNodes[OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleChampDest2)].Text;
			}
			else
			{
				this.FNomChampDest2 = "";
			}
			// Resolution happens here only when cDefautIsOverrideCharger is set; otherwise it
			// waits for VerifierChargement.
			if (mrConstante.Units.mrConstante.cDefautIsOverrideCharger)
			{
				this.ChargerDecale();
			}
		}
		
		public void ChargerDecale()
		{
			mrModele.TmrModele vArbre;
			// Resolves the stored names. The owner's owner must be a TmrProjet, and the model is
			// looked up by tree name. An empty FNomModele skips the lookup and is then treated as
			// a missing model.
			if (!string.IsNullOrEmpty(this.FNomModele))
			{
				vArbre = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(TComponentHelper.get_Owner(this))).mrConnSourceList.GetModeleByNomArbre(this.FNomModele);
			}
			else
			{
				vArbre = null;
			}
			if (vArbre == null)
			{
				// A missing model shows an information message naming the model and the owning
				// TmrUtilisateur, but only for some QuelProduit values. FIsCharged is left as it
				// was.
				if ((byte)mrProjet.Units.mrProjet.QuelProduit >= 1 && ((byte)mrProjet.Units.mrProjet.QuelProduit < 4 || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pServer))
				{
					mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleIntrouvableFiltreUtilisateur, new object[]{this.FNomModele, ((mrUtilisateur.TmrUtilisateur)TComponentHelper.get_Owner(this)).Nom}), TMsgDlgType.mtInformation, 
						TMsgDlgButtons.mbOK, 0);
				}
			}
			else
			{
				// Fields are looked up only in a model that is already loaded; otherwise nothing
				// changes and FIsCharged keeps its value.
				if (vArbre.IsCharged)
				{
					this.FmrChamp = vArbre.mrChampBIList.GetByNomSQL(this.FNomChamp, true, false);
					if (this.FmrChamp == null)
					{
						// A main field missing from the model raises an exception carrying the
						// user name, the tree name and the field name.
						throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansFiltreUtilisateur, new object[]{((mrUtilisateur.TmrUtilisateur)TComponentHelper.get_Owner(this)).Nom, vArbre.NomArbre(""), this.FNomChamp}));
					}
					if (!string.IsNullOrEmpty(this.FNomChampDest1))
					{
						// The destination lookups are not checked, so FmrChampDest1 or
						// FmrChampDest2 may be null after this.
						this.FmrChampDest1 = vArbre.mrChampBIList.GetByNomSQL(this.FNomChampDest1, true, false);
					}
					if (!string.IsNullOrEmpty(this.FNomChampDest2))
					{
						this.FmrChampDest2 = vArbre.mrChampBIList.GetByNomSQL(this.FNomChampDest2, true, false);
					}
					this.FIsCharged = true;
				}
			}
		}
		
		/// <summary>
		/// VerifierChargement;
		/// </summary>
		public void VerifierChargement()
		{
			if (!this.FIsCharged)
			{
				// Resolves on demand; each call repeats ChargerDecale until one of them sets
				// FIsCharged.
				this.ChargerDecale();
			}
		}
		
		public override IXMLNode Sauver(IXMLNode aXMLNode)
		{
			IXMLNode tmpnamedresult;
			IXMLNode w;
			// Adds the model tree name, taken from the owner of FmrChamp, to the node returned by
			// the base save. FmrChamp must be set before saving.
			tmpnamedresult = base.Sauver(aXMLNode);
			w = tmpnamedresult.AddChild(mrConstante.Units.mrConstante.cClemrModele, -1);
			w.Text = ((mrModele.TmrModele)TComponentHelper.get_Owner(this.FmrChamp)).NomArbre("");
			return tmpnamedresult;
		}
		
		public override mrComponent.TmrComponent GetModele()
		{
			mrComponent.TmrComponent tmpnamedresult;
			tmpnamedresult = (mrModele.TmrModele)TComponentHelper.get_Owner(this.FmrChamp);
			return tmpnamedresult;
		}
		
		public override string GetTexteAfficher(mrComponent.TmrLangue aLangue, [System.Runtime.InteropServices.DefaultParameterValue("")] string aTexteComplementaire)
		{
			string tmpnamedresult;
			// The caller's aTexteComplementaire is replaced by the model tree name in parentheses;
			// for example, a tree named X gives "( X )".
			tmpnamedresult = base.GetTexteAfficher(aLangue, "( " + ((mrModele.TmrModele)TComponentHelper.get_Owner(this.FmrChamp)).NomArbre("") + " )");
			return tmpnamedresult;
		}
		
		public override bool ResultatFiltre(mrChamp.TmrNoLigne aNoLigne)
		{
			bool tmpnamedresult = false;
			// Row evaluation never excludes a line for this filter type.
			tmpnamedresult = true;
			return tmpnamedresult;
		}
		
		/// <summary>
		/// IsBonPourSQL(aTableUtiliseModeleSansChargementList: TmrTableLi... -> boolean
		/// </summary>
		public override bool IsBonPourSQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList)
		{
			bool tmpnamedresult = false;
			// Under GLOBAL_TEST, a null mrModeleEC on the owning TmrUtilisateur raises an
			// exception before any decision is made.
			if (mrConstante.Units.mrConstante.GLOBAL_TEST)
			{
				if (((mrUtilisateur.TmrUtilisateur)TComponentHelper.get_Owner(this)).mrModeleEC == null)
				{
					throw new Exception("( Owner as TmrUtilisateur ).mrModeleEC ne devrait pas être nil");
				}
			}
			// Outside project data, the filter counts only when it is active, its field is
			// resolved, and that field belongs to the user's current model mrModeleEC.
			if (!(TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)) is mrProjetData.TmrProjetData))
			{
				if (this.IsActif && this.FmrChamp != null && object.Equals(TComponentHelper.get_Owner(this.FmrChamp), ((mrUtilisateur.TmrUtilisateur)TComponentHelper.get_Owner(this)).mrModeleEC))
				{
					tmpnamedresult = true;
				}
				else
				{
					tmpnamedresult = false;
				}
			}
			else
			{
				tmpnamedresult = true;
				// Inside project data the owner is cast to TmrOwnerFiltre. The filter is rejected
				// when the owner does not take previous filters into account. Unless
				// FIsFiltreRechercher is set, it is also rejected when the owner has a parent
				// filter, when the parent group joins with opOu, or when this filter's index in
				// the group is at or after IndexDsParent. Example: index 3 with IndexDsParent 2
				// gives false.
				if (!((mrOwnerFiltre.TmrOwnerFiltre)TComponentHelper.get_Owner(this)).IsTenirComptePrecedent)
				{
					tmpnamedresult = false;
				}
				else
				{
					if (!this.FIsFiltreRechercher && ((((mrOwnerFiltre.TmrOwnerFiltre)TComponentHelper.get_Owner(this)).mrFiltreParentEC != null || this.FmrGroupeParent.OperateurLogique == mrConstante.TOperateurLogique.opOu) || this.FmrGroupeParent.mrFiltreList.IndexOf(this) >= ((mrOwnerFiltre.TmrOwnerFiltre)TComponentHelper.get_Owner(this)).IndexDsParent))
					{
						tmpnamedresult = false;
					}
				}
			}
			if (tmpnamedresult)
			{
				// Only a filter that passed the checks above reaches
				// GetIsUtileModeleSansChargement, which gives the final answer.
				tmpnamedresult = this.GetIsUtileModeleSansChargement(aTableUtiliseModeleSansChargementList);
			}
			return tmpnamedresult;
		}
		
		/// <summary>
		/// IsCharged: boolean
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool IsCharged
		{
			get
			{
				bool tmpnamedresult = this.FIsCharged;
				return tmpnamedresult;
			}
		}
		
		static TmrFiltreUtilisateur() 
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltreUtilisateur.Units.mrFiltreUtilisateur).TypeHandle);
		}
		
		public TmrFiltreUtilisateur(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
		{
		}
		
		public TmrFiltreUtilisateur(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
		}
		
		public TmrFiltreUtilisateur(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}
		
		public TmrFiltreUtilisateur() : base()
		{
		}
	}
}
