/*
 * Describes a provider option whose value is a boolean. It lists the allowed values, turns a
 * variant into the text "True" or "False", and parses that text back into a variant. CheckValue
 * only accepts the two words, while GetAsNative turns any text into a value. The static
 * constructor runs the UniProvider unit's class constructor, so that unit is set up before this
 * type is used.
 */
namespace Devart.UniDac
{
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using Devart.UniDac;
    using Devart.UniDac.Units;
    using Elrevia.Vcl;
    using Elrevia.Delphi;

    [TUnitName("Devart.UniDac.UniProvider")]
    public partial class TBooleanOption : TOption
    {
        static TBooleanOption()
        {
            // Forces the UniProvider unit's static setup to run before any option of this type
            // exists.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            return;
        }

        protected internal override void InternalGetValuesList(TStrings List)
        {
            // The list order is False first, then True.
            List.Add("False");
            List.Add("True");
        }

        public override string GetAsString([System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant] object Value)
        {
            string result;
            // The variant is turned into a bool through VariantHelper, so every value that
            // converts to true is shown as "True".
            if (Elrevia.Vcl.VariantHelper.op_Implicit(Value))
            {
                result = "True";
            }
            else
            {
                result = "False";
            }
            return result;
        }
        
        [return: Elrevia.Vcl.Variant]
        public override object GetAsNative([System.Runtime.InteropServices.In] string Value)
        {
            // The default value is replaced on both branches, so null is never returned.
            object result = default(object);
            // The match ignores case and surrounding spaces. Any other text, including garbage,
            // becomes false without an error.
            if (Devart.Dac.Units.CRFunctions._SameText(Elrevia.Vcl.Units.SysUtils.Trim(Value), "True"))
            {
                // The result is a variant holding a bool, not the text.
                result = Elrevia.Vcl.VariantHelper.op_Implicit(true);
            }
            else
            {
                result = Elrevia.Vcl.VariantHelper.op_Implicit(false);
            }
            return result;
        }
        
        public override bool CheckValue([System.Runtime.InteropServices.In] string Value)
        {
            bool result;
            // Only "True" or "False" is accepted, ignoring case and surrounding spaces. This is
            // stricter than GetAsNative, which never fails.
            if ((Devart.Dac.Units.CRFunctions._SameText(Elrevia.Vcl.Units.SysUtils.Trim(Value), "True")) || (Devart.Dac.Units.CRFunctions._SameText(Elrevia.Vcl.Units.SysUtils.Trim(Value), "False")))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Passes every argument to TOption unchanged; DefaultValue is a variant, as GetAsNative
        /// returns.
        /// </summary>
        public TBooleanOption([System.Runtime.InteropServices.In] string OptionName, int InternalIndex, ClassReference[] InternalClasses, [Elrevia.Vcl.Variant] object DefaultValue)
            : base(OptionName, InternalIndex, InternalClasses, DefaultValue)
        {
        }

        public TBooleanOption()
        {
        }
    }
    
}
