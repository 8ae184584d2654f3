/*
 * Holds a typed collection of TsiExtendedItem entries that keeps a Component owner and reports it
 * through GetOwner. The indexer and Add cast the base collection's results to TsiExtendedItem, and
 * Find searches entries by Identifier without regard to case. The static constructor makes the
 * raltaLia unit initialize first.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace raltaLia
{
    [TUnitName("raltaLia")]
    public partial class TsiExtendedItems : TCollection
    {
        /// <summary>
        /// Set once by the constructor and returned by GetOwner.
        /// </summary>
        protected internal Component FOwner;

        /*   FIELDS   */

        internal TsiExtendedItem GetItems(int Index)
        {
            // The as cast yields null, rather than throwing, for an item that is not a
            // TsiExtendedItem.
            return base.get_Items(Index) as TsiExtendedItem;
        }

        internal void SetItems(int Index, [In] TsiExtendedItem Value)
        {
            base.set_Items(Index, Value);
        }

        /// Returns the owner
        protected internal override MarshalByRefObject GetOwner()
        {
            MarshalByRefObject Result = FOwner;
            return Result;
        }

        /*   UTILITIES   */

        /*  Constructor   */
        public TsiExtendedItems(TsiExtendedItem.ExtendedItemFactory ItemClass, Component AOwner) : base(ItemClass)
        {
            FOwner = AOwner;
        }

        /// Add SIBExtended Item (Note: There is no initialization)
        public TsiExtendedItem Add()
        {
            return base.Add() as TsiExtendedItem;
        }

        /// Find a SIBExtended item by name
        public TsiExtendedItem Find([In] string Identifier)
        {
            TsiExtendedItem Result = null;
            // With Count zero the loop never runs, so Find returns null.
            for (int I = 0, iLim = Count - 1; I <= iLim; I ++)
            {
                // AnsiCompareText ignores case, so "Name" matches "NAME", and the first match
                // wins.
                if (SysUtils.AnsiCompareText(Identifier, this[I].Identifier) == 0)
                {
                    Result = this[I];
                    break;
                }
            }
            return Result;
        }

        /// Items
        [Browsable(false)]
        [IndexerName("Items")]
        public TsiExtendedItem this[int Index]
        {
            get { return GetItems(Index); }
            [param: In]
            set { SetItems(Index, value); }
        }

        static TsiExtendedItems()
        {
            // Runs the raltaLia unit's static constructor before this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
        }
    }
}
