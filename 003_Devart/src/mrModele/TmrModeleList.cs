/*
 * Manages a list of models and answers questions about the list as a whole. It tells whether all
 * models share the same description, time-out, loading flag, update frequency, update date or
 * destination path, and whether all of them go to the DW or to CSV. It also reports the combined
 * nature of the list, finds models by tree name, gives default names by model class, and warns
 * through a Yes/No dialog about models whose data is transformed. Lists with fewer than two models
 * count as uniform, and empty lists count as not all-DW and not all-CSV.
 */
namespace mrModele
{
    using mrCommun.Units;
    using mrComponent;
    using mrConstante;
    using mrEditeur.Units;
    using mrModeleConso;
    using mrModeleDW;
    using mrModeleExcel;
    using mrModeleTexte;
    using mrResourceString.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [TUnitName("mrModele")]
    public class TmrModeleList : TmrList
    {
        /// <summary>
        /// Casts the base entry, so every item is expected to be a TmrModele.
        /// </summary>
        internal TmrModele GetItem(int Index)
        {
            TmrModele result = (TmrModele) base[Index];
            return result;
        }

        /// <summary>
        /// An empty list gives mnSimple. Otherwise the first model's nature is returned if every
        /// model has it, and mnHeterogene is returned as soon as one differs; for example, natures
        /// A, A, B give mnHeterogene.
        /// </summary>
        internal TModeleNature GetNature()
        {
            int i;
            TModeleNature result = TModeleNature.mnSimple;
            if (this.Count > 0)
            {
                result = this[0].Nature;
            }
            if (this.Count > 1)
            {
                i = 1;
                for (int j = this.Count - 1; j >= i; i += 1)
                {
                    if (this[i].Nature != result)
                    {
                        result = TModeleNature.mnHeterogene;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the default name from the exact class reference given. Any class not matched here,
        /// including a subclass of one of the three, gets the simple-model name.
        /// </summary>
        protected internal override string GetNomParDefaut(ClassReference aClass)
        {
            string result;
            if (object.Equals(aClass, TmrModeleExcel.ExcelModeleFactory.Prototype))
            {
                result = mrResourceString.rs_ModeleExcel;
            }
            else if (object.Equals(aClass, TmrModeleTexte.TmrModeleTexteClassInfo.Prototype))
            {
                result = mrResourceString.rs_ModeleTexte;
            }
            else if (object.Equals(aClass, TmrModeleConso.TmrModeleConsoFactory.Prototype))
            {
                result = mrResourceString.rs_ModeleConso;
            }
            else
            {
                result = mrResourceString.rs_ModeleSimple;
            }
            return result;
        }

        /// <summary>
        /// The IsMeme checks compare each model from the second onward with the first, and stop at
        /// the first difference. Descriptions are compared ordinally, with null treated as empty.
        /// </summary>
        public bool IsMemeDescription()
        {
            int i;
            bool result;
            if (this.Count < 2)
            {
                result = true;
            }
            else
            {
                result = true;
                string description = this[0].Description;
                i = 1;
                for (int j = this.Count - 1; j >= i; i += 1)
                {
                    if (string.CompareOrdinal(this[i].Description ?? "", description ?? "") != 0)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public bool IsMemeTimeOut()
        {
            int i;
            bool result;
            if (this.Count < 2)
            {
                result = true;
            }
            else
            {
                result = true;
                // TimeOut values are compared with exact inequality, so any difference between the
                // two values counts as a mismatch.
                TDateTime timeOut = this[0].TimeOut;
                i = 1;
                while (i < this.Count)
                {
                    if (this[i].TimeOut != timeOut)
                    {
                        result = false;
                        break;
                    }
                    i += 1;
                }
            }
            return result;
        }

        public bool IsMemeIsChargement()
        {
            int i;
            bool flag;
            bool result;
            if (this.Count < 2)
            {
                result = true;
            }
            else
            {
                result = true;
                flag = this[0].IsChargement;
                i = 1;
                for (int j = this.Count - 1; j >= i; i += 1)
                {
                    if (this[i].IsChargement != flag)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public bool IsMemeFrequenceMAJ()
        {
            int i;
            TFrequenceMAJType automatique;
            bool result;
            if (this.Count < 2)
            {
                result = true;
            }
            else
            {
                result = true;
                automatique = this[0].FrequenceMAJ;
                i = 1;
                for (int j = this.Count - 1; j >= i; i += 1)
                {
                    if (this[i].FrequenceMAJ != automatique)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public bool IsMemeDateMAJ()
        {
            int i;
            TDateTime maj;
            bool result;
            if (this.Count < 2)
            {
                result = true;
            }
            else
            {
                result = true;
                maj = this[0].DateMAJ;
                i = 1;
                for (int j = this.Count - 1; j >= i; i += 1)
                {
                    if (this[i].DateMAJ != maj)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public bool IsMemeCheminDestination()
        {
            int i;
            bool result;
            if (this.Count < 2)
            {
                result = true;
            }
            else
            {
                result = true;
                string cheminDestination = this[0].CheminDestination;
                i = 1;
                for (int j = this.Count - 1; j >= i; i += 1)
                {
                    if (string.CompareOrdinal(this[i].CheminDestination ?? "", cheminDestination ?? "") != 0)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the IsMeme checks, an empty list gives false here. Any model whose destination is
        /// not the DW makes the result false.
        /// </summary>
        public bool IsDestinationTousDW()
        {
            int i;
            bool result = false;
            if (this.Count != 0)
            {
                result = true;
                for (i = this.Count - 1; i >= 0; i += -1)
                {
                    if (this[i].DestinationType != TModeleDestinationType.iDW)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public bool IsDestinationTousCSV()
        {
            int i;
            bool result = false;
            if (this.Count != 0)
            {
                result = true;
                for (i = this.Count - 1; i >= 0; i += -1)
                {
                    if (this[i].DestinationType != TModeleDestinationType.iCSV)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only DW models are looked at. A list with no DW model gives true here and also in
        /// IsInclureSourceETLTousOui.
        /// </summary>
        public bool IsInclureSourceETLTousNon()
        {
            int i;
            bool result = true;
            for (i = this.Count - 1; i >= 0; i += -1)
            {
                if (this[i] is TmrModeleDW)
                {
                    if (this[i].IsInclureSourceETL)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public bool IsInclureSourceETLTousOui()
        {
            int i;
            bool result = true;
            for (i = this.Count - 1; i >= 0; i += -1)
            {
                if (this[i] is TmrModeleDW)
                {
                    if (!this[i].IsInclureSourceETL)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Stops at the first modified model.
        /// </summary>
        public bool IsExiteModified()
        {
            int i;
            bool result = false;
            for (i = this.Count - 1; i >= 0; i += -1)
            {
                if (this[i].IsModified)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gathers the models whose fields transform data, keeping only those without loading when
        /// aIsUniquementModeleSansChargement is set. Returns true without showing a dialog when
        /// none are found.
        /// </summary>
        public bool AvertissementSansChargementEtTransformationData(bool aIsUniquementModeleSansChargement)
        {
            int i;
            TmrModeleList list;
            string str;
            string caption;
            bool flag = true;
            list = new TmrModeleList();
            i = 0;
            for (int j = this.Count - 1; j >= i; i += 1)
            {
                if (!aIsUniquementModeleSansChargement || !this[i].IsChargement)
                {
                    if (this[i].HasChampTransformeData())
                    {
                        list.Add(this[i]);
                    }
                }
            }
            if (list.Count > 0)
            {
                str = "";
                i = 0;
                for (int j = list.Count - 1; j >= i; i += 1)
                {
                    // Puts each model's tree name on its own line, for the dialog's detail text.
                    str += "\r\n" + list[i].NomArbre("");
                }
                caption = mrResourceString.rs_ModeleSansChargementAvecTransformationData;
                object[] args = new object[] { mrEditeur.GetNomData(), mrEditeur.GetNomBuilder(TTableurType.tExcel) };
                // 6 is the VCL modal result for Yes, so the method returns true only when the user
                // confirms.
                flag = mrCommun.mrMessageDlg(SysUtils.Format(caption, args), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0, mrResourceString.rs_ListeMod + " : " + str, "") == 6;
            }
            // The temporary list is freed on both paths before the result is returned.
            list.Free();
            return flag;
        }

        /// <summary>
        /// Returns the index of the first model, other than aModeleExclus, whose tree name matches
        /// exactly by ordinal comparison, or -1 when none does. With the default null, no model is
        /// excluded.
        /// </summary>
        public int IndexOfNomArbre(string aNomArbre, [DefaultParameterValue(null)]TmrModele aModeleExclus)
        {
            int i;
            int result = -1;
            i = 0;
            for (int j = this.Count - 1; j >= i; i += 1)
            {
                if (!object.Equals(this[i], aModeleExclus))
                {
                    if (string.CompareOrdinal(this[i].NomArbre("") ?? "", aNomArbre ?? "") == 0)
                    {
                        result = i;
                        break;
                    }
                }
            }
            return result;
        }

        public TmrModele GetByNom(string aNom, TmrModele aModeleExclu)
        {
            // Passes false as the third argument to the three-argument lookup and casts the result
            // to TmrModele.
            TmrModele result = (TmrModele) this.GetByNom(aNom, aModeleExclu, false);
            return result;
        }

        [IndexerName("Items"), Browsable(false)]
        public TmrModele this[int Index]
        {
            get
            {
                TmrModele result = this.GetItem(Index);
                return result;
            }
        }

        [Browsable(false)]
        public TModeleNature Nature
        {
            // Recomputed on each read by scanning the whole list.
            get
            {
                TModeleNature result = this.GetNature();
                return result;
            }
        }
    }
}
