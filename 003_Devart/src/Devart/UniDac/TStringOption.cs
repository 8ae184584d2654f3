/*
 * Text-valued option that adds nothing to TOption except constructors. The four-argument
 * constructor passes the name, index, classes and default through unchanged, and the static
 * constructor makes the UniProvider unit class initialize first.
 */
namespace Devart.UniDac
{
    using System.Resources;
    using System.Runtime.CompilerServices;
    using Devart.UniDac;
    using Devart.UniDac.Units;
    using Elrevia.Vcl;
    using Elrevia.Delphi;
    
    [TUnitName("Devart.UniDac.UniProvider")]
    public partial class TStringOption : TOption
    {
        static TStringOption()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            return;
        }

        public TStringOption([System.Runtime.InteropServices.In] string OptionName, int InternalIndex, ClassReference[] InternalClasses, [Elrevia.Vcl.Variant] object DefaultValue)
            : base(OptionName, InternalIndex, InternalClasses, DefaultValue)
        {
        }

        public TStringOption()
        {
        }

    }
    
}
