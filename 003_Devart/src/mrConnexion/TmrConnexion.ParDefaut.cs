/*
 * Supplies per-database defaults for a connection and keeps the table names of its models in line
 * when a connection, folder or model is renamed. A static routine picks the quoting, date and join
 * text for building SQL by running driver tests in a fixed order. A second static routine fills a
 * parameter list with template settings for a named driver layer, and
 * InitialiserParametreParDefaut feeds it this instance's layer, UniDAC flag and DW status. The
 * other methods walk every table of every model in mrModeleList and split each table's Nom on '/'.
 * Names starting with "DW" are read as DW/folder/table and all others as prefix/table.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using mrComponent;
using mrModele;
using mrProjet;
using mrTableDW;

namespace mrConnexion
{
    [Elrevia.Delphi.TUnitNameAttribute("mrConnexion")]
    public partial class TmrConnexion : TmrComponent
    {
        /// <summary>
        /// Combines two connection-type tests: the result is true only when IsInformix() is true
        /// and IsLuxena() is false, so a connection for which both tests hold gives false.
        /// </summary>
        public bool IsJointureUtiliseInformixOuter()
        {
            bool Result;
            Result = IsInformix() && !(IsLuxena());
            return Result;
        }

        /// <summary>
        /// Full joins are refused when either IsMySQL() or IsJointureUtilisePlus() is true; for
        /// example a MySQL connection gives false whatever IsJointureUtilisePlus() returns.
        /// </summary>
        public bool IsJointureTotaleAutorisee()
        {
            bool Result;
            Result = !(IsMySQL() || IsJointureUtilisePlus());
            return Result;
        }

        /// <summary>
        /// True for MySQL or PostgreSQL connections and false for every other kind.
        /// </summary>
        public bool IsUtiliseMetaDataTable()
        {
            bool Result;
            Result = IsMySQL() || IsPostgreSQL();
            return Result;
        }

        /// <summary>
        /// Narrower than IsUtiliseMetaDataTable: a PostgreSQL connection gets true there but false
        /// here, since only IsMySQL() counts.
        /// </summary>
        public bool IsUtiliseShowTable()
        {
            bool Result;
            Result = IsMySQL();
            return Result;
        }

        /// <summary>
        /// Builds the SQL syntax description for a layer/driver pair. The ClassIs… tests run in the
        /// order written and the first match wins, so a pair satisfying two tests takes the earlier
        /// branch. If none matches, the final else supplies single-quoted text and dates, MDY order
        /// with '/', and LEFT/RIGHT/FULL OUTER JOIN. Self is the class reference handed on to every
        /// test.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static TSyntaxeSQL ClassSyntaxeSQLParDefaut(TmrConnexion.ConnexionClass Self, String aCoucheDBExpress, String aPilote)
        {
            // Result starts as default(TSyntaxeSQL), so any field not assigned below keeps its
            // default value; SeparateurBiblioAS400, for instance, is written only in the
            // ClassIsAS400 branch.
            TSyntaxeSQL Result = default(TSyntaxeSQL);
            // Each of the nineteen locals is assigned in every branch, which is what lets the copy
            // into Result after the chain satisfy C# definite assignment; a new branch must assign
            // all of them or the method no longer compiles.
            String cDelimTexteG;
            String cDelimTexteD;
            String cDelimDateG;
            String cDelimDateD;
            String cSeparateurDate;
            String cFormatDate;
            String cDelimNumG;
            String cDelimNumD;
            String cDelimBoolG;
            String cDelimBoolD;
            String cDelimTableG;
            String cDelimTableD;
            String cDelimChampG;
            String cDelimChampD;
            String cJointureG;
            String cJointureD;
            String cJointureTotale;
            String cParametreDropTable;
            String cParametreCreateTable;

            if (TmrConnexion.ClassIsOracle(Self, aCoucheDBExpress, aPilote))
            {
                // The date pair forms a TO_DATE call whose mask is day/month/year with '/'
                // separators, so cSeparateurDate "/" and cFormatDate "DMY" must stay consistent
                // with that mask. Both outer-join values are the "(+)" marker and cJointureTotale
                // is empty, so this branch offers no full-join text.
                cDelimTexteG = "\x27";
                cDelimTexteD = "\x27";
                cDelimDateG = "TO_DATE(\x27";
                cDelimDateD = "','DD/MM/YYYY HH24:MI:SS')";
                cSeparateurDate = "/";
                cFormatDate = "DMY";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "";
                cDelimChampD = "";
                cJointureG = "(+)";
                cJointureD = "(+)";
                cJointureTotale = "";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            if (TmrConnexion.ClassIsSQLServer(Self, aCoucheDBExpress, aPilote))
            {
                // Table and field names are wrapped in double quotes here, the only branch besides
                // ClassIsProgress that quotes identifiers; dates go through CONVERT in YMD order
                // with '-' as separator.
                cDelimTexteG = "\x27";
                cDelimTexteD = "\x27";
                cDelimDateG = "CONVERT(DATETIME,\x27";
                cDelimDateD = "\x27,102)";
                cSeparateurDate = "-";
                cFormatDate = "YMD";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "\x22";
                cDelimTableD = "\x22";
                cDelimChampG = "\x22";
                cDelimChampD = "\x22";
                cJointureG = "LEFT OUTER JOIN";
                cJointureD = "RIGHT OUTER JOIN";
                cJointureTotale = "FULL OUTER JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            if (TmrConnexion.ClassIsDBase(Self, aCoucheDBExpress, aPilote))
            {
                // Text uses double quotes, while dates use the {d '...'} escape form in YMD order
                // with '-'.
                cDelimTexteG = "\x22";
                cDelimTexteD = "\x22";
                cDelimDateG = "{d \x27";
                cDelimDateD = "\x27}";
                cSeparateurDate = "-";
                cFormatDate = "YMD";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "";
                cDelimChampD = "";
                cJointureG = "LEFT OUTER JOIN";
                cJointureD = "RIGHT OUTER JOIN";
                cJointureTotale = "FULL OUTER JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            if (TmrConnexion.ClassIsSage(Self, aCoucheDBExpress, aPilote))
            {
                // Same date escape form and join text as the ClassIsDBase branch; only the text
                // delimiter differs, being a single quote instead of a double quote.
                cDelimTexteG = "\x27";
                cDelimTexteD = "\x27";
                cDelimDateG = "{d \x27";
                cDelimDateD = "\x27}";
                cSeparateurDate = "-";
                cFormatDate = "YMD";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "";
                cDelimChampD = "";
                cJointureG = "LEFT OUTER JOIN";
                cJointureD = "RIGHT OUTER JOIN";
                cJointureTotale = "FULL OUTER JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            if (TmrConnexion.ClassIsAccess(Self, aCoucheDBExpress, aPilote))
            {
                // Dates sit between '#' marks in MDY order, names are wrapped in backquotes, and
                // the join keywords are written without OUTER.
                cDelimTexteG = "\x27";
                cDelimTexteD = "\x27";
                cDelimDateG = "#";
                cDelimDateD = "#";
                cSeparateurDate = "/";
                cFormatDate = "MDY";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "`";
                cDelimTableD = "`";
                cDelimChampG = "`";
                cDelimChampD = "`";
                cJointureG = "LEFT JOIN";
                cJointureD = "RIGHT JOIN";
                cJointureTotale = "FULL JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            if (TmrConnexion.ClassIsInformix(Self, aCoucheDBExpress, aPilote))
            {
                // Text and dates both use double quotes in MDY order, and all three join values
                // are the single keyword "OUTER" instead of a JOIN clause.
                cDelimTexteG = "\x22";
                cDelimTexteD = "\x22";
                cDelimDateG = "\x22";
                cDelimDateD = "\x22";
                cSeparateurDate = "/";
                cFormatDate = "MDY";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "";
                cDelimChampD = "";
                cJointureG = "OUTER";
                cJointureD = "OUTER";
                cJointureTotale = "OUTER";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            if (TmrConnexion.ClassIsFirebirdNatif(Self, aCoucheDBExpress) || TmrConnexion.ClassIsFirebirdODBC(Self, aCoucheDBExpress, aPilote))
            {
                // Reached when either Firebird test matches; ClassIsFirebirdNatif is called
                // without the driver argument, so it decides from the layer alone.
                cDelimTexteG = "\x22";
                cDelimTexteD = "\x22";
                cDelimDateG = "\x22";
                cDelimDateD = "\x22";
                cSeparateurDate = "/";
                cFormatDate = "MDY";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "";
                cDelimChampD = "";
                cJointureG = "LEFT OUTER JOIN";
                cJointureD = "RIGHT OUTER JOIN";
                cJointureTotale = "FULL OUTER JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            if (TmrConnexion.ClassIsAS400(Self, aCoucheDBExpress, aPilote))
            {
                // Text and dates use plain single quotes, with dates in MDY order and '/'
                // separators.
                cDelimTexteG = "\x27";
                cDelimTexteD = "\x27";
                cDelimDateG = "\x27";
                cDelimDateD = "\x27";
                cSeparateurDate = "/";
                cFormatDate = "MDY";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "";
                cDelimChampD = "";
                cJointureG = "LEFT OUTER JOIN";
                cJointureD = "RIGHT OUTER JOIN";
                cJointureTotale = "FULL OUTER JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
                // The only place SeparateurBiblioAS400 is set; every other branch leaves it at its
                // default.
                Result.SeparateurBiblioAS400 = "/";
            }
            else
            if (TmrConnexion.ClassIsMySQL(Self, aCoucheDBExpress, aPilote))
            {
                // Double quotes for text and dates, with YMD order but '/' as separator.
                cDelimTexteG = "\x22";
                cDelimTexteD = "\x22";
                cDelimDateG = "\x22";
                cDelimDateD = "\x22";
                cSeparateurDate = "/";
                cFormatDate = "YMD";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "";
                cDelimChampD = "";
                cJointureG = "LEFT OUTER JOIN";
                cJointureD = "RIGHT OUTER JOIN";
                cJointureTotale = "FULL OUTER JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            if (TmrConnexion.ClassIsProgress(Self, aCoucheDBExpress, aPilote))
            {
                // Only field names are quoted, with double quotes, while table names stay bare;
                // dates are YMD with '-'.
                cDelimTexteG = "\x27";
                cDelimTexteD = "\x27";
                cDelimDateG = "\x27";
                cDelimDateD = "\x27";
                cSeparateurDate = "-";
                cFormatDate = "YMD";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "\x22";
                cDelimChampD = "\x22";
                cJointureG = "LEFT OUTER JOIN";
                cJointureD = "RIGHT OUTER JOIN";
                cJointureTotale = "FULL OUTER JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            if (TmrConnexion.ClassIsPostgreSQL(Self, aCoucheDBExpress, aPilote))
            {
                // Every value here matches the final fallback branch, so removing the
                // ClassIsPostgreSQL test would not change the result for such pairs.
                cDelimTexteG = "\x27";
                cDelimTexteD = "\x27";
                cDelimDateG = "\x27";
                cDelimDateD = "\x27";
                cSeparateurDate = "/";
                cFormatDate = "MDY";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "";
                cDelimChampD = "";
                cJointureG = "LEFT OUTER JOIN";
                cJointureD = "RIGHT OUTER JOIN";
                cJointureTotale = "FULL OUTER JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            else
            {
                // Fallback for any pair no test recognises, including an empty layer or driver
                // name.
                cDelimTexteG = "\x27";
                cDelimTexteD = "\x27";
                cDelimDateG = "\x27";
                cDelimDateD = "\x27";
                cSeparateurDate = "/";
                cFormatDate = "MDY";
                cDelimNumG = "";
                cDelimNumD = "";
                cDelimBoolG = "";
                cDelimBoolD = "";
                cDelimTableG = "";
                cDelimTableD = "";
                cDelimChampG = "";
                cDelimChampD = "";
                cJointureG = "LEFT OUTER JOIN";
                cJointureD = "RIGHT OUTER JOIN";
                cJointureTotale = "FULL OUTER JOIN";
                cParametreDropTable = "";
                cParametreCreateTable = "";
            }
            // The copy into Result is done once here, so each branch only has to set locals.
            Result.DelimTexteG = cDelimTexteG;
            Result.DelimTexteD = cDelimTexteD;
            Result.DelimDateG = cDelimDateG;
            Result.DelimDateD = cDelimDateD;
            Result.SeparateurDate = cSeparateurDate;
            Result.FormatDate = cFormatDate;
            Result.DelimNumG = cDelimNumG;
            Result.DelimNumD = cDelimNumD;
            Result.DelimBoolG = cDelimBoolG;
            Result.DelimBoolD = cDelimBoolD;
            Result.DelimTableG = cDelimTableG;
            Result.DelimTableD = cDelimTableD;
            Result.DelimChampG = cDelimChampG;
            Result.DelimChampD = cDelimChampD;
            Result.JointureG = cJointureG;
            Result.JointureD = cJointureD;
            Result.JointureTotale = cJointureTotale;
            Result.ParametreDropTable = cParametreDropTable;
            Result.ParametreCreateTable = cParametreCreateTable;

            return Result;
        }

        /// <summary>
        /// Clears aParametre, then writes template Name=Value lines for the first branch whose
        /// layer name matches exactly and case-sensitively; an unmatched name leaves the list
        /// empty. "MSSQL" and "AS400" have separate sets depending on aIsUniDAC. "Access" and
        /// "PostgreSQL" get entries only when aIsUniDAC is true. aIsDW affects only "Oracle
        /// (ODAC)".
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static void ClassParametreParDefaut(TmrConnexion.ConnexionClass Self, TStrings aParametre, String aCoucheDBExpress, bool aIsUniDAC, bool aIsDW)
        {
            // Clearing first means earlier settings, including any stored password, are replaced
            // rather than merged with the template.
            aParametre.Clear();

            if (aCoucheDBExpress == "Oracle")
            {
                // Keys that must be present with an empty value are written with Add("Key=")
                // rather than set_Values, which keeps the bare key line in the list.
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("GetDriverFunc", "getSQLDriverORA");
                aParametre.set_Values("LibraryName", "dbexpoda.dll");
                aParametre.set_Values("VendorLib", "OCI.DLL");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("Oracle TransIsolation", "ReadCommited");
            }
            else
            if (aCoucheDBExpress == "Oracle (ODAC)")
            {
                // This layer names the server through HostName and has no Database line unless
                // aIsDW is set.
                aParametre.set_Values("HostName", "Server");
                if (aIsDW)
                {
                    // aIsDW is true when InitialiserParametreParDefaut finds this connection is
                    // its owner project's mrConnDW, so only that connection gets an empty Database
                    // entry.
                    aParametre.Add("Database=");
                }
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("GetDriverFunc", "getSQLDriverORA");
                aParametre.set_Values("LibraryName", "dbexpoda.dll");
                aParametre.set_Values("VendorLib", "OCI.DLL");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("Oracle TransIsolation", "ReadCommited");
            }
            else
            if (aCoucheDBExpress == "MSSQL" && !(aIsUniDAC))
            {
                // The non-UniDAC "MSSQL" set carries the full dbExpress driver keys
                // (GetDriverFunc, LibraryName, VendorLib) plus an OS Authentication switch set to
                // False.
                aParametre.set_Values("HostName", "ServerName");
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("OS Authentication", "False");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("GetDriverFunc", "getSQLDriverSQLServer");
                aParametre.set_Values("LibraryName", "dbexpsda.dll");
                aParametre.set_Values("VendorLib", "oledb");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("MSSQL TransIsolation", "ReadCommited");
            }
            else
            if (aCoucheDBExpress == "MSSQL" & aIsUniDAC)
            {
                // With aIsUniDAC the "MSSQL" template is reduced to host, database and
                // credentials, with no driver library keys.
                aParametre.set_Values("HostName", "ServerName");
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
            }
            else
            if (aCoucheDBExpress == "Access" & aIsUniDAC)
            {
                // Reached only with aIsUniDAC; a non-UniDAC "Access" layer falls through every
                // branch and leaves the list empty.
                aParametre.set_Values("Database", "C:\\DATABASE.MDB");
                aParametre.set_Values("Password", "password");
            }
            else
            if (aCoucheDBExpress == "PostgreSQL" & aIsUniDAC)
            {
                aParametre.set_Values("HostName", "ServerName");
                aParametre.set_Values("Port", "5432");
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
            }
            else
            if (aCoucheDBExpress == "Interbase")
            {
                // SQLDialect, RoleName, CommitRetain and WaitOnLocks are set here in addition to
                // the usual driver keys, and ServerCharSet is left empty.
                aParametre.set_Values("HostName", "SERVER");
                aParametre.set_Values("Database", "C:\\DATABASE.MRD");
                aParametre.set_Values("User_Name", "sysdba");
                aParametre.set_Values("Password", "masterkey");
                aParametre.set_Values("SQLDialect", "1");
                aParametre.set_Values("GetDriverFunc", "getSQLDriverINTERBASE");
                aParametre.set_Values("LibraryName", "dbexpint.dll");
                aParametre.set_Values("VendorLib", "GDS32.DLL");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("CommitRetain", "False");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("RoleName", "RoleName");
                aParametre.Add("ServerCharSet=");
                aParametre.set_Values("Interbase TransIsolation", "ReadCommited");
                aParametre.set_Values("WaitOnLocks", "True");
            }
            else
            if (aCoucheDBExpress == "Informix")
            {
                aParametre.set_Values("HostName", "ServerName");
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("GetDriverFunc", "getSQLDriverINFORMIX");
                aParametre.set_Values("LibraryName", "dbexpinf.dll");
                aParametre.set_Values("VendorLib", "isqlb09a.dll");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("Informix TransIsolation", "ReadCommited");
                aParametre.set_Values("TrimChar", "True");
            }
            else
            if (aCoucheDBExpress == "Informix(Luxena)")
            {
                // The HostName value itself carries a semicolon-separated list of further options
                // after the server name, rather than a plain host.
                aParametre.set_Values("HostName", "InformixServer=server; WaitOnLocks=False; Trim Char=False; money=currency; decimal=bcd; int8=fmtbcd; lvarchar=string");
                aParametre.set_Values("Database", "database");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("AutoCommit", "True");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("WaitOnLocks", "True");
                aParametre.set_Values("CommitRetain", "True");
                aParametre.set_Values("InformixLuxena TransIsolation", "ReadCommitted");
                aParametre.set_Values("Trim Char", "False");
                aParametre.set_Values("LibraryName", "lxdbexpinfpro.dll");
                aParametre.set_Values("GetDriverFunc", "getInformixDriver");
                aParametre.set_Values("VendorLib", "isqlt09a.dll");
            }
            else
            if (aCoucheDBExpress == "MySQL")
            {
                // Points at localhost with a placeholder database, and VendorLib is set to a
                // non-library text value.
                aParametre.set_Values("HostName", "localhost");
                aParametre.set_Values("Database", "DBNAME");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("GetDriverFunc", "getSQLDriverMySQLDirect");
                aParametre.set_Values("LibraryName", "dbexpmda.dll");
                aParametre.set_Values("VendorLib", "not used");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("LocaleCode", "0000");
            }
            else
            if (aCoucheDBExpress == "AS400" && !(aIsUniDAC))
            {
                // Non-UniDAC "AS400" uses "*" as Database and puts its options in Custom String,
                // whose libs= entry is left empty for the user to fill.
                aParametre.set_Values("Database", "*");
                aParametre.set_Values("Custom String", "/trace=0/limitmd=0/fullquoting/libs=");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("GetDriverFunc", "getSQLDriverCA400");
                aParametre.set_Values("LibraryName", "dbexpca400.dll");
                aParametre.set_Values("VendorLib", "cwbdb.dll");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.Add("ServerCharSet=");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("RowSetSize", "-1");
                aParametre.set_Values("RoleName", "/sysnaming");
                aParametre.set_Values("CommitRetain", "True");
                aParametre.set_Values("AutoCommit", "True");
                aParametre.set_Values("Connexion Timeout", "-1");
                aParametre.set_Values("CA400 TransIsolation", "ReadCommited");
                aParametre.set_Values("TrimChar", "True");
            }
            else
            if (aCoucheDBExpress == "AS400" & aIsUniDAC)
            {
                // The UniDAC "AS400" template has an empty Lib line in place of the Custom String
                // options.
                aParametre.set_Values("HostName", "ServerName");
                aParametre.Add("Lib=");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
            }
            else
            if (aCoucheDBExpress == "ODBC")
            {
                // Database holds the DSN name, and user and password are left empty.
                aParametre.set_Values("Database", "DSN");
                aParametre.Add("User_Name=");
                aParametre.Add("Password=");
                aParametre.set_Values("GetDriverFunc", "getSQLDriverODBC");
                aParametre.set_Values("LibraryName", "dbxoodbc.dll");
                aParametre.set_Values("VendorLib", "odbc32.DLL");
                aParametre.set_Values("TrimChar", "True");
            }
            else
            if (aCoucheDBExpress == "ODBC(Easysoft)")
            {
                // Differs from the "ODBC" template only in LibraryName and the extra RowSetSize
                // value.
                aParametre.set_Values("Database", "DSN");
                aParametre.Add("User_Name=");
                aParametre.Add("Password=");
                aParametre.set_Values("GetDriverFunc", "getSQLDriverODBC");
                aParametre.set_Values("LibraryName", "dbexpodbc.dll");
                aParametre.set_Values("VendorLib", "odbc32.DLL");
                aParametre.set_Values("RowSetSize", "0");
                aParametre.set_Values("TrimChar", "True");
            }
            else
            if (aCoucheDBExpress == "ODBC(ADO)")
            {
                // Only the DSN and empty credentials; no driver keys are written for this layer.
                aParametre.set_Values("Database", "DSN");
                aParametre.Add("User_Name=");
                aParametre.Add("Password=");
            }
            else
            if (aCoucheDBExpress == "OleDB(ADO)")
            {
                // The provider lines depend on QuelEditeur(): eLanlerex gets a fixed Provider
                // value, any other result gets empty Provider, Server and Location lines.
                if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eLanlerex)
                {
                    aParametre.set_Values("Provider", "ACTOLEDB2");
                }
                else
                {
                    aParametre.Add("Provider=");
                    aParametre.Add("Server=");
                    aParametre.Add("Location=");
                }
                // These three empty lines follow either provider choice.
                aParametre.Add("Database=");
                aParametre.Add("User_Name=");
                aParametre.Add("Password=");
            }
        }

        /// <summary>
        /// Resets FParametre to the template for this connection's own FCoucheDBExpress and
        /// FIsUniDAC, then keeps an encrypted copy of the template password. The Owner must be a
        /// TmrProjet, since the direct cast throws for any other type.
        /// </summary>
        public void InitialiserParametreParDefaut()
        {
            // GetMetaFromObject supplies the runtime class reference as Self; aIsDW is true only
            // when this instance is the owner project's mrConnDW.
            TmrConnexion.ClassParametreParDefaut(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrConnexion.ConnexionClass, FParametre, FCoucheDBExpress,
                FIsUniDAC, ReferenceEquals(this, ((TmrProjet)Elrevia.Vcl.TComponentHelper.get_Owner(this)).mrConnDW));
            // Must follow the call above, because it reads the password value the template has
            // just written.
            FMotDePasseCrypte = mrCommun.Units.mrCommun.CrypterMotDePasse(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword));
        }

        /// <summary>
        /// True as soon as any table of any model has a Nom whose first segment is "DW" and second
        /// segment equals aNomDossier exactly; e.g. "DW/Ventes/Clients" with aNomDossier "Ventes"
        /// returns true at once.
        /// </summary>
        public bool IsNomDossierUtilise([In] String aNomDossier)
        {
            bool Result;
            int I;
            int J;

            TStringList LListeMot = new TStringList();

            // Set to true before the loops so that the early return inside them already carries
            // the answer.
            Result = true;
            for (I = 0; I <= mrModeleList.Count - 1; I++)
            {
                for (J = 0; J <= mrModeleList[I].mrTableList.Count - 1; J++)
                {
                    mrCommun.Units.mrCommun.DonnerListeMot('/', mrModeleList[I].mrTableList[J].Nom, ref LListeMot);
                    if (LListeMot.get_Strings(0) == "DW" && LListeMot.get_Strings(1) == aNomDossier)
                    {
                        return Result;
                    }
                }
            }
            // Reached only after every table of every model has been checked without a match.
            Result = false;
            LListeMot.Free();
            return Result;
        }

        /// <summary>
        /// Casts each table to TmrTableDW and reports true when a table's mrModeleSource is
        /// non-null and owned by aConnexion. A table that is not a TmrTableDW makes the cast throw.
        /// </summary>
        public bool IsConnexionUtilisee([In] TmrConnexion aConnexion)
        {
            bool Result;
            int I;
            int J;

            Result = false;
            for (I = 0; I <= mrModeleList.Count - 1; I++)
            {
                for (J = 0; J <= mrModeleList[I].mrTableList.Count - 1; J++)
                {
                    // The null test must come first, since the Owner lookup on a null
                    // mrModeleSource would fail; && skips it in that case.
                    if (((TmrTableDW)mrModeleList[I].mrTableList[J]).mrModeleSource != null && TComponentHelper.get_Owner(((TmrTableDW)mrModeleList[I].mrTableList[J]).mrModeleSource) == aConnexion)
                    {
                        Result = true;
                        // break leaves only the inner loop; the outer loop goes on scanning other
                        // models, but nothing resets Result, so the answer stays true.
                        break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Rewrites the first segment of matching table names from ancienNom to nouveauNom and
        /// saves the model. With aModele null every table is considered; otherwise only tables
        /// whose mrModeleSource equals aModele. Example: "Conn1/Clients", ancienNom "Conn1",
        /// nouveauNom "Conn2" gives "Conn2/Clients". The rebuilt name keeps only the second segment
        /// after the new prefix.
        /// </summary>
        public void RenommerVisuelTableConn(String ancienNom, String nouveauNom, [DefaultParameterValue(null)] TmrModele aModele)
        {
            bool contenu_table_Modele;
            int I;
            int J;

            TStringList LListeMot = new TStringList();

            for (I = 0; I <= mrModeleList.Count - 1; I++)
            {
                for (J = 0; J <= mrModeleList[I].mrTableList.Count - 1; J++)
                {
                    // A null aModele means no filtering, so every table passes.
                    contenu_table_Modele = aModele == null;
                    // The source link is compared through the static Equals, which yields true
                    // when both arguments are the same reference.
                    if (!contenu_table_Modele && Equals(((TmrTableDW)mrModeleList[I].mrTableList[J]).mrModeleSource, aModele))
                    {
                        contenu_table_Modele = true;
                    }
                    if (contenu_table_Modele)
                    {
                        mrCommun.Units.mrCommun.DonnerListeMot('/', mrModeleList[I].mrTableList[J].Nom, ref LListeMot);
                        if (LListeMot.get_Strings(0) == ancienNom)
                        {
                            mrModeleList[I].mrTableList[J].Nom = nouveauNom + "/" + LListeMot.get_Strings(1);
                            // Saving happens once per renamed table, so a model holding several
                            // matching tables is saved several times.
                            mrModeleList[I].Sauver();
                        }
                    }
                }
            }
            LListeMot.Free();
        }

        /// <summary>
        /// Renames a DW folder in table names: "DW/&lt;aAncienNom&gt;/&lt;table&gt;" becomes
        /// "DW/&lt;aNouveauNom&gt;/&lt;table&gt;", e.g. "DW/Ventes/Clients" with "Ventes" to
        /// "Achats" gives "DW/Achats/Clients". aModele filters tables by mrModeleSource exactly as
        /// in RenommerVisuelTableConn, and the model is saved after each rename.
        /// </summary>
        public void RenommerVisuelTableDossier(String aAncienNom, String aNouveauNom, [DefaultParameterValue(null)] TmrModele aModele)
        {
            bool contenu_table_Modele;
            int I;
            int J;

            TStringList LListeMot = new TStringList();

            for (I = 0; I <= mrModeleList.Count - 1; I++)
            {
                for (J = 0; J <= mrModeleList[I].mrTableList.Count - 1; J++)
                {
                    contenu_table_Modele = aModele == null;
                    if (!contenu_table_Modele && Equals(((TmrTableDW)mrModeleList[I].mrTableList[J]).mrModeleSource, aModele))
                    {
                        contenu_table_Modele = true;
                    }
                    if (contenu_table_Modele)
                    {
                        mrCommun.Units.mrCommun.DonnerListeMot('/', mrModeleList[I].mrTableList[J].Nom, ref LListeMot);
                        if (LListeMot.get_Strings(0) == "DW" && LListeMot.get_Strings(1) == aAncienNom)
                        {
                            mrModeleList[I].mrTableList[J].Nom = "DW/" + aNouveauNom + "/" + LListeMot.get_Strings(2);
                            // Only when filtering by model is the table's source relinked, to the
                            // model GetModeleByNomArbre finds under the new path; with aModele
                            // null the existing link is kept. FList is cast to TmrConnexionList
                            // for the lookup.
                            if (aModele != null)
                            {
                                ((TmrTableDW)mrModeleList[I].mrTableList[J]).mrModeleSource = ((TmrConnexionList)FList).GetModeleByNomArbre("DW/" + aNouveauNom + "/" + LListeMot.get_Strings(2));
                            }
                            mrModeleList[I].Sauver();
                        }
                    }
                }
            }
            LListeMot.Free();
        }

        /// <summary>
        /// For tables whose mrModeleSource equals aModele, replaces the table segment when it
        /// equals aAncienNom. DW names change their third segment, e.g. "DW/Ventes/Clients" to
        /// "DW/Ventes/Tiers", and other names their second, e.g. "Conn1/Clients" to "Conn1/Tiers".
        /// Each rename is followed by saving the model that holds the table.
        /// </summary>
        public void RenommerVisuelTableModele(TmrModele aModele, String aAncienNom, String aNouveauNom)
        {
            int I;
            int J;

            TStringList LListeMot = new TStringList();

            for (I = 0; I <= mrModeleList.Count - 1; I++)
            {
                for (J = 0; J <= mrModeleList[I].mrTableList.Count - 1; J++)
                {
                    if (Equals(((TmrTableDW)mrModeleList[I].mrTableList[J]).mrModeleSource, aModele))
                    {
                        mrCommun.Units.mrCommun.DonnerListeMot('/', mrModeleList[I].mrTableList[J].Nom, ref LListeMot);
                        // The "DW" check decides which segment is the table name, since DW names
                        // carry an extra folder segment.
                        if (LListeMot.get_Strings(0) == "DW")
                        {
                            if (LListeMot.get_Strings(2) == aAncienNom)
                            {
                                mrModeleList[I].mrTableList[J].Nom = LListeMot.get_Strings(0) + "/" + LListeMot.get_Strings(1) + "/" + aNouveauNom;
                                mrModeleList[I].Sauver();
                            }
                        }
                        else
                        if (LListeMot.get_Strings(1) == aAncienNom)
                        {
                            mrModeleList[I].mrTableList[J].Nom = LListeMot.get_Strings(0) + "/" + aNouveauNom;
                            mrModeleList[I].Sauver();
                        }
                    }
                }
            }
            LListeMot.Free();
        }

        /// <summary>
        /// Calls MajmrChampList(false, table) on the containing model for every table whose
        /// mrModeleSource equals aModele, refreshing the field lists of tables built from that
        /// model.
        /// </summary>
        public void AjoutChamp(TmrModele aModele)
        {
            bool contenu_table_Modele;
            int I;
            int J;

            for (I = 0; I <= mrModeleList.Count - 1; I++)
            {
                for (J = 0; J <= mrModeleList[I].mrTableList.Count - 1; J++)
                {
                    try
                    {
                        contenu_table_Modele = Equals(((TmrTableDW)mrModeleList[I].mrTableList[J]).mrModeleSource, aModele);
                        if (contenu_table_Modele)
                        {
                            mrModeleList[I].MajmrChampList(false, mrModeleList[I].mrTableList[J]);
                        }
                    }
                    catch
                    {
                        // On failure the model's NomArbre("") is shown through mrShowMessageTest
                        // before the bare throw rethrows the original exception, so processing
                        // stops at the first failing table.
                        mrCommun.Units.mrCommun.mrShowMessageTest(mrModeleList[I].NomArbre(""));
                        throw;
                    }
                }
            }
        }
    }
}
