/*
 * Models one join between a field of one table and a field of another in a query model. It keeps
 * the two fields, their visual tables, the join type, the comparison operator, a colour, a label
 * text and three link points. The owner is expected to be a TmrModele, whose own owner is a
 * TmrConnexion. Setters mark the model modified through that chain, and SQL text generation asks
 * the connection which outer-join syntax applies. State is loaded from and saved to XML child
 * nodes (Charger/Sauver) or a comma-separated name=value string
 * (ChargerViaCommentaire/Commentaire), Dessiner places the end points beside the tables, and
 * IsProcheSouris hit-tests the segments between the points.
 */
using System;
using Elrevia.Delphi;

namespace mrJointure {
	[TUnitName("mrJointure")]
	public class TmrJointure : System.ComponentModel.Component, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject {

		/// <summary>
		/// Backing value of mrTag; it is independent of Tag, which TComponentHelper stores.
		/// </summary>
		private int FmrTag;
		/// <summary>
		/// Field on side 1; its owning table, found through RetrouverTable1, is what Sauver writes
		/// as the table alias and what IsInclue compares.
		/// </summary>
		private mrChamp.TmrChamp FmrChamp1;
		private mrChamp.TmrChamp FmrChamp2;
		/// <summary>
		/// Visual table for side 1; Dessiner reads its position and size, and SetmrChamp1 refreshes
		/// it from the new field's owning table.
		/// </summary>
		private mrVisuelTable.TmrVisuelTable FmrVisuelTable1;
		private mrVisuelTable.TmrVisuelTable FmrVisuelTable2;
		/// <summary>
		/// Stored label text; GetTexte returns it only when FIsTexteEnDur is set and this is
		/// non-empty.
		/// </summary>
		private string FTexte;
		/// <summary>
		/// Join kind; tjGauche, tjDroite and tjTotale drive the outer-join markers in GenererTexte
		/// and the arrow choice in Dessiner, and Retourner exchanges tjGauche and tjDroite.
		/// </summary>
		private mrConstante.TJointureType FTypeJointure;
		/// <summary>
		/// Comparison operator; GenererTexte turns it into its SQL symbol, and Retourner mirrors
		/// the ordering ones.
		/// </summary>
		private mrConstante.TOperateurType FOperateur;
		private Elrevia.Vcl.TColor FCouleur;
		private bool FIsTexteEnDur;
		/// <summary>
		/// End point beside table 1; Dessiner rewrites its X and may cap its Y, and IsProcheSouris
		/// tests the segment from it to Point2.
		/// </summary>
		private Elrevia.Vcl.TPoint FPoint1;
		private Elrevia.Vcl.TPoint FPoint2;
		/// <summary>
		/// Optional third point; IsProcheSouris tests the Point3–Point2 segment only when both of
		/// its coordinates are non-zero, so a point with either coordinate at 0 is ignored there.
		/// </summary>
		private Elrevia.Vcl.TPoint FPoint3;
		private bool FIsSelected;
		/// <summary>
		/// Single handler, called by SetIsSelected only after the selection flag actually changes.
		/// </summary>
		private TmrSelecting FOnmrSelecting;

		/// <summary>
		/// Falls back to GenererTexte in two cases: when the text is not hard-coded, and when it is
		/// hard-coded but null or empty. For example, IsTexteEnDur true with FTexte "" still yields
		/// the generated expression.
		/// </summary>
		internal string GetTexte() {
			string texte;
			if (!FIsTexteEnDur) {
				texte = GenererTexte();
			} else if (string.IsNullOrEmpty(FTexte)) {
				texte = GenererTexte();
			} else {
				texte = FTexte;
			}
			return texte;
		}

		/// <summary>
		/// Acts only on a real change. The visual table follows the new field's owner only when
		/// that owner is a TmrTable; for a null field or another kind of owner, FmrVisuelTable1
		/// keeps its previous value. The owning model, if any, is flagged with SetIsModified(true).
		/// </summary>
		internal void SetmrChamp1(mrChamp.TmrChamp Value) {
			if (!object.Equals(FmrChamp1, Value)) {
				FmrChamp1 = Value;
				if (FmrChamp1 != null) {
					mrTable.TmrTable table = Elrevia.Vcl.TComponentHelper.get_Owner(FmrChamp1) as mrTable.TmrTable;
					if (table != null) {
						FmrVisuelTable1 = table.mrVisuelTable;
					}
				}
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(true);
				}
			}
		}

