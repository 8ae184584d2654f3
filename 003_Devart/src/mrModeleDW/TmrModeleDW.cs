/*
 * A warehouse (DW) model whose tables are TmrTableDW, each built from another model named
 * mrModeleSource. LinkerChampBIPere restores each column's link to its source field by NomSQL.
 * MajmrChampList relies on those links to resynchronise one table's columns with the visible
 * fields of its source model. It drops unlinked or duplicate columns, adds missing ones, reorders
 * them, resolves group parents and copies field properties. Tree and file paths are built from
 * NomDossierDW, and Rang ranks the model one above its highest source.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrConstante;
using mrModele;
using mrConnexion;
using mrProjet;
using mrChampBI;
using mrTableDW;
using mrTable;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace mrModeleDW
{
    [TUnitName("mrModeleDW")]
    public partial class TmrModeleDW : TmrModele
    {
		/// <summary>
		/// Folder name used by NomArbre and CheminModele. An empty value gives paths such as
		/// "DW//name".
		/// </summary>
		protected internal string FNomDossierDW;

		#region Methods
        protected internal override TModeleNature GetNature()
        {
            TModeleNature result = TModeleNature.mnDW;

            return result;
        }

        /// <summary>
        /// Returns "DW/&lt;folder&gt;/&lt;name&gt;". A non-empty aNouveauNom replaces the current
        /// Nom; for example, folder Ventes and new name X give "DW/Ventes/X".
        /// </summary>
        public override string NomArbre([DefaultParameterValue("")] string aNouveauNom)
        {
            string result;
            if (DelphiSystem.CompareStr(aNouveauNom, "") == 0)
            {
                result = "DW/" + NomDossierDW + "/" + Nom;
            }
            else
            {
                result = "DW/" + NomDossierDW + "/" + aNouveauNom;
            }

            return result;
        }

        /// <summary>
        /// Does nothing when the table has no source model; aIsETL is not read. Five passes follow.
        /// First, unlinked or duplicate columns are removed. Second, columns are added for visible
        /// source fields that have none in this table. Third, columns are moved into source order.
        /// Fourth, group parents are resolved. Fifth, properties are copied from each parent. The
        /// visual is refreshed last.
        /// </summary>
        public override void MajmrChampList(bool aIsETL, TmrTable aTable)
        {
            mrTableDW.TmrTableDW LclVTableCible = (mrTableDW.TmrTableDW)aTable;

            mrModele.TmrModele LclModeleSource;
            LclModeleSource = LclVTableCible.mrModeleSource;
            if (LclModeleSource != null)
            {
                // Tags record which source fields already have a column here: 0 means none yet, 1
                // means taken.
                LclModeleSource.mrChampBIList.Tagguer(0);
                int i = 0;
                // i advances only when a column is kept, which relies on Supprimer taking the
                // column out of mrChampList. A column goes if it has no parent or its parent is
                // already tagged. For example, [a→F, b→F, c→none] keeps only a.
                while (i < LclVTableCible.mrChampList.Count)
                {
                    if (((TmrChampBI)LclVTableCible.mrChampList[i]).mrChampBIPere == null)
                    {
                        LclVTableCible.mrChampList[i].Supprimer();
                    }
                    else if (((TmrChampBI)LclVTableCible.mrChampList[i]).mrChampBIPere.mrTag != 0)
                    {
                        LclVTableCible.mrChampList[i].Supprimer();
                    }
                    else
                    {
                        ((TmrChampBI)LclVTableCible.mrChampList[i]).mrChampBIPere.mrTag = 1;
                        i += 1;
                    }
                }
                int step__, step___;
                // Counts hidden source fields seen so far. Subtracting the count turns a source
                // index into a position among visible fields. For example, with source [F0 hidden,
                // F1, F2], F1 maps to 0 and F2 to 1.
                int LccfavLibre;
                LccfavLibre = 0;
                int i_;
                step__ = 0;

                for (i_ = 0; i_ <= LclModeleSource.mrChampBIList.Count - 1; i_ += 1 + step__)
                {
                    if (!LclModeleSource.mrChampBIList[i_].IsVisible)
                    {
                        ++LccfavLibre;
                    }
                    else if (!TestPresenceChampBIPere(LclVTableCible, LclModeleSource.mrChampBIList[i_]))
                    {
                        // The new column is built from the source field and inserted at that
                        // field's visible position.
                        LclVTableCible.mrChampList.Insert(i_ - LccfavLibre,
                            new TmrChampBI(LclVTableCible, LclVTableCible.mrChampList, LclModeleSource.mrChampBIList[i_]));
                    }
                }
                LccfavLibre = 0;
                int i__;
                step___ = 0;

                // Second walk over the source fields: each visible field's column is moved to its
                // position among visible fields, so the column order follows the source order.
                for (i__ = 0; i__ <= LclModeleSource.mrChampBIList.Count - 1; i__ += 1 + step___)
                {
                    if (!LclModeleSource.mrChampBIList[i__].IsVisible)
                    {
                        ++LccfavLibre;
                    }
                    else
                    {
                        int j_, step____;
                        step____ = 0;

                        for (j_ = 0; j_ <= LclVTableCible.mrChampList.Count - 1; j_ += 1 + step____)
                        {
                            if (object.Equals(((TmrChampBI)LclVTableCible.mrChampList[j_]).mrChampBIPere, LclModeleSource.mrChampBIList[i__]))
                            {
                                LclVTableCible.mrChampList.Move(j_, i__ - LccfavLibre);
                                // Only the first column linked to this source field is moved; the
                                // earlier pass left at most one.
                                break;
                            }
                        }
                    }
                }
                int k;
                int step_____;
                step_____ = 0;

                // A column's group parent is the column here whose NomSQL matches the source
                // parent's group; when the source parent has no group, the column's GroupeParent
                // is set to null.
                for (k = 0; k <= LclVTableCible.mrChampList.Count - 1; k += 1 + step_____)
                {
                    if (((TmrChampBI)LclVTableCible.mrChampList[k]).mrChampBIPere.GroupeParent == null)
                    {
                        ((TmrChampBI)LclVTableCible.mrChampList[k]).GroupeParent = null;
                    }
                    else
                    {
                        ((TmrChampBI)LclVTableCible.mrChampList[k]).GroupeParent = (TmrChampBI)LclVTableCible.mrChampList.GetByNomSQL(((TmrChampBI)LclVTableCible.mrChampList[k]).mrChampBIPere.GroupeParent.NomSQL,
                            false, true);
                    }
                }
                int l;
                int step______;
                step______ = 0;

                for (l = 0; l <= LclVTableCible.mrChampList.Count - 1; l += 1 + step______)
                {
                    // Copies the parent's descriptive properties. mrMasque receives the parent
                    // mask's Clone() rather than the same reference.
                    TmrChampBI LclChampBI = (TmrChampBI)LclVTableCible.mrChampList[l];
                    LclChampBI.Nom = LclChampBI.mrChampBIPere.Nom;
                    LclChampBI.TypeChamp = LclChampBI.mrChampBIPere.TypeChamp;
                    LclChampBI.Taille = LclChampBI.mrChampBIPere.Taille;
                    LclChampBI.Qualification = LclChampBI.mrChampBIPere.Qualification;
                    LclChampBI.IsIndex = LclChampBI.mrChampBIPere.IsIndex;
                    LclChampBI.IsClePrimaire = LclChampBI.mrChampBIPere.IsClePrimaire;
                    LclChampBI.Description = LclChampBI.mrChampBIPere.Description;
                    LclChampBI.IsVisible = LclChampBI.mrChampBIPere.IsVisible;
                    LclChampBI.IsNomSQLPersonnalise = LclChampBI.mrChampBIPere.IsNomSQLPersonnalise;
                    LclChampBI.mrMasque = LclChampBI.mrChampBIPere.mrMasque.Clone();
                }
                // The visual is rebuilt only when it exists, has a parent and is visible.
                if (LclVTableCible.mrVisuelTable != null && LclVTableCible.mrVisuelTable.Parent != null
                    && LclVTableCible.mrVisuelTable.IsVisible)
                {
                    LclVTableCible.InitialiserVisuel();
                }
            }
        }

        /// <summary>
        /// Works on every table when aIsAllTable is true, otherwise only aTable. For each column
        /// with no parent, it looks up the source model's field by NomSQL. The lookup passes flags
        /// (true, false) for plain columns and (false, true) for group columns. A match becomes the
        /// column's mrChampBIPere, and the column is added to that field's mrChampBIFilsList.
        /// Already linked columns are left alone. Unmatched ones stay unlinked, and MajmrChampList
        /// later removes them.
        /// </summary>
        public void LinkerChampBIPere(bool aIsAllTable, mrTable.TmrTable aTable)
        {
            int i;
            int step;
            step = 0;

            for (i = 0; i <= mrTableList.Count - 1; i += 1 + step)
            {
                if (aIsAllTable || object.Equals(mrTableList[i], aTable))
                {
                    mrModele.TmrModele LclModeleSource;
                    LclModeleSource = ((TmrTableDW)mrTableList[i]).mrModeleSource;
                    if (LclModeleSource != null)
                    {
                        int  step_;
                        step_ = 0;

                        for (int j = 0; j <= mrTableList[i].mrChampList.Count - 1; j += 1 + step_)
                        {
                            if (((TmrChampBI)mrTableList[i].mrChampList[j]).mrChampBIPere == null)
                            {
                                mrChampBI.TmrChampBI LclChampBI;
                                if (mrTableList[i].mrChampList[j].IsGroupe)
                                {
                                    LclChampBI = LclModeleSource.mrChampBIList.GetByNomSQL(mrTableList[i].mrChampList[j].NomSQL, false, true);
                                }
                                else
                                {
                                    LclChampBI = LclModeleSource.mrChampBIList.GetByNomSQL(mrTableList[i].mrChampList[j].NomSQL, true, false);
                                }

                                if (LclChampBI != null)
                                {
                                    ((TmrChampBI)mrTableList[i].mrChampList[j]).mrChampBIPere = LclChampBI;
                                    // The IndexOf check keeps the child list free of duplicates
                                    // when links are rebuilt.
                                    if (LclChampBI.mrChampBIFilsList.IndexOf(mrTableList[i].mrChampList[j]) == -1)
                                    {
                                        LclChampBI.mrChampBIFilsList.Add(mrTableList[i].mrChampList[j]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The path is the project's CheminMySystem, then "Modele\\", the connection name, the
        /// folder and FNom, followed by cExtensionModele. This model's owner is the connection, and
        /// the connection's owner is the project.
        /// </summary>
        public override string CheminModele()
        {
            string result;
            result = ((TmrProjet)TComponentHelper.get_Owner(TComponentHelper.get_Owner(this))).CheminMySystem + "Modele\\" +
                ((TmrConnexion)TComponentHelper.get_Owner(this)).Nom + "\\" + this.NomDossierDW + "\\" + this.FNom
                + mrConstante.Units.mrConstante.cExtensionModele;

            return result;
        }

        /// <summary>
        /// Returns one more than the highest Rang among the source models. Sources of rank 2 and 3
        /// give 4, and a model with no tables gives 1. A table without a source model shows a
        /// message and adds nothing. The recursion ends only if the chain of source models has no
        /// cycle.
        /// </summary>
        public override int Rang()
        {
            int result;
            int rangMax;
            rangMax = 0;
            int i;
            int step;
            step = 0;

            for (i = 0; i <= mrTableList.Count - 1; i += 1 + step)
            {
                if (((TmrTableDW)mrTableList[i]).mrModeleSource == null)
                {
                    mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleSourceIntrouvable,
                        new object[]{NomArbre(""), ((TmrTableDW)mrTableList[i]).NomSource}),
                        TMsgDlgType.mtInformation,
                        (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK),
                        0);
                }
                else
                {
                    rangMax = Elrevia.Vcl.Units.Math.Max(rangMax, ((TmrTableDW)mrTableList[i]).mrModeleSource.Rang());
                }
            }

            rangMax = rangMax + 1;
            result = rangMax;
            return result;
        }

        /// <summary>
        /// True when any child of aChampPere is owned by aTable, meaning the table already has a
        /// column for that source field. An empty child list gives false.
        /// </summary>
        private static bool TestPresenceChampBIPere(TmrTable aTable, TmrChampBI aChampPere)
        {
            bool result = false;
            for (int i = 0; i < aChampPere.mrChampBIFilsList.Count; i++)
            {
                if (object.Equals(TComponentHelper.get_Owner(aChampPere.mrChampBIFilsList[i]), aTable))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        #endregion

		#region Properties
        /// <summary>
        /// The setter only stores the value, so NomArbre and CheminModele reflect it on their next
        /// call.
        /// </summary>
        [Browsable(true)]
        public string NomDossierDW
        {
            get
            {
                string result = FNomDossierDW;
                return result;
            }
            set
            {
                FNomDossierDW = value;
            }
        }
        #endregion
		
		#region Proc/Func
        static TmrModeleDW()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleDW.Units.mrModeleDW).TypeHandle);
        }

        public TmrModeleDW(Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight)
            : base(aOwner, aList, aNom, aIsLight)
        {
        }
		#endregion

		#region Utility
        [ComVisible(false), CLSCompliant(false)]
        public partial class TmrModeleDWFactory : TmrModele.ModeleClassInfo
        {
            /// <summary>
            /// Parent link for TmrModeleConsoFactory. Assigned in the static constructor.
            /// </summary>
            public static TmrModeleDWFactory Instance;
            public TmrModeleDWFactory()
            {
                FInstanceTypeHandle = typeof(TmrModeleDW).TypeHandle;
                // Chains this factory under TmrModele.ModeleClassInfo.sharedInstance.
                FClassParent = TmrModele.ModeleClassInfo.sharedInstance;
            }

            static TmrModeleDWFactory()
            {
                Instance = new TmrModeleDWFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrModeleDW).TypeHandle);
            }

            public override object CreateInstance(Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight)
            {
                object result = new TmrModeleDW(aOwner, aList, aNom, aIsLight);
                return result;
            }
        }
		#endregion
    }
}
