/*
 * Option holding a whole number that converts between the variant value and its decimal text.
 * Input text is trimmed before every parse.
 */
namespace Devart.UniDac
{
    using System;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using Devart.UniDac;
    using Devart.UniDac.Units;
    using Elrevia.Vcl;
    using Elrevia.Delphi;

    [TUnitName("Devart.UniDac.UniProvider")]
    public partial class TIntegerOption : TOption
    {
        static TIntegerOption()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            return;
        }

        public override string GetAsString([System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant] object Value)
        {
            string result;
            result = Elrevia.Vcl.Units.SysUtils.IntToStr(Elrevia.Vcl.VariantHelper.op_Implicit(Value));
            return result;
        }

        [return: Elrevia.Vcl.Variant]
        public override object GetAsNative([System.Runtime.InteropServices.In] string Value)
        {
            object result;
            // Because of the trimming, the text " 42 " parses to 42.
            result = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Trim(Value)));
            return result;
        }

        public override bool CheckValue([System.Runtime.InteropServices.In] string Value)
        {
            bool result;
            // -2147483647 is the fallback returned for text that does not parse, so getting it
            // back marks the text invalid. As a result the text -2147483647 is rejected too, while
            // -2147483648 and every other int value is accepted.
            result = Elrevia.Vcl.Units.SysUtils.StrToIntDef(Elrevia.Vcl.Units.SysUtils.Trim(Value), -2147483647) != -2147483647;
            return result;
        }

        public TIntegerOption([System.Runtime.InteropServices.In] string OptionName, int InternalIndex, ClassReference[] InternalClasses, [Elrevia.Vcl.Variant] object DefaultValue)
            : base(OptionName, InternalIndex, InternalClasses, DefaultValue)
        {
        }

        /// <summary>
        /// Chains implicitly to the base class's parameterless constructor.
        /// </summary>
        public TIntegerOption()
        {
        }
    }

}
