/*
 * Holds a project's connections and answers questions across all of them and their model lists: it
 * looks up models by tree name or SQL table name, generates unused SQL table names, detects
 * changes, and saves and closes connections. RemplirtvModele and RemplircbModele fill VCL tree and
 * combo controls from the same data, and the tree is filtered by the current user's rights and by
 * warehouse folders. ClassTriertvModele then orders the tree. GenererNomTableSQL and
 * NouveauNomTableSQLPersonnalise call the lookup methods in a loop until a candidate name is free.
 * Typed access goes through GetItem and the Items indexer.
 */
namespace mrConnexion
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using mrModeleDW;
	using mrComponent;
	using mrCommun;
	
	[TUnitName("mrConnexion")]
	public partial class TmrConnexionList : TmrList
	{
		
		/// <summary>
		/// Sorts the whole tree, then moves the first top-level node whose text is exactly
		/// "Datawarehouse" to the front of the root level; Self is never read. Items is walked as a
		/// flat list, hence the Parent == null test, and the finally always releases BeginUpdate.
		/// </summary>
		[TMethod(4u)]
		public static void ClassTriertvModele(ConnexionListFactory Self, TTreeView atvModele) 
		{
			int i;
			try
			{
				atvModele.Items.BeginUpdate();
				atvModele.AlphaSort(true);
				for (i = 0; i <= atvModele.Items.Count - 1; i++)
				{
					if (atvModele.Items[i].Parent == null && 0 == String.CompareOrdinal(atvModele.Items[i].Text, "Datawarehouse"))
					{
						atvModele.Items[i].MoveTo(atvModele.Items[0], TNodeAttachMode.naAddFirst);
						break;
					}
				}
			}
			finally
			{
				atvModele.Items.EndUpdate();
			}
		}
		
		/// <summary>
		/// Casts the inherited entry; an entry that is not a TmrConnexion makes the cast throw
		/// InvalidCastException.
		/// </summary>
		internal TmrConnexion GetItem(int Index)
		{
			TmrConnexion result = (TmrConnexion)base[Index];
			return result;
		}
		
		/// <summary>
		/// Every connection gets the same default name from the resource string, whatever aClass
		/// is.
		/// </summary>
		protected internal override string GetNomParDefaut([TAliasType(typeof(ClassReference))] ClassReference aClass = null) 
		{
			string result = global::mrResourceString.Units.mrResourceString.rs_Conn;
			return result;
		}
		
		/// <summary>
		/// Both names pass through Syntaxer with the same argument before the ordinal compare, so
		/// names that Syntaxer maps to the same text count as equal. Returns the first matching
		/// index, or -1 when there is none, including for an empty list.
		/// </summary>
		public override int IndexOfNom([In] string aNom, bool aIsCaseSensitive = true) 
		{
			int result;
			int i;
			result = -1;
			for (i = 0; i <= this.Count - 1; i++)
			{
				if (0 == String.CompareOrdinal(global::mrCommun.Units.mrCommun.Syntaxer(this[i].Nom, 10), global::mrCommun.Units.mrCommun.Syntaxer(aNom, 10)))
				{
					result = i;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Case-insensitive SameText search over every model of every connection; returns the first
		/// hit immediately, or null.
		/// </summary>
		public mrModele.TmrModele GetModeleByNomArbre(string aNomArbre) 
		{
			mrModele.TmrModele result;
			int i;
			int j;
			result = null;
			for (i = 0; i <= this.Count - 1; i++)
			{
				for (j = 0; j <= this[i].mrModeleList.Count - 1; j++)
				{
					if (Elrevia.Vcl.Units.SysUtils.SameText(this[i].mrModeleList[j].NomArbre(""), aNomArbre))
					{
						result = this[i].mrModeleList[j];
						return result;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Exact ordinal match on NomTableSQL(false), skipping aModeleExclu so a model can check a
		/// name against all others but itself; returns null when nothing matches.
		/// </summary>
		public mrModele.TmrModele GetModeleByNomTableSQL(string aNomTableSQL, mrModele.TmrModele aModeleExclu = null) 
		{
			mrModele.TmrModele result;
			int i;
			int j;
			result = null;
			for (i = 0; i <= this.Count - 1; i++)
			{
				for (j = 0; j <= this[i].mrModeleList.Count - 1; j++)
				{
					if (!object.Equals(this[i].mrModeleList[j], aModeleExclu) && 0 == String.CompareOrdinal(this[i].mrModeleList[j].NomTableSQL(false), aNomTableSQL))
					{
						result = this[i].mrModeleList[j];
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Same search as GetModeleByNomTableSQL, but only the first 27 characters of each name are
		/// compared, so names that differ only after that count as a clash. GenererNomTableSQL uses
		/// it as its uniqueness test.
		/// </summary>
		public mrModele.TmrModele GetModeleByNomTableSQLPourIndex(string aNomTableSQL, mrModele.TmrModele aModeleExclu = null) 
		{
			mrModele.TmrModele result;
			int i;
			int j;
			result = null;
			for (i = 0; i <= this.Count - 1; i++)
			{
				for (j = 0; j <= this[i].mrModeleList.Count - 1; j++)
				{
					if (!object.Equals(this[i].mrModeleList[j], aModeleExclu) && 0 == String.CompareOrdinal(Elrevia.Vcl.Units.StrUtils.LeftStr(this[i].mrModeleList[j].NomTableSQL(false), 27), Elrevia.Vcl.Units.StrUtils.LeftStr(aNomTableSQL, 27)))
					{
						result = this[i].mrModeleList[j];
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Builds "W" + Syntaxer(folder) + "_" + s for warehouse models, or "S" + the owning
		/// connection's NomSQL + "_" + s otherwise. The result is cut to a limit of 10 when
		/// uniqueness is tested against an AS400 warehouse connection, and 31 otherwise. Without
		/// aIsTesterUnicite, a single pass is made.
		/// </summary>
		public string GenererNomTableSQL(mrModele.TmrModele aModele, bool aIsTesterUnicite) 
		{
			string result;
			int aAppel;
			int aLongueurMax;
			int aPosition;
			string aChaine;
			string aSuffixe;
			string s;
			mrProjet.TmrProjet d;
			aAppel = 0;
			s = global::mrCommun.Units.mrCommun.Syntaxer(aModele.Nom, 18);
			// The project is reached as the owner of the model's owner; only its warehouse
			// connection is read, to choose the length limit.
			d = (mrProjet.TmrProjet)TComponentHelper.get_Owner(TComponentHelper.get_Owner(aModele));
			if (aIsTesterUnicite && d.mrConnDW != null && d.mrConnDW.IsAS400())
			{
				aLongueurMax = 10;
			}
			else
			{
				aLongueurMax = 31;
			}
			// Each pass rebuilds result from scratch, so counters from earlier passes never pile
			// up; aSuffixe is used only to size the cut and the insertion point.
			do
			{
				if (aModele is TmrModeleDW)
				{
					result = String.Concat("W", global::mrCommun.Units.mrCommun.Syntaxer(((TmrModeleDW)aModele).NomDossierDW, 10), "_", s);
				}
				else
				{
					result = String.Concat("S", ((TmrConnexion)TComponentHelper.get_Owner(aModele)).NomSQL, "_", s);
				}
				aSuffixe = Elrevia.Vcl.Units.StrUtils.IfThen(aAppel > 0, Elrevia.Vcl.Units.SysUtils.IntToStr(aAppel), "");
				aChaine = String.Concat(result, aSuffixe);
				if ((aChaine != null ? aChaine.Length : 0) > aLongueurMax)
				{
					result = Elrevia.Vcl.Units.StrUtils.LeftStr(result, aLongueurMax - (aSuffixe != null ? aSuffixe.Length : 0));
				}
				// From the second pass on, the counter is inserted rather than appended. Example
				// with limit 31 and aAppel 1: a long name is first cut to 30 characters, and
				// aPosition = 31 - 4 - 1 = 26. The result is the first 25 characters, then "1",
				// then the last 5 characters, 31 in all. With limit 10 the same steps give 4
				// characters + "1" + 5 characters.
				if (aAppel > 0)
				{
					aPosition = aLongueurMax - 4 - (aSuffixe != null ? aSuffixe.Length : 0);
					result = String.Concat(Elrevia.Vcl.Units.StrUtils.LeftStr(result, aPosition - 1), Elrevia.Vcl.Units.SysUtils.IntToStr(aAppel), Elrevia.Vcl.Units.StrUtils.RightStr(result, (result != null ? result.Length : 0) - aPosition + 1));
				}
				aAppel = aAppel + 1;
			}
			while (aIsTesterUnicite && GetModeleByNomTableSQLPourIndex(result, aModele) != null);
			return result;
		}
		
		/// <summary>
		/// Returns aNomParDefaut unchanged if no model uses it. Otherwise it tries the first 29
		/// characters of aNomParDefaut followed by "_", then "0" to "9", then (char)(55 + index),
		/// so index 10 gives 'A' and 11 gives 'B'. It stops when GetModeleByNomTableSQL finds no
		/// model with that name. Each try starts again from aNomParDefaut, so exactly one suffix
		/// character is added.
		/// </summary>
		public string NouveauNomTableSQLPersonnalise(string aNomParDefaut) 
		{
			string result;
			int index;
			result = aNomParDefaut;
			index = -1;
			while (GetModeleByNomTableSQL(result, null) != null)
			{
				result = Elrevia.Vcl.Units.StrUtils.LeftStr(aNomParDefaut, 29);
				if (index == -1)
				{
					result = String.Concat(result, "_");
				}
				else if (index < 10)
				{
					result = String.Concat(result, Elrevia.Vcl.Units.SysUtils.IntToStr(index));
				}
				else
				{
					result = String.Concat(result, ((char)(55 + index)).ToString());
				}
				index = index + 1;
			}
			return result;
		}
		
		/// <summary>
		/// True as soon as any connection reports a modification; false for an empty list.
		/// </summary>
		public bool IsExisteModified()
		{
			bool result;
			int i;
			result = false;
			for (i = 0; i <= this.Count - 1; i++)
			{
				if (this[i].IsExisteModified())
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Same early-exit scan as IsExisteModified, asking each connection's
		/// HasModeleProprietaireModified.
		/// </summary>
		public bool HasModeleProprietaireModified()
		{
			bool result;
			int j;
			result = false;
			for (j = 0; j <= this.Count - 1; j++)
			{
				if (this[j].HasModeleProprietaireModified())
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Saves the model list of each connection in list order.
		/// </summary>
		public void SauverModeleList()
		{
			TmrConnexion iTmrConn;
			int iTmrConn_i;
			for (iTmrConn_i = 0; iTmrConn_i <= this.Count - 1; iTmrConn_i++)
			{
				iTmrConn = this[iTmrConn_i];
				iTmrConn.SauverModeleList();
			}
		}
		
		/// <summary>
		/// Copies aConn's SQL syntax to every other connection of the same type and saves each one.
		/// The copy is taken fresh on each iteration, and the target's ParametreDropTable and
		/// ParametreCreateTable are written into it. So a target keeps those two fields and takes
		/// every other field from aConn, while aConn itself is left unchanged.
		/// </summary>
		public void RepercuterModifSyntaxeSQL(TmrConnexion aConn)
		{
			int i;
			TSyntaxeSQL iSyntaxeSQL;
			TSyntaxeSQL aSyntaxeSQLEnCours;
			for (i = 0; i <= this.Count - 1; i++)
			{
				if (!object.Equals(this[i], aConn) && this[i].IsMemeType(aConn))
				{
					aSyntaxeSQLEnCours = aConn.SyntaxeSQL;
					iSyntaxeSQL = this[i].SyntaxeSQL;
					aSyntaxeSQLEnCours.ParametreDropTable = iSyntaxeSQL.ParametreDropTable;
					aSyntaxeSQLEnCours.ParametreCreateTable = this[i].SyntaxeSQL.ParametreCreateTable;
					this[i].SyntaxeSQL = aSyntaxeSQLEnCours;
					this[i].Sauver();
				}
			}
		}
		
		/// <summary>
		/// Total number of models over all connections; 0 for an empty list.
		/// </summary>
		public int CountModele()
		{
			int result;
			int i;
			result = 0;
			for (i = 0; i <= this.Count - 1; i++)
			{
				result = result + this[i].mrModeleList.Count;
			}
			return result;
		}
		
		/// <summary>
		/// Calls FermerConnexion on each connection in turn; if one throws, later connections are
		/// not reached.
		/// </summary>
		public void FermerConnexionList()
		{
			int i;
			for (i = 0; i <= this.Count - 1; i++)
			{
				this[i].FermerConnexion();
			}
		}
		
		/// <summary>
		/// Requires mrConnDW on the project. Returns the warehouse connection's node, or null if
		/// that connection is not in the list or its node was removed in visible mode.
		/// </summary>
		public TTreeNode RemplirtvModele(TmrComponent aProjet, TTreeView atvModele, bool aIsRecupererVisible)
		{
			TTreeNode result;
			mrProjet.TmrProjet iProjet;
			int iConn_i;
			TTreeNode iTreeNodeConn;
			bool iIsAAjouter;
			bool iIsPossede;
			int iModele_i;
			mrModele.TmrModele iModele;
			int iDossierDW_i;
			mrDossierDW.TmrDossierDW iDossierDW;
			TTreeNode iTreeNodeDossierDW;
			result = null;
			iProjet = (mrProjet.TmrProjet)aProjet;
			// The whole rebuild runs before the EndUpdate in finally, so the control is released
			// even if a lookup throws.
			atvModele.Items.BeginUpdate();
			try
			{
				atvModele.ClearSelection(false);
				atvModele.Items.Clear();
				// MyTag on each warehouse folder caches that folder's tree node for this fill
				// only; clearing it first keeps nodes from an earlier fill, already removed by
				// Items.Clear, from being reused.
				for (iDossierDW_i = 0; iDossierDW_i <= iProjet.mrConnDW.mrDossierDWList.Count - 1; iDossierDW_i++)
				{
					iDossierDW = iProjet.mrConnDW.mrDossierDWList[iDossierDW_i];
					iDossierDW.MyTag = null;
				}
				for (iConn_i = 0; iConn_i <= this.Count - 1; iConn_i++)
				{
					// A connection is shown in visible mode, or when it is the warehouse
					// connection, the user is an admin, the user is its Proprietaire, or it is
					// flagged IsVisible.
					if (aIsRecupererVisible || object.Equals(this[iConn_i], iProjet.mrConnDW) || iProjet.mrUtilisateur.IsAdmin || 0 == String.CompareOrdinal(this[iConn_i].Proprietaire, iProjet.mrUtilisateur.Nom) || this[iConn_i].IsVisible)
					{
						iTreeNodeConn = this[iConn_i].CreerNoeud(atvModele, false);
						if (object.Equals(this[iConn_i], iProjet.mrConnDW))
						{
							result = iTreeNodeConn;
						}
						for (iModele_i = 0; iModele_i <= this[iConn_i].mrModeleList.Count - 1; iModele_i++)
						{
							iModele = this[iConn_i].mrModeleList[iModele_i];
							iIsAAjouter = true;
							// A model is added only if the user is an admin or its Proprietaire,
							// or, in visible mode, the model is IsDisponible.
							iIsPossede = iProjet.mrUtilisateur.IsAdmin || (0 == String.CompareOrdinal(iProjet.mrUtilisateur.Nom, iModele.Proprietaire)) || (aIsRecupererVisible && this.GetItem(iConn_i).mrModeleList[iModele_i].IsDisponible);
							// Warehouse models hang under their folder node instead of the
							// connection node, so iTreeNodeConn is switched to that folder node. A
							// failing folder lookup is rethrown as ExceptionDetail carrying the
							// model's tree name.
							if (object.Equals(this[iConn_i], iProjet.mrConnDW))
							{
								try
								{
									iTreeNodeConn = (TTreeNode)iProjet.mrConnDW.mrDossierDWList.GetByNom(((TmrModeleDW)iModele).NomDossierDW).MyTag;
								}
								catch (Exception iException)
								{
									throw new ExceptionDetail(iModele.NomArbre(""), iException.Message);
								}
								// The folder node is created on first need under the warehouse
								// node and stored in MyTag, so later models of the same folder
								// reuse it. If the folder may not be shown, the model is skipped.
								if (iTreeNodeConn == null)
								{
									if ((aIsRecupererVisible && iIsPossede) || iProjet.mrConnDW.mrDossierDWList.GetByNom(((TmrModeleDW)iModele).NomDossierDW).IsAfficher(iProjet.mrUtilisateur))
									{
										iTreeNodeConn = atvModele.Items.AddChildObject(result, ((TmrModeleDW)this.GetItem(iConn_i).mrModeleList[iModele_i]).NomDossierDW, iProjet.mrConnDW.mrDossierDWList.GetByNom(((TmrModeleDW)iModele).NomDossierDW));
										iProjet.mrConnDW.mrDossierDWList.GetByNom(((TmrModeleDW)this.GetItem(iConn_i).mrModeleList[iModele_i]).NomDossierDW).MyTag = iTreeNodeConn;
										iTreeNodeConn.ImageIndex = 3;
										iTreeNodeConn.SelectedIndex = 3;
									}
									else
									{
										iIsAAjouter = false;
									}
								}
							}
							if (iIsAAjouter && iIsPossede)
							{
								iModele.CreerNoeud(atvModele, iTreeNodeConn, false);
							}
						}
						// In visible mode a node left with no children is deleted; if it is the
						// node held in result, result is cleared first so the caller never
						// receives a deleted node.
						if (aIsRecupererVisible && iTreeNodeConn != null && iTreeNodeConn.Count == 0)
						{
							if (object.Equals(iTreeNodeConn, result))
							{
								result = null;
							}
							iTreeNodeConn.Delete();
						}
					}
				}
				// Outside visible mode, folders the user may see but that received no model still
				// get an empty node under the warehouse node.
				if (!aIsRecupererVisible)
				{
					for (iDossierDW_i = 0; iDossierDW_i <= iProjet.mrConnDW.mrDossierDWList.Count - 1; iDossierDW_i++)
					{
						if (iProjet.mrConnDW.mrDossierDWList[iDossierDW_i].IsAfficher(iProjet.mrUtilisateur) && iProjet.mrConnDW.mrDossierDWList[iDossierDW_i].MyTag == null)
						{
							iTreeNodeDossierDW = atvModele.Items.AddChildObject(result, iProjet.mrConnDW.mrDossierDWList[iDossierDW_i].Nom, iProjet.mrConnDW.mrDossierDWList[iDossierDW_i]);
							iTreeNodeDossierDW.ImageIndex = 3;
							iTreeNodeDossierDW.SelectedIndex = 3;
						}
					}
				}
				// Sorting runs after all nodes exist, and then the tree is fully collapsed.
				ClassTriertvModele(TObjectHelper.ClassType(this) as ConnexionListFactory, atvModele);
				atvModele.FullCollapse();
			}
			finally
			{
				atvModele.Items.EndUpdate();
			}
			return result;
		}
		
		/// <summary>
		/// Builds a flat list of every model of every connection, in list order, with NomArbre("")
		/// as the text and the model as the item object; old items are cleared first.
		/// </summary>
		public void RemplircbModele(TComboBox acbModele)
		{
			int iConn_i;
			int iModele_i;
			acbModele.Items.BeginUpdate();
			try
			{
				acbModele.Items.Clear();
				for (iConn_i = 0; iConn_i <= this.Count - 1; iConn_i++)
				{
					for (iModele_i = 0; iModele_i <= this[iConn_i].mrModeleList.Count - 1; iModele_i++)
					{
						acbModele.AddItem(this[iConn_i].mrModeleList[iModele_i].NomArbre(""), this[iConn_i].mrModeleList[iModele_i]);
					}
				}
			}
			finally
			{
				acbModele.Items.EndUpdate();
			}
		}
		
		/// <summary>
		/// Typed wrapper over the inherited three-argument GetByNom, called with false as its last
		/// argument.
		/// </summary>
		public TmrConnexion GetByNom(string aNom, TmrConnexion aConnexionExclue)
		{
			TmrConnexion result = (TmrConnexion)this.GetByNom(aNom, aConnexionExclue, false);
			return result;
		}
		
		/// <summary>
		/// Read-only typed indexer that hides the inherited one; IndexerName publishes it under the
		/// name Items.
		/// </summary>
		[IndexerName("Items")]
		[Browsable(false)]
		public TmrConnexion this[int Index]
		{
			get
			{
				TmrConnexion result = this.GetItem(Index);
				return result;
			}
		}
		
		/// <summary>
		/// Forces the mrConnexion unit's class constructor to run before this class is first used.
		/// </summary>
		static TmrConnexionList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::mrConnexion.Units.mrConnexion).TypeHandle);
		}
		
		/// <summary>
		/// Metaclass object for the list: the static constructor creates Instance once. Each
		/// factory records the list's type handle and links to the base ListFactory.Instance as its
		/// parent. RemplirtvModele casts the list's ClassType to this type before calling
		/// ClassTriertvModele.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class ConnexionListFactory : Elrevia.Vcl.TList.ListFactory
		{
			public static new ConnexionListFactory Instance;
			public ConnexionListFactory()
			{
				FInstanceTypeHandle = typeof(TmrConnexionList).TypeHandle;
				FClassParent = Elrevia.Vcl.TList.ListFactory.Instance;
			}
			static ConnexionListFactory()
			{
				Instance = new ConnexionListFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TmrConnexionList).TypeHandle);
			}
		}
	}
}
