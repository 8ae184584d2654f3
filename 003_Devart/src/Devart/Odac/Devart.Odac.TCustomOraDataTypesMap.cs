/*
 * Ora data types map with no members of its own; its static constructor only forces the
 * OraServicesUni unit class to initialize before the type is first used.
 */
namespace Devart.Odac
{
    using System.Runtime.CompilerServices;
    using Devart.Dac;
    using Elrevia.Vcl;
    using Elrevia.Delphi;

    [TUnitName("Devart.Odac.OraServicesUni")]
    public partial class TCustomOraDataTypesMap : TDataTypesMap
    {
        static TCustomOraDataTypesMap()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraServicesUni).TypeHandle);
            return;
        }

        public TCustomOraDataTypesMap()
        {
        }

    }

}
