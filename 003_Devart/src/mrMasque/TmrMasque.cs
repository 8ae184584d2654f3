using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace mrMasque
{
    /// <summary>
    /// A display mask: its neutral form (MasqueNatif, e.g. "#,##0.00", the form stored in reports)
    /// and its form in the user's regional notation (e.g. "# ##0,00"). The factory
    /// (TmrMasqueFactory, with the translation between the two forms) is declared with the class's
    /// other part.
    /// </summary>
    public partial class TmrMasque
    {
        internal string FMasqueNatif;
        internal string FMasqueLocal;

        public TmrMasque(string aMasqueNatif, string aMasqueLocal)
        {
            FMasqueNatif = aMasqueNatif;
            FMasqueLocal = aMasqueLocal;
        }

        public string MasqueNatif
        {
            get
            {
                return FMasqueNatif;
            }
        }

        public string MasqueLocal
        {
            get
            {
                return FMasqueLocal;
            }
        }

        /// <summary>A new mask of the same kind with the same two forms.</summary>
        public virtual TmrMasque Clone()
        {
            return new TmrMasque(FMasqueNatif, FMasqueLocal);
        }

        public void Liberer()
        {
            Free();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>Creates a mask of the class Self stands for.</summary>
        public static TmrMasque ClassCreerMasque(TmrMasqueFactory Self, string aMasqueNatif, string aMasqueLocal)
        {
            return (TmrMasque)Self.CreateInstance(aMasqueNatif, aMasqueLocal);
        }

        /// <summary>The local form of a neutral mask, as the tableur of class Self writes it.</summary>
        public static string ClassTraduireNatifLocal(TmrMasqueFactory Self, object aTableur, string aMasqueNatif)
        {
            return Self.InterneClassTraduireNatifLocal(aTableur, aMasqueNatif);
        }

        /// <summary>
        /// Adds to the shared mask list the standard masks it lacks (the cMasque constants), each
        /// with its local form, so GetByMasqueNatif finds every mask the code asks for by constant.
        /// </summary>
        public static void CreerMasqueStandard(TmrMasqueFactory Self)
        {
            string[] lMasques = new string[]
            {
                mrConstante.Units.mrConstante.cMasqueStandard,
                mrConstante.Units.mrConstante.cMasqueTexte,
                mrConstante.Units.mrConstante.cMasqueNumerique,
                mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal,
                mrConstante.Units.mrConstante.cMasqueMonetaire,
                mrConstante.Units.mrConstante.cMasquePourcentage,
                mrConstante.Units.mrConstante.cMasquePourcentageDecimal,
                mrConstante.Units.mrConstante.cMasqueDateHeure,
                mrConstante.Units.mrConstante.cMasqueDateCourte,
                mrConstante.Units.mrConstante.cMasqueDateLongue,
                mrConstante.Units.mrConstante.cMasqueHeureCourte,
                mrConstante.Units.mrConstante.cMasqueHeureLongue
            };
            for (int i = 0; i <= lMasques.Length - 1; i++)
            {
                if (Units.mrMasque.mrMasqueList.GetByMasqueNatif(lMasques[i]) == null)
                {
                    Units.mrMasque.mrMasqueList.Add(ClassCreerMasque(Self, lMasques[i], ClassTraduireNatifLocal(Self, null, lMasques[i])));
                }
            }
        }

        /// <summary>
        /// The intermediate markers of InterneClassTraduireLocalNatif: characters no mask holds,
        /// so a separator already translated is not translated again.
        /// </summary>
        internal static class TraduireLocalNatifConstantes
        {
            public const string cSepDecimale = "\u0001";
            public const string cSepMillier = "\u0002";
            public const string cCharCurrency = "\u0003";
        }

        /// <summary>The intermediate markers of InterneClassTraduireNatifLocal.</summary>
        internal static class TraduireNatifLocalConstantes
        {
            public const string cSepDecimale = "\u0001";
            public const string cSepMillier = "\u0002";
            public const string cCharCurrency = "\u0003";
        }

        static TmrMasque()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrMasque).TypeHandle);
        }
    }

    /// <summary>The list of masks; it owns its masks.</summary>
    public partial class TmrMasqueList
    {
        /// <summary>The mask whose neutral form is aMasqueNatif, or null.</summary>
        public TmrMasque GetByMasqueNatif(string aMasqueNatif)
        {
            for (int i = 0; i <= Count - 1; i++)
            {
                if (((TmrMasque)this[i]).MasqueNatif == aMasqueNatif)
                {
                    return (TmrMasque)this[i];
                }
            }
            return null;
        }

        public void Liberer()
        {
            for (int i = 0; i <= Count - 1; i++)
            {
                ((TmrMasque)this[i]).Liberer();
            }
            Free();
        }
    }
}
