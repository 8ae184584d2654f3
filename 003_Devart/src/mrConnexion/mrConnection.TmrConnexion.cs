/*
 * Decides which database engine and which known application schema sit behind a connection, and
 * rebuilds the connection objects that do the work. Most engine tests are pure string checks on
 * two fields: the driver layer name in FCoucheDBExpress and the driver name in FPilote. Each test
 * has a static Class* form that takes those strings as arguments, and an instance form that passes
 * the object's own fields. ReInitialiserConnection creates FmrConnectionSource and
 * FmrConnectionDestination from the configured connection types and hands both the same FParametre
 * and FCoucheDBExpress. The schema probes and IsRallaNia call into FmrConnectionSource, so they
 * rely on it having been created first. Each probe opens the source if needed and closes it again
 * on exit.
 */
namespace mrConnexion
{
	[Elrevia.Delphi.TUnitNameAttribute("mrConnexion")]
	public partial class TmrConnexion : mrComponent.TmrComponent
	{
		/// <summary>
		/// Replaces the source connection object and, only in some cases, the destination one. If
		/// the destination is not rebuilt, the destination field is set to null.
		/// </summary>
		public void ReInitialiserConnection(bool aIsForcerCreerConnectionDestination)
		{
			if (!System.Object.ReferenceEquals(FmrConnectionSource, null))
			{
				// The old source is released before a new object is created from the current
				// connection type, so a changed type takes effect on the next call.
				FmrConnectionSource.Liberer();
			}
			mrConstante.TConnectionType LvTypeSource = GetConnectionTypeSource();
			// Each known connection type maps to one connection subclass built with this component
			// as its argument. Any other value leaves the source null, and the AffecterConnection
			// step below is then skipped.
			switch (LvTypeSource)
			{
				case mrConstante.TConnectionType.cInterbase:
					FmrConnectionSource = new mrIBConnection.TmrIBConnection(this);
					break;
				case mrConstante.TConnectionType.cADO:
					FmrConnectionSource = new mrADOConnection.TmrADOConnection(this);
					break;
				case mrConstante.TConnectionType.cSQL:
					FmrConnectionSource = new mrSQLConnection.TmrSQLConnection(this);
					break;
				case mrConstante.TConnectionType.cUniDAC:
					FmrConnectionSource = new mrUniDACConnection.TmrUniDACConnection(this);
					break;
				case mrConstante.TConnectionType.cODAC:
					FmrConnectionSource = new mrORAConnection.TmrOraConnection(this);
					break;
				default:
					FmrConnectionSource = null;
					break;
			}
			if (!System.Object.ReferenceEquals(FmrConnectionSource, null))
			{
				// The new connection gets the shared parameter list and driver layer name, and is
				// configured from them.
				FmrConnectionSource.AffecterConnection(FParametre, FCoucheDBExpress);
			}
			// The destination is rebuilt when the caller forces it, or when this component is the
			// mrConnDW of its owning project. Otherwise the else branch at the end sets the
			// destination to null.
			if (aIsForcerCreerConnectionDestination || (!System.Object.ReferenceEquals(Elrevia.Vcl.TComponentHelper.get_Owner(this), null) && System.Object.Equals(this, ((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrConnDW)))
			{
				if (!System.Object.ReferenceEquals(FmrConnectionDestination, null))
				{
					FmrConnectionDestination.Liberer();
				}
				// When GetIsDataAndCo is false, the old destination has already been released
				// above and no new one is made.
				if (!mrCommun.Units.mrCommun.GetIsDataAndCo())
				{
					FmrConnectionDestination = null;
				}
				else
				{
					mrConstante.TConnectionType LvTypeDestination = GetConnectionTypeDestination();
					// This uses the same mapping as the source switch, but with the destination
					// type. The two connections can therefore use different classes.
					switch (LvTypeDestination)
					{
						case mrConstante.TConnectionType.cInterbase:
							FmrConnectionDestination = new mrIBConnection.TmrIBConnection(this);
							break;
						case mrConstante.TConnectionType.cADO:
							FmrConnectionDestination = new mrADOConnection.TmrADOConnection(this);
							break;
						case mrConstante.TConnectionType.cSQL:
							FmrConnectionDestination = new mrSQLConnection.TmrSQLConnection(this);
							break;
						case mrConstante.TConnectionType.cUniDAC:
							FmrConnectionDestination = new mrUniDACConnection.TmrUniDACConnection(this);
							break;
						case mrConstante.TConnectionType.cODAC:
							FmrConnectionDestination = new mrORAConnection.TmrOraConnection(this);
							break;
						default:
							FmrConnectionDestination = null;
							break;
					}
				}
				if (!System.Object.ReferenceEquals(FmrConnectionDestination, null))
				{
					// The destination receives the same FParametre and FCoucheDBExpress as the
					// source, so only the class chosen by the type can differ between them.
					FmrConnectionDestination.AffecterConnection(FParametre, FCoucheDBExpress);
				}
			}
			else
			{
				FmrConnectionDestination = null;
			}
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsFirebirdNatif(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress)
		{
			bool Result = default(bool);
			// This is a whole-string, case-insensitive match, so "interbase" passes but "Interbase
			// XE" does not.
			Result = Elrevia.Vcl.Units.SysUtils.SameText(aCoucheDBExpress, "Interbase");
			return Result;
		}

		public bool IsFirebirdNatif()
		{
			bool Result = default(bool);
			// This wrapper shape repeats for each Is* test below: it passes this object's class
			// and its own FCoucheDBExpress and FPilote to the matching static form.
			Result = TmrConnexion.ClassIsFirebirdNatif((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsFirebirdODBC(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// The ODBC test used throughout this file compares only the first four characters,
			// ignoring case, so "ODBC(ADO)" passes as well. The driver name is lowercased before
			// the substring search, and a Pos result of 0 means the substring is absent.
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("firebird", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}

		public bool IsFirebirdODBC()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsFirebirdODBC((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsSQLServer(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// Either the layer is exactly "MSSQL" (case ignored), or it is ODBC and the lowercased
			// driver name contains "sql server".
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(aCoucheDBExpress, "MSSQL") || (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("sql server", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}

		public bool IsSQLServer()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsSQLServer((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsInformix(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// The first eight characters must read "Informix", so any layer name that starts that
			// way matches.
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 8), "Informix") || (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("informix", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}
		
		public bool IsInformix()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsInformix((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsLuxena(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// The decision rests on the layer name alone: it matches if "luxena" appears anywhere
			// in it, whatever the case.
			Result = (Elrevia.Delphi.Units.System.Pos("luxena", Elrevia.Vcl.Units.SysUtils.LowerCase(aCoucheDBExpress)) != 0);
			return Result;
		}
		
		public bool IsLuxena()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsLuxena((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsOracle(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// Only the first six characters are compared, so "Oracle (ODAC)" also counts as Oracle
			// here. ClassIsOracleODAC is the narrower test.
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 6), "Oracle") || (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("oracle", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}
		
		public bool IsOracle()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsOracle((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsOracleODAC(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress)
		{
			bool Result = default(bool);
			// Matches only the whole string "Oracle (ODAC)", ignoring case.
			Result = Elrevia.Vcl.Units.SysUtils.SameText(aCoucheDBExpress, "Oracle (ODAC)");
			return Result;
		}
		
		public bool IsOracleODAC()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsOracleODAC((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsAS400(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// Unlike most tests here, the layer comparison is ordinal, so only "AS400" in exactly
			// that case matches. Over ODBC, a driver name containing either "client access" or
			// "iseries" also matches.
			Result = (System.String.CompareOrdinal(aCoucheDBExpress, "AS400") == 0 || (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("client access", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0 || Elrevia.Delphi.Units.System.Pos("iseries", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}
		
		public bool IsAS400()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsAS400((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsMySQL(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// As with AS400, the layer name must be exactly "MySQL", case included. The ODBC
			// branch still lowercases the driver name.
			Result = (System.String.CompareOrdinal(aCoucheDBExpress, "MySQL") == 0 || (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("mysql", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}
		
		public bool IsMySQL()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsMySQL((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsPostgreSQL(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(aCoucheDBExpress, "PostgreSQL") || (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("postgresql", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}
		
		public bool IsPostgreSQL()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsPostgreSQL((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsHyperFileODBC(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// Both spellings, "hyper file" and "hyperfile", are accepted in the lowercased driver
			// name.
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && ((Elrevia.Delphi.Units.System.Pos("hyper file", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0) || (Elrevia.Delphi.Units.System.Pos("hyperfile", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}
		
		public bool IsHyperFileODBC()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsHyperFileODBC((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		public bool IsSupprimerIndexAvantTable()
		{
			bool Result = default(bool);
			// This is true for every engine except MySQL, as detected by the same layer and driver
			// rules as IsMySQL.
			Result = (!TmrConnexion.ClassIsMySQL((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote));
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsSybase(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// Over ODBC, a driver name containing "sql anywhere" is what identifies this case.
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("sql anywhere", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}
		
		public bool IsSybase()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsSybase((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsDBase(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("dbase", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}
		
		public bool IsDBase()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsDBase((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsAccess(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// Over ODBC, the search is for the literal text "*.mdb", asterisk included, within the
			// lowercased driver name.
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(aCoucheDBExpress, "Access") || (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("*.mdb", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}
		
		public bool IsAccess()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsAccess((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsSage(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// Any driver name that contains "sage ligne 500 modulaire" also contains "sage", so
			// IsSage is true whenever IsSage500Modulaire is.
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("sage", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}
		
		public bool IsSage()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsSage((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsSage500Modulaire(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("sage ligne 500 modulaire", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}
		
		public bool IsSage500Modulaire()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsSage500Modulaire((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsProgress(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// All three substrings must be present: "merant", "progress" and "sql". A driver name
			// with only "progress" fails.
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (((Elrevia.Delphi.Units.System.Pos("merant", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0) && (Elrevia.Delphi.Units.System.Pos("progress", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)) && (Elrevia.Delphi.Units.System.Pos("sql", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}
		
		public bool IsProgress()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsProgress((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsUniverse(TmrConnexion.ConnexionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = default(bool);
			// The driver name is not lowercased here, so the search for "UniVerse" is
			// case-sensitive.
			Result = (Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Elrevia.Delphi.Units.System.Pos("UniVerse", aPilote) != 0));
			return Result;
		}
		
		public bool IsODBCUniverse()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsUniverse((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FCoucheDBExpress, FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsVentePartnerParDefaut(TmrConnexion.ConnexionClass Self, string aPilote)
		{
			bool Result = default(bool);
			// The layer name is not checked. Either substring in the lowercased driver name is
			// enough, whatever the layer.
			Result = ((Elrevia.Delphi.Units.System.Pos("codebaseodbcstand", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0) || (Elrevia.Delphi.Units.System.Pos("microsoft dbase driver", Elrevia.Vcl.Units.SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}
		
		public bool IsVentePartnerParDefaut()
		{
			bool Result = default(bool);
			Result = TmrConnexion.ClassIsVentePartnerParDefaut((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FPilote);
			return Result;
		}

		[Elrevia.Delphi.TMethodAttribute(4)]
		public static string ClassGetBibliothequeAS400(TmrConnexion.ConnexionClass Self, bool aIsUnidac, Elrevia.Vcl.TStrings aParamValues)
		{
			string Result = default(string);
			if (aIsUnidac)
			{
				// For UniDAC, the library is read straight from the "Lib" entry of the parameter
				// list.
				Result = aParamValues.get_Values("Lib");
			}
			else
			{
				// Keeps the text after "libs=" in the "Custom String" entry. Example: "x;libs=ABC"
				// has length 10, and Pos returns 3 (1-based), so 10 - 3 - 4 = 3 and RightStr
				// yields "ABC".
				Result = Elrevia.Vcl.Units.StrUtils.RightStr(aParamValues.get_Values("Custom String"), (System.String.IsNullOrEmpty(aParamValues.get_Values("Custom String"))?(0):(aParamValues.get_Values("Custom String")).Length) - Elrevia.Delphi.Units.System.Pos("libs=", aParamValues.get_Values("Custom String")) - 4);
			}
			return Result;
		}

		public string GetBibliothequeAS400()
		{
			string Result = default(string);
			Result = TmrConnexion.ClassGetBibliothequeAS400((Elrevia.Delphi.TObjectHelper.ClassType(this) as TmrConnexion.ConnexionClass), FIsUniDAC, FParametre);
			return Result;
		}

		public bool IsRallaNia()
		{
			bool Result = default(bool);
			// SQL Server is tested before MySQL, and the answer then comes from the source
			// connection's engine-specific check. Any other engine gives false without a query.
			if (IsSQLServer())
			{
				Result = FmrConnectionSource.IsRallaNia_SQLServeur();
			}
			else
			{
				if (IsMySQL())
				{
					Result = FmrConnectionSource.IsRallaNia_MySQL();
				}
				else
				{
					Result = false;
				}
			}
			return Result;
		}

		public bool IsTotem()
		{
			bool Result = default(bool);
			Result = false;
			Elrevia.Vcl.TDataSet LvDataSet = default(Elrevia.Vcl.TDataSet);
			LvDataSet = null;
			// When the editor is eTotem1 and the source is not Access, the result stays false.
			// eTotem2 decides by the connection name alone, and every other case queries the
			// database.
			if ((!(mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eTotem1)) || (IsAccess()))
			{
				if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eTotem2)
				{
					Result = Elrevia.Vcl.Units.SysUtils.SameText(FNom, "totem");
				}
				else
				{
					mrConnection.TmrQuery LvQuery = default(mrConnection.TmrQuery);
					LvQuery = FmrConnectionSource.CreerQuery();
					try
					{
						try
						{
							// Ouverture de la connexion si elle est fermée
							if (!FmrConnectionSource.IsConnected())
							{
								FmrConnectionSource.Open();
							}
							// Scans every PAR_CODE row and stops at the first one equal to
							// "myreport", ignoring case.
							LvQuery.SetSQL("SELECT PAR_CODE FROM TBPARAM");
							LvDataSet = LvQuery.DataSet();
							LvDataSet.Open();
							LvDataSet.First();
							while (!LvDataSet.Eof)
							{
								if (Elrevia.Vcl.Units.SysUtils.SameText(LvDataSet.Fields[0].AsString, "myreport"))
								{
									Result = true;
									break;
								}
								LvDataSet.Next();
							}
						}
						catch (System.Exception LvException)
						{
							// Errors from opening or querying are shown as a message and are not
							// rethrown. The result keeps whatever value it held at that point.
							mrCommun.Units.mrCommun.mrShowMessageTest("Interne : " + LvException.Message);
						}
					}
					finally
					{
						if (!(LvDataSet == null))
						{
							LvDataSet.Close();
						}
						LvQuery.Free();
						// The source connection is closed on exit whether or not it was open on
						// entry. The same cleanup order is used by every probe below: dataset
						// first, then query, then connection.
						FmrConnectionSource.Close();
					}
				}
			}
			return Result;
		}

		public bool IsBrideZa()
		{
			bool Result = default(bool);
			if (!IsFirebirdNatif())
			{
				Result = false;
			}
			else
			{
				// True only for native Firebird connections whose "Database" parameter contains
				// the directory returned by GetCheminRepertoire.
				Result = Elrevia.Delphi.Units.System.Pos(GetCheminRepertoire(), FParametre.get_Values("Database")) != 0;
			}
			return Result;
		}

		public bool IsTalsatro1()
		{
			bool Result = default(bool);
			if (!IsPostgreSQL())
			{
				Result = false;
			}
			else
			{
				Result = false;
				mrConnection.TmrQuery LvQuery = default(mrConnection.TmrQuery);
				Elrevia.Vcl.TDataSet LvDataSet = default(Elrevia.Vcl.TDataSet);
				LvQuery = FmrConnectionSource.CreerQuery();
				LvDataSet = null;
				try
				{
					// ----- Ouverture de la connexion si elle est fermée
					if (!FmrConnectionSource.IsConnected())
					{
						FmrConnectionSource.Open();
					}
					// Any row in db_version makes this true. An empty table gives a count of 0 and
					// false, and a missing table raises an error that the catch turns into false.
					LvQuery.SetSQL("SELECT count(*) FROM db_version");
					LvDataSet = LvQuery.DataSet();
					LvDataSet.Open();
					LvDataSet.First();
					Result = LvDataSet.Fields[0].AsInteger > 0;
				}
				catch (System.Exception)
				{
					// Exception if tables not found means not talsatro1 database
				}
				finally
				{
					if (!(LvDataSet == null))
					{
						LvDataSet.Close();
					}
					LvQuery.Free();
					FmrConnectionSource.Close();
				}
			}
			return Result;
		}

		public bool IsFennorio()
		{
			bool Result = default(bool);
			if (!IsSQLServer())
			{
				Result = false;
			}
			else
			{
				Result = false;
				mrConnection.TmrQuery LvQuery = default(mrConnection.TmrQuery);
				Elrevia.Vcl.TDataSet LvDataSet = default(Elrevia.Vcl.TDataSet);
				LvQuery = FmrConnectionSource.CreerQuery();
				LvDataSet = null;
				try
				{
					// ----- Ouverture de la connexion si elle est fermée
					if (!FmrConnectionSource.IsConnected())
					{
						FmrConnectionSource.Open();
					}
					LvQuery.SetSQL("select CDMODULE from DLS_MODULE where CDMODULE='DLC'");
					LvDataSet = LvQuery.DataSet();
					LvDataSet.Open();
					LvDataSet.First();
					// Only the first row's CDMODULE is read, and it must equal "DLC" with ordinal,
					// case-sensitive matching.
					Result = System.String.CompareOrdinal(LvDataSet.Fields[0].AsString, "DLC") == 0;
				}
				catch (System.Exception)
				{
					// Exception if tables not found means not fennorio database
				}
				finally
				{
					if (!(LvDataSet == null))
					{
						LvDataSet.Close();
					}
					LvQuery.Free();
					FmrConnectionSource.Close();
				}
			}
			return Result;
		}

		/// <summary>
		/// Unlike the other probes, there is no engine check, so this query runs against any source
		/// connection.
		/// </summary>
		public bool IsFenvelia()
		{
			bool Result = default(bool);
			Result = false;
			mrConnection.TmrQuery LvQuery = default(mrConnection.TmrQuery);
			Elrevia.Vcl.TDataSet LvDataSet = default(Elrevia.Vcl.TDataSet);
			LvQuery = FmrConnectionSource.CreerQuery();
			LvDataSet = null;
			try
			{
				// ----- Ouverture de la connexion si elle est fermée
				if (!FmrConnectionSource.IsConnected())
				{
					FmrConnectionSource.Open();
				}
				LvQuery.SetSQL("select clefEcorec from ecorec");
				LvDataSet = LvQuery.DataSet();
				LvDataSet.Open();
				LvDataSet.First();
				// True only when the first row's clefEcorec is the integer 1. Any other value, or
				// a query error, gives false.
				Result = LvDataSet.Fields[0].AsInteger == 1;
			}
			catch (System.Exception)
			{
				// Exception if tables not found means not fenvelia database
			}
			finally
			{
				if (!(LvDataSet == null))
				{
					LvDataSet.Close();
				}
				LvQuery.Free();
				FmrConnectionSource.Close();
			}
			return Result;
		}

		public bool IsLanlerex()
		{
			bool Result = default(bool);
			// Requires the layer name to be exactly "OleDB(ADO)", and then searches the ADO
			// provider string for "ACTOLEDB", case-sensitively.
			if (System.String.CompareOrdinal(FCoucheDBExpress, "OleDB(ADO)") != 0)
			{
				Result = false;
			}
			else
			{
				Result = Elrevia.Delphi.Units.System.Pos("ACTOLEDB", (FmrConnectionSource as mrADOConnection.TmrADOConnection).ADOConnection.get_Provider()) != 0;
			}
			return Result;
		}

		public bool IsIxmemex()
		{
			bool Result = default(bool);
			Result = false;
			if (IsOracle())
			{
				mrConnection.TmrQuery LvQuery = default(mrConnection.TmrQuery);
				Elrevia.Vcl.TDataSet LvDataSet = default(Elrevia.Vcl.TDataSet);
				LvQuery = FmrConnectionSource.CreerQuery();
				LvDataSet = null;
				try
				{
					// ----- Ouverture de la connexion si elle est fermée
					if (!FmrConnectionSource.IsConnected())
					{
						FmrConnectionSource.Open();
					}
					LvQuery.SetSQL("SELECT context_code FROM table(gestion_context.get_ixmemex_contexts) WHERE context_libelle LIKE 'WINTRANS%' ");
					LvDataSet = LvQuery.DataSet();
					LvDataSet.Open();
					LvDataSet.First();
					// LIKE 'WINTRANS%' can return longer codes, but only a first row whose code is
					// exactly "WINTRANS" gives true.
					Result = System.String.CompareOrdinal(LvDataSet.Fields[0].AsString, "WINTRANS") == 0;
				}
				catch (System.Exception)
				{
					// Exception if tables not found means not ixmemex database
				}
				finally
				{
					if (!(LvDataSet == null))
					{
						LvDataSet.Close();
					}
					LvQuery.Free();
					FmrConnectionSource.Close();
				}
			}
			return Result;
		}

		public bool IsTellaLix()
		{
			bool Result = default(bool);
			Result = false;
			// The same query is tried for both PostgreSQL and HyperFile over ODBC.
			if (IsPostgreSQL() || IsHyperFileODBC())
			{
				mrConnection.TmrQuery LvQuery = default(mrConnection.TmrQuery);
				Elrevia.Vcl.TDataSet LvDataSet = default(Elrevia.Vcl.TDataSet);
				LvQuery = FmrConnectionSource.CreerQuery();
				LvDataSet = null;
				try
				{
					// ----- Ouverture de la connexion si elle est fermée
					if (!FmrConnectionSource.IsConnected())
					{
						FmrConnectionSource.Open();
					}
					string LvSQL = default(string);
					LvSQL = "SELECT " + " Parametrage_PGI.LibelleParametre AS LibelleParametre," + "\tParametrage_PGI.Logiciel AS Logiciel," + "\tParametrage_PGI.ValeurParametre AS ValeurParametre";
					// "FROM" and "WHERE" carry no trailing space, so the leading tabs in the next
					// pieces are the only separators in the final SQL.
					LvSQL = LvSQL + " " + "FROM" + "\tParametrage_PGI " + "WHERE" + "\tParametrage_PGI.Logiciel = 0 " + "AND Parametrage_PGI.LibelleParametre = 'PBCReport' ";
					LvQuery.SetSQL(LvSQL);
					LvDataSet = LvQuery.DataSet();
					LvDataSet.Open();
					LvDataSet.First();
					// Index 2 is the third selected column, ValeurParametre, and the result is
					// true only when it equals 1.
					Result = LvDataSet.Fields[2].AsInteger == 1;
				}
				catch (System.Exception)
				{
					// Exception if tables not found means not tellalix database
				}
				finally
				{
					if (!(LvDataSet == null))
					{
						LvDataSet.Close();
					}
					LvQuery.Free();
					FmrConnectionSource.Close();
				}
			}
			return Result;
		}

		public bool IsADO()
		{
			bool Result = default(bool);
			// Only the exact, case-sensitive layer names "ODBC(ADO)" and "OleDB(ADO)" count as
			// ADO.
			if (System.String.CompareOrdinal(FCoucheDBExpress, "ODBC(ADO)") != 0 && (System.String.CompareOrdinal(FCoucheDBExpress, "OleDB(ADO)")) != 0)
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}

		public bool IsFirstPermis()
		{
			bool Result = default(bool);
			// IsSage500Modulaire needs a layer name starting with "ODBC", and "OleDB(ADO)" does
			// not. So this is false only for "ODBC(ADO)" with a driver name containing "sage ligne
			// 500 modulaire".
			if (IsADO() && IsSage500Modulaire())
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}

		public bool IsMyVP()
		{
			bool Result = default(bool);
			// Both conditions must hold for true: IsVentePartner is set, and the MyVP_Exe file
			// exists in the directory of the running executable.
			if ((!IsVentePartner) || (!Elrevia.Vcl.Units.SysUtils.FileExists(mrCommun.Units.mrCommun.mrExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName) + mrConnexion.Units.mrConnexion.MyVP_Exe)))
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}

		public bool IsDoitFermerConnexion()
		{
			bool Result = default(bool);
			// File connections never need closing. Otherwise closing is required for native
			// Firebird, Firebird over ODBC and UniDAC connections.
			if (IsConnexionFichier)
			{
				Result = false;
			}
			else
			{
				if (!IsFirebirdNatif() && !IsFirebirdODBC() && !IsUniDAC)
				{
					Result = false;
				}
				else
				{
					Result = true;
				}
			}
			return Result;
		}

		public bool IsGroupByUtiliseIndex()
		{
			bool Result = default(bool);
			Result = IsInformix();
			return Result;
		}

		public bool IsOrderByUtiliseIndex()
		{
			bool Result = default(bool);
			// True for MySQL or Informix, whereas IsGroupByUtiliseIndex above is true for Informix
			// alone.
			if (!IsMySQL() && !IsInformix())
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}
		
		public bool IsJointureUtilisePlus()
		{
			bool Result = default(bool);
			// Requires an Oracle connection, by the six-character prefix or an ODBC driver name,
			// and a left-join marker exactly equal to "(+)".
			if (!IsOracle() || System.String.CompareOrdinal(FSyntaxeSQL.JointureG, "(+)") != 0)
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}

	}
}
