/*
 * One condition/result pair of a conditional transformation, with both parts starting as the same
 * placeholder constant. It can copy itself and round-trip through a two-key comma text string.
 */
namespace mrAssistantTransfo
{
    using System.ComponentModel;
    using Elrevia.Vcl;

    public class TmrSiAlors
    {
        internal string FSi;

        internal string FAlors;

        /// <summary>
        /// Initializes a new instance of the TmrSiAlors class.
        /// </summary>
        public TmrSiAlors()
        {
            this.FSi = mrConstante.Units.mrConstante.cInterrogation;
            this.FAlors = mrConstante.Units.mrConstante.cInterrogation;
        }

        /// <summary>
        /// Both strings are copied into a new pair, so the clone can be edited on its own.
        /// </summary>
        public TmrSiAlors Clone()
        {
            TmrSiAlors Result = new TmrSiAlors();
            Result.FSi = this.FSi;
            Result.FAlors = this.FAlors;
            return Result;
        }

        public void Liberer()
        {
            this.Free();
        }

        /// <summary>
        /// Produces two key=value entries as comma text; the owning list nests this whole string as
        /// one of its own entries.
        /// </summary>
        public string Commentaire()
        {
            string Result = default(string);
            TStringList LTempList = default(TStringList);
            LTempList = new TStringList();
            LTempList.set_Values(mrConstante.Units.mrConstante.cCLeSi, this.FSi);
            LTempList.set_Values(mrConstante.Units.mrConstante.cCleAlors, this.FAlors);
            Result = LTempList.CommaText;
            LTempList.Free();
            return Result;
        }

        /// <summary>
        /// A key missing from the text leaves the matching part empty rather than keeping its
        /// previous value.
        /// </summary>
        public void ChargerViaCommentaire(string aCommentaire)
        {
            TStringList LTempList = default(TStringList);
            LTempList = new TStringList();
            LTempList.CommaText = aCommentaire;
            this.FSi = LTempList.get_Values(mrConstante.Units.mrConstante.cCLeSi);
            this.FAlors = LTempList.get_Values(mrConstante.Units.mrConstante.cCleAlors);
            LTempList.Free();
        }

        [Browsable(true)]
        public string Si
        {
            get
            {
                return this.FSi;
            }

            set
            {
                this.FSi = value;
            }
        }

        [Browsable(true)]
        public string Alors
        {
            get
            {
                return this.FAlors;
            }

            set
            {
                this.FAlors = value;
            }
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
    }
}
