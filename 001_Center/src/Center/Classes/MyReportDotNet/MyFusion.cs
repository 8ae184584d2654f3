/*
 * Describes an immutable rectangular cell merge by its inclusive first and last column and row,
 * and derives the number of columns and rows it covers.
 */
using System;
using System.Web;

namespace Center.Classes.MyReportDotNet
{
    public class MyFusion
    {
        public readonly Int32 PremiereColonne;
        public readonly Int32 PremiereLigne;
        public readonly Int32 DerniereColonne;
        public readonly Int32 DerniereLigne;
        public readonly Int32 ColSpan;
        public readonly Int32 RowSpan;

        public MyFusion(int premierecol,
            int premiereligne,
            int dernierecol,
            int derniereligne)
        {
            PremiereColonne = premierecol;
            PremiereLigne = premiereligne;
            DerniereColonne = dernierecol;
            DerniereLigne = derniereligne;

            // Bounds are inclusive, so columns 2 to 4 give 4 - 2 + 1 = 3, and equal bounds give a
            // span of 1.
            ColSpan = DerniereColonne - PremiereColonne + 1;
            RowSpan = DerniereLigne - PremiereLigne + 1;

        }
    }
}
