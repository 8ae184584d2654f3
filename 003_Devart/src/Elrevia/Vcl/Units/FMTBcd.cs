/*
 * Exposes a static, procedure-style API for decimal BCD values, where most methods forward to a
 * TBcd constructor, operator, conversion or instance method and return or write back its result.
 * The type initializer registers TBcd as a custom variant type before any member runs, and keeps
 * the returned id in FVarType for VarFMTBcd. Routines that write results through ref parameters
 * overwrite the caller's variable without reading it. The Variant helpers store TBcd values
 * directly in object slots and recognise them by a type test.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units{
public sealed class FMTBcd
   {
    public const System.Byte MaxStringDigits = 100;
    public const System.Int16 _NoDecimal = -255;
    public const System.Byte _DefaultDecimals = 10;
    public const System.Byte MaxFMTBcdFractionSize = 64;
    public const System.Byte MaxFMTBcdDigits = 32;
    public const System.Byte DefaultFMTBcdScale = 6;
    public const System.Byte MaxBcdPrecision = 18;
    public const System.Byte MaxBcdScale = 4;
    public const System.Byte SizeOfFraction = 32;
    public const System.Byte SizeOfTBCD = 34;
    /// <summary>
    /// Holds 31 Currency entries where index i from 7 through 25 equals 10 to the power (i - 11).
    /// So index 7 is 0.0001, index 11 is 1 and index 25 is 10^14, while indexes 0 to 6 and 26 to 30
    /// are zero.
    /// </summary>
    internal static readonly Elrevia.Delphi.Currency[] DValue
     = new Elrevia.Delphi.Currency[] {
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0.0001,
     (Elrevia.Delphi.Currency) 0.001,
     (Elrevia.Delphi.Currency) 0.01,
     (Elrevia.Delphi.Currency) 0.1,
     (Elrevia.Delphi.Currency) 1,
     (Elrevia.Delphi.Currency) 10,
     (Elrevia.Delphi.Currency) 100,
     (Elrevia.Delphi.Currency) 1000,
     (Elrevia.Delphi.Currency) 10000,
     (Elrevia.Delphi.Currency) 100000,
     (Elrevia.Delphi.Currency) 1000000,
     (Elrevia.Delphi.Currency) 10000000,
     (Elrevia.Delphi.Currency) 100000000,
     (Elrevia.Delphi.Currency) 1000000000,
     (Elrevia.Delphi.Currency) 10000000000L,
     (Elrevia.Delphi.Currency) 100000000000L,
     (Elrevia.Delphi.Currency) 1000000000000L,
     (Elrevia.Delphi.Currency) 10000000000000L,
     (Elrevia.Delphi.Currency) 100000000000000L,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0,
     (Elrevia.Delphi.Currency) 0};
    /// <summary>
    /// Written by RegisterBcdVariantType from the static constructor, so VarFMTBcd reads the
    /// registered id rather than the field's default 0.
    /// </summary>
    internal static int FVarType;
    static FMTBcd()
    {RegisterBcdVariantType();
    }
    public static System.Object VarFMTBcdCreate(System.String AValue, System.UInt16 Precision, System.UInt16 Scale)
    {System.Object Result = default(System.Object);
        Result = new Elrevia.Vcl.TBcd(AValue, Precision, Scale);
        return Result;
    }
    /// <summary>
    /// The defaults of 18 and 4 equal MaxBcdPrecision and MaxBcdScale; the string overload above
    /// has no defaults and needs both.
    /// </summary>
    public static System.Object VarFMTBcdCreate(System.Double AValue, System.UInt16 Precision = 18, System.UInt16 Scale = 4)
    {System.Object Result = default(System.Object);
        Result = new Elrevia.Vcl.TBcd(AValue, Precision, Scale);
        return Result;
    }
    
    // 'ADest' is passed by reference because on return it will have a value
    public static void VarFMTBcdCreate(ref System.Object ADest, TBcd ABcd)
    {{}
        // Stores ABcd itself in the object slot; whatever ADest held before is discarded unread.
        ADest = ABcd;
        return;
    }
    /// <summary>
    /// This overload and the TBcd one below both go through the ref overload, so all three store a
    /// TBcd directly. Here the value is TBcd.Empty(), the same value NullBcd returns.
    /// </summary>
    public static System.Object VarFMTBcdCreate()
    {System.Object Result = default(System.Object);
        VarFMTBcdCreate(ref Result, TBcd.Empty());
        return Result;
    }
    public static System.Object VarFMTBcdCreate(TBcd ABcd)
    {System.Object Result = default(System.Object);
        VarFMTBcdCreate(ref Result, ABcd);
        return Result;
    }
    /// <summary>
    /// A plain type test: null or any non-TBcd object yields false, whatever FVarType holds.
    /// </summary>
    public static System.Boolean VarIsFMTBcd(System.Object AValue)
    {return AValue is TBcd;
    }
    public static System.Int32 VarFMTBcd()
    {System.Int32 Result = default(System.Int32);
        Result = FVarType;
        return Result;
    }
    public static Elrevia.Vcl.TBcd StrToBcd(System.String AValue)
    {Elrevia.Vcl.TBcd Result = default(Elrevia.Vcl.TBcd);
        Result = Elrevia.Vcl.TBcd.Parse(AValue);
        return Result;
    }
    /// <summary>
    /// Replaces Bcd without reading its prior content; the value-returning overload below uses the
    /// same explicit conversion.
    /// </summary>
    public static void DoubleToBcd(System.Double AValue, ref Elrevia.Vcl.TBcd Bcd)
    {Bcd = (Elrevia.Vcl.TBcd) AValue;
        return;
    }
    public static Elrevia.Vcl.TBcd DoubleToBcd(System.Double AValue)
    {Elrevia.Vcl.TBcd Result = default(Elrevia.Vcl.TBcd);
        Result = (Elrevia.Vcl.TBcd) AValue;
        return Result;
    }
    /// <summary>
    /// Conversion from an arbitrary object is left entirely to TBcd's implicit operator, so null
    /// and unsupported types are handled there.
    /// </summary>
    public static Elrevia.Vcl.TBcd VarToBcd(System.Object AValue)
    {Elrevia.Vcl.TBcd Result = default(Elrevia.Vcl.TBcd);
        Result = TBcd.op_Implicit(AValue);
        return Result;
    }
    public static Elrevia.Vcl.TBcd IntegerToBcd(System.Int32 AValue)
    {Elrevia.Vcl.TBcd Result = default(Elrevia.Vcl.TBcd);
        Result = (Elrevia.Vcl.TBcd) AValue;
        return Result;
    }
    public static System.Double BcdToDouble(Elrevia.Vcl.TBcd Bcd)
    {return (System.Double) Bcd;
    }
    /// <summary>
    /// Truncate goes straight to TBcd.ToInt64, which yields a 64-bit value; this method only
    /// narrows that value.
    /// </summary>
    public static System.Int32 BcdToInteger(Elrevia.Vcl.TBcd Bcd, System.Boolean Truncate = false)
    {System.Int32 Result = default(System.Int32);
        System.Int64 tI64_0 = default(System.Int64);
        tI64_0 = TBcd.ToInt64(Bcd, Truncate);
        // Adding 2^31 maps the Int32 range onto 0..2^32-1, so one unsigned comparison checks both
        // ends. For example, -2147483648 becomes 0 and passes, and 2147483648 becomes 4294967296
        // and throws. -2147483649 becomes -1, which as ulong is 18446744073709551615, so it also
        // throws.
        if ((ulong) (tI64_0+2147483648L) > 4294967295ul)
           throw new System.OverflowException();
        Result = ((System.Int32) (tI64_0));
        return Result;
    }
    public static System.String RoundAt(System.String Value, System.Int16 Position)
    {System.String Result = default(System.String);
        Result = TBcd.RoundAt(Value, Position);
        return Result;
    }
    public static Elrevia.Vcl.TBcd NullBcd()
    {Elrevia.Vcl.TBcd Result = default(Elrevia.Vcl.TBcd);
        Result = TBcd.Empty();
        return Result;
    }
    public static System.Boolean TryStrToBcd(System.String AValue, ref Elrevia.Vcl.TBcd Bcd)
    {System.Boolean Result = default(System.Boolean);
        Result = TBcd.TryParse(AValue, ref Bcd);
        return Result;
    }
    /// <summary>
    /// Always reports true: the normalised copy from InBcd.Normalize replaces OutBcd, and InBcd is
    /// taken by value.
    /// </summary>
    public static System.Boolean NormalizeBcd(Elrevia.Vcl.TBcd InBcd, ref Elrevia.Vcl.TBcd OutBcd, System.UInt16 Prec, System.UInt16 Scale)
    {System.Boolean Result = default(System.Boolean);
        OutBcd = InBcd.Normalize(Prec, Scale);
        Result = true;
        return Result;
    }
    public static System.Int32 BcdCompare(Elrevia.Vcl.TBcd bcd1, Elrevia.Vcl.TBcd bcd2)
    {System.Int32 Result = default(System.Int32);
        Result = TBcd.Compare(bcd1, bcd2);
        return Result;
    }
    public static void BcdSubtract(Elrevia.Vcl.TBcd bcdIn1, Elrevia.Vcl.TBcd bcdIn2, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = bcdIn1-bcdIn2;
        return;
    }
    /// <summary>
    /// Two strings are multiplied by TBcd.StringMultiply; the other overloads use TBcd's * operator
    /// with a TBcd, double or string right operand.
    /// </summary>
    public static void BcdMultiply(System.String StringIn1, System.String StringIn2, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = TBcd.StringMultiply(StringIn1, StringIn2);
        return;
    }
    public static void BcdMultiply(Elrevia.Vcl.TBcd bcdIn1, Elrevia.Vcl.TBcd bcdIn2, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = bcdIn1*bcdIn2;
        return;
    }
    public static void BcdMultiply(Elrevia.Vcl.TBcd bcdIn, System.Double DoubleIn, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = bcdIn*DoubleIn;
        return;
    }
    public static void BcdMultiply(Elrevia.Vcl.TBcd bcdIn, System.String StringIn, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = bcdIn*StringIn;
        return;
    }
    /// <summary>
    /// Mirrors the multiply overloads: two strings go through TBcd.StringDivide and other
    /// combinations through TBcd's / operator, so a zero divisor behaves as that code defines.
    /// </summary>
    public static void BcdDivide(System.String Dividend, System.String Divisor, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = TBcd.StringDivide(Dividend, Divisor);
        return;
    }
    public static void BcdDivide(Elrevia.Vcl.TBcd Dividend, Elrevia.Vcl.TBcd Divisor, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = Dividend/Divisor;
        return;
    }
    public static void BcdDivide(Elrevia.Vcl.TBcd Dividend, System.Double Divisor, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = Dividend/Divisor;
        return;
    }
    public static void BcdDivide(Elrevia.Vcl.TBcd Dividend, System.String Divisor, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = Dividend/Divisor;
        return;
    }
    public static void BcdAdd(Elrevia.Vcl.TBcd bcdIn1, Elrevia.Vcl.TBcd bcdIn2, ref Elrevia.Vcl.TBcd bcdOut)
    {bcdOut = bcdIn1+bcdIn2;
        return;
    }
    public static System.String BcdToStr(Elrevia.Vcl.TBcd Bcd)
    {System.String Result = default(System.String);
        Result = Bcd.ToString();
        return Result;
    }
    /// <summary>
    /// The result comes from SignificantDigits, while BcdScale below reads Scale.
    /// </summary>
    public static System.UInt16 BcdPrecision(Elrevia.Vcl.TBcd Bcd)
    {System.UInt16 Result = default(System.UInt16);
        Result = Bcd.SignificantDigits();
        return Result;
    }
    public static System.UInt16 BcdScale(Elrevia.Vcl.TBcd Bcd)
    {System.UInt16 Result = default(System.UInt16);
        Result = Bcd.Scale();
        return Result;
    }
    public static System.Boolean IsBcdNegative(Elrevia.Vcl.TBcd Bcd)
    {System.Boolean Result = default(System.Boolean);
        Result = Bcd.IsNegative();
        return Result;
    }
    /// <summary>
    /// The defaults of 32 and 4 match MaxFMTBcdDigits and MaxBcdScale. The method has no false
    /// path, so true only says that the constructor returned.
    /// </summary>
    public static System.Boolean CurrToBCD(Elrevia.Delphi.Currency Curr, ref Elrevia.Vcl.TBcd BCD, System.Int32 Precision = 32, System.Int32 Decimals = 4)
    {System.Boolean Result = default(System.Boolean);
        BCD = new Elrevia.Vcl.TBcd(Curr, Precision, Decimals);
        Result = true;
        return Result;
    }
    /// <summary>
    /// Like CurrToBCD, this returns true whenever the explicit conversion returns, and out-of-range
    /// handling belongs to that conversion.
    /// </summary>
    public static System.Boolean BCDToCurr(Elrevia.Vcl.TBcd BCD, ref Elrevia.Delphi.Currency Curr)
    {System.Boolean Result = default(System.Boolean);
        Curr = (Elrevia.Delphi.Currency) BCD;
        Result = true;
        return Result;
    }
    public static System.String BcdToStrF(Elrevia.Vcl.TBcd Bcd, Elrevia.Vcl.TFloatFormat Format, System.Int32 Precision, System.Int32 Digits)
    {System.String Result = default(System.String);
        Result = Bcd.ToString(Format, Precision, Digits);
        return Result;
    }
    public static System.String FormatBcd(System.String Format, Elrevia.Vcl.TBcd Bcd)
    {System.String Result = default(System.String);
        Result = Bcd.Format(Format);
        return Result;
    }
    /// <summary>
    /// This is public and can be called again; each call overwrites FVarType with the id the
    /// registration returns for TBcd.
    /// </summary>
    public static void RegisterBcdVariantType()
    {FVarType = Variants.RegisterCustomVariantType(typeof(Elrevia.Vcl.TBcd));
    }
}
}
