/*
 * Typed list of condition/result pairs that casts the untyped items of its base list to the pair
 * type. It can free its pairs together with itself. It also writes all pairs as one comma text
 * string, each entry being a pair's own comma text, and reads that string back into fresh pairs.
 */
namespace mrAssistantTransfo
{
    using System;
    using System.ComponentModel;
    using Elrevia.Vcl;

    public class TmrSiAlorsList : TList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public TmrSiAlors this[int Index]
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

        protected internal TmrSiAlors GetItem(int Index)
        {
            return (TmrSiAlors)(base.get_Items(Index));
        }

        protected internal void SetItem(int Index, TmrSiAlors Value)
        {
            base.set_Items(Index, Value);
        }

        /// <summary>
        /// Frees each pair, last first, and then the list itself, so the list must not be used
        /// afterwards.
        /// </summary>
        public void Liberer()
        {
            for (int I = (this.Count - 1); I >= 0; --I)
            {
                this[I].Liberer();
            }

            this.Free();
        }

        public string Commentaire()
        {
            string Result = default(string);
            TStringList LTempList = default(TStringList);
            int I = 0;
            LTempList = new TStringList();
            for (I = 0; I < this.Count; ++I)
            {
                LTempList.Add(this[I].Commentaire());
            }

            Result = LTempList.CommaText;
            LTempList.Free();
            return Result;
        }

        /// <summary>
        /// Clears the list, then creates one pair per entry, in order. Each pair is added before it
        /// is loaded, and the temporary list is freed even if loading fails.
        /// </summary>
        public void ChargerViaCommentaire(string aCommentaire)
        {
            TmrSiAlors LmrSiAlors = default(TmrSiAlors);
            int I = 0;
            TStringList LTempList = default(TStringList);
            this.Clear();
            LTempList = new TStringList();
            LTempList.CommaText = aCommentaire;
            try
            {
                for (I = 0; I < LTempList.Count; ++I)
                {
                    LmrSiAlors = new TmrSiAlors();
                    this.Add(LmrSiAlors);
                    LmrSiAlors.ChargerViaCommentaire(LTempList.get_Strings(I));
                }
            }
            finally
            {
                LTempList.Free();
            }
        }
    }
}
