/*
 * Typed list of TmrNoeudFixerV4 items with two ways to release them. Liberer frees every item and
 * then the list itself, while Vider frees every item but keeps the list, now empty, for reuse.
 */
namespace mrMoteurDimension
{
    using System;
    using System.ComponentModel;
    using Elrevia.Vcl;

    public class TmrNoeudFixerV4List : TList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public TmrNoeudFixerV4 this[int Index]
        {
            get
            {
                return this.GetItem(Index);
            }

            set
            {
                this.SetItem(Index, value);
            }
        }

        internal TmrNoeudFixerV4 GetItem(int Index)
        {
            return (TmrNoeudFixerV4)(base.get_Items(Index));
        }

        internal void SetItem(int Index, TmrNoeudFixerV4 Value)
        {
            base.set_Items(Index, Value);
        }

        public void Liberer()
        {
            for (int I = (this.Count - 1); I >= 0; --I)
            {
                this[I].Liberer();
            }

            this.Free();
        }

        /// <summary>
        /// Items are freed from the end before Clear drops the references, so the list holds no
        /// freed objects afterwards.
        /// </summary>
        public void Vider()
        {
            for (int I = (this.Count - 1); I >= 0; --I)
            {
                this[I].Liberer();
            }

            this.Clear();
        }
    }
}
