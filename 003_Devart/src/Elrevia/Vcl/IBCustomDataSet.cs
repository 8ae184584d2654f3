/*
 * Wraps InterBase string and BCD dataset fields so that reads from a field without a value yield a
 * neutral result: an empty string, zero or a Null variant. The field's data comes from GetValue,
 * and each getter branches on its success flag. TIBStringField writes strings by copying them into
 * a temporary ANSI buffer for SetData and releasing that buffer afterwards. TIBBCDField stores its
 * value as an 8-byte Currency. Each field type has a nested factory whose static constructor
 * publishes a single shared instance, and CreateInstance builds the matching field for an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.IBCustomDataSet")]
    public partial class TIBStringField : TStringField
    {
        protected internal override string GetAsString()
        {
            string result = default;
            // When GetValue reports no stored value, the empty string is returned, so callers
            // never receive null.
            if (!GetValue(ref result))
            {
                result = "";
            }
            return result;
        }

        [return: Variant]
        protected internal override object GetAsVariant()
        {
            object result;
            string result2 = default;
            // On success the string is boxed as a variant; otherwise Variants.Null() distinguishes
            // a missing value from an empty string, which GetAsString cannot do.
            if (GetValue(ref result2))
            {
                result = VariantHelper.op_Implicit(result2);
            }
            else
            {
                result = Variants.Null();
            }
            return result;
        }

        protected internal override void SetAsString([In] string Value)
        {
            // The text goes to SetData as an unmanaged ANSI copy, so characters outside the ANSI
            // code page may not survive the round trip.
            nint val = Marshal.StringToHGlobalAnsi(Value);
            try
            {
                SetData(val, true);
            }
            finally
            {
                Marshal.FreeHGlobal(val);
            }
        }


        public TIBStringField(Component AOwner) : base(AOwner)
        {
            // New string fields default to a size of 20.
            Size = 20;
        }

        public override void Dispose()
        {
            // The Disposed_ guard keeps a second Dispose call from freeing buffer twice, because
            // buffer itself is not reset to zero.
            if (!Disposed_)
            {
                if (buffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(buffer);
                }
                base.Dispose();
                Disposed_ = true;
            }
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class StringFieldFactory : TStringField.StringFieldClass
        {
            public StringFieldFactory()
            {
                FInstanceTypeHandle = typeof(TIBStringField).TypeHandle;
                FClassParent = TStringField.StringFieldClass.stringFieldClass;
            }

            static StringFieldFactory()
            {
                stringFieldFactory = new TIBStringField.StringFieldFactory();
            }

            /// <summary>
            /// Empty override, so the factory accepts any size value without checking it.
            /// </summary>
            protected internal override void CheckTypeSize(int Value) { }

            public override object CreateInstance(Component AOwner)
            {
                object result = new TIBStringField(AOwner);
                return result;
            }
        }
    }
    [TUnitName("Elrevia.Vcl.IBCustomDataSet")]
    public partial class TIBBCDField : TBCDField
    {
        protected internal override Currency GetAsCurrency()
        {
            Currency result = default;
            if (!GetValue(ref result))
            {
                // A missing value reads as 0 rather than raising an error.
                result = (Currency)0;
            }
            return result;
        }

        protected internal override string GetAsString()
        {
            string result;
            Currency result2 = default;
            if (GetValue(ref result2))
            {
                Currency currency = result2;
                // Formats with ffGeneral and 0 digits. For example, a stored 12.5 gives "12.5",
                // and a missing value gives "".
                string result3 = SysUtils.CurrToStrF(currency, TFloatFormat.ffGeneral, 0);
                result = result3;
            }
            else
            {
                result = "";
            }
            return result;
        }

        [return: Variant]
        protected internal override object GetAsVariant()
        {
            object result;
            Currency result2 = default;
            if (GetValue(ref result2))
            {
                result = VariantHelper.op_Implicit(result2);
            }
            else
            {
                result = Variants.Null();
            }
            return result;
        }

        protected internal override int GetDataSize()
        {
            // Always 8 bytes, the width of a Currency value, whatever Size is set to.
            int result = 8;
            return result;
        }


        public TIBBCDField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftBCD);
            Size = 8;
        }

        /// <summary>
        /// Redeclares Size only to attach a default of 8 and make it browsable; both accessors pass
        /// straight to the base property.
        /// </summary>
        [DefaultValue(8)]
        [Browsable(true)]
        new public int Size
        {
            get
            {
                int result = base.Size;
                return result;
            }

            set
            {
                base.Size = value;
            }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class BcdFieldFactory : TBCDField.BcdFieldClass
        {
            public BcdFieldFactory()
            {
                FInstanceTypeHandle = typeof(TIBBCDField).TypeHandle;
                FClassParent = TBCDField.BcdFieldClass.bcdFieldClass;
            }

            static BcdFieldFactory()
            {
                bcdFieldFactory = new TIBBCDField.BcdFieldFactory();
            }

            /// <summary>
            /// Like the string factory, this skips any size check.
            /// </summary>
            protected internal override void CheckTypeSize(int Value) { }

            public override object CreateInstance(Component AOwner)
            {
                object result = new TIBBCDField(AOwner);
                return result;
            }
        }
    }
}
