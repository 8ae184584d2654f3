using System.Runtime.CompilerServices;

namespace mrFormatCellule.Units
{
    public sealed class mrFormatCellule
    {
        static mrFormatCellule()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// The spreadsheet reports are written to: the web page for the page product (Center),
        /// which renders them through TmrTableurWeb; otherwise Excel, the default of the licence's
        /// output letter.
        /// </summary>
        public static mrConstante.TTableurType QuelTableur()
        {
            mrConstante.TTableurType Result = mrConstante.TTableurType.tExcel;
            if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)
            {
                Result = mrConstante.TTableurType.tWeb;
            }
            return Result;
        }
    }
}
