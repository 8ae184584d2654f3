/*
 * Formats SQL for MySQL: identifiers are quoted with backticks, function and macro tables come
 * from MySQLUniProvider, and DATEDIFF is rewritten into native MySQL expressions while all other
 * functions go to the base formatter.
 */
using System;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.UniDac.MySQL
{
	public partial class TMySqlFormatter : TUniSqlFormatter
	{
		protected internal override char LeftQuote()
		{
			return '`';
		}

		protected internal override char RightQuote()
		{
			return '`';
		}

		protected internal override string GetFunction(string FunctionName, string[] Params)
		{
			// The name is upper-cased first, so datediff or DateDiff are matched as well.
			if ((System.Convert.ToBoolean(CRFunctions._UpperCase(FunctionName) == "DATEDIFF")))
			{
				return GetDateDiff(Params);
			}
			else
			{
				return base.GetFunction(FunctionName, Params);
			}
		}

		/// <summary>
		/// Expects exactly three arguments (date part, D1, D2) and builds D2 minus D1; in each
		/// Format call %1:s is D2 and %0:s is D1. For year, a YEAR_MONTH gap of 23 months gives
		/// FLOOR(23/12) = 1.
		/// </summary>
		protected internal string GetDateDiff(string[] Params)
		{
			string Result = "";
			string sDatePart;
			string D1;
			string D2;

			if ((((Params != null) ? Params.Length : 0) != 3))
			{
				throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SWrongArgCnt"), new object[] {"DATEDIFF"}));
			}
			// Lower-casing makes the date part case-insensitive.
			sDatePart = SysUtils.LowerCase(Params[0]);
			D1 = Params[1];
			D2 = Params[2];
			if ((System.Convert.ToBoolean(sDatePart == "year")))
			{
				Result = SysUtils.Format("FLOOR((PERIOD_DIFF(EXTRACT(YEAR_MONTH FROM %1:s), EXTRACT(YEAR_MONTH FROM %0:s)))/12)", new object[] {D1, D2});
			}
			else
			{
				if ((System.Convert.ToBoolean(sDatePart == "month")))
				{
					Result = SysUtils.Format("PERIOD_DIFF(EXTRACT(YEAR_MONTH FROM %1:s), EXTRACT(YEAR_MONTH FROM %0:s))", new object[] {D1, D2});
				}
				else
				{
					if ((System.Convert.ToBoolean(sDatePart == "day")))
					{
						Result = "TO_DAYS(" + D2 + ")" + " - " + " TO_DAYS(" + D1 + ")";
					}
					else
					{
						if ((System.Convert.ToBoolean(sDatePart == "hour")))
						{
							// Whole days times 24 plus the time-of-day gap truncated to hours; a
							// one-day gap with a time gap of -7200 seconds gives 24 + (-2) = 22.
							Result = "(TO_DAYS(" + D2 + ")" + " - " + " TO_DAYS(" + D1 + "))*24 + " + "TRUNCATE(" + SysUtils.Format("(TIME_TO_SEC(%1:s) - TIME_TO_SEC(%0:s))", new object[] {D1, D2}) + "/3600, 0)";
						}
						else
						{
							if ((System.Convert.ToBoolean(sDatePart == "minute")))
							{
								Result = "(TO_DAYS(" + D2 + ")" + " - " + " TO_DAYS(" + D1 + "))*1440 + " + " TRUNCATE(" + SysUtils.Format("(TIME_TO_SEC(%1:s) - TIME_TO_SEC(%0:s))", new object[] {D1, D2}) + "/60, 0)";
							}
							else
							{
								if ((System.Convert.ToBoolean(sDatePart == "second")))
								{
									Result = "(TO_DAYS(" + D2 + ")" + " - " + " TO_DAYS(" + D1 + "))*86400 + " + SysUtils.Format("(TIME_TO_SEC(%1:s) - TIME_TO_SEC(%0:s))", new object[] {D1, D2});
								}
								else
								{
									if ((System.Convert.ToBoolean(sDatePart == "millisecond")))
									{
										// The second-level difference times 1000; no
										// fractional-second part enters the result.
										Result = "(TO_DAYS(" + D2 + ")" + " - " + " TO_DAYS(" + D1 + "))*86400000 + " + SysUtils.Format("(TIME_TO_SEC(%1:s) - TIME_TO_SEC(%0:s))", new object[] {D1, D2}) + "*1000";
									}
									else
									{
										// Any other date part, such as week, raises an error
										// naming it.
										throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SUnknownDatepart"), new object[] {sDatePart}));
									}
								}
							}
						}
					}
				}
			}
			return Result;
		}

		public TMySqlFormatter()
		{
			FFunctions = Units.MySQLUniProvider.MyFunctions;
			FPredefinedMacros = Units.MySQLUniProvider.MyMacros;
		}
	}
}
