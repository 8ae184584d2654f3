/*
 * Models a consolidation over several source tables. Each TmrChampConso field keeps a list of
 * source fields, one per table, and NoTable selects the table in use. Setting NoTable rebinds the
 * mrChampSource of each non-group field to the source field owned by that table, and SQL builds
 * its SELECT from that same table, so NoTable must be set before SQL is called. LierChamp fills
 * the source lists by matching names. The delete-insert methods push this model's criterion down
 * to each table's source model whose IsChargement is false. Formulas and aggregations are refused,
 * and tree images are chosen by control name.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;
using mrConstante;
using mrModele;
using mrModeleDW;
using mrTable;
using mrTableDW;
using mrChamp;
using mrChampBI;
using mrChampConso;
using mrConnexion;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace mrModeleConso
{
    [TUnitName("mrModeleConso")]
    public partial class TmrModeleConso : TmrModeleDW
    {
        /// <summary>
        /// Index into mrTableList of the active source table. SetNoTable stores it and rebinds
        /// fields; writing this field directly skips that rebinding.
        /// </summary>
        protected internal int FNoTable;

        #region Properties
        [Browsable(false)]
        public int NoTable
        {
            get
            {
                int result = FNoTable;
                return result;
            }
            set
            {
                SetNoTable(value);
            }
        }
        /// <summary>
        /// Stores the index first, then walks every non-group field. Each such field's
        /// mrChampSource is cleared. For TmrChampConso fields with source entries, it is set to the
        /// first entry whose Owner is the chosen table. Example: sources [A.x, B.x] with table B
        /// chosen give mrChampSource = B.x. Plain TmrChampBI fields end with a null mrChampSource.
        /// </summary>
        internal void SetNoTable([In] int Value)
        {
            FNoTable = Value;
            int i, step__;
            mrTable.TmrTable vSource;
            vSource = mrTableList[FNoTable];
            step__ = 0;

            for (i = 0; i <= mrChampBIList.Count - 1; i += 1 + step__)
            {
                if (!mrChampBIList[i].IsGroupe)
                {
                    // Cleared first, so a field with no match in the new table does not keep the
                    // previous table's source.
                    mrChampBIList[i].mrChampSource = null;
                    if (mrChampBIList[i] is TmrChampConso && ((TmrChampConso)mrChampBIList[i]).mrChampSourceList.Count > 0)
                    {
                        int n, step___;
                        step___ = 0;

                        for (n = 0; n <= ((TmrChampConso)mrChampBIList[i]).mrChampSourceList.Count - 1; n += 1 + step___)
                        {
                            if (object.Equals(TComponentHelper.get_Owner(((TmrChampConso)mrChampBIList[i]).mrChampSourceList[n]), vSource))
                            {
                                mrChampBIList[i].mrChampSource = ((TmrChampConso)mrChampBIList[i]).mrChampSourceList[n];
                                // Stops at the first match, so if two entries belong to the same
                                // table only the earlier one is used.
                                break;
                            }
                        }

                        // The field has no source column in the chosen table, so its formula is
                        // emptied with ViderFormule.
                        if (mrChampBIList[i].mrChampSource == null)
                        {
                            ((TmrChampConso)mrChampBIList[i]).ViderFormule();
                        }
                    }
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Reports the same nature as the DW parent, mnDW.
        /// </summary>
        protected internal override TModeleNature GetNature()
        {
            TModeleNature result = TModeleNature.mnDW;

            return result;
        }

        /// <summary>
        /// Loading adds nothing beyond the base; FNoTable is neither read nor written by this
        /// override.
        /// </summary>
        protected internal override void InterneCharger([In] IXMLNode aXMLNode, TGererErreurChargement aGererErreurChargement)
        {
            base.InterneCharger(aXMLNode, aGererErreurChargement);
        }

        /// <summary>
        /// Saving adds nothing beyond the base; FNoTable is not written by this override.
        /// </summary>
        protected internal override void InterneSauver(IXMLNode aXMLNode)
        {
            base.InterneSauver(aXMLNode);
        }

        #endregion

        #region Proc/Func
        static TmrModeleConso()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleConso.Units.mrModeleConso).TypeHandle);
        }

        public TmrModeleConso(Component aOwner, TmrModeleList aList, string aNom, bool aIsLight)
            : base(aOwner, aList, aNom, aIsLight)
        {
        }

        /// <summary>
        /// Image by control name: 51 for tvSource, 7 for the listed trees, otherwise 0 plus a
        /// message naming the control. CompareStr is case-sensitive, so "TvSource" falls into the
        /// message branch.
        /// </summary>
        public override int ImageIndex(string aNomTV)
        {
            int result;
            if (DelphiSystem.CompareStr(aNomTV, "tvSource") == 0)
            {
                result = 51;
            }
            else if (DelphiSystem.CompareStr(aNomTV, "tvDossier") == 0
                || DelphiSystem.CompareStr(aNomTV, "tvModele") == 0
                || DelphiSystem.CompareStr(aNomTV, "lvResultat") == 0
                || DelphiSystem.CompareStr(aNomTV, "tvModeleUtilisateur") == 0
                || DelphiSystem.CompareStr(aNomTV, "tvConn") == 0
                || DelphiSystem.CompareStr(aNomTV, "tvTable") == 0)
            {
                result = 7;
            }
            else
            {
                result = 0;
                Dialogs.ShowMessage("TmrModeleConso.ImageIndex, composant non reconnu : " + aNomTV);
            }

            return result;
        }

        /// <summary>
        /// Same mapping as ImageIndex, but the shared group returns 8. lvResultat is not in that
        /// group here, so it gets 0 and a message.
        /// </summary>
        public override int SelectedIndex(string aNomTv)
        {
            int result;
            if (DelphiSystem.CompareStr(aNomTv, "tvSource") == 0)
            {
                result = 51;
            }
            else if (DelphiSystem.CompareStr(aNomTv, "tvDossier") == 0
                || DelphiSystem.CompareStr(aNomTv, "tvModele") == 0
                || DelphiSystem.CompareStr(aNomTv, "tvModeleUtilisateur") == 0
                || DelphiSystem.CompareStr(aNomTv, "tvConn") == 0
                || DelphiSystem.CompareStr(aNomTv, "tvTable") == 0)
            {
                result = 8;
            }
            else
            {
                result = 0;
                Dialogs.ShowMessage("TmrModeleConso.SelectedIndex, composant non reconnu : " + aNomTv);
            }

            return result;
        }

        /// <summary>
        /// Builds a SELECT over the table at FNoTable. Each needed field becomes "alias.NomSQL",
        /// optionally followed by " AS alias", and its column position is stored in
        /// PlaceDansRequete. WHERE and HAVING are added only when their filters report they can
        /// produce SQL. With indentation, columns are tab-indented and sections are separated by
        /// line breaks. Without it, every separator is a single space.
        /// </summary>
        public override string SQL(bool aIsAvecIndentation, bool aIsExceptionSiVide, TmrTableList aTableDisponibleList)
        {
            Elrevia.Vcl.TStrings LctTemporaryChampStrings = new Elrevia.Vcl.TStringList();
            TmrChampList lvChampBesoinSQLList = null;
            int i, i2;
            string result;
            result = "";

            // The delete-insert filter is retargeted only when it exists, the mode is
            // iSupprLigneInsert, the active table's source model has IsChargement set, and the
            // criterion field is a TmrChampConso.
            if (mrFiltreDeleteInsert != null && ModeInsertion == TModeInsertionType.iSupprLigneInsert &&
                ((TmrTableDW)mrTableList[FNoTable]).mrModeleSource != null &&
                ((TmrTableDW)mrTableList[FNoTable]).mrModeleSource.IsChargement && mrChampDeleteInsert is TmrChampConso)
            {
                int  step;
                step = 0;

                for (i = 0; i <= ((TmrChampConso)mrChampDeleteInsert).mrChampSourceList.Count - 1; i += 1 + step)
                {
                    if (object.Equals(TComponentHelper.get_Owner(((TmrChampConso)mrChampDeleteInsert).mrChampSourceList[i]), mrTableList[FNoTable]))
                    {
                        // Points the filter at the criterion's source column owned by the active
                        // table; only the first match is used.
                        mrFiltreDeleteInsert.ChangerChampSansModifierModele(((TmrChampConso)mrChampDeleteInsert).mrChampSourceList[i]);
                        break;
                    }
                }
            }
            lvChampBesoinSQLList = new TmrChampList();
            // RemplirChampBesoinSQLList fills the list with the fields the query needs. Their
            // order becomes the SELECT column order.
            RemplirChampBesoinSQLList(lvChampBesoinSQLList);
            if (lvChampBesoinSQLList != null)
            {
                int nbChamp;
                nbChamp = 0;
                int step_;
                step_ = 0;
                for (i = 0; i <= lvChampBesoinSQLList.Count - 1; i += 1 + step_)
                {
                    // Numbers columns from 0 in SELECT order; for example, the third field gets
                    // PlaceDansRequete 2.
                    lvChampBesoinSQLList[i].PlaceDansRequete = nbChamp;
                    ++nbChamp;
                    string tmpvar_;
                    tmpvar_ = StrUtils.IfThen(aIsAvecIndentation, "\t", " ") + mrTableList[FNoTable].AliasSQL + "." + lvChampBesoinSQLList[i].NomSQL;
                    // The owning connection's IsAliasChamp decides the column form. With alias T,
                    // NomSQL COL and field alias C, the column is "T.COL AS C"; otherwise it is
                    // "T.COL".
                    if (((TmrConnexion)TComponentHelper.get_Owner(this)).IsAliasChamp)
                    {
                        tmpvar_ = tmpvar_ + " AS " + lvChampBesoinSQLList[i].AliasSQL;
                    }

                    LctTemporaryChampStrings.Add(tmpvar_);
                }
            }
            // Empty selection: both lists are freed. Then an exception with rs_AucunChpSelected is
            // thrown if aIsExceptionSiVide is true; otherwise an empty string is returned.
            if (LctTemporaryChampStrings.Count == 0)
            {
                LctTemporaryChampStrings.Free();
                lvChampBesoinSQLList.Free();
                if (aIsExceptionSiVide)
                {
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_AucunChpSelected);
                }
                return result;
            }
            result = "SELECT " + StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ");
            int i2_;
            i2_ = 0;
            // A comma goes between columns but never after the last one. For columns X and Y the
            // text is X, ", ", a separator, Y, then a separator, where the separator is a line
            // break or a space.
            for (i2 = 0; i2 <= LctTemporaryChampStrings.Count - 1; i2 += 1 + i2_)
            {
                result = result + LctTemporaryChampStrings[i2];
                if (i2 != LctTemporaryChampStrings.Count - 1)
                {
                    result = result + ", ";
                }
                result = result + StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ");
            }

            result = result + StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ");

            // This model's owner is cast to TmrConnexion, and its AjouterDelimTable delimits the
            // table name.
            result = result + "FROM " + StrUtils.IfThen(aIsAvecIndentation, "\r\n\t", " ") +
                ((TmrConnexion)TComponentHelper.get_Owner(this)).AjouterDelimTable(mrTableList[FNoTable].NomSQL);
            // The alias is appended only when it differs from NomSQL; the comparison is
            // case-sensitive.
            if (DelphiSystem.CompareStr(mrTableList[FNoTable].NomSQL, mrTableList[FNoTable].AliasSQL) != 0)
            {
                result = result + " " + mrTableList[FNoTable].AliasSQL;
            }

            result = result + StrUtils.IfThen(aIsAvecIndentation, "\r\n\r\n", " ");

            // Both filter SQL calls pass the same fixed arguments; only aIsAvecIndentation comes
            // from the caller.
            if (mrFiltreWhere.IsBonPourSQL(null))
            {
                result = result + "WHERE " + StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ") +
                mrFiltreWhere.SQL(null, aIsAvecIndentation, 2, false, null, false)
                ;
            }

            // This separator is added even when no WHERE clause was written.
            result = result + StrUtils.IfThen(aIsAvecIndentation, "\r\n\r\n", " ");
            if (mrFiltreHaving.IsBonPourSQL(null))
            {
                result = result + "HAVING " + StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ") +
                    mrFiltreHaving.SQL(null, aIsAvecIndentation, 2, false, null, false);
            }

            result = result + StrUtils.IfThen(aIsAvecIndentation, "\r\n\r\n", " ");

            // Both temporary lists are freed before returning, so the caller receives only the
            // string.
            LctTemporaryChampStrings.Free();
            lvChampBesoinSQLList.Free();
            return result;
        }

        /// <summary>
        /// For each non-group field of aTable, finds the first non-group TmrChampConso of this
        /// model with the same Nom, compared case-sensitively. It then links the two both ways: the
        /// table field goes into the consolidated field's mrChampSourceList, and the consolidated
        /// field goes into the table field's mrChampDestList. No presence check is made, so calling
        /// it twice for one table adds each link twice. Table fields are cast to TmrChampBI.
        /// </summary>
        public void LierChamp(TmrTable aTable)
        {
            int i, step, step_;
            step = 0;

            for (i = 0; i <= aTable.mrChampList.Count - 1; i += 1 + step)
            {
                if (!aTable.mrChampList[i].IsGroupe)
                {
                    int j;
                    step_ = 0;

                    for (j = 0; j <= mrChampBIList.Count - 1; j += 1 + step_)
                    {
                        if (!mrChampBIList[j].IsGroupe && DelphiSystem.CompareStr(aTable.mrChampList[i].Nom, mrChampBIList[j].Nom) == 0 && mrChampBIList[j] is TmrChampConso)
                        {
                            ((TmrChampConso)mrChampBIList[j]).mrChampSourceList.Add(aTable.mrChampList[i]);
                            ((TmrChampBI)aTable.mrChampList[i]).mrChampDestList.Add(mrChampBIList[j]);
                            // Only the first name match is linked; later fields with the same Nom
                            // are not.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Consolidation models never allow SQL formulas.
        /// </summary>
        public override bool IsFormuleSQLAutorised()
        {
            bool result = false;

            return result;
        }

        /// <summary>
        /// Consolidation models never allow aggregation.
        /// </summary>
        public override bool IsAgregationAutorised()
        {
            bool result = false;
            return result;
        }

        /// <summary>
        /// After the base creates this model's filter, propagates the criterion to each table's
        /// source model whose IsChargement is false. For each one, it frees that model's filter and
        /// sets its criterion field, operator, values and text. It then asks that model to create
        /// its own filter. If the criterion field is not a TmrChampConso, a message is shown, but
        /// the settings are still copied and the filter is still created.
        /// </summary>
        public override void CreerFiltreDeleteInsert(bool aIsSuppression)
        {
            base.CreerFiltreDeleteInsert(aIsSuppression);
            int i;
            mrModele.TmrModele LclModeleSource;

            int  step;
            step = 0;

            for (i = 0; i <= mrTableList.Count - 1; i += 1 + step)
            {
                if (!((TmrTableDW)mrTableList[i]).mrModeleSource.IsChargement)
                {
                    LclModeleSource = ((TmrTableDW)mrTableList[i]).mrModeleSource;
                    if (LclModeleSource.mrFiltreDeleteInsert != null)
                    {
                        // Frees any existing filter on the source model before it creates a new
                        // one.
                        LclModeleSource.mrFiltreDeleteInsert.Liberer();
                    }

                    if (!(mrChampDeleteInsert is TmrChampConso))
                    {
                        mrCommun.Units.mrCommun.mrMessageDlg("Interne : le champ du critère n'a pas de champ source", TMsgDlgType.mtInformation,
                            (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
                    }
                    else
                    {
                        int  step_;
                        step_ = 0;
                        for (int j = 0; j <= ((TmrChampConso)mrChampDeleteInsert).mrChampSourceList.Count - 1; j += 1 + step_)
                        {
                            if (object.Equals(TComponentHelper.get_Owner(((TmrChampConso)mrChampDeleteInsert).mrChampSourceList[j]), mrTableList[i]))
                            {
                                // The source model gets the column's mrChampBIPere, the field in
                                // its own list that the column was built from, not the table
                                // column itself. If no column matches, its previous criterion
                                // field stays.
                                LclModeleSource.mrChampDeleteInsert = ((TmrChampBI)((TmrChampConso)mrChampDeleteInsert).mrChampSourceList[j]).mrChampBIPere;
                                break;
                            }
                        }
                    }
                    LclModeleSource.OperateurDeleteInsert = OperateurDeleteInsert;
                    LclModeleSource.ValeurDeleteInsertCommaText = ValeurDeleteInsertCommaText;
                    LclModeleSource.ValeurDeleteInsert2 = ValeurDeleteInsert2;
                    LclModeleSource.IsTexteAutomatiqueDeleteInsert = IsTexteAutomatiqueDeleteInsert;
                    // Text is copied only when automatic text is off; otherwise the source model
                    // keeps its own TexteDeleteInsert.
                    if (!LclModeleSource.IsTexteAutomatiqueDeleteInsert)
                    {
                        LclModeleSource.TexteDeleteInsert = TexteDeleteInsert;
                    }

                    // If the source model is itself a TmrModeleConso, this call repeats the
                    // propagation one level further down.
                    LclModeleSource.CreerFiltreDeleteInsert(aIsSuppression);
                }
            }
        }

        /// <summary>
        /// Mirrors CreerFiltreDeleteInsert: frees this model's filter, then the filter of each
        /// source model whose IsChargement is false.
        /// </summary>
        public override void LibererFiltreDeleteInsert()
        {
            base.LibererFiltreDeleteInsert();
            int i;

            int  step;
            step = 0;

            for (i = 0; i <= mrTableList.Count - 1; i += 1 + step)
            {
                if (!((TmrTableDW)mrTableList[i]).mrModeleSource.IsChargement)
                {
                    ((TmrTableDW)mrTableList[i]).mrModeleSource.LibererFiltreDeleteInsert();
                }
            }
        }

        #endregion

        #region Utility
        [ComVisible(false), CLSCompliant(false)]
        public partial class TmrModeleConsoFactory : TmrModeleDW.TmrModeleDWFactory
        {
            /// <summary>
            /// Hides the parent's static factory field. Assigned in the static constructor.
            /// </summary>
            public static new TmrModeleConsoFactory Prototype;
            public TmrModeleConsoFactory()
            {
                FInstanceTypeHandle = typeof(TmrModeleConso).TypeHandle;
                FClassParent = TmrModeleDW.TmrModeleDWFactory.Instance;
            }

            static TmrModeleConsoFactory()
            {
                Prototype = new TmrModeleConsoFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrModeleConso).TypeHandle);
            }

            public override object CreateInstance(Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight)
            {
                // Builds TmrModeleConso directly with new, passing the four arguments to its
                // constructor.
                object result = new TmrModeleConso(aOwner, aList, aNom, aIsLight);
                return result;
            }
        }
        #endregion
    }
}
