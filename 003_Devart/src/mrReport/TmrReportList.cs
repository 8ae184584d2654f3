/*
 * Typed list of reports offering lookups by grid position and by name, and a check for reports
 * without a model. It can also reorder reports by following virtual links between their fields.
 * Trier returns a new list that holds the same report objects rather than copies.
 */
namespace mrReport
{
    using System;
    using System.ComponentModel;
    using Elrevia.Vcl;
    using mrComponent;
    using mrJointure;

    public class TmrReportList : TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public TmrReport this[int Index]
        {
            get
            {
                return this.GetItem(Index);
            }
        }

        internal TmrReport GetItem(int Index)
        {
            return (TmrReport)base[Index];
        }

        /// <summary>
        /// Linear search that returns the first report at that row and column, or null when none
        /// matches.
        /// </summary>
        internal TmrReport GetByLigneColonne(int aLigne, int aColonne)
        {
            TmrReport Result = default(TmrReport);
            Result = null;
            for (int I = 0; I < this.Count; ++I)
            {
                if ((this[I].PositionLigne == aLigne) && (this[I].PositionColonne == aColonne))
                {
                    Result = this[I];
                    break;
                }
            }

            return Result;
        }

        public TmrReport get_ByLigneColonne(int aLigne, int aColonne)
        {
            return this.GetByLigneColonne(aLigne, aColonne);
        }

        /// <summary>
        /// Delegates to the base class overload with its third argument set to true, passing
        /// aReportExclu through.
        /// </summary>
        public TmrReport GetByNom(string aNom, TmrReport aReportExclu)
        {
            TmrReport Result = default(TmrReport);
            Result = (TmrReport)this.GetByNom(aNom, aReportExclu, true);
            return Result;
        }

        /// <summary>
        /// Orders reports greedily. The first report stays first. Each step then scans the links
        /// for one that joins an already placed report to a report not yet placed, and appends that
        /// report. If no link qualifies, the next remaining report in the original order is
        /// appended, so every report appears exactly once. Example: reports R1, R2, R3 with one
        /// link between fields of R1 and R3 give R1, R3, R2.
        /// </summary>
        public TmrReportList Trier(TmrLienVirtuelList aLienVirtuelList)
        {
            TmrReportList Result = default(TmrReportList);
            int I = 0;
            TmrReportList LTempList = default(TmrReportList);
            Result = new TmrReportList();
            LTempList = new TmrReportList();
            for (I = 0; I < this.Count; ++I)
            {
                LTempList.Add(this[I]);
            }

            if (LTempList.Count > 0)
            {
                Result.Add(LTempList[0]);
                LTempList.Delete(0);
            }

            bool bClef = false;
            while (LTempList.Count > 0)
            {
                bClef = false;
                for (I = 0; I < aLienVirtuelList.Count; ++I)
                {
                    // A link may join the two reports in either direction, so both field orders
                    // are tested. The break makes each new pass start again from the first link.
                    if ((Result.IndexOf(TComponentHelper.get_Owner(aLienVirtuelList[I].mrChamp1)) != (-1)) && (LTempList.IndexOf(TComponentHelper.get_Owner(aLienVirtuelList[I].mrChamp2)) != (-1)))
                    {
                        Result.Add(LTempList[LTempList.IndexOf(TComponentHelper.get_Owner(aLienVirtuelList[I].mrChamp2))]);
                        LTempList.Delete(LTempList.IndexOf(TComponentHelper.get_Owner(aLienVirtuelList[I].mrChamp2)));
                        bClef = true;
                        break;
                    }
                    else if ((Result.IndexOf(TComponentHelper.get_Owner(aLienVirtuelList[I].mrChamp2)) != (-1)) && (LTempList.IndexOf(TComponentHelper.get_Owner(aLienVirtuelList[I].mrChamp1)) != (-1)))
                    {
                        Result.Add(LTempList[LTempList.IndexOf(TComponentHelper.get_Owner(aLienVirtuelList[I].mrChamp1))]);
                        LTempList.Delete(LTempList.IndexOf(TComponentHelper.get_Owner(aLienVirtuelList[I].mrChamp1)));
                        bClef = true;
                        break;
                    }
                }

                if (!bClef)
                {
                    Result.Add(LTempList[0]);
                    LTempList.Delete(0);
                }
            }

            // Only the working copy is freed; the caller owns the returned list.
            LTempList.Free();
            return Result;
        }

        /// <summary>
        /// Returns true as soon as one report has no model; an empty list gives false.
        /// </summary>
        public bool HasNoModelReport()
        {
            bool Result = default(bool);
            int I = 0;
            Result = false;
            for (I = 0; I < this.Count; ++I)
            {
                if (this[I].mrModele == null)
                {
                    Result = true;
                    break;
                }
            }

            return Result;
        }
    }
}
