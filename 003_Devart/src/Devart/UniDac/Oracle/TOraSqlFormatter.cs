/*
 * Rewrites the portable DATEADD and DATEDIFF functions as Oracle SQL text and leaves every other
 * function to the base formatter. GetFunction dispatches on the upper-cased function name.
 * GetDateAdd and GetDateDiff each need exactly three argument strings, with the datepart first,
 * and they splice the other two into the output unchanged, so those must already be SQL
 * expressions. Parts smaller than a month use Oracle date arithmetic, in which date offsets and
 * differences are counted in days.
 */
namespace Devart.UniDac.Oracle
{
    using System;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using Devart.UniDac;
    using Devart.UniDac.Oracle;
    using Elrevia.Vcl;
    using Elrevia.Delphi;

    [TUnitName("Devart.UniDac.Oracle.OracleUniProvider")]
    public partial class TOraSqlFormatter : TUniSqlFormatter
    {
        public TOraSqlFormatter()
        {
            // Points the inherited lookup tables at the OracleUniProvider tables, so base-class
            // function and macro expansion uses them.
            this.FFunctions = Devart.UniDac.Oracle.Units.OracleUniProvider.OraFunctions;
            this.FPredefinedMacros = Devart.UniDac.Oracle.Units.OracleUniProvider.OraMacros;
            return;
        }
        
        static TOraSqlFormatter()
        {
            // Runs the OracleUniProvider unit class constructor first, so the tables that the
            // instance constructor reads are initialized.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Oracle.Units.OracleUniProvider).TypeHandle);
            return;
        }

        protected internal override string GetFunction([System.Runtime.InteropServices.In] string FunctionName, [System.Runtime.InteropServices.In] string[] @Params)
        {
            string result;
            // Upper-casing makes the match case-insensitive: dateadd, DateAdd and DATEADD all
            // reach GetDateAdd.
            if (Elrevia.Delphi.Units.System.CompareStr(Devart.Dac.Units.CRFunctions._UpperCase(FunctionName), "DATEADD") == 0)
            {
                result = this.GetDateAdd(@Params);
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(Devart.Dac.Units.CRFunctions._UpperCase(FunctionName), "DATEDIFF") == 0)
            {
                result = this.GetDateDiff(@Params);
            }
            else
            {
                result = base.GetFunction(FunctionName, @Params);
            }
            return result;
        }
        
        protected internal string GetDateAdd([System.Runtime.InteropServices.In] string[] @Params)
        {
            string result;
            string date;
            string count;
            string value;
            // A null array counts as length 0, so it fails here with the wrong-argument-count
            // error instead of being dereferenced.
            if ((@Params != null ? @Params.Length : 0) != 3)
            {
                throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SWrongArgCnt"), new object[] {"DATEADD"});
            }
            else
            {
                // The datepart is lower-cased for comparison, and this lower-cased text is what
                // the unknown-datepart error reports.
                date = Elrevia.Vcl.Units.SysUtils.LowerCase(@Params[0]);
                count = @Params[1];
                value = @Params[2];
                if (Elrevia.Delphi.Units.System.CompareStr(date, "year") == 0)
                {
                    // Years become ADD_MONTHS with the count times 12. The parentheses make a
                    // count such as n+1 multiply as a whole, (n+1)*12 rather than n+1*12.
                    result = " ADD_MONTHS(" + value + ", (" + count + ")*12)";
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "month") == 0)
                {
                    result = " ADD_MONTHS(" + value + ", " + count + ")";
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "day") == 0)
                {
                    // Adding a number to an Oracle date adds that many days, so days need no
                    // scaling.
                    result = (value + " + ") + count;
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "hour") == 0)
                {
                    // Smaller units become fractions of a day: DATEADD(hour, 6, d) becomes d +
                    // (6)/24, a quarter day. Minutes, seconds and milliseconds divide by 1440,
                    // 86400 and 86400000.
                    result = ((value + " + (") + count) + ")/24";
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "minute") == 0)
                {
                    result = ((value + " + (") + count) + ")/1440";
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "second") == 0)
                {
                    result = ((value + " + (") + count) + ")/86400";
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "millisecond") == 0)
                {
                    result = ((value + " + (") + count) + ")/86400000";
                }
                else
                {
                    throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SUnknownDatepart"), new object[] {date});
                }
            }
            return result;
        }
        
        protected internal string GetDateDiff([System.Runtime.InteropServices.In] string[] @Params)
        {
            string result;
            string date;
            string startDate;
            string endDate;
            if ((@Params != null ? @Params.Length : 0) != 3)
            {
                throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SWrongArgCnt"), new object[] {"DATEDIFF"});
            }
            else
            {
                date = Elrevia.Vcl.Units.SysUtils.LowerCase(@Params[0]);
                startDate = @Params[1];
                endDate = @Params[2];
                if (Elrevia.Delphi.Units.System.CompareStr(date, "year") == 0)
                {
                    // %0:s is startDate and %1:s is endDate. Whole years are the month difference
                    // divided by 12 and floored: a start in month 11 of year Y and an end in month
                    // 2 of year Y+2 give (2)*12 + 2 - 11 = 15 months, and FLOOR(15/12) = 1 year.
                    result = Elrevia.Vcl.Units.SysUtils.Format("FLOOR(((EXTRACT(YEAR FROM %1:s) - EXTRACT(YEAR FROM %0:s))*12 + EXTRACT(MONTH FROM %1:s) - EXTRACT(MONTH FROM %0:s))/12)", new object[] {startDate, endDate});
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "month") == 0)
                {
                    // Months are counted from the calendar year and month fields only, so the day
                    // of the month does not affect the result.
                    result = Elrevia.Vcl.Units.SysUtils.Format("(EXTRACT(YEAR FROM %1:s) - EXTRACT(YEAR FROM %0:s))*12 + EXTRACT(MONTH FROM %1:s) - EXTRACT(MONTH FROM %0:s)", new object[] {startDate, endDate});
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "day") == 0)
                {
                    // Subtracting two Oracle dates gives days with a fractional part, and FLOOR
                    // keeps only the whole days.
                    result = ("FLOOR(" + endDate + " - ") + startDate + ")";
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "hour") == 0)
                {
                    // Hours and smaller parts scale the day difference without rounding: a
                    // 90-minute gap is 0.0625 days and returns 1.5 hours, not 1.
                    result = ("(" + endDate + " - ") + startDate + ")*24";
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "minute") == 0)
                {
                    result = ("(" + endDate + " - ") + startDate + ")*1440";
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "second") == 0)
                {
                    result = ("(" + endDate + " - ") + startDate + ")*86400";
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(date, "millisecond") == 0)
                {
                    result = ("(" + endDate + " - ") + startDate + ")*86400000";
                }
                else
                {
                    throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SUnknownDatepart"), new object[] {date});
                }
            }
            return result;
        }
        
        
    }
    
}
