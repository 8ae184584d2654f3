/*
 * Models one table of a model or another owner: its name, alias, fields and, when created, a
 * drawing on screen. The constructors decide whether the drawing exists and wire its callbacks
 * back to this table. The detailed constructor fills the fields from the source that matches the
 * owner's kind. Renaming or re-aliasing rewrites the formula text of the owning model's BI fields.
 * Supprimer removes or detaches everything in the model that points at the table. Charger and
 * Sauver read and write the XML form, and the nested factory builds instances through the same
 * constructors.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using mrComponent;
using mrChamp;
using mrResourceString;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using mrVisuelTable;
using mrModele;
using mrChampBI;
using mrProjet;
using mrCommun;
using mrConstante;
using mrModeleFichier;
using mrModeleDW;
using mrModeleConso;
using mrConnexion;

namespace mrTable
{
	[TUnitNameAttribute("mrTable")]
	public partial class TmrTable : TmrComponent
	{
		/// <summary>
		/// Alias used as the drawing's title and inside BI formulas as "[(alias).". SetNom keeps it
		/// equal to the name as long as the two have not diverged.
		/// </summary>
		protected internal string FAlias;
		protected internal TmrChampList FmrChampList;
		/// <summary>
		/// Null when the constructor skips the drawing. Charger, Sauver and InitialiserVisuel use
		/// it without a check, so it must exist when they run.
		/// </summary>
		protected internal TmrVisuelTable FmrVisuelTable;

		/// <summary>
		/// Callback from the drawing. It clears the selection of joins and virtual links, and does
		/// nothing when the owner is not a TmrModele.
		/// </summary>
		internal void DeselectionnerJointureList()
		{
			if (TComponentHelper.get_Owner(this) is TmrModele)
			{
				((TmrModele)(object)TComponentHelper.get_Owner(this)).mrJointureList.ToutDeselectionner();
				((TmrModele)(object)TComponentHelper.get_Owner(this)).mrLienVirtuelList.ToutDeselectionner();
			}
		}
		
		/// <summary>
		/// Callback from the drawing that clears the selection across the whole table list this
		/// table belongs to.
		/// </summary>
		internal void ToutDeselectionner()
		{
			((TmrTableList)(object)FList).ToutDeselectionner();
		}
		
		/// <summary>
		/// Callback from the drawing that marks the owning model modified. The owner must be a
		/// TmrModele.
		/// </summary>
		internal void SetIsModified()
		{
			((TmrModele)(object)TComponentHelper.get_Owner(this)).SetIsModified(false);
		}
		
		internal void lbChamp_DragOver(Object Sender, Object Source, Int32 X, Int32 Y, TDragState State, ref Boolean Accept)
		{
			// A drop is accepted only from another list box with exactly one selected item, and
			// never when the owner is a TmrModeleConso.
			if (!(Source is TListBox) || (Object.Equals(Source, Sender))  || ((TListBox)Source).SelCount != 1 || TComponentHelper.get_Owner(this) is TmrModeleConso)
			{
				Accept=false;
			}
			else
			{
				Accept=true;
			}
		}
		
		internal void lbChamp_MouseMove(Object Sender, TShiftState Shift, Int32 X, Int32 Y)
		{
			TListBox LB=((TListBox)Sender);
			Int32 i;
			TPoint P=new TPoint();
			
			P.X=X;
			P.Y=Y;
			// With true, ItemAtPos returns -1 when the point is not over an item. The hint is then
			// cleared so that no stale text shows.
			i=LB.ItemAtPos(P, true);
			if (i != -1)
			{
				// Each item's object is taken as a TmrChamp, whose HintProp is shown at once at
				// the cursor.
				LB.Hint=((TmrChamp)LB.Items.get_Objects(LB.ItemAtPos(P, true))).HintProp;
				Forms.Application.ActivateHint(Controls.Mouse.CursorPos);
			}
			else
			{
				LB.Hint="";
			}
		}
		
		/// <summary>
		/// Subclasses may override this. Here it returns GetNom, so it includes the variable
		/// substitution applied inside a model.
		/// </summary>
		protected internal virtual string GetNomSQL()
		{
			string result;
			
			result=GetNom();
			return result;
		}
		
		protected internal string GetAliasSQL()
		{
			string result;
			string S;
			
			// If the alias is longer than 30 characters, the first 27 are kept and '_' plus the
			// table's index in its list is added. For example, a 40-character alias at index 3
			// becomes 27 + 2 = 29 characters.
			S=mrCommun.Units.mrCommun.Syntaxer(Alias, 0);
			if ((S?.Length??0) > 30)
			{
				S=StrUtils.LeftStr(S, 27) + '_' + SysUtils.IntToStr(FList.IndexOf(this));
			}
			// A leading digit or underscore is replaced, not prefixed, by 'A': "_3x" becomes "A3x"
			// and "9x" becomes "Ax".
			if (!string.IsNullOrEmpty(S) && ((S[0] >= '0') && (S[0] <= '9') || S[0] == '_'))
			{
				S='A' + S.Substring(1);
			}
			result=S;
			return result;
		}
		
		protected internal override string GetNom()
		{
			string result;
			
			result=base.GetNom();
			if (TComponentHelper.get_Owner(this) is TmrModele)
			{
				// Inside a model, the model's owner is cast to TmrConnexion and its
				// PasserDansVariableList is applied to the stored name.
				result=((TmrConnexion)(object)TComponentHelper.get_Owner(TComponentHelper.get_Owner(this))).PasserDansVariableList(result);
			}
			return result;
		}
		
		protected internal override void SetNom([In] string Value)
		{
			if ((FNom ?? "") != (Value ?? ""))
			{
				// The alias follows the name only while the two are equal. An alias "T" with name
				// "T" renamed to "U" becomes "U", while a different alias is left alone. Null and
				// empty count as equal.
				if ((FAlias ?? "") == (FNom ?? ""))
				{
					SetAlias(Value);
				}
				base.SetNom(Value);
				((TmrModele)(object)TComponentHelper.get_Owner(this)).SetIsModified(false);
			}
		}
		
		protected internal virtual void SetAlias([In] string Value)
		{
			Int32 i;
			string OldAlias;
			
			// Acts only on a real change. It rewrites the formula of every non-group BI field,
			// ignoring case, so that "[(T1).(X)]" becomes "[(T2).(X)]" when the alias goes from T1
			// to T2. The owner must be a TmrModele.
			if ((FAlias ?? "") != (Value ?? ""))
			{
				OldAlias=FAlias;
				FAlias=Value;
				for (i=0; i <= ((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList.Count - 1; i++)
				{
					if (!((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].IsGroupe)
					{
						((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].TexteFormule=SysUtils.StringReplace(((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].TexteFormule, "[(" + OldAlias + ").", "[(" + Value + ").", (TReplaceFlags.rfReplaceAll|TReplaceFlags.rfIgnoreCase));
					}
				}
				((TmrModele)(object)TComponentHelper.get_Owner(this)).SetIsModified(false);
				// The drawing may not exist, and then only the formulas and the modified flag
				// change.
				if (FmrVisuelTable != null)
				{
					FmrVisuelTable.DefinirTitre(Value);
				}
			}
		}
		
		public TmrTable(Component aOwner):base(aOwner)
		{
			FmrChampList=new TmrChampList();
			// The drawing is built when GetIsDataAndCo holds or the owner is not a model. Its
			// three callbacks point back to this table.
			if (mrCommun.Units.mrCommun.GetIsDataAndCo() || !(aOwner is TmrModele))
			{
				FmrVisuelTable=new TmrVisuelTable(this, "");
				FmrVisuelTable.set_OnDeselectionnerJointureList(DeselectionnerJointureList);
				FmrVisuelTable.set_OnToutDeselectionner(ToutDeselectionner);
				FmrVisuelTable.set_OnIsModified(SetIsModified);
				FmrVisuelTable.Prop_LabTitre.Hint=mrResourceString.Units.mrResourceString.rs_NomDeLaTable + " : " + GetNom();
			}
			else
			{
				FmrVisuelTable=null;
			}
		}
		
		public TmrTable(Component aOwner, TmrList aList):base(aOwner, aList)
		{
			FmrChampList=new TmrChampList();
			// Same as the single-argument constructor, except that the test here is whether
			// QuelProduit is pData.
			if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pData || !(aOwner is TmrModele))
			{
				FmrVisuelTable=new TmrVisuelTable(this, "");
				FmrVisuelTable.set_OnDeselectionnerJointureList(DeselectionnerJointureList);
				FmrVisuelTable.set_OnToutDeselectionner(ToutDeselectionner);
				FmrVisuelTable.set_OnIsModified(SetIsModified);
				FmrVisuelTable.Prop_LabTitre.Hint=mrResourceString.Units.mrResourceString.rs_NomDeLaTable + " : " + GetNom();
			}
			else
			{
				FmrVisuelTable=null;
			}
		}
		
		/// <summary>
		/// Runs the two-argument constructor first, so the drawing may be null. Name and alias are
		/// set on the fields directly, which skips the formula rewrite and the modified flag of
		/// SetNom and SetAlias.
		/// </summary>
		public TmrTable(Component aOwner, TmrTableList aList, TWinControl aParent, string aNom, string aAlias, Int32 aHaut, Int32 aGauche, Int32 aZoom, [OptionalAttribute] [DefaultParameterValueAttribute(null)] TmrChampBIList aModeleSourceChampBIList):this(aOwner, aList)
		{
			Int32 i;
			
			if (FmrVisuelTable != null)
			{
				FmrVisuelTable.DefinirParent(aParent);
				FmrVisuelTable.Haut=aHaut;
				FmrVisuelTable.Gauche=aGauche;
				FmrVisuelTable.DefinirTitre(aAlias);
			}
			FNom=aNom;
			FAlias=aAlias;
			if (aOwner is TmrModeleDW)
			{
				// In a DW model, one TmrChampBI is made per entry of aModeleSourceChampBIList.
				// That parameter must then be non-null even though it is optional.
				for (i=0; i <= aModeleSourceChampBIList.Count - 1; i++)
				{
					FmrChampList.Add(new mrChampBI.TmrChampBI(this, FmrChampList, aModeleSourceChampBIList[i]));
				}
			}
			else if (aOwner is TmrModeleFichier)
			{
				((TmrModeleFichier)(object)aOwner).RemplirChampList(this, mrChampList);
			}
			else
			{
				// For any other owner, the owner's owner is cast to TmrConnexion and fills the
				// fields from the source named aNom.
				try
				{
					((TmrConnexion)(object)TComponentHelper.get_Owner(aOwner)).RemplirChampList(this, aNom, mrChampList);
				}
				catch (System.Exception)
				{
					// An error is rethrown only when a parent control was given. Without a parent
					// it is swallowed, and the table keeps whatever fields the list holds.
					if (aParent != null)
					{
						throw;
					}
				}
			}
			if (FmrVisuelTable != null)
			{
				// Position is set again after the fields are loaded. Initialisation and zoom
				// constraints apply only when there is a parent to draw on.
				FmrVisuelTable.Haut=aHaut;
				FmrVisuelTable.Gauche=aGauche;
				if (aParent != null)
				{
					InitialiserVisuel();
					FmrVisuelTable.DefinirContrainte(aZoom);
				}
				// The stored size is read back from the panel after any initialisation, so it
				// reflects the fields that were drawn.
				FmrVisuelTable.Hauteur=FmrVisuelTable.Prop_PanTable.Height;
				FmrVisuelTable.Largeur=FmrVisuelTable.Prop_PanTable.Width;
				if (aParent != null)
				{
					FmrVisuelTable.Redimensionner(FmrVisuelTable.Prop_LabTitre.Font.Size, aZoom);
				}
				FmrVisuelTable.Afficher();
			}
		}
		
		/// <summary>
		/// Frees the drawing and the field list before the base class releases the component
		/// itself.
		/// </summary>
		public override void Liberer()
		{
			if (FmrVisuelTable != null)
			{
				FmrVisuelTable.Liberer();
			}
			if (FmrChampList != null)
			{
				FmrChampList.Liberer();
			}
			base.Liberer();
		}
		
		public override void Supprimer()
		{
			Int32 i;
			TmrModele M;
			Boolean Delete;
			
			// Loops run from the end down, which keeps the remaining indexes valid if an item's
			// Supprimer removes it from its list.
			if (TComponentHelper.get_Owner(this) is TmrModele)
			{
				M=(TmrModele)(object)TComponentHelper.get_Owner(this);
				// Each non-group BI field is deleted if its direct source belongs to this table. A
				// field with no direct source is deleted if any source field its formula uses
				// belongs to this table. This pass is skipped in a TmrModeleConso.
				if (!(TComponentHelper.get_Owner(this) is TmrModeleConso) && M.mrChampBIList != null)
				{
					for (i=M.mrChampBIList.Count - 1; i >= 0; i--)
					{
						if (!M.mrChampBIList[i].IsGroupe)
						{
							if (M.mrChampBIList[i].mrChampSource != null)
							{
								if (Object.Equals(TComponentHelper.get_Owner(M.mrChampBIList[i].mrChampSource), this))
								{
									M.mrChampBIList[i].Supprimer();
								}
							}
							else
							{
								TmrChampList CLU;
								Int32 I2;
								
								Delete=false;
								// Temporary list of used source fields. It is freed once the scan
								// ends or stops early.
								CLU=new TmrChampList();
								M.mrChampBIList[i].RemplirChampSourceUtilise(CLU, true, true);
								for (I2=0; I2 <= CLU.Count - 1; I2++)
								{
									if (Object.Equals(TComponentHelper.get_Owner(CLU[I2]), this))
									{
										Delete=true;
										break;
									};
								}
								CLU.Free();
								if (Delete)
								{
									M.mrChampBIList[i].Supprimer();
								}
							}
						}
					}
				}
				if (M.mrJointureList != null)
				{
					for (i=M.mrJointureList.Count - 1; i >= 0; i--)
					{
						// Joins that touch this table on either side are deleted.
						if (Object.Equals(M.mrJointureList[i].RetrouverTable1(), this) || Object.Equals(M.mrJointureList[i].RetrouverTable2(), this))
						{
							M.mrJointureList[i].Supprimer();
						}
					}
				}
				if (M.mrLienVirtuelList != null)
				{
					for (i=M.mrLienVirtuelList.Count - 1; i >= 0; i--)
					{
						// Virtual links that touch this table on either side are deleted.
						if (Object.Equals(M.mrLienVirtuelList[i].RetrouverTable1(), this) || Object.Equals(M.mrLienVirtuelList[i].RetrouverTable2(), this))
						{
							M.mrLienVirtuelList[i].Supprimer();
						}
					}
				}
				if (M.mrRequeteList != null)
				{
					for (i=0; i <= M.mrRequeteList.Count - 1; i++)
					{
						// Every query drops this table from its table list, whether or not the
						// query held it.
						M.mrRequeteList[i].mrTableList.Remove(this);
					}
				}
				M.SetIsModified(true);
			}
			// Group BI fields whose source field belongs to this table and that have elements are
			// detached rather than deleted. They leave the source's destination list and lose
			// their source.
			if (TComponentHelper.get_Owner(this) is TmrModele && ((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList != null)
			{
				for (i=((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList.Count - 1; i >= 0; i--)
				{
					if (((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].IsGroupe && ((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].mrChampSource != null && Object.Equals(TComponentHelper.get_Owner(((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].mrChampSource), this) && ((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].GroupeHasElement())
					{
						((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].mrChampSource.mrChampDestList.Remove(((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i]);
						((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].mrChampSource=null;
					}
				}
			}
			// After this the field list is null, so the table cannot be used for field access
			// again.
			FmrChampList.Supprimer();
			FmrChampList=null;
			base.Supprimer();
		}
		
		public virtual void Charger([In] IXMLNode aXMLNode)
		{
			IXMLNode aUnousNode;
			
			// Name and alias go straight to the fields, so loading rewrites no formulas and does
			// not mark the model modified.
			FNom=((string)aXMLNode[mrConstante.Units.mrConstante.cCleNom]);
			FAlias=mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleAlias);
			aUnousNode=aXMLNode.ChildNodes["TmrChampList"];
			FmrChampList.Charger(this, aUnousNode);
			// The field-list child is removed from the XML once it has been read.
			aXMLNode.ChildNodes.Remove(aUnousNode);
			if (mrCommun.Units.mrCommun.GetIsDataAndCo())
			{
				// The drawing is loaded only under GetIsDataAndCo, which is the same test Sauver
				// uses.
				FmrVisuelTable.Charger(aXMLNode);
			}
		}
		
		/// <summary>
		/// Writes the table as Charger reads it: a child named after the table's class with its
		/// name as an attribute, its alias, its fields under "TmrChampList" and, in the data
		/// product, its drawing. Returns the table's node.
		/// </summary>
		public virtual IXMLNode Sauver(IXMLNode aXMLNode)
		{
			IXMLNode result;
			
			// The child node is named after the runtime class, so subclasses write their own class
			// name.
			result=aXMLNode.AddChild(TObjectHelper.ClassName(ClassType()), -1);
			result[mrConstante.Units.mrConstante.cCleNom]=FNom;
			result.AddChild(mrConstante.Units.mrConstante.cCleAlias, -1).Text=FAlias;
			FmrChampList.Sauver(result);
			if (mrCommun.Units.mrCommun.GetIsDataAndCo())
			{
				FmrVisuelTable.Sauver(result);
			}
			return result;
		}
		
		public Int32 ImageIndex()
		{
			Int32 result;
			
			result=49;
			return result;
		}
		
		/// <summary>
		/// Returns true as soon as any field has at least one destination. It returns false when no
		/// field has one or when the field list is empty.
		/// </summary>
		public Boolean IsDsETLConso()
		{
			Boolean result;
			Int32 I;
			
			result=true;
			for (I=0; I <= FmrChampList.Count - 1; I++)
			{
				if (FmrChampList[I].mrChampDestList.Count > 0)
				{
					return result;
				}
			}
			result=false;
			return result;
		}
		
		public virtual void ChangerSource(string aNouveauNom, TmrComponent aNouveauModeleSource)
		{
			Int32 i;
			string NomIni;
			
			// The old name is captured through GetNom, so it includes variable substitution and
			// matches the text of the formulas.
			NomIni=GetNom();
			SetNom(aNouveauNom);
			((TmrModele)(object)TComponentHelper.get_Owner(this)).MajmrChampList(false, this);
			for (i=0; i <= ((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList.Count - 1; i++)
			{
				if (!((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].IsGroupe)
				{
					((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].TexteFormule=SysUtils.StringReplace(((TmrModele)(object)TComponentHelper.get_Owner(this)).mrChampBIList[i].TexteFormule, "[(" + NomIni + ").(", "[(" + GetNom() + ").(", (TReplaceFlags.rfReplaceAll|TReplaceFlags.rfIgnoreCase));
				}
			}
		}
		
		/// <summary>
		/// Requires a drawing. It sets the title from the alias, draws all the fields and then
		/// initialises the drawing.
		/// </summary>
		public void InitialiserVisuel()
		{
			FmrVisuelTable.DefinirTitre(FAlias);
			FmrVisuelTable.RemplirTable(FmrChampList, false, null, true);
			FmrVisuelTable.Initialiser();
		}
		
		[BrowsableAttribute(true)]
		public TmrChampList mrChampList
		{
			get
			{
				TmrChampList result;
				
				result=FmrChampList;
				return result;
			}
		}
		
		[BrowsableAttribute(true)]
		public TmrVisuelTable mrVisuelTable
		{
			get
			{
				TmrVisuelTable result;
				
				result=FmrVisuelTable;
				return result;
			}
		}
		
		[BrowsableAttribute(true)]
		public string Alias
		{
			get
			{
				string result;
				
				result=FAlias;
				return result;
			}
			[param: In]
			set
			{
				// Goes through SetAlias, so assigning the alias also rewrites formulas and the
				// title.
				SetAlias(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public string AliasSQL
		{
			get
			{
				string result;
				
				// Recomputed on each read from the current alias and list index.
				result=GetAliasSQL();
				return result;
			}
		}
		
		[BrowsableAttribute(true)]
		public string NomSQL
		{
			get
			{
				string result;
				
				result=GetNomSQL();
				return result;
			}
		}
		
		[BrowsableAttribute(true)]
		public string NomTable
		{
			get
			{
				string result;
				
				// Returns the raw stored name without the substitution that GetNom applies.
				result=FNom;
				return result;
			}
		}
		
		static TmrTable()
		{
			// Forces the unit's static constructor to run before this class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.mrTable).TypeHandle);
		}
		
		/// <summary>
		/// Unlike the first two constructors, this one and the next two leave the field list and
		/// the drawing unassigned.
		/// </summary>
		public TmrTable(Component aOwner, TmrList aList, string aNom):base(aOwner, aList, aNom)
		{
		}
		
		public TmrTable(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText):base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}
		
		public TmrTable()
		{
		}
		
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		public partial class TmrTableFactory:TmrComponent.ComponentClass
		{
			/// <summary>
			/// Single factory created by the static constructor. Its CreateInstance overloads call
			/// the matching TmrTable constructors.
			/// </summary>
			public static TmrTableFactory instance;
			public TmrTableFactory()
			{
				// Records the type this factory produces and its parent class entry.
				FInstanceTypeHandle=typeof(TmrTable).TypeHandle;
				FClassParent=componentClass;
			}
			
			static TmrTableFactory()
			{
				instance=new TmrTable.TmrTableFactory();
				// Makes sure TmrTable's own static initialisation has run once the factory exists.
				RuntimeHelpers.RunClassConstructor(typeof(TmrTable).TypeHandle);
			}
			
			public override object CreateInstance(Component aOwner)
			{
				object result;
				
				result=new TmrTable(aOwner);
				return result;
			}
			
			public override object CreateInstance(Component aOwner, TmrList aList)
			{
				object result;
				
				result=new TmrTable(aOwner, aList);
				return result;
			}
			
			/// <summary>
			/// Extra overload, virtual rather than override, for building a table with its drawing
			/// and fields in one call.
			/// </summary>
			public virtual object CreateInstance(Component aOwner, TmrTableList aList, TWinControl aParent, string aNom, string aAlias, Int32 aHaut, Int32 aGauche, Int32 aZoom, [OptionalAttribute] [DefaultParameterValueAttribute(null)] TmrChampBIList aModeleSourceChampBIList)
			{
				object result;
				
				result=new TmrTable(aOwner, aList, aParent, aNom, aAlias, aHaut, aGauche, aZoom, aModeleSourceChampBIList);
				return result;
			}
			
			public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
			{
				object result;
				
				result=new TmrTable(aOwner, aList, aNom);
				return result;
			}
			
			public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object result;
				
				result=new TmrTable(aOwner, aList, aNom, aTraductionListCommaText);
				return result;
			}
			
			public override object CreateInstance()
			{
				object result;
				
				result=new TmrTable();
				return result;
			}
			
		}
		
	}
	
}
