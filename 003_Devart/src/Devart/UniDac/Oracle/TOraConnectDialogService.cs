/*
 * Connect dialog service that adds one switch, FDirect, which SetProp sets and GetConnectMode
 * reads to choose between two connect mode values.
 */
namespace Devart.UniDac.Oracle
{
    using System.Resources;
    using System.Runtime.CompilerServices;
    using Devart.UniDac;
    using Devart.UniDac.Oracle;
    using Elrevia.Vcl;
    using Elrevia.Delphi;
    
    [TUnitName("Devart.UniDac.Oracle.OracleUniProvider")]
    public partial class TOraConnectDialogService : TConnectDialogService
    {
        internal bool FDirect;
        static TOraConnectDialogService()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Oracle.Units.OracleUniProvider).TypeHandle);
            return;
        }

        public TOraConnectDialogService()
        {
        }

        public override bool SetProp(int Prop, [System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant] object Value)
        {
            bool result;
            result = true;
            // Property 1043 is handled here and always reports success; every other property goes
            // to the base class, and the base class result is returned.
            if (Prop != 1043)
            {
                result = base.SetProp(Prop, Value);
            }
            else
            {
                FDirect = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
            }
            return result;
        }
        
        public override int GetConnectMode()
        {
            int result;
            // Returns 2 after SetProp has set FDirect to true, and 1 otherwise, including before
            // any SetProp call.
            if (FDirect)
            {
                result = 2;
            }
            else
            {
                result = 1;
            }
            return result;
        }
        
    }
    
}
