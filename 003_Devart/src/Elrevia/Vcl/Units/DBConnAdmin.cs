/*
 * Supports saving connection settings: it hands out connection-admin objects and turns Key=Value
 * text lines into ini entries, splitting each line at its first '='. Loading the class first runs
 * the class constructors of the units it depends on, then calls an empty InitializeUnit.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units
{
	public sealed class DBConnAdmin
	{
		static DBConnAdmin()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlConst).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			InitializeUnit();
		}

		public static IConnectionAdmin GetConnectionAdmin()
		{
			IConnectionAdmin GetConnectionAdmin;
			// A new instance is created on every call; nothing is cached or shared between
			// callers.
			GetConnectionAdmin = new TConnectionAdmin();
			return GetConnectionAdmin;
		}

		internal static string FormatLine([In] string Key, [In] string Value)
		{
			string FormatLine;
			FormatLine = SysUtils.Format("%s=%s", new object[] { Key, Value });
			return FormatLine;
		}

		internal static string GetValue([In] string Line)
		{
			string GetValue;
			int iPos;
		
			// Pos is 1-based and returns 0 when there is no '='. For "Host=db1" it returns 5, and
			// Substring(5) yields "db1", which is everything after the first '='. A value that
			// contains further '=' signs keeps them.
			iPos = Elrevia.Delphi.Units.System.Pos("=", Line);
			if (iPos > 0)
			{
				GetValue = Line.Substring(iPos + 1 - 1);
			}
			else
			{
				GetValue = "";
			}
			return GetValue;
		}

		internal static void WriteSectionValues(TIniFile IniFile, [In] string Section, TStrings Strings)
		{
			int i;
		
			// Erasing first means keys missing from Strings do not survive the write. An empty
			// list runs no iterations and leaves the section erased.
			IniFile.EraseSection(Section);
			int _global_iter = Strings.Count - 1;
			for(i = 0; i <= _global_iter; i++)
			{
				IniFile.WriteString(Section, Strings.get_Names(i), GetValue(Strings.get_Strings(i)));
			}
		}

		public static void InitializeUnit()
		{
		}
	}
}