		/// <summary>
		/// Mirror of SetmrChamp1 for side 2, keeping FmrVisuelTable2 in step with the table that
		/// owns FmrChamp2.
		/// </summary>
		internal void SetmrChamp2(mrChamp.TmrChamp Value) {
			if (!object.Equals(FmrChamp2, Value)) {
				FmrChamp2 = Value;
				if (FmrChamp2 != null) {
					mrTable.TmrTable table = Elrevia.Vcl.TComponentHelper.get_Owner(FmrChamp2) as mrTable.TmrTable;
					if (table != null) {
						FmrVisuelTable2 = table.mrVisuelTable;
					}
				}
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(true);
				}
			}
		}

		/// <summary>
		/// Flags the owning model with SetIsModified(true) only when the type changes; without a
		/// TmrModele owner the value is simply stored.
		/// </summary>
		internal void SetTypeJointure(mrConstante.TJointureType Value) {
			if (FTypeJointure != Value) {
				FTypeJointure = Value;
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(true);
				}
			}
		}

		internal void SetOperateur(mrConstante.TOperateurType Value) {
			if (FOperateur != Value) {
				FOperateur = Value;
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(true);
				}
			}
		}

		/// <summary>
		/// Colour changes notify the model with SetIsModified(false), as do IsTexteEnDur, the three
		/// points and Retourner; the field, type, operator and text setters and Supprimer pass
		/// true.
		/// </summary>
		internal void SetCouleur(Elrevia.Vcl.TColor Value) {
			if (FCouleur != Value) {
				FCouleur = Value;
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(false);
				}
			}
		}

		internal void SetTexte(string Value) {
			// Null and empty count as equal, so setting "" over null is not a change and does not
			// touch the model.
			if ((FTexte ?? "") != (Value ?? "")) {
				FTexte = Value;
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(true);
				}
			}
		}

		internal void SetIsTexteEnDur(bool Value) {
			if (FIsTexteEnDur != Value) {
				FIsTexteEnDur = Value;
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(false);
				}
			}
		}

		internal void SetPoint1(Elrevia.Vcl.TPoint Value) {
			// Compares the coordinates, so assigning an equal point does not notify the model.
			if (FPoint1.X != Value.X || FPoint1.Y != Value.Y) {
				FPoint1 = Value;
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(false);
				}
			}
		}

		internal void SetPoint2(Elrevia.Vcl.TPoint Value) {
			if (FPoint2.X != Value.X || FPoint2.Y != Value.Y) {
				FPoint2 = Value;
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(false);
				}
			}
		}

		internal void SetPoint3(Elrevia.Vcl.TPoint Value) {
			if (FPoint3.X != Value.X || FPoint3.Y != Value.Y) {
				FPoint3 = Value;
				mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (modele != null) {
					modele.SetIsModified(false);
				}
			}
		}

		/// <summary>
		/// Selection leaves the model alone; it only fires OnmrSelecting, and only when the flag
		/// really flips.
		/// </summary>
		internal void SetIsSelected(bool Value) {
			if (FIsSelected != Value) {
				FIsSelected = Value;
				if (FOnmrSelecting != null) {
					FOnmrSelecting(this);
				}
			}
		}

		internal void Dessiner_Point(Elrevia.Vcl.TPoint Point, bool IsAGauche) {
		}

		internal void Dessiner_Fleche(Elrevia.Vcl.TPoint Point, bool IsAGauche) {
		}

		/// <summary>
		/// Registers with the owner through TComponentHelper.Create and seeds IsTexteEnDur from
		/// cDefautIsTexteEnDur; the other fields keep their default values.
		/// </summary>
		public TmrJointure(System.ComponentModel.Component aOwner) {
			Elrevia.Vcl.TComponentHelper.Create(this, aOwner);
			FIsTexteEnDur = mrConstante.Units.mrConstante.cDefautIsTexteEnDur;
		}

		/// <summary>
		/// Both fields are mandatory: a null aChamp1 or aChamp2 throws with the matching resource
		/// message, after the visual tables have already been set. The visual tables are taken as
		/// given, not derived from the fields. The final GenererTexte call produces text only when
		/// aOwner's owner is a TmrConnexion; otherwise FTexte becomes empty.
		/// </summary>
		public TmrJointure(System.ComponentModel.Component aOwner, mrChamp.TmrChamp aChamp1, mrChamp.TmrChamp aChamp2, mrVisuelTable.TmrVisuelTable aVisuelTable1, mrVisuelTable.TmrVisuelTable aVisuelTable2, mrConstante.TJointureType aTypeJointure = mrConstante.TJointureType.tjSimple, mrConstante.TOperateurType aOperateur = mrConstante.TOperateurType.oEgal, Elrevia.Vcl.TColor aCouleur = default(Elrevia.Vcl.TColor)) : this(aOwner) {
			FmrVisuelTable1 = aVisuelTable1;
			FmrVisuelTable2 = aVisuelTable2;
			if (aChamp1 != null) {
				FmrChamp1 = aChamp1;
			} else {
				throw new Exception(mrResourceString.Units.mrResourceString.rs_Chp1NonRenseigne);
			}
			if (aChamp2 != null) {
				FmrChamp2 = aChamp2;
			} else {
				throw new Exception(mrResourceString.Units.mrResourceString.rs_Chp2NonRenseigne);
			}
			FTypeJointure = aTypeJointure;
			FOperateur = aOperateur;
			FCouleur = aCouleur;
			FTexte = GenererTexte();
		}

		/// <summary>
		/// Does not go through TComponentHelper.Create, so no owner is registered;
		/// JointureMetaclass.CreateInstance() with no arguments uses this form.
		/// </summary>
		public TmrJointure() {
		}

		/// <summary>
		/// Detaches the join from whichever model list holds it, chosen by IsLienVirtuel, then
		/// frees the object. Unlike Supprimer, it leaves the model's modified flag alone. Without a
		/// TmrModele owner, only Free runs.
		/// </summary>
		public void Liberer() {
			mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
			if (modele != null) {
				if (IsLienVirtuel()) {
					modele.mrLienVirtuelList.Remove(this);
				} else {
					modele.mrJointureList.Remove(this);
				}
			}
			Free();
		}

		/// <summary>
		/// Same detach-and-free as Liberer, but it also marks the model modified with true before
		/// Free.
		/// </summary>
		public void Supprimer() {
			mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
			if (modele != null) {
				if (IsLienVirtuel()) {
					modele.mrLienVirtuelList.Remove(this);
				} else {
					modele.mrJointureList.Remove(this);
				}
				modele.SetIsModified(true);
			}
			Free();
		}

		/// <summary>
		/// Rebuilds the join from the child nodes of aXMLNode and returns true when left and right
		/// were swapped for an older save. Tables are resolved by alias in the owning model, and
		/// fields by NomSQL and then by Nom, which matches what Sauver writes. A missing table or
		/// field throws with the model's tree name.
		/// </summary>
		public bool Charger(Elrevia.Vcl.IXMLNode aXMLNode) {
			bool isJointureIntervertie = false;
			string valeur = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cClemrTable1);
			// Hard cast: an owner of another type raises InvalidCastException here, and a null
			// owner fails on the next line, unlike the "as" checks used elsewhere.
			mrModele.TmrModele modele = (mrModele.TmrModele)Elrevia.Vcl.TComponentHelper.get_Owner(this);
			mrTable.TmrTable table1 = modele.mrTableList.GetByAlias(valeur);
			if (table1 == null) {
				throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TableIntrouvableDsModele, new object[] { valeur, modele.NomArbre("") }));
			}
			FmrVisuelTable1 = table1.mrVisuelTable;

			valeur = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cClemrTable2);
			mrTable.TmrTable table2 = modele.mrTableList.GetByAlias(valeur);
			if (table2 == null) {
				throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TableIntrouvableDsModele, new object[] { valeur, modele.NomArbre("") }));
			}
			FmrVisuelTable2 = table2.mrVisuelTable;

			valeur = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cClemrChamp1);
			// The lookup by Nom is only a fallback, used when no field of the table matches by
			// NomSQL.
			FmrChamp1 = table1.mrChampList.GetByNomSQL(valeur, true, false);
			if (FmrChamp1 == null) {
				FmrChamp1 = table1.mrChampList.GetByNom(valeur, true, true);
			}
			if (FmrChamp1 == null) {
				throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChargementJointureChpIntrouvableDsTable, new object[] {
					modele.NomArbre(""),
					mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cClemrChamp1),
					table1.Nom }));
			}

			valeur = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cClemrChamp2);
			FmrChamp2 = table2.mrChampList.GetByNomSQL(valeur, true, false);
			if (FmrChamp2 == null) {
				FmrChamp2 = table2.mrChampList.GetByNom(valeur, true, true);
			}
			if (FmrChamp2 == null) {
				throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChargementJointureChpIntrouvableDsTable, new object[] {
					modele.NomArbre(""),
					mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cClemrChamp2),
					table2.Nom }));
			}

			FTexte = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleTexte);
			// A missing or unparsable value falls back to cDefautIsTexteEnDur.
			FIsTexteEnDur = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsTexteEnDur), mrConstante.Units.mrConstante.cDefautIsTexteEnDur, false);
			// If the stored type name cannot be converted, the exception is swallowed and
			// FTypeJointure keeps its current value.
			try {
				FTypeJointure = (mrConstante.TJointureType)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TJointureType), mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cClemrTypeJointure));
			} catch (Exception) {
			}

			// Left and right outer joins are re-oriented only when the connection, the owner's
			// owner taken by hard cast, reports IsInformix. Because && short-circuits, other join
			// types never touch the connection here.
			if ((FTypeJointure == mrConstante.TJointureType.tjGauche || FTypeJointure == mrConstante.TJointureType.tjDroite)
				&& ((mrConnexion.TmrConnexion)Elrevia.Vcl.TComponentHelper.get_Owner(Elrevia.Vcl.TComponentHelper.get_Owner(this))).IsInformix()) {
				string version;
				// The version is read from the grandparent of the join node; a missing attribute
				// counts as empty.
				if (aXMLNode.ParentNode.ParentNode.HasAttribute(mrConstante.Units.mrConstante.cCleVersion)) {
					version = Convert.ToString(aXMLNode.ParentNode.ParentNode[mrConstante.Units.mrConstante.cCleVersion]);
				} else {
					version = "";
				}
				if (string.IsNullOrEmpty(version) || mrCommun.Units.mrCommun.ComparerVersion(version, "5.5.0.4") < 0) {
					switch (FTypeJointure) {
					case mrConstante.TJointureType.tjGauche:
						FTypeJointure = mrConstante.TJointureType.tjDroite;
						break;
					case mrConstante.TJointureType.tjDroite:
						FTypeJointure = mrConstante.TJointureType.tjGauche;
						break;
					}
					isJointureIntervertie = true;
					if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pData) {
						mrCommun.Units.mrCommun.mrMessageDlg(
							Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_InformixJointureInterverties, new object[] { modele.NomArbre("") }),
							Elrevia.Vcl.TMsgDlgType.mtInformation,
							(Elrevia.Vcl.TMsgDlgButtons)(1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbOK),
							0);
					}
				}
			}

			// The operator and colour keep their prior values when unreadable, whereas each point
			// coordinate and IsSelected fall back to 0 or false.
			try {
				FOperateur = (mrConstante.TOperateurType)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurType), mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cClemrOperateur));
			} catch (Exception) {
			}
			try {
				FCouleur = (Elrevia.Vcl.TColor)Elrevia.Vcl.Units.SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleCouleur));
			} catch (Exception) {
			}
			// Each coordinate is parsed on its own, so one bad value zeroes only that coordinate;
			// for example, Point1X "abc" with Point1Y "40" gives (0,40).
			try {
				FPoint1.X = Elrevia.Vcl.Units.SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, "Point1X"));
			} catch (Exception) {
				FPoint1.X = 0;
			}
			try {
				FPoint1.Y = Elrevia.Vcl.Units.SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, "Point1Y"));
			} catch (Exception) {
				FPoint1.Y = 0;
			}
			try {
				FPoint2.X = Elrevia.Vcl.Units.SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, "Point2X"));
			} catch (Exception) {
				FPoint2.X = 0;
			}
			try {
				FPoint2.Y = Elrevia.Vcl.Units.SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, "Point2Y"));
			} catch (Exception) {
				FPoint2.Y = 0;
			}
			try {
				FPoint3.X = Elrevia.Vcl.Units.SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, "Point3X"));
			} catch (Exception) {
				FPoint3.X = 0;
			}
			try {
				FPoint3.Y = Elrevia.Vcl.Units.SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, "Point3Y"));
			} catch (Exception) {
				FPoint3.Y = 0;
			}
			try {
				FIsSelected = Elrevia.Vcl.Units.SysUtils.StrToBool(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, "IsSelected"), false);
			} catch (Exception) {
				FIsSelected = false;
			}
			return isJointureIntervertie;
		}

		/// <summary>
		/// Appends one child named after the runtime class name under aXMLNode, writes each value
		/// as a text sub-node and returns the new node. Tables go out by alias and fields by
		/// NomSQL, the keys Charger looks up; enums are written as names and the colour as an
		/// integer. Both fields must be set and owned by TmrTable instances; otherwise
		/// RetrouverTable1 or RetrouverTable2 yields null and reading Alias fails.
		/// </summary>
		public Elrevia.Vcl.IXMLNode Sauver(Elrevia.Vcl.IXMLNode aXMLNode) {
			Elrevia.Vcl.IXMLNode noeud;
			Elrevia.Vcl.IXMLNode noeudJointure = aXMLNode.AddChild(Elrevia.Delphi.TObjectHelper.ClassName(ClassType()), -1);
			noeud = noeudJointure.AddChild(mrConstante.Units.mrConstante.cClemrTable1, -1);
			noeud.Text = RetrouverTable1().Alias;
			noeud = noeudJointure.AddChild(mrConstante.Units.mrConstante.cClemrTable2, -1);
			noeud.Text = RetrouverTable2().Alias;
			noeud = noeudJointure.AddChild(mrConstante.Units.mrConstante.cClemrChamp1, -1);
			noeud.Text = FmrChamp1.NomSQL;
			noeud = noeudJointure.AddChild(mrConstante.Units.mrConstante.cClemrChamp2, -1);
			noeud.Text = FmrChamp2.NomSQL;
			noeud = noeudJointure.AddChild(mrConstante.Units.mrConstante.cClemrTypeJointure, -1);
			noeud.Text = Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TJointureType), (int)FTypeJointure);
			noeud = noeudJointure.AddChild(mrConstante.Units.mrConstante.cClemrOperateur, -1);
			noeud.Text = Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperateurType), (int)FOperateur);
			noeud = noeudJointure.AddChild(mrConstante.Units.mrConstante.cCleTexte, -1);
			noeud.Text = FTexte;
			noeud = noeudJointure.AddChild(mrConstante.Units.mrConstante.cCleIsTexteEnDur, -1);
			noeud.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsTexteEnDur, true);
			noeud = noeudJointure.AddChild(mrConstante.Units.mrConstante.cCleCouleur, -1);
			noeud.Text = Elrevia.Vcl.Units.SysUtils.IntToStr((int)FCouleur);
			noeud = noeudJointure.AddChild("Point1X", -1);
			noeud.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(FPoint1.X);
			noeud = noeudJointure.AddChild("Point1Y", -1);
			noeud.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(FPoint1.Y);
			noeud = noeudJointure.AddChild("Point2X", -1);
			noeud.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(FPoint2.X);
			noeud = noeudJointure.AddChild("Point2Y", -1);
			noeud.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(FPoint2.Y);
			noeud = noeudJointure.AddChild("Point3X", -1);
			noeud.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(FPoint3.X);
			noeud = noeudJointure.AddChild("Point3Y", -1);
			noeud.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(FPoint3.Y);
			noeud = noeudJointure.AddChild("IsSelected", -1);
			noeud.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsSelected, true);
			return noeudJointure;
		}

		/// <summary>
		/// Reads the name=value pairs produced by Commentaire. retrouverChamp resolves each table
		/// and field name pair and also supplies the visual table through its out parameter; a null
		/// field throws with the field and table names. The type and colour keep their previous
		/// values when unreadable, and the operator is not part of this text, so it stays as it
		/// was. The points are reset to (0,0) and the selection is cleared.
		/// </summary>
		public void ChargerViaCommentaire(TRetrouverChamp retrouverChamp, string aCommentaire) {
			Elrevia.Vcl.TStringList valeurs = new Elrevia.Vcl.TStringList();
			valeurs.CommaText = aCommentaire;
			// The out argument writes FmrVisuelTable1 directly, before the null check below runs.
			FmrChamp1 = retrouverChamp(valeurs.get_Values(mrConstante.Units.mrConstante.cClemrTable1), valeurs.get_Values(mrConstante.Units.mrConstante.cClemrChamp1), out FmrVisuelTable1);
			if (FmrChamp1 == null) {
				throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansReport, new object[] {
					valeurs.get_Values(mrConstante.Units.mrConstante.cClemrChamp1),
					valeurs.get_Values(mrConstante.Units.mrConstante.cClemrTable1) }));
			}
			FmrChamp2 = retrouverChamp(valeurs.get_Values(mrConstante.Units.mrConstante.cClemrTable2), valeurs.get_Values(mrConstante.Units.mrConstante.cClemrChamp2), out FmrVisuelTable2);
			if (FmrChamp2 == null) {
				throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansReport, new object[] {
					valeurs.get_Values(mrConstante.Units.mrConstante.cClemrChamp2),
					valeurs.get_Values(mrConstante.Units.mrConstante.cClemrTable2) }));
			}
			try {
				FTypeJointure = (mrConstante.TJointureType)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TJointureType), valeurs.get_Values(mrConstante.Units.mrConstante.cClemrTypeJointure));
			} catch (Exception) {
			}
			try {
				FCouleur = (Elrevia.Vcl.TColor)Elrevia.Vcl.Units.SysUtils.StrToInt(valeurs.get_Values(mrConstante.Units.mrConstante.cCleCouleur));
			} catch (Exception) {
			}
			FPoint1.X = 0;
			FPoint1.Y = 0;
			FPoint2.X = 0;
			FPoint2.Y = 0;
			FPoint3.X = 0;
			FPoint3.Y = 0;
			FIsSelected = false;
			valeurs.Free();
		}

		/// <summary>
		/// Builds the compact form read by ChargerViaCommentaire: owner names, field NomSQL values,
		/// the type name and the colour as an integer, joined through CommaText. The operator, text
		/// and points are not included. Owner names come from RetrouverNomOwner1 and
		/// RetrouverNomOwner2, so a field whose owner is not a table is written with that
		/// component's Nom.
		/// </summary>
		public string Commentaire() {
			Elrevia.Vcl.TStringList valeurs = new Elrevia.Vcl.TStringList();
			valeurs.set_Values(mrConstante.Units.mrConstante.cClemrTable1, RetrouverNomOwner1());
			valeurs.set_Values(mrConstante.Units.mrConstante.cClemrTable2, RetrouverNomOwner2());
			valeurs.set_Values(mrConstante.Units.mrConstante.cClemrChamp1, FmrChamp1.NomSQL);
			valeurs.set_Values(mrConstante.Units.mrConstante.cClemrChamp2, FmrChamp2.NomSQL);
			valeurs.set_Values(mrConstante.Units.mrConstante.cClemrTypeJointure, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TJointureType), (int)FTypeJointure));
			valeurs.set_Values(mrConstante.Units.mrConstante.cCleCouleur, Elrevia.Vcl.Units.SysUtils.IntToStr((int)FCouleur));
			string commentaire = valeurs.CommaText;
			valeurs.Free();
			return commentaire;
		}

		/// <summary>
		/// True as soon as the owning table of either side is found in TableList; an empty list
		/// gives false.
		/// </summary>
		public bool IsInclue(mrTable.TmrTableList TableList) {
			for (int i = 0; i < TableList.Count; i++) {
				if (object.Equals(TableList[i], RetrouverTable1()) || object.Equals(TableList[i], RetrouverTable2())) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Swaps the two sides while keeping the same meaning: fields and visual tables swap, left
		/// and right outer joins exchange, and the ordering operators mirror. For example, A &gt; B
		/// as a left join becomes B &lt; A as a right join. Equal, different, simple and full joins
		/// stay unchanged, and the points are not swapped.
		/// </summary>
		public void Retourner() {
			mrVisuelTable.TmrVisuelTable visuelTable = FmrVisuelTable1;
			FmrVisuelTable1 = FmrVisuelTable2;
			FmrVisuelTable2 = visuelTable;
			mrChamp.TmrChamp champ = FmrChamp1;
			FmrChamp1 = FmrChamp2;
			FmrChamp2 = champ;
			switch (FTypeJointure) {
			case mrConstante.TJointureType.tjGauche:
				FTypeJointure = mrConstante.TJointureType.tjDroite;
				break;
			case mrConstante.TJointureType.tjDroite:
				FTypeJointure = mrConstante.TJointureType.tjGauche;
				break;
			}
			switch (FOperateur) {
			case mrConstante.TOperateurType.oSuperieur:
				FOperateur = mrConstante.TOperateurType.oInferieur;
				break;
			case mrConstante.TOperateurType.oInferieur:
				FOperateur = mrConstante.TOperateurType.oSuperieur;
				break;
			case mrConstante.TOperateurType.oSuperieurEgal:
				FOperateur = mrConstante.TOperateurType.oInferieurEgal;
				break;
			case mrConstante.TOperateurType.oInferieurEgal:
				FOperateur = mrConstante.TOperateurType.oSuperieurEgal;
				break;
			}
			mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
			if (modele != null) {
				modele.SetIsModified(false);
			}
		}

		/// <summary>
		/// Builds the SQL condition from the FormuleSQL output of both fields and the operator, and
		/// returns "" when the owner's owner is not a TmrConnexion. When the connection's
		/// IsJointureUtilisePlus holds, a (+) marker follows field 1 for right and full joins and
		/// follows field 2 for left and full joins. For example, tjGauche with oEgal gives "A = B
		/// (+) ", and tjTotale gives "A (+)  = B (+) ". An operator outside the listed cases adds
		/// nothing between the two fields.
		/// </summary>
		public string GenererTexte() {
			string texte;
			mrConnexion.TmrConnexion connexion = Elrevia.Vcl.TComponentHelper.get_Owner(Elrevia.Vcl.TComponentHelper.get_Owner(this)) as mrConnexion.TmrConnexion;
			if (connexion == null) {
				texte = "";
			} else {
				texte = FmrChamp1.FormuleSQL(false, false, 1, null, 0);
				if ((FTypeJointure == mrConstante.TJointureType.tjDroite || FTypeJointure == mrConstante.TJointureType.tjTotale) && connexion.IsJointureUtilisePlus()) {
					texte += " (+) ";
				}
				switch (FOperateur) {
				case mrConstante.TOperateurType.oEgal:
					texte += " = ";
					break;
				case mrConstante.TOperateurType.oSuperieur:
					texte += " > ";
					break;
				case mrConstante.TOperateurType.oInferieur:
					texte += " < ";
					break;
				case mrConstante.TOperateurType.oSuperieurEgal:
					texte += " >= ";
					break;
				case mrConstante.TOperateurType.oInferieurEgal:
					texte += " <= ";
					break;
				case mrConstante.TOperateurType.oDifferent:
					texte += " <> ";
					break;
				}
				texte += FmrChamp2.FormuleSQL(false, false, 1, null, 0);
				if (FTypeJointure == mrConstante.TJointureType.tjGauche || FTypeJointure == mrConstante.TJointureType.tjTotale) {
					if (connexion.IsJointureUtilisePlus()) {
						texte += " (+) ";
					}
				}
			}
			return texte;
		}

		/// <summary>
		/// Simple joins always go in the WHERE clause. Other types go there only when the
		/// connection reports IsJointureUtiliseInformixOuter or IsJointureUtilisePlus; the hard
		/// cast to the connection is reached only for those other types.
		/// </summary>
		public bool IsJointureDansWhere() {
			bool isDansWhere = true;
			if (FTypeJointure != mrConstante.TJointureType.tjSimple) {
				mrConnexion.TmrConnexion connexion = (mrConnexion.TmrConnexion)Elrevia.Vcl.TComponentHelper.get_Owner(Elrevia.Vcl.TComponentHelper.get_Owner(this));
				isDansWhere = connexion.IsJointureUtiliseInformixOuter() || connexion.IsJointureUtilisePlus();
			}
			return isDansWhere;
		}

		/// <summary>
		/// Membership in the model's mrLienVirtuelList decides the answer; a join with no TmrModele
		/// owner counts as virtual, which sends Liberer and Supprimer straight to Free.
		/// </summary>
		public bool IsLienVirtuel() {
			bool isLienVirtuel;
			mrModele.TmrModele modele = Elrevia.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
			if (modele != null) {
				isLienVirtuel = modele.mrLienVirtuelList.IndexOf(this) != -1;
			} else {
				isLienVirtuel = true;
			}
			return isLienVirtuel;
		}

		/// <summary>
		/// The as-cast gives null when the field's owner is not a TmrTable.
		/// </summary>
		public mrTable.TmrTable RetrouverTable1() {
			return Elrevia.Vcl.TComponentHelper.get_Owner(FmrChamp1) as mrTable.TmrTable;
		}

		public mrTable.TmrTable RetrouverTable2() {
			return Elrevia.Vcl.TComponentHelper.get_Owner(FmrChamp2) as mrTable.TmrTable;
		}

		/// <summary>
		/// Tables are named by Alias; any other owner is cast to TmrComponent and named by Nom, so
		/// a non-null owner of neither kind raises InvalidCastException.
		/// </summary>
		public string RetrouverNomOwner1() {
			System.ComponentModel.Component owner = Elrevia.Vcl.TComponentHelper.get_Owner(FmrChamp1);
			if (owner is mrTable.TmrTable) {
				return ((mrTable.TmrTable)owner).Alias;
			}
			return ((mrComponent.TmrComponent)owner).Nom;
		}

		/// <summary>
		/// Same naming rule as RetrouverNomOwner1, applied to field 2.
		/// </summary>
		public string RetrouverNomOwner2() {
			System.ComponentModel.Component owner = Elrevia.Vcl.TComponentHelper.get_Owner(FmrChamp2);
			if (owner is mrTable.TmrTable) {
				return ((mrTable.TmrTable)owner).Alias;
			}
			return ((mrComponent.TmrComponent)owner).Nom;
		}

		/// <summary>
		/// Does nothing while either table is moving. Otherwise it picks, for each end, the table
		/// side where the connector attaches and sets Point1.X and Point2.X 12 units outside that
		/// side. It then caps their Y near the table bottom and asks for a plain point or an arrow
		/// at each end, according to the join type.
		/// </summary>
		public void Dessiner() {
			if (!FmrVisuelTable1.IsMoving && !FmrVisuelTable2.IsMoving) {
				int gauche1 = FmrVisuelTable1.Gauche;
				int gauche2 = FmrVisuelTable2.Gauche;
				int droite1 = FmrVisuelTable1.Gauche + FmrVisuelTable1.Largeur;
				int droite2 = FmrVisuelTable2.Gauche + FmrVisuelTable2.Largeur;
				int bas1 = FmrVisuelTable1.Haut + FmrVisuelTable1.Hauteur;
				int bas2 = FmrVisuelTable2.Haut + FmrVisuelTable2.Hauteur;
				int ecartGauche = Math.Abs(gauche1 - gauche2);
				int ecartDroite = Math.Abs(droite1 - droite2);
				bool isFleche1, isFleche2;
				// Arrow mapping: tjGauche puts an arrow at end 2 only, tjDroite at end 1 only,
				// tjTotale at neither, and any other type at both.
				switch (FTypeJointure) {
				case mrConstante.TJointureType.tjGauche:
					isFleche1 = false;
					isFleche2 = true;
					break;
				case mrConstante.TJointureType.tjDroite:
					isFleche1 = true;
					isFleche2 = false;
					break;
				case mrConstante.TJointureType.tjTotale:
					isFleche1 = false;
					isFleche2 = false;
					break;
				default:
					isFleche1 = true;
					isFleche2 = true;
					break;
				}
				// By default both ends attach on the left when the left edges are closer in X than
				// the right edges. Tables that do not overlap override this. For example, table 1
				// at Gauche 0 with Largeur 100 and table 2 at Gauche 200 give droite1 100 <
				// gauche2 200, so end 1 goes to 112, right of table 1, and end 2 to 188, left of
				// table 2.
				bool isAGauche1 = ecartGauche < ecartDroite;
				bool isAGauche2 = ecartGauche < ecartDroite;
				if (droite1 < gauche2) {
					isAGauche1 = false;
					isAGauche2 = true;
				}
				if (droite2 < gauche1) {
					isAGauche1 = true;
					isAGauche2 = false;
				}
				if (isAGauche1) {
					FPoint1.X = gauche1 - 12;
				} else {
					FPoint1.X = droite1 + 12;
				}
				// The Y of end 1 is capped at the table bottom less twice the panel bevel width;
				// for example, a bottom of 300 with BevelWidth 2 caps it at 296.
				int basUtile1 = bas1 - 2 * (int)FmrVisuelTable1.Prop_PanTable.BevelWidth;
				if (FPoint1.Y > basUtile1) {
					FPoint1.Y = basUtile1;
				}
				if (isAGauche2) {
					FPoint2.X = gauche2 - 12;
				} else {
					FPoint2.X = droite2 + 12;
				}
				// End 2 is tested against the raw bottom and, when it lies below it, is set to the
				// bottom less twice its bevel width.
				if (FPoint2.Y > bas2) {
					FPoint2.Y = bas2 - 2 * (int)FmrVisuelTable2.Prop_PanTable.BevelWidth;
				}
				if (!isFleche1) {
					Dessiner_Point(FPoint1, isAGauche1);
				} else {
					Dessiner_Fleche(FPoint1, isAGauche1);
				}
				if (!isFleche2) {
					Dessiner_Point(FPoint2, isAGauche2);
				} else {
					Dessiner_Fleche(FPoint2, isAGauche2);
				}
			}
		}

		/// <summary>
		/// Hit-tests the mouse against the Point1–Point2 segment and, when Point3 has both
		/// coordinates non-zero, against the Point3–Point2 segment. Each test first requires the
		/// mouse to lie inside the segment's bounding box grown by DistPermise. It then compares
		/// the squared cross product with DistPermise squared times the squared length, which means
		/// the distance to the line must be below DistPermise.
		/// </summary>
		public bool IsProcheSouris(Elrevia.Vcl.TPoint aPoint) {
			bool isProche = false;
			Elrevia.Vcl.TPoint p1 = Point1;
			Elrevia.Vcl.TPoint p2 = Point2;
			Elrevia.Vcl.TPoint p3 = Point3;

			bool isDansX = (p1.X - JointureConstants.DistPermise <= aPoint.X && aPoint.X <= p2.X + JointureConstants.DistPermise)
				|| (p2.X - JointureConstants.DistPermise <= aPoint.X && aPoint.X <= p1.X + JointureConstants.DistPermise);
			bool isDansY = (p1.Y - JointureConstants.DistPermise <= aPoint.Y && aPoint.Y <= p2.Y + JointureConstants.DistPermise)
				|| (p2.Y - JointureConstants.DistPermise <= aPoint.Y && aPoint.Y <= p1.Y + JointureConstants.DistPermise);
			if (isDansX && isDansY) {
				// Cross product of the segment and the vector to the mouse; squared and divided by
				// longueur, it gives the squared distance to the line. For example, p1 (0,0), p2
				// (10,0) and mouse (5,2) give produit -20, squared 400, and longueur 100, so the
				// distance is 2. A zero-length segment gives 0 < 0 and never matches.
				double produit = (p2.Y - p1.Y) * (aPoint.X - p1.X) + (p2.X - p1.X) * (p1.Y - aPoint.Y);
				produit = produit * produit;
				double longueur = (p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y);
				if (produit < JointureConstants.DistPermise * JointureConstants.DistPermise * longueur) {
					isProche = true;
				}
			}

			// Runs only if the first segment missed.
			if (!isProche && p3.X != 0 && p3.Y != 0) {
				isDansX = (p3.X - JointureConstants.DistPermise <= aPoint.X && aPoint.X <= p2.X + JointureConstants.DistPermise)
					|| (p2.X - JointureConstants.DistPermise <= aPoint.X && aPoint.X <= p3.X + JointureConstants.DistPermise);
				isDansY = (p3.Y - JointureConstants.DistPermise <= aPoint.Y && aPoint.Y <= p2.Y + JointureConstants.DistPermise)
					|| (p2.Y - JointureConstants.DistPermise <= aPoint.Y && aPoint.Y <= p3.Y + JointureConstants.DistPermise);
				if (isDansX && isDansY) {
					double produit = (p2.Y - p3.Y) * (aPoint.X - p3.X) + (p2.X - p3.X) * (p3.Y - aPoint.Y);
					produit = produit * produit;
					double longueur = (p2.X - p3.X) * (p2.X - p3.X) + (p2.Y - p3.Y) * (p2.Y - p3.Y);
					if (produit < JointureConstants.DistPermise * JointureConstants.DistPermise * longueur) {
						isProche = true;
					}
				}
			}
			return isProche;
		}

		[System.ComponentModel.Browsable(true)]
		public int mrTag {
			get { return FmrTag; }
			set { FmrTag = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public mrChamp.TmrChamp mrChamp1 {
			get { return FmrChamp1; }
			set { SetmrChamp1(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public mrChamp.TmrChamp mrChamp2 {
			get { return FmrChamp2; }
			set { SetmrChamp2(value); }
		}

		/// <summary>
		/// Read-only: the visual tables change only through SetmrChamp1 and SetmrChamp2, the
		/// constructors, the two loaders and Retourner.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public mrVisuelTable.TmrVisuelTable mrVisuelTable1 {
			get { return FmrVisuelTable1; }
		}

		[System.ComponentModel.Browsable(true)]
		public mrVisuelTable.TmrVisuelTable mrVisuelTable2 {
			get { return FmrVisuelTable2; }
		}

		/// <summary>
		/// Reading goes through GetTexte, so the value returned may be generated rather than the
		/// one assigned.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public string Texte {
			get { return GetTexte(); }
			set { SetTexte(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public mrConstante.TJointureType TypeJointure {
			get { return FTypeJointure; }
			set { SetTypeJointure(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public mrConstante.TOperateurType Operateur {
			get { return FOperateur; }
			set { SetOperateur(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public Elrevia.Vcl.TColor Couleur {
			get { return FCouleur; }
			set { SetCouleur(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsTexteEnDur {
			get { return FIsTexteEnDur; }
			set { SetIsTexteEnDur(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public Elrevia.Vcl.TPoint Point1 {
			get { return FPoint1; }
			set { SetPoint1(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public Elrevia.Vcl.TPoint Point2 {
			get { return FPoint2; }
			set { SetPoint2(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public Elrevia.Vcl.TPoint Point3 {
			get { return FPoint3; }
			set { SetPoint3(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsSelected {
			get { return FIsSelected; }
			set { SetIsSelected(value); }
		}

		public TmrSelecting get_OnmrSelecting() {
			return FOnmrSelecting;
		}

		public void set_OnmrSelecting(TmrSelecting Value) {
			FOnmrSelecting = Value;
		}

		/// <summary>
		/// The event accessors keep a single handler: add replaces any existing one, and remove
		/// clears it only when the given delegate is the one stored.
		/// </summary>
		public event TmrSelecting OnmrSelecting {
			add {
				set_OnmrSelecting(value);
			}
			remove {
				if (get_OnmrSelecting() == value) {
					set_OnmrSelecting(null);
				}
			}
		}

		/// <summary>
		/// From here on, the component members forward to Elrevia.Vcl.TComponentHelper. Each
		/// explicit interface method calls the protected virtual one, so overriding that method in
		/// a subclass also changes what IComponentHost or IPersistentObject callers get.
		/// </summary>
		protected internal string GetName() {
			return Elrevia.Vcl.TComponentHelper.GetName(this);
		}

		public string get_Name() {
			return GetName();
		}

		protected internal virtual void SetName(string NewName) {
			Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
		}

		void Elrevia.Vcl.IComponentHost.SetName(string NewName) {
			this.SetName(NewName);
		}

		public void set_Name(string NewName) {
			SetName(NewName);
		}

		public bool stored_Name() {
			return Elrevia.Vcl.TComponentHelper.stored_Name(this);
		}

		protected internal object GetTag() {
			return Elrevia.Vcl.TComponentHelper.GetTag(this);
		}

		[System.ComponentModel.Browsable(true)]
		public object Tag {
			get { return GetTag(); }
			set { SetTag(value); }
		}

		protected internal void SetTag(object Value) {
			Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName(string NewName) {
			Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer) {
			Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
		}

		void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler Filer) {
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
			Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
		}

		void Elrevia.Vcl.IComponentHost.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
			this.GetChildren(Proc, Root);
		}

		protected internal virtual System.ComponentModel.Component GetChildOwner() {
			return Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
		}

		System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildOwner() {
			return this.GetChildOwner();
		}

		protected internal virtual System.ComponentModel.Component GetChildParent() {
			return Elrevia.Vcl.TComponentHelper.GetChildParent(this);
		}

		System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildParent() {
			return this.GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner() {
			return Elrevia.Vcl.TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner() {
			return this.GetOwner();
		}

		protected internal Elrevia.Vcl.TComponentSite GetSiteObject() {
			return Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args) {
			Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded() {
			Elrevia.Vcl.TComponentHelper.Loaded(this);
		}

		void Elrevia.Vcl.IComponentHost.Loaded() {
			this.Loaded();
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation) {
			Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
		}

		void Elrevia.Vcl.IComponentHost.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation) {
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated() {
			Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
		}

		void Elrevia.Vcl.IComponentHost.PaletteCreated() {
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader) {
			Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
		}

		void Elrevia.Vcl.IComponentHost.ReadState(Elrevia.Vcl.TReader Reader) {
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value) {
			Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
		}

		protected internal void SetDesigning(bool Value, bool SetChildren = true) {
			Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value) {
			Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value) {
			Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
			Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void Elrevia.Vcl.IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order) {
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating() {
			Elrevia.Vcl.TComponentHelper.Updating(this);
		}

		void Elrevia.Vcl.IComponentHost.Updating() {
			this.Updating();
		}

		protected internal virtual void Updated() {
			Elrevia.Vcl.TComponentHelper.Updated(this);
		}

		void Elrevia.Vcl.IComponentHost.Updated() {
			this.Updated();
		}

		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
			Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void Elrevia.Vcl.IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
			Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
		}

		void Elrevia.Vcl.IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent) {
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
			Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
		}

		void Elrevia.Vcl.IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent) {
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer) {
			Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
		}

		void Elrevia.Vcl.IComponentHost.WriteState(Elrevia.Vcl.TWriter Writer) {
			this.WriteState(Writer);
		}

		public void DestroyComponents() {
			Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
		}

		public void Destroying() {
			Elrevia.Vcl.TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action) {
			return Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
		}

		public System.ComponentModel.Component FindComponent(string AName) {
			return Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(System.ComponentModel.Component AComponent) {
			Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
			Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public Elrevia.Vcl.TComponentEnumerator GetEnumerator() {
			return Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
		}

		public virtual System.ComponentModel.Component GetParentComponent() {
			return Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath() {
			return Elrevia.Vcl.TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent() {
			return Elrevia.Vcl.TComponentHelper.HasParent(this);
		}

		public void InsertComponent(System.ComponentModel.Component AComponent) {
			Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(System.ComponentModel.Component AComponent) {
			Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(System.ComponentModel.Component Value) {
			Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent) {
			Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action) {
			return Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf(object I) {
			return Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface(object I, Elrevia.Vcl.TOperation Operation) {
			return Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(System.ComponentModel.Component Instance, string NewName) {
			Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
			Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
		}

		/// <summary>
		/// Persistence assignment forwards to TPersistentHelper, through the same
		/// virtual-plus-explicit-interface pattern.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest) {
			Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		void Elrevia.Vcl.IPersistentObject.AssignTo(MarshalByRefObject Dest) {
			this.AssignTo(Dest);
		}

		public virtual void Assign(MarshalByRefObject Source) {
			Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
		}

		public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner() {
			return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Object-level members forward to Elrevia.Delphi.TObjectHelper; Free is what Liberer and
		/// Supprimer call after removing the join from the model lists.
		/// </summary>
		public void Free() {
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		public Elrevia.Delphi.ClassReference ClassType() {
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level queries take a JointureMetaclass instead of an instance.
		/// </summary>
		public static string ClassName(JointureMetaclass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(JointureMetaclass Self, string Name) {
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		public static Elrevia.Delphi.ClassReference ClassParent(JointureMetaclass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(JointureMetaclass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(JointureMetaclass Self, Elrevia.Delphi.ClassReference AClass) {
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(JointureMetaclass Self, string AName) {
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(JointureMetaclass Self, System.Reflection.MemberInfo ACode) {
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName) {
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Class reference for TmrJointure: it records the type handle and offers CreateInstance
		/// overloads that mirror the three constructors.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class JointureMetaclass : Elrevia.Delphi.ClassReference {
			public static JointureMetaclass Prototype;

			public JointureMetaclass() {
				FInstanceTypeHandle = typeof(TmrJointure).TypeHandle;
			}

			/// <summary>
			/// A single shared Prototype is built the first time the metaclass type is used.
			/// </summary>
			static JointureMetaclass() {
				Prototype = new JointureMetaclass();
			}

			public virtual object CreateInstance(System.ComponentModel.Component aOwner) {
				return new TmrJointure(aOwner);
			}

			public virtual object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChamp aChamp1, mrChamp.TmrChamp aChamp2, mrVisuelTable.TmrVisuelTable aVisuelTable1, mrVisuelTable.TmrVisuelTable aVisuelTable2, mrConstante.TJointureType aTypeJointure = mrConstante.TJointureType.tjSimple, mrConstante.TOperateurType aOperateur = mrConstante.TOperateurType.oEgal, Elrevia.Vcl.TColor aCouleur = default(Elrevia.Vcl.TColor)) {
				return new TmrJointure(aOwner, aChamp1, aChamp2, aVisuelTable1, aVisuelTable2, aTypeJointure, aOperateur, aCouleur);
			}

			protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID) {
				Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}

			/// <summary>
			/// Uses the constructor without an owner, which skips TComponentHelper.Create and
			/// leaves IsTexteEnDur unseeded.
			/// </summary>
			public virtual object CreateInstance() {
				return new TmrJointure();
			}
		}
	}
}
