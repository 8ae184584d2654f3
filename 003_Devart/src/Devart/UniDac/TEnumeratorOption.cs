/*
 * Option whose values are the names of an enumeration type, read through that type's runtime type
 * info. The constructor records the type's ordinal range and whether the type name starts with an
 * underscore. When it does, each value name is treated as having a one-character prefix that users
 * do not see. InternalGetValuesList and GetAsString strip that prefix when they produce names, and
 * GetAsNative and CheckValue put an underscore back before a lookup, so both directions stay
 * consistent.
 */
namespace Devart.UniDac
{
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using Devart.UniDac;
    using Devart.UniDac.Units;
    using Elrevia.Vcl;
    using Elrevia.Delphi;

    [TUnitName("Devart.UniDac.UniProvider")]
    public partial class TEnumeratorOption : TOption
    {
        internal Type FTypeInfo;
        internal int FMinValue;
        internal int FMaxValue;
        internal bool FInternalType;
        static TEnumeratorOption()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            return;
        }

        protected internal override void InternalGetValuesList(TStrings List)
        {
            int i;
            // Lists one name per ordinal from FMinValue to FMaxValue inclusive, in ordinal order.
            for (i = this.FMinValue; i <= this.FMaxValue; i++)
            {
                if (this.FInternalType)
                {
                    List.Add(Elrevia.Delphi.Units.System.Copy(Elrevia.Vcl.Units.TypInfo.GetEnumName(this.FTypeInfo, i), 2, 2147483647));
                }
                else
                {
                    List.Add(Elrevia.Vcl.Units.TypInfo.GetEnumName(this.FTypeInfo, i));
                }
            }
        }

        public TEnumeratorOption([System.Runtime.InteropServices.In] string OptionName, int InternalIndex, ClassReference[] InternalClasses, [Elrevia.Vcl.Variant] object DefaultValue, Type TypeInfo)
            : base(OptionName, InternalIndex, InternalClasses, DefaultValue)
        {
            TTypeData TypeData;
            FTypeInfo = TypeInfo;
            TypeData = Elrevia.Vcl.Units.TypInfo.GetTypeData(FTypeInfo);
            // With no type data, the range fields keep their default of 0, so the values list
            // holds only the name for ordinal 0.
            if (TypeData != null)
            {
                FMinValue = (int)TypeData.MinValue();
                FMaxValue = (int)TypeData.MaxValue();
            }
            // The empty-name check comes first, so Name[0] is never read on an empty string.
            FInternalType = (Elrevia.Delphi.Units.System.CompareStr(FTypeInfo.Name, "") != 0) && (FTypeInfo.Name[0] == '_');
        }
        
        public override string GetAsString([System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant] object Value)
        {
            string result;
            if (this.FInternalType)
            {
                // Copying from position 2 drops the leading character of the value name, so a
                // value named _Auto is shown as Auto.
                result = Elrevia.Delphi.Units.System.Copy(Elrevia.Vcl.Units.TypInfo.GetEnumName(this.FTypeInfo, Elrevia.Vcl.VariantHelper.op_Implicit(Value)), 2, 2147483647);
            }
            else
            {
                result = Elrevia.Vcl.Units.TypInfo.GetEnumName(this.FTypeInfo, Elrevia.Vcl.VariantHelper.op_Implicit(Value));
            }
            return result;
        }
        
        [return: Elrevia.Vcl.Variant]
        public override object GetAsNative([System.Runtime.InteropServices.In] string Value)
        {
            object result = default(object);
            string _val = "";
            // An enumeration whose maximum ordinal is above 255 raises an assertion before any
            // conversion.
            if (this.FMaxValue > 255)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\UniDac\\Source\\UniProvider.pas", 828);
            }
            _val = Elrevia.Vcl.Units.SysUtils.Trim(Value);
            if (this.FInternalType)
            {
                // Puts back the prefix stripped for display, so the text Auto is looked up as
                // _Auto.
                _val = "_" + _val;
            }
            Elrevia.Vcl.Units.Variants.VarCast(ref result, Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.Units.TypInfo.GetEnumValue(this.FTypeInfo, _val)), 17);
            return result;
        }
        
        public override bool CheckValue([System.Runtime.InteropServices.In] string Value)
        {
            string _val = "";
            _val = Elrevia.Vcl.Units.SysUtils.Trim(Value);
            if (this.FInternalType)
            {
                _val = "_" + _val;
            }
            // A name that is not in the enumeration gives a negative ordinal, and that is what
            // rejects it. Leading and trailing spaces are trimmed first.
            return Elrevia.Vcl.Units.TypInfo.GetEnumValue(this.FTypeInfo, _val) >= 0;
        }
        
        
    }
    
}
