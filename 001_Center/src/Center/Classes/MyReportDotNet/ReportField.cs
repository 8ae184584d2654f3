/*
 * Wraps one engine report field and exposes its check state, cell format, subtotals, unique id and
 * three alerts through internal methods. Each call reads the wrapped field anew, and each format
 * method builds a fresh MyFormat around the engine's own format object.
 */
using System;

namespace Center.Classes.MyReportDotNet
{
    /// <summary>
    /// Un champ d'un report (ligne, colonne, indicateur, listing...) vu par le site
    /// </summary>
    public class ReportField
    {
        private mrChampReport.TmrChampReport _Champ;

        public ReportField(mrChampReport.TmrChampReport champ)
        {
            _Champ = champ;
        }

        internal Boolean IsChecked()
        {
            return _Champ.IsChecked;
        }

        internal Boolean IsCellActive()
        {
            return _Champ.mrFormatCellule.IsActif;
        }

        /// <summary>
        /// True only when the field has at least one subtotal; a count of zero or below gives
        /// false.
        /// </summary>
        internal Boolean HasSousTotal()
        {
            return _Champ.CountSousTotal > 0;
        }

        internal MyFormat CellFormat()
        {
            return new MyFormat(_Champ.mrFormatCellule);
        }

        internal String UniqueId()
        {
            return _Champ.UniqueID();
        }

        /// <summary>
        /// Reads the field's overall alert switch; the flag of each of the three alerts is read
        /// separately below.
        /// </summary>
        internal Boolean IsAlert()
        {
            return _Champ.IsAlerteActive;
        }

        internal Boolean ShowSymbol()
        {
            return _Champ.IsSymbole;
        }

        internal Boolean IsAlert1Active()
        {
            return _Champ.Alerte1.IsActif;
        }

        internal Boolean IsAlert2Active()
        {
            return _Champ.Alerte2.IsActif;
        }

        internal Boolean IsAlert3Active()
        {
            return _Champ.Alerte3.IsActif;
        }

        internal MyFormat Alert1Format()
        {
            return new MyFormat(_Champ.Alerte1.Format);
        }

        internal MyFormat Alert2Format()
        {
            return new MyFormat(_Champ.Alerte2.Format);
        }

        internal MyFormat Alert3Format()
        {
            return new MyFormat(_Champ.Alerte3.Format);
        }
    }
}
