/*
 * Holds a conditional transformation: an ordered list of if/then pairs plus a fallback value. It
 * turns them into one of three expression forms: an internal CaseWhen call, an SQL CASE expression
 * or nested spreadsheet If calls. The same data can be shown in a tree view, deep-copied, and
 * saved to or restored from one comma text string in which the pair list is nested under a single
 * key. This object owns the pair list, so Liberer frees the list and its pairs before freeing the
 * instance.
 */
namespace mrAssistantTransfo
{
    using System;
    using System.ComponentModel;
    using Elrevia.Vcl;
    using mrConstante;

    public class TmrAssistantTransfo
    {
        /// <summary>
        /// Ordered pairs; their order is the order in which conditions are tested in every
        /// generated expression.
        /// </summary>
        internal TmrSiAlorsList FmrSiAlorsList;

        /// <summary>
        /// Fallback value used when no condition matches; it starts as the same placeholder
        /// constant that new pairs use.
        /// </summary>
        internal string FSinon;

        /// <summary>
        /// Initializes a new instance of the TmrAssistantTransfo class.
        /// </summary>
        public TmrAssistantTransfo()
        {
            this.FmrSiAlorsList = new TmrSiAlorsList();
            this.FSinon = mrConstante.Units.mrConstante.cInterrogation;
        }

        /// <summary>
        /// Each pair is cloned, so editing the copy's pairs leaves this instance's pairs untouched;
        /// the fallback string is assigned as is.
        /// </summary>
        public TmrAssistantTransfo Clone()
        {
            TmrAssistantTransfo Result = default(TmrAssistantTransfo);
            int I = 0;
            if (this == null)
            {
                Result = null;
            }
            else
            {
                Result = new TmrAssistantTransfo();
                for (I = 0; I < this.FmrSiAlorsList.Count; ++I)
                {
                    Result.FmrSiAlorsList.Add(this.FmrSiAlorsList[I].Clone());
                }

                Result.FSinon = this.FSinon;
            }

            return Result;
        }

        public void Liberer()
        {
            this.FmrSiAlorsList.Liberer();
            this.Free();
        }

        /// <summary>
        /// Rebuilds the tree from scratch. Each pair gives a root node labelled with its condition
        /// and one child labelled with its result, and both nodes carry the pair as their data. A
        /// last root for the fallback carries this object. With one pair (A, X) and fallback Z, the
        /// fully expanded tree reads Si A / Alors X, then Sinon / Z.
        /// </summary>
        public void CreerNoeud(TTreeView atv)
        {
            atv.Items.Clear();
            TTreeNode NoeudTempo = default(TTreeNode);
            int I = 0;
            for (I = 0; I < this.FmrSiAlorsList.Count; ++I)
            {
                NoeudTempo = atv.Items.AddObject(null, mrResourceString.Units.mrResourceString.rs_Si + " " + this.FmrSiAlorsList[I].FSi, this.FmrSiAlorsList[I]);
                atv.Items.AddChildObject(NoeudTempo, mrResourceString.Units.mrResourceString.rs_Alors + " " + this.FmrSiAlorsList[I].FAlors, this.FmrSiAlorsList[I]);
            }

            NoeudTempo = atv.Items.AddObject(null, mrResourceString.Units.mrResourceString.rs_Sinon, this);
            atv.Items.AddChildObject(NoeudTempo, this.FSinon, this);
            atv.FullExpand();
        }

        /// <summary>
        /// Conditions are emitted in list order. With pairs (A, X), (B, Y) and fallback Z, cInterne
        /// gives CaseWhen(A;X;B;Y;Z), cBDD gives CASE WHEN A THEN X WHEN B THEN Y ELSE Z END, and
        /// cTableur for Excel gives If(A,X,If(B,Y,Z)).
        /// </summary>
        public string SQL(TCalculType aCalculType, TTableurType aTableur)
        {
            string Result = default(string);
            int I = 0;
            switch (aCalculType)
            {
                case TCalculType.cInterne:
                    Result = "CaseWhen(";
                    for (I = 0; I < this.FmrSiAlorsList.Count; ++I)
                    {
                        Result = Result + this.FmrSiAlorsList[I].FSi + ";" + this.FmrSiAlorsList[I].Alors + ";";
                    }

                    Result = Result + this.FSinon + ")";
                    break;
                    
                case TCalculType.cBDD:
                    Result = "CASE";
                    for (I = 0; I < this.FmrSiAlorsList.Count; ++I)
                    {
                        Result = Result + " WHEN " + this.FmrSiAlorsList[I].FSi + " THEN " + this.FmrSiAlorsList[I].FAlors;
                    }

                    Result = Result + " ELSE " + this.FSinon + " END";
                    break;
                    
                case TCalculType.cTableur:
                    Result = string.Empty;
                    for (I = 0; I < this.FmrSiAlorsList.Count; ++I)
                    {
                        Result = Result + "If(" + this.FmrSiAlorsList[I].FSi + this.GetSeparateurParametre(aTableur) + this.FmrSiAlorsList[I].FAlors + this.GetSeparateurParametre(aTableur);
                    }

                    // Each pair opened one If call, so one closing parenthesis per pair balances
                    // them; with no pairs only the fallback is returned.
                    Result = Result + this.FSinon + Elrevia.Vcl.Units.StrUtils.DupeString(")", this.FmrSiAlorsList.Count);
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Excel separates function arguments with a comma and OpenOffice with a semicolon.
        /// </summary>
        internal string GetSeparateurParametre(mrConstante.TTableurType aTableur)
        {
            string Result = default(string);
            switch (aTableur)
            {
                case mrConstante.TTableurType.tExcel:
                    Result = ",";
                    break;
                    
                case mrConstante.TTableurType.tOpenOffice:
                    Result = ";";
                    break;
            }

            return Result;
        }

        /// <summary>
        /// The pair list's own comma text becomes the value of one key, and CommaText quoting keeps
        /// it a single entry that ChargerViaCommentaire can split back out.
        /// </summary>
        public string Commentaire()
        {
            string Result = default(string);
            TStringList LTempList = default(TStringList);
            LTempList = new TStringList();
            LTempList.set_Values(mrConstante.Units.mrConstante.cCleSiAlorsList, this.FmrSiAlorsList.Commentaire());
            LTempList.set_Values(mrConstante.Units.mrConstante.cCleSinon, this.FSinon);
            Result = LTempList.CommaText;
            LTempList.Free();
            return Result;
        }

        /// <summary>
        /// Reads back the format written by Commentaire; the pair list is rebuilt from its key,
        /// replacing the pairs it held.
        /// </summary>
        public void ChargerViaCommentaire(string aCommentaire)
        {
            TStringList LTempList = default(TStringList);
            LTempList = new TStringList();
            LTempList.CommaText = aCommentaire;
            this.FmrSiAlorsList.ChargerViaCommentaire(LTempList.get_Values(mrConstante.Units.mrConstante.cCleSiAlorsList));
            this.FSinon = LTempList.get_Values(mrConstante.Units.mrConstante.cCleSinon);
            LTempList.Free();
        }

        [Browsable(true)]
        public TmrSiAlorsList mrSiAlorsList
        {
            get
            {
                return this.FmrSiAlorsList;
            }

            set
            {
                this.FmrSiAlorsList = value;
            }
        }

        [Browsable(true)]
        public string Sinon
        {
            get
            {
                return this.FSinon;
            }

            set
            {
                this.FSinon = value;
            }
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
    }
}
