/*
 * Adds in-place sorting to a TCollection, driven by a caller-supplied comparison. Sort wraps a
 * quicksort over the whole item range in BeginUpdate and EndUpdate, and it does nothing on an
 * empty collection. QuickSort reorders items by changing their Index properties. The nested
 * factory registers the type with TCollection's factory as its parent and builds instances for a
 * given item class.
 */
#pragma warning disable 626

namespace raltaLia
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    [TUnitName("raltaLia")]
    public partial class TsiSortCollection : TCollection
    {
        protected internal virtual void QuickSort(int L, int R, TsiItemSortCompare Compare)
        {
            int I;
            do
            {
                I = L;
                int J = R;
                // The pivot is the middle item, so L=2 and R=7 give index 4. It is held by
                // reference, so it stays the same object while items move around it.
                TCollectionItem P = get_Items((L + R) >> 1);
                do
                {
                    // Compare returns negative, zero or positive. Each scan stops at the first
                    // item that is not on its side of the pivot, and the pivot itself halts both
                    // scans.
                    while (Compare(
                        get_Items(I)
                        , P) < 0)
                    {
                        I++;
                    }

                    while (Compare(
                        get_Items(J)
                        , P) > 0)
                    {
                        J--;
                    }

                    if (I <= J)
                    {
                        TCollectionItem _i;
                        TCollectionItem _j;
                        _i = get_Items(I);
                        _j = get_Items(J);
                        // Setting Index moves an item and shifts the items in between. Moving I's
                        // item to J, then moving J's item (now at J-1) to I, leaves everything in
                        // between where it was, so the pair acts as a swap.
                        _i.Index = J;
                        _j.Index = I;
                        I++;
                        J--;
                    }
                } while (I <= J);

                // Only the left part recurses. The right part is handled by the outer loop with L
                // = I, which saves one recursive call per partition.
                if (L < J)
                {
                    QuickSort(L, J, Compare);
                }

                L = I;
            } while (I < R);
        }

        protected internal void Sort(TsiItemSortCompare Compare)
        {
            // An empty collection is skipped because QuickSort(0, -1) would ask for the item at
            // index -1.
            if (Count > 0)
            {
                BeginUpdate();
                try
                {
                    QuickSort(0, Count - 1, Compare);
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        static TsiSortCollection()
        {
            // Runs the raltaLia unit's static initialization before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (raltaLia.Units.raltaLia).TypeHandle);
        }

        public TsiSortCollection(
            [TAliasType(typeof(TCollectionItem.TCollectionItemFactory))]
            TCollectionItem.TCollectionItemFactory ItemClass) : base(ItemClass)
        {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SortCollectionFactory : TCollection.TCollectionFactory
        {
            public static SortCollectionFactory Instance;
            public SortCollectionFactory()
            {
                FInstanceTypeHandle = typeof(TsiSortCollection).TypeHandle;
                FClassParent = TCollection.TCollectionFactory.Instance;
            }

            static SortCollectionFactory()
            {
                Instance = new TsiSortCollection.SortCollectionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(TsiSortCollection).TypeHandle);
            }

            public override object CreateInstance(
                [TAliasType(typeof(TCollectionItem.TCollectionItemFactory))]
                TCollectionItem.TCollectionItemFactory ItemClass)
            {
                var Result = new TsiSortCollection(
                    ItemClass);
                return Result;
            }
        }
    }
}

#pragma warning restore 626
