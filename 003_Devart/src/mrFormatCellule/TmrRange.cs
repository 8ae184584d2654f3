using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrFormatCellule
{
    /// <summary>
    /// A block of cells of the spreadsheet a report is written to (unit "mrRange" of the callers'
    /// comments). Each spreadsheet kind brings its own range; the web one is
    /// mrRangeWeb.TmrRangeWeb. The report selects a block (SelectionnerRange) and then merges,
    /// formats or fills it.
    /// </summary>
    [TUnitName("mrFormatCellule")]
    public abstract partial class TmrRange
    {
        public void Liberer()
        {
            Free();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Selects aHauteur rows by aLargeur columns from row aLigne, column aColonne (0-based,
        /// from the top left of the sheet). aIsDepuisOrigine is passed by every caller as true.
        /// </summary>
        public abstract void SelectionnerRange(TmrTableur aTableur, int aLigne, int aColonne, int aHauteur, int aLargeur, bool aIsDepuisOrigine);

        /// <summary>Merges the selected block into one cell.</summary>
        public abstract void Merger();

        public abstract void DrillUp(bool aIsLigne);

        public abstract void FermerDrill(bool aIsLigne, int aNiveau);

        public abstract void Vider();

        public abstract void AffecterFormatALaRange(TmrTableur aTableur, TmrFormatCellule aFormat, bool aIsAffecterMasque, bool aIsJusteMasque, bool aIsBordure);

        public abstract void AffecterGrilleALaRange();

        public abstract void AffecterMasque(TmrTableur aTableur, mrMasque.TmrMasque aMasque);

        public abstract void AffecterFormule(string aFormule, bool aIsFormuleLocale);

        public abstract void AffecterAlerte(TmrTableur aTableur, TmrAlerte aAlerte1, TmrAlerte aAlerte2, TmrAlerte aAlerte3);

        public abstract void AffecterAlerte2007(TmrTableur aTableur, mrConstante.TAlerte2007Type aAlerte2007, string aDetail1, string aDetail2, int aFormat);

        public abstract int GetIndexLigne();

        public abstract int GetIndexColonne();

        public abstract string GetCommentaire();

        /// <summary>Splits the selection into its single cells.</summary>
        public abstract TmrRangeList DecouperRange();

        /// <summary>The address of the range as text, with or without the sheet's name.</summary>
        public abstract string AdresseString(bool aIsAvecFeuille);

        static TmrRange()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrFormatCellule).TypeHandle);
        }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TmrRangeFactory : ClassReference
        {
            public static TmrRangeFactory Instance;

            static TmrRangeFactory()
            {
                Instance = new TmrRangeFactory();
            }

            public TmrRangeFactory()
            {
                FInstanceTypeHandle = typeof(TmrRange).TypeHandle;
            }
        }
    }

    /// <summary>A list of ranges; it owns them and frees them with itself.</summary>
    [TUnitName("mrFormatCellule")]
    public partial class TmrRangeList : TList
    {
        public new TmrRange this[int Index]
        {
            get
            {
                return (TmrRange)base[Index];
            }
        }

        public int Add(TmrRange aRange)
        {
            return base.Add(aRange);
        }

        public void Liberer()
        {
            for (int i = 0; i <= Count - 1; i++)
            {
                if (this[i] != null)
                {
                    this[i].Liberer();
                }
            }
            Free();
        }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new class TmrRangeListFactory : TList.ListFactory
        {
            public static new TmrRangeListFactory Instance;

            static TmrRangeListFactory()
            {
                Instance = new TmrRangeListFactory();
            }

            public TmrRangeListFactory()
            {
                FInstanceTypeHandle = typeof(TmrRangeList).TypeHandle;
                FClassParent = TList.ListFactory.Instance;
            }
        }
    }

    /// <summary>A sheet of the spreadsheet; for the web, a page of the reporting.</summary>
    [TUnitName("mrFormatCellule")]
    public abstract partial class TmrFeuille
    {
        public void Liberer()
        {
            Free();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>The range at a cell address of the sheet.</summary>
        public abstract TmrRange GetRange(string aAdresse);

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TmrFeuilleFactory : ClassReference
        {
            public static TmrFeuilleFactory Instance;

            static TmrFeuilleFactory()
            {
                Instance = new TmrFeuilleFactory();
            }

            public TmrFeuilleFactory()
            {
                FInstanceTypeHandle = typeof(TmrFeuille).TypeHandle;
            }
        }
    }
}
