/*
 * Gives TSQLTimeStamp a static, procedure-style API: parsing, formatting, conversion to and from
 * TDateTime, day of week and validation each forward to one TSQLTimeStamp member. The type
 * initializer registers TSQLTimeStamp as a custom variant type and keeps the id in FVarType for
 * VarSQLTimeStamp. The Variant helpers store the timestamp directly in an object and detect it
 * with a type test.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units{
public sealed class SqlTimSt
   {
    /// <summary>
    /// The four tables below are read by the same index as this one. Index 0 pairs a step of +1
    /// with -12, -24, -60 or -60, and index 1 pairs -1 with the matching positive counts.
    /// </summary>
    internal static readonly System.Int32[] IncrementAmount
     = new System.Int32[] {
     1,
     -1};
    internal static readonly System.Int32[] AdjustMonthAmt
     = new System.Int32[] {
     -12,
     12};
    internal static readonly System.Int32[] AdjustHoursAmt
     = new System.Int32[] {
     -24,
     24};
    internal static readonly System.Int32[] AdjustMinutesAmt
     = new System.Int32[] {
     -60,
     60};
    internal static readonly System.Int32[] AdjustSecondsAmt
     = new System.Int32[] {
     -60,
     60};
    /// <summary>
    /// Set by the static constructor before any other member of the class is used, so
    /// VarSQLTimeStamp returns the registered id rather than 0.
    /// </summary>
    internal static int FVarType;
    static SqlTimSt()
    {RegisterSqlTimeStampVariantType();
    }
    /// <summary>
    /// Uses TSQLTimeStamp.Parse, the same call StrToSQLTimeStamp makes; TryStrToSQLTimeStamp
    /// instead goes through TryParse and returns its flag.
    /// </summary>
    public static System.Object VarSQLTimeStampCreate(System.String AValue)
    {System.Object Result = default(System.Object);
        Result = TSQLTimeStamp.Parse(AValue);
        return Result;
    }
    public static System.Object VarSQLTimeStampCreate(Elrevia.Delphi.TDateTime AValue)
    {System.Object Result = default(System.Object);
        Result = new Elrevia.Vcl.TSQLTimeStamp(AValue);
        return Result;
    }
    
    // 'ADest' is passed by reference because on return it will have a value
    public static void VarSQLTimeStampCreate(ref System.Object aDest, TSQLTimeStamp ASQLTimeStamp)
    {{}
        // Stores the timestamp itself in the object slot, discarding whatever aDest held.
        aDest = ASQLTimeStamp;
        return;
    }
    /// <summary>
    /// Stores TSQLTimeStamp.Empty(), the value NullSQLTimeStamp also returns, by way of the ref
    /// overload.
    /// </summary>
    public static System.Object VarSQLTimeStampCreate()
    {System.Object Result = default(System.Object);
        VarSQLTimeStampCreate(ref Result, TSQLTimeStamp.Empty());
        return Result;
    }
    public static System.Object VarSQLTimeStampCreate(TSQLTimeStamp ASQLTimeStamp)
    {System.Object Result = default(System.Object);
        VarSQLTimeStampCreate(ref Result, ASQLTimeStamp);
        return Result;
    }
    public static System.Int32 VarSQLTimeStamp()
    {System.Int32 Result = default(System.Int32);
        Result = FVarType;
        return Result;
    }
    /// <summary>
    /// A type test only, so null and objects of any other type give false.
    /// </summary>
    public static System.Boolean VarIsSQLTimeStamp(System.Object aValue)
    {return aValue is TSQLTimeStamp;
    }
    /// <summary>
    /// TSQLTimeStamp's implicit operator decides how null or a non-timestamp object converts.
    /// </summary>
    public static Elrevia.Vcl.TSQLTimeStamp VarToSQLTimeStamp(System.Object aValue)
    {Elrevia.Vcl.TSQLTimeStamp Result = default(Elrevia.Vcl.TSQLTimeStamp);
        Result = TSQLTimeStamp.op_Implicit(aValue);
        return Result;
    }
    /// <summary>
    /// Format comes first and is passed unchanged to the timestamp's ToString.
    /// </summary>
    public static System.String SQLTimeStampToStr(System.String Format, Elrevia.Vcl.TSQLTimeStamp DateTime)
    {System.String Result = default(System.String);
        Result = DateTime.ToString(Format);
        return Result;
    }
    public static System.Boolean TryStrToSQLTimeStamp(System.String S, ref Elrevia.Vcl.TSQLTimeStamp TimeStamp)
    {System.Boolean Result = default(System.Boolean);
        Result = TSQLTimeStamp.TryParse(S, ref TimeStamp);
        return Result;
    }
    public static Elrevia.Vcl.TSQLTimeStamp StrToSQLTimeStamp(System.String S)
    {Elrevia.Vcl.TSQLTimeStamp Result = default(Elrevia.Vcl.TSQLTimeStamp);
        Result = TSQLTimeStamp.Parse(S);
        return Result;
    }
    public static Elrevia.Vcl.TSQLTimeStamp DateTimeToSQLTimeStamp(Elrevia.Delphi.TDateTime DateTime)
    {Elrevia.Vcl.TSQLTimeStamp Result = default(Elrevia.Vcl.TSQLTimeStamp);
        Result = (Elrevia.Vcl.TSQLTimeStamp) DateTime;
        return Result;
    }
    public static Elrevia.Delphi.TDateTime SQLTimeStampToDateTime(Elrevia.Vcl.TSQLTimeStamp DateTime)
    {Elrevia.Delphi.TDateTime Result = default(Elrevia.Delphi.TDateTime);
        Result = (Elrevia.Delphi.TDateTime) DateTime;
        return Result;
    }
    public static System.Int32 SQLDayOfWeek(Elrevia.Vcl.TSQLTimeStamp DateTime)
    {System.Int32 Result = default(System.Int32);
        Result = DateTime.DayOfWeek();
        return Result;
    }
    /// <summary>
    /// Returns nothing, so an invalid timestamp can only be rejected by Validate itself.
    /// </summary>
    public static void CheckSqlTimeStamp(Elrevia.Vcl.TSQLTimeStamp ASQLTimeStamp)
    {ASQLTimeStamp.Validate();
    }
    public static Elrevia.Vcl.TSQLTimeStamp NullSQLTimeStamp()
    {Elrevia.Vcl.TSQLTimeStamp Result = default(Elrevia.Vcl.TSQLTimeStamp);
        Result = TSQLTimeStamp.Empty();
        return Result;
    }
    /// <summary>
    /// Each call overwrites FVarType with the id the registration returns for TSQLTimeStamp.
    /// </summary>
    public static void RegisterSqlTimeStampVariantType()
    {FVarType = Variants.RegisterCustomVariantType(typeof(Elrevia.Vcl.TSQLTimeStamp));
    }
}
}
