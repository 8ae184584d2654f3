using System.Runtime.CompilerServices;

namespace mrFiltre.Units
{
    public sealed class mrFiltre
    {
        /// <summary>
        /// The address of the cell being read when a filter value fails, for the error message;
        /// empty when the failure is not tied to a cell.
        /// </summary>
        public static string CelluleErreur;

        static mrFiltre()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            CelluleErreur = "";
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// The smaller of two filter values, compared as the field type reads them (numbers,
        /// dates and times by value, text and booleans as text). An empty value gives the other.
        /// </summary>
        public static string CompareMin(string aValeur1, string aValeur2, mrConstante.TChampType aTypeChamp)
        {
            string Result = aValeur1;
            if (string.IsNullOrEmpty(aValeur1))
            {
                Result = aValeur2;
            }
            else if (!string.IsNullOrEmpty(aValeur2) && Comparer(aValeur1, aValeur2, aTypeChamp) > 0)
            {
                Result = aValeur2;
            }
            return Result;
        }

        /// <summary>
        /// The larger of two filter values, compared as CompareMin does.
        /// </summary>
        public static string CompareMax(string aValeur1, string aValeur2, mrConstante.TChampType aTypeChamp)
        {
            string Result = aValeur1;
            if (string.IsNullOrEmpty(aValeur1))
            {
                Result = aValeur2;
            }
            else if (!string.IsNullOrEmpty(aValeur2) && Comparer(aValeur1, aValeur2, aTypeChamp) < 0)
            {
                Result = aValeur2;
            }
            return Result;
        }

        private static int Comparer(string aValeur1, string aValeur2, mrConstante.TChampType aTypeChamp)
        {
            double lNombre1;
            double lNombre2;
            Elrevia.Delphi.TDateTime lDate1;
            Elrevia.Delphi.TDateTime lDate2;
            switch (aTypeChamp)
            {
                case mrConstante.TChampType.ftmrNumerique:
                    if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(aValeur1, out lNombre1) && Elrevia.Vcl.Units.SysUtils.TryStrToFloat(aValeur2, out lNombre2))
                    {
                        return lNombre1.CompareTo(lNombre2);
                    }
                    break;
                case mrConstante.TChampType.ftmrDateTime:
                case mrConstante.TChampType.ftmrDate:
                case mrConstante.TChampType.ftmrTime:
                    if (Elrevia.Vcl.Units.SysUtils.TryStrToDateTime(aValeur1, out lDate1) && Elrevia.Vcl.Units.SysUtils.TryStrToDateTime(aValeur2, out lDate2))
                    {
                        return ((double)lDate1).CompareTo((double)lDate2);
                    }
                    break;
            }
            return Elrevia.Vcl.Units.SysUtils.CompareStr(aValeur1, aValeur2);
        }
    }
}
