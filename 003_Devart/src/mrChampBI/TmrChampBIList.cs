/*
 * Manages a list of BI fields, each of which may carry a formula. It rewrites or removes formulas
 * that mention a deleted field, builds and frees the formula objects, and sets the shared number
 * and date format settings in mrFormule from the regional option of the owning file model. It also
 * counts and selects fields by sort, aggregation, visibility and group, and fills a tree view in
 * which each field's MyTag holds its node while the tree is built. Lookups by name, full name or
 * SQL name return typed TmrChampBI items.
 */
namespace mrChampBI
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using mrChamp;
    using mrChampBI.Units;
    using mrCommun.Units;
    using mrComponent;
    using mrConstante;
    using mrEditeur.Units;
    using mrFormule.Units;
    using mrModeleConso;
    using mrModeleDW;
    using mrModeleFichier;
    using mrOptionRegionale;
    using mrResourceString.Units;
    using System.Runtime.InteropServices;

    [TUnitName("mrChampBI")]
    public class TmrChampBIList : TmrChampList
    {
        /// <summary>
        /// Casts the base list's entry, so every stored item is expected to be a TmrChampBI.
        /// </summary>
        protected internal TmrChampBI GetItem(int Index)
        {
            TmrChampBI result = (TmrChampBI) base[Index];
            return result;
        }

        /// <summary>
        /// Orders fields by ascending NoOrdreTri; for example, 3 and 5 give -2, so the field with 3
        /// sorts first.
        /// </summary>
        private static int CompareByOrdreTri(TmrChampBI Item1, TmrChampBI Item2)
        {
            int result = Item1.NoOrdreTri - Item2.NoOrdreTri;
            return result;
        }

        /// <summary>
        /// Finds every other field whose formula contains "[Name]" of the deleted field. Pos
        /// returns 0 when the text is not there. Under a consolidation model each such field is
        /// deleted; otherwise the reference is inlined. For example, with the deleted field's
        /// formula "a+b", "[Name]*2" becomes "(a+b)*2".
        /// </summary>
        public void RepercuterFormule(TmrChampBI aChpSupprimed)
        {
            int i;
            string nomChamp = "[" + aChpSupprimed.Nom + "]";
            for (i = this.Count - 1; i >= 0; i += -1)
            {
                if (!object.Equals(this[i], aChpSupprimed))
                {
                    if (Elrevia.Delphi.Units.System.Pos(nomChamp, this[i].TexteFormule) != 0)
                    {
                        if (TComponentHelper.get_Owner(aChpSupprimed) is TmrModeleConso)
                        {
                            this[i].Supprimer();
                        }
                        else
                        {
                            // The parentheses keep operator precedence. The replacement ignores
                            // case, so "[name]" is also replaced.
                            this[i].TexteFormule = SysUtils.StringReplace(this[i].TexteFormule, nomChamp, "(" + aChpSupprimed.TexteFormule + ")", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                        }
                    }
                }
            }
        }

        public void CreerFormule()
        {
            int i;
            // Resets the line number of every field to -1 before any formula is built.
            this.AffecterNoLigne(-1);
            i = 0;
            for (int j = this.Count - 1; j >= i; i += 1)
            {
                if (this[i].IsFormulePossible())
                {
                    this[i].CreerFormule();
                }
            }
            // With no fields there is no owner to ask, so the formats fall back to the locale of
            // the default regional option.
            if (this.Count == 0)
            {
                mrFormule.mrFormule_IsUtiliseFormatSettings = false;
                SysUtils.GetLocaleFormatSettings(TmrOptionRegionale.ClassGetLCID(TmrOptionRegionale.OptionRegionaleMetaclass.Prototype), ref mrFormule.mrFormule_FormatSettings);
            }
            else
            {
                TmrModeleFichier owner;
                // The file model is looked for as the direct owner of the first field, or else as
                // the owner's owner. Only the first field is checked, so all fields are assumed to
                // share that owner.
                if (TComponentHelper.get_Owner(this[0]) is TmrModeleFichier)
                {
                    owner = (TmrModeleFichier) TComponentHelper.get_Owner(this[0]);
                }
                else if (TComponentHelper.get_Owner(TComponentHelper.get_Owner(this[0])) is TmrModeleFichier)
                {
                    owner = (TmrModeleFichier) TComponentHelper.get_Owner(TComponentHelper.get_Owner(this[0]));
                }
                else
                {
                    owner = null;
                }
                if (owner != null)
                {
                    // mrFormule_IsUtiliseFormatSettings is true only when the model uses its own
                    // regional settings rather than the system ones.
                    mrFormule.mrFormule_IsUtiliseFormatSettings = !owner.mrOptionRegionale.IsOptionSystem;
                    if (owner.mrOptionRegionale.IsOptionSystem)
                    {
                        mrFormule.mrFormule_FormatSettings = owner.mrOptionRegionale.FormatSettingsSystem;
                        mrFormule.mrFormule_FormatSettings.MakeUnique();
                    }
                    else
                    {
                        mrFormule.mrFormule_FormatSettings = owner.mrOptionRegionale.FormatSettings;
                        mrFormule.mrFormule_FormatSettings.MakeUnique();
                    }
                }
                else
                {
                    mrFormule.mrFormule_IsUtiliseFormatSettings = false;
                    SysUtils.GetLocaleFormatSettings(TmrOptionRegionale.ClassGetLCID(TmrOptionRegionale.OptionRegionaleMetaclass.Prototype), ref mrFormule.mrFormule_FormatSettings);
                }
            }
        }

        /// <summary>
        /// Frees each field's formula object and sets the reference to null, so later null checks
        /// on Formule see that it is gone.
        /// </summary>
        public void DetruireFormule()
        {
            int i;
            i = 0;
            for (int j = this.Count - 1; j >= i; i += 1)
            {
                if (this[i].Formule != null)
                {
                    this[i].Formule.Supprimer();
                    this[i].Formule = null;
                }
            }
        }

        /// <summary>
        /// Counts only fields that are checked and have a sort order. Unchecked fields are ignored
        /// even when a sort is set.
        /// </summary>
        public int CountChampTri()
        {
            int i;
            int result = 0;
            i = 0;
            for (int j = this.Count - 1; j >= i; i += 1)
            {
                if (this[i].IsChecked && this[i].Tri != TTriType.tAucun)
                {
                    result += 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike CountChampTri, this counts every field that has an aggregation, whether or not it
        /// is checked.
        /// </summary>
        public int CountAgregation()
        {
            int i;
            int result = 0;
            for (i = this.Count - 1; i >= 0; i += -1)
            {
                if (this[i].Agregation != TAgregationType.aAucune)
                {
                    result += 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Stops at the first field whose calculation is done in the database.
        /// </summary>
        public bool HasChampCalculBD()
        {
            int i;
            bool result = false;
            for (i = this.Count - 1; i >= 0; i += -1)
            {
                if (this[i].CalculType == TCalculType.cBDD)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Hides the base lookup and only casts its result to the BI field type. Null from the base
        /// stays null.
        /// </summary>
        public new TmrChampBI GetByNom(string aNom, bool aIsExclureGroupe, [DefaultParameterValue(true)]bool aIsCaseSensitive)
        {
            TmrChampBI result = (TmrChampBI) base.GetByNom(aNom, aIsExclureGroupe, aIsCaseSensitive);
            return result;
        }

        public new TmrChampBI GetByNomSQL(string aNomSQL, bool aIsExclureGroupe, bool aIsUniquementGroupe)
        {
            TmrChampBI result = (TmrChampBI) base.GetByNomSQL(aNomSQL, aIsExclureGroupe, aIsUniquementGroupe);
            return result;
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison from the start of the list, with null names treated
        /// as empty. Returns the first match, or null when none matches.
        /// </summary>
        public TmrChampBI GetByNomComplet(string aNomComplet)
        {
            int i;
            TmrChampBI result = null;
            i = 0;
            for (int j = this.Count - 1; j >= i; i += 1)
            {
                if (string.CompareOrdinal(this[i].NomComplet() ?? "", aNomComplet ?? "") == 0)
                {
                    result = this[i];
                    break;
                }
            }
            return result;
        }

        public void RemplirTreeView(TTreeView atv, bool aIsAfficheNonVisible, TmrLangue aLangue)
        {
            // Updates are batched between BeginUpdate and EndUpdate, and the tree is emptied
            // before it is rebuilt.
            atv.Items.BeginUpdate();
            atv.ClearSelection(false);
            atv.Items.Clear();
            int i;
            i = 0;
            // Clears every MyTag first, so that nodes left over from a previous fill are never
            // taken as parents.
            for (int j = this.Count - 1; j >= i; i += 1)
            {
                this[i].MyTag = null;
            }
            TmrChampBI Item = null;
            TTreeNode parent = null;
            i = 0;
            for (int j = this.Count - 1; j >= i; i += 1)
            {
                // Groups are always shown. Other fields are shown only when they are visible or
                // when hidden fields are asked for.
                if (this[i].IsGroupe || this[i].IsVisible || aIsAfficheNonVisible)
                {
                    Item = this[i];
                    parent = null;
                    // A parent gets a node only if it comes earlier in the list and was shown. If
                    // it has no node, the field's GroupeParent link is itself set to null and the
                    // field is placed at the root.
                    if (Item.GroupeParent != null)
                    {
                        if (Item.GroupeParent.MyTag == null)
                        {
                            Item.GroupeParent = null;
                            parent = null;
                        }
                        else
                        {
                            parent = (TTreeNode) Item.GroupeParent.MyTag;
                        }
                    }
                    TTreeNode node = atv.Items.AddChildObject(parent, Item.GetLibelle(aLangue), Item);
                    // MyTag stores the new node, so that children listed later can find it as
                    // their parent.
                    Item.MyTag = node;
                    node.ImageIndex = Item.ImageIndex();
                    node.SelectedIndex = Item.ImageIndex();
                }
            }
            atv.Items.EndUpdate();
        }

        /// <summary>
        /// Compares the raw FNomSQL field ordinally, with null as empty. The excluded field lets a
        /// field be checked against every field but itself.
        /// </summary>
        public bool IsNomSQLDejaPris(string aNomSQL, TmrChampBI aChampExclus)
        {
            int i;
            bool result = false;
            for (i = this.Count - 1; i >= 0; i += -1)
            {
                if (!object.Equals(this[i], aChampExclus) && string.CompareOrdinal(this[i].FNomSQL ?? "", aNomSQL ?? "") == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Collects visible, non-group text fields whose size is below 1. Returns null instead of
        /// an empty list when none match, so callers must check for null.
        /// </summary>
        public TmrChampBIList ChampTexteTailleNulleList()
        {
            int i;
            TmrChampBIList result = null;
            i = 0;
            for (int j = this.Count - 1; j >= i; i += 1)
            {
                if (!this[i].IsGroupe && this[i].IsVisible && (this[i].TypeChamp == TChampType.ftmrTexte) && (this[i].Taille < 1))
                {
                    if (result == null)
                    {
                        result = new TmrChampBIList();
                    }
                    result.Add(this[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// Appends the checked, non-group fields that have a sort to aListe, keeping this list's
        /// order, without clearing aListe first.
        /// </summary>
        public void GetChampTriList(TmrChampBIList aListe)
        {
            int index;
            index = 0;
            for (int i = this.Count - 1; i >= index; index += 1)
            {
                if (this[index].IsChecked && !this[index].IsGroupe)
                {
                    if (this[index].Tri != TTriType.tAucun)
                    {
                        aListe.Add(this[index]);
                    }
                }
            }
            // Renumbers every entry of aListe from 1, including entries it held before the call.
            // For example, with one earlier entry and two added fields, they get 1, 2 and 3.
            index = 0;
            for (int i = aListe.Count - 1; i >= index; index += 1)
            {
                aListe[index].NoOrdreTri = index + 1;
            }
        }

        /// <summary>
        /// When aIsUniquementVisible is false, the visibility test is skipped and all non-group
        /// fields are counted.
        /// </summary>
        public int CountChpNonGroupe(bool aIsUniquementVisible)
        {
            int i;
            int result = 0;
            for (i = this.Count - 1; i >= 0; i += -1)
            {
                if (!this[i].IsGroupe && (this[i].IsVisible || !aIsUniquementVisible))
                {
                    result += 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Passes the same line number to every field.
        /// </summary>
        public void AffecterNoLigne(int aNoLigne)
        {
            int index;
            index = 0;
            for (int i = this.Count - 1; i >= index; index += 1)
            {
                this[index].AffecterNoLigne(aNoLigne);
            }
        }

        /// <summary>
        /// Gives every field the same PlaceDansRequete value.
        /// </summary>
        public void InitPlaceDansRequete(int aNbre)
        {
            int index;
            index = 0;
            for (int i = this.Count - 1; i >= index; index += 1)
            {
                this[index].PlaceDansRequete = aNbre;
            }
        }

        [IndexerName("Items"), Browsable(false)]
        public TmrChampBI this[int Index]
        {
            get
            {
                TmrChampBI result = this.GetItem(Index);
                return result;
            }
        }
    }
}
