/*
 * Builds catalog queries on the SYS.ALL_* dictionary views for tables, procedures, index columns,
 * constraints and sequences, then runs them. Each method reads named restriction values from the
 * TStrings and trims them. AddWhere turns the non-empty ones into a condition list, which is
 * formatted into a fixed SELECT. The SELECT is set on the shared FRecordSet, opened, and that same
 * record set is returned, so each call replaces the query and result of the one before. Column
 * aliases are fixed, so a result has the same columns whatever filters apply. In the methods that
 * read SCOPE, the value LOCAL takes the owner from the connection's cached schema instead of the
 * schema restriction.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using System;
using System.Runtime.InteropServices;
using DelphiSystem = Elrevia.Delphi.Units.System;
namespace Devart.Odac
{
	// The catalog queries OraCrMetaData lacks, as the UniDac provider's TOCIMetaData has them.
	public partial class OraCrMetaData
	{
		/// <summary>
		/// Lists tables, views and synonyms from SYS.ALL_OBJECTS, ordered by owner and name.
		/// TABLE_TYPE narrows the OBJECT_TYPE IN list through GetTypesForSQL, which is given all
		/// three allowed names.
		/// </summary>
		protected internal override TData GetTables(TStrings Restrictions)
		{
			string session = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			string objectName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
			string objectTypes = SysUtils.Trim(Restrictions.get_Values("TABLE_TYPE"));
			string text = "";
			// SCOPE is upper-cased before the case-sensitive CompareStr, so local or Local also
			// selects the cached-schema owner. In that case TABLE_SCHEMA is ignored.
			string scope = CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
			string typesForSQL;
			if (DelphiSystem.CompareStr(scope, "LOCAL") != 0)
			{
				this.AddWhere(ref text, "OWNER", session, false);
			}
			else
			{
				this.AddWhere(ref text, "OWNER", (this.FRecordSet as OraRecordSet).FConnection.GetCachedSchema(), false);
			}
			this.AddWhere(ref text, "OBJECT_NAME", objectName, false);
			// The format string puts this text straight before OBJECT_TYPE IN, so a non-empty
			// filter needs a trailing AND. An empty filter leaves only the type condition after
			// WHERE.
			if (DelphiSystem.CompareStr(text, "") != 0)
			{
				text += " AND ";
			}
			typesForSQL = this.GetTypesForSQL(objectTypes, new string[]
			{
				"TABLE",
				"VIEW",
				"SYNONYM"
			});
			this.FRecordSet.SetSQL(CRFunctions._Format("SELECT '' TABLE_CATALOG, OWNER TABLE_SCHEMA, OBJECT_NAME TABLE_NAME, OBJECT_TYPE TABLE_TYPE, CREATED, LAST_DDL_TIME FROM SYS.ALL_OBJECTS WHERE %s OBJECT_TYPE IN (%s) ORDER BY OWNER, OBJECT_NAME ", new object[]
			{
				text,
				typesForSQL
			}));
			this.FRecordSet.Open();
			return this.FRecordSet;
		}

		/// <summary>
		/// Lists procedures and functions from two selects joined by UNION ALL: standalone ones
		/// from SYS.ALL_OBJECTS and packaged ones from SYS.ALL_ARGUMENTS. PROCEDURE_PACKAGE decides
		/// which selects run. An empty value runs both. A value made of two double-quote characters
		/// runs only the standalone select. Any other value runs only the packaged select, filtered
		/// on that package name.
		/// </summary>
		protected internal override TData GetProcedures(TStrings Restrictions)
		{
			string session = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA"));
			string packageName = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_PACKAGE"));
			string procedureName = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
			string objectTypes = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_TYPE"));
			string filter = "";
			string scope = CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
			string sql = "";
			if (DelphiSystem.CompareStr(scope, "LOCAL") != 0)
			{
				this.AddWhere(ref filter, "OWNER", session, false);
			}
			else
			{
				this.AddWhere(ref filter, "OWNER", (this.FRecordSet as OraRecordSet).FConnection.GetCachedSchema(), false);
			}
			this.AddWhere(ref filter, "OBJECT_NAME", procedureName, false);
			bool[] array = null;
			// Standalone select. objectsFilter is a copy so the trailing AND added here does not
			// reach filter, which the packaged select below reuses.
			if (DelphiSystem.CompareStr(packageName, "") == 0 || DelphiSystem.CompareStr(packageName, "\"\"") == 0)
			{
				string objectsFilter = filter;
				if (DelphiSystem.CompareStr(objectsFilter, "") != 0)
				{
					objectsFilter += " AND ";
				}
				sql = this.GetTypesForSQL(objectTypes, new string[]
				{
					"PROCEDURE",
					"FUNCTION"
				});
				sql = CRFunctions._Format("SELECT '' PROCEDURE_CATALOG, OWNER PROCEDURE_SCHEMA, OBJECT_NAME PROCEDURE_NAME, OBJECT_TYPE PROCEDURE_TYPE, '' PROCEDURE_PACKAGE, CREATED, LAST_DDL_TIME, STATUS, NULL OVERLOAD FROM SYS.ALL_OBJECTS WHERE %s OBJECT_TYPE IN (%s) ", new object[]
				{
					objectsFilter,
					sql
				});
			}
			string positionFilter;
			// Packaged select. An empty package name passes this test and the one above, which is
			// how both selects end up in the union.
			if (DelphiSystem.CompareStr(packageName, "") == 0 || DelphiSystem.CompareStr(packageName, "\"\"") != 0)
			{
				if (DelphiSystem.CompareStr(packageName, "") != 0)
				{
					this.AddWhere(ref filter, "PACKAGE_NAME", packageName, false);
				}
				else
				{
					if (DelphiSystem.CompareStr(filter, "") != 0)
					{
						filter += " AND ";
					}
					// With no package named, only rows with a package are taken here, since
					// standalone ones come from the select above.
					filter += "PACKAGE_NAME is not NULL";
				}
				if (DelphiSystem.CompareStr(filter, "") != 0)
				{
					filter += " AND ";
				}
				string text3 = objectTypes;
				string[] allTypes = new string[]
				{
					"PROCEDURE",
					"FUNCTION"
				};
				// array[0] and array[1] say whether PROCEDURE and FUNCTION were requested, in the
				// order of allTypes.
				array = this.ParseTypes(text3, allTypes);
				// Packaged rows are typed from argument positions: the inner query takes
				// MIN(POSITION) per overload, and the outer DECODE names a row FUNCTION when that
				// minimum is 0. Requesting only PROCEDURE keeps minimum 1, only FUNCTION keeps
				// minimum 0, and both keep every row. Neither gives WHERE 1 = 0, which returns no
				// rows but the right columns.
				if (array[0] || array[1])
				{
					if (!array[0] || !array[1])
					{
						string position;
						if (array[0])
						{
							position = "1";
						}
						else
						{
							position = "0";
						}
						positionFilter = "WHERE POSITION = " + position;
					}
					else
					{
						positionFilter = "";
					}
				}
				else
				{
					positionFilter = "WHERE 1 = 0";
				}
				if (DelphiSystem.CompareStr(sql, "") != 0)
				{
					// UNION ALL joins the two selects only when both are present. Their column
					// lists match in order, with TO_DATE(NULL) and '' filling the date and status
					// columns the packaged select does not read.
					sql = sql + "\r\n" + "UNION ALL" + "\r\n";
				}
				sql += CRFunctions._Format("SELECT '' PROCEDURE_CATALOG, OWNER PROCEDURE_SCHEMA, OBJECT_NAME PROCEDURE_NAME, DECODE(POSITION, 0, 'FUNCTION', 'PROCEDURE') PROCEDURE_TYPE, PACKAGE_NAME PROCEDURE_PACKAGE, TO_DATE(NULL) CREATED, TO_DATE(NULL) LAST_DDL_TIME, '' STATUS, OVERLOAD FROM ( SELECT OWNER, PACKAGE_NAME, OBJECT_NAME, OVERLOAD, MIN(POSITION) POSITION FROM SYS.ALL_ARGUMENTS WHERE %s DATA_LEVEL = 0 GROUP BY OWNER, PACKAGE_NAME, OBJECT_NAME, OVERLOAD ) %s", new object[]
				{
					filter,
					positionFilter
				});
			}
			// A single ORDER BY after the union sorts the whole combined result by the output
			// aliases.
			sql = sql + "\r\n" + "ORDER BY PROCEDURE_SCHEMA, PROCEDURE_PACKAGE, PROCEDURE_NAME";
			this.FRecordSet.SetSQL(sql);
			this.FRecordSet.Open();
			return this.FRecordSet;
		}

		/// <summary>
		/// Lists index columns from SYS.ALL_IND_COLUMNS. SYS.ALL_INDEXES is joined only when UNIQUE
		/// is exactly 0 or 1. Any other value, including empty, drops the join and filters on
		/// owner, table and index names only.
		/// </summary>
		protected internal override TData GetIndexColumns(TStrings Restrictions)
		{
			string session = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			string objectName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
			string session2 = SysUtils.Trim(Restrictions.get_Values("INDEX_SCHEMA"));
			string indexName = SysUtils.Trim(Restrictions.get_Values("INDEX_NAME"));
			string text = SysUtils.Trim(Restrictions.get_Values("UNIQUE"));
			string text2 = "";
			this.AddWhere(ref text2, "IC.INDEX_OWNER", session2, false);
			this.AddWhere(ref text2, "IC.TABLE_OWNER", session, false);
			this.AddWhere(ref text2, "IC.TABLE_NAME", objectName, false);
			this.AddWhere(ref text2, "IC.INDEX_NAME", indexName, false);
			string arg;
			// DESCENDING is a constant 0 when GetOracleVersion reports below 9000. Otherwise it is
			// 1 for any IC.DESCEND other than ASC.
			if ((this.FRecordSet as OraRecordSet).FConnection.GetOracleVersion() < 9000u)
			{
				arg = "0";
			}
			else
			{
				arg = "DECODE(IC.DESCEND, 'ASC', 0, 1)";
			}
			string sQL;
			if (DelphiSystem.CompareStr(text, "0") == 0 || DelphiSystem.CompareStr(text, "1") == 0)
			{
				// UNIQUE=1 becomes a condition on I.UNIQUENESS with the value UNIQUE, and UNIQUE=0
				// one with NONUNIQUE.
				if (DelphiSystem.CompareStr(text, "0") == 0)
				{
					text = "NONUNIQUE";
				}
				else
				{
					text = "UNIQUE";
				}
				this.AddWhere(ref text2, "I.UNIQUENESS", text, false);
				// In both joined queries the filter text is followed directly by the join
				// conditions, so it needs a trailing AND when non-empty.
				if (DelphiSystem.CompareStr(text2, "") != 0)
				{
					text2 += " AND ";
				}
				if ((this.FRecordSet.GetCommand().GetConnection() as OraConnection).GetOracleVersion() < 9000u)
				{
					sQL = CRFunctions._Format("SELECT '' TABLE_CATALOG, IC.TABLE_OWNER TABLE_SCHEMA, IC.TABLE_NAME, '' INDEX_CATALOG, IC.INDEX_OWNER INDEX_SCHEMA, IC.INDEX_NAME, IC.COLUMN_NAME, IC.COLUMN_POSITION, %s DESCENDING FROM SYS.ALL_IND_COLUMNS IC, SYS.ALL_INDEXES I WHERE %s       I.OWNER = IC.INDEX_OWNER AND I.INDEX_NAME = IC.INDEX_NAME ORDER BY IC.INDEX_OWNER, IC.TABLE_OWNER, IC.TABLE_NAME, IC.INDEX_NAME, IC.COLUMN_POSITION", new object[]
					{
						arg,
						text2
					});
				}
				else
				{
					// The (+) outer joins to SYS.ALL_CONSTRAINTS keep indexes that back no
					// constraint. The ORDER BY puts primary-key indexes first, then
					// unique-constraint ones, then the rest.
					sQL = CRFunctions._Format("SELECT '' TABLE_CATALOG, IC.TABLE_OWNER TABLE_SCHEMA, IC.TABLE_NAME, '' INDEX_CATALOG, IC.INDEX_OWNER INDEX_SCHEMA, IC.INDEX_NAME, IC.COLUMN_NAME, IC.COLUMN_POSITION, %s DESCENDING FROM SYS.ALL_IND_COLUMNS IC, SYS.ALL_INDEXES I, SYS.ALL_CONSTRAINTS C WHERE %s       I.OWNER = IC.INDEX_OWNER AND I.INDEX_NAME = IC.INDEX_NAME AND       C.TABLE_NAME (+) = IC.TABLE_NAME AND C.INDEX_NAME (+) = IC.INDEX_NAME AND C.OWNER (+)= IC.TABLE_OWNER ORDER BY DECODE(C.CONSTRAINT_TYPE, 'P', 1, 'U', 2, 3), IC.INDEX_OWNER, IC.TABLE_OWNER, IC.TABLE_NAME, IC.INDEX_NAME, IC.COLUMN_POSITION", new object[]
					{
						arg,
						text2
					});
				}
			}
			else
			{
				// Without the join the filter is the whole WHERE clause, so the keyword is added
				// only when there is a condition.
				if (DelphiSystem.CompareStr(text2, "") != 0)
				{
					text2 = "WHERE " + text2;
				}
				sQL = CRFunctions._Format("SELECT '' TABLE_CATALOG, TABLE_OWNER TABLE_SCHEMA, TABLE_NAME, '' INDEX_CATALOG, INDEX_OWNER INDEX_SCHEMA, INDEX_NAME, COLUMN_NAME, COLUMN_POSITION, %s DESCENDING FROM SYS.ALL_IND_COLUMNS IC %s ORDER BY INDEX_OWNER, TABLE_OWNER, TABLE_NAME, INDEX_NAME, COLUMN_POSITION", new object[]
				{
					arg,
					text2
				});
			}
			this.FRecordSet.SetSQL(sQL);
			this.FRecordSet.Open();
			return this.FRecordSet;
		}

		/// <summary>
		/// Lists constraints from SYS.ALL_CONSTRAINTS and turns the one-letter codes into names
		/// with DECODE. Codes other than C, P, U and R come back as UNKNOWN.
		/// </summary>
		protected internal override TData GetConstraints(TStrings Restrictions)
		{
			string session = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			string objectName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
			string constraintName = SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_NAME"));
			string text = SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_TYPE"));
			string text2 = "";
			this.AddWhere(ref text2, "OWNER", session, false);
			this.AddWhere(ref text2, "TABLE_NAME", objectName, false);
			this.AddWhere(ref text2, "CONSTRAINT_NAME", constraintName, false);
			// An empty CONSTRAINT_TYPE adds no type filter. So does a list that sets all five
			// flags, because of the test just below.
			if (DelphiSystem.CompareStr(text, "") != 0)
			{
				string objectTypes = text;
				string[] allTypes = new string[]
				{
					"CHECK",
					"PRIMARY KEY",
					"UNIQUE",
					"FOREIGN KEY",
					"UNKNOWN"
				};
				bool[] array = this.ParseTypes(objectTypes, allTypes);
				if (!array[0] || !array[1] || !array[2] || !array[3] || !array[4])
				{
					text = "";
					// The loop covers indexes 0 to 3, leaving UNKNOWN out. When UNKNOWN is
					// requested, the XOR lists the known types that were not requested, and the
					// clause is negated. Example: CHECK, UNKNOWN gives flags T,F,F,F,T and yields
					// NOT CONSTRAINT_TYPE IN ('P', 'U', 'R'). CHECK, UNIQUE gives CONSTRAINT_TYPE
					// IN ('C', 'U').
					for (int i = 0; i <= (array?.Length ?? 0) - 1 - 1; i++)
					{
						if (array[i] ^ array[4])
						{
							if (DelphiSystem.CompareStr(text, "") != 0)
							{
								text += ", ";
							}
							switch (i)
							{
							case 0:
								text += "'C'";
								break;
							case 1:
								text += "'P'";
								break;
							case 2:
								text += "'U'";
								break;
							case 3:
								text += "'R'";
								break;
							}
						}
					}
					// No code is listed only when all five flags are false, and 0 = 1 then returns
					// no rows.
					if (DelphiSystem.CompareStr(text, "") == 0)
					{
						text = "0 = 1";
					}
					else
					{
						text = "CONSTRAINT_TYPE IN (" + text + ")";
						if (array[4])
						{
							text = "NOT " + text;
						}
					}
					if (DelphiSystem.CompareStr(text2, "") != 0)
					{
						text2 += " AND ";
					}
					text2 += text;
				}
			}
			if (DelphiSystem.CompareStr(text2, "") != 0)
			{
				text2 = "WHERE " + text2;
			}
			string text3;
			// From 9000 on, as GetOracleVersion reports it, the result also carries the backing
			// index owner and name. The older form omits those columns, so the result shape
			// depends on the server.
			if ((this.FRecordSet.GetCommand().GetConnection() as OraConnection).GetOracleVersion() >= 9000u)
			{
				text3 = "SELECT '' TABLE_CATALOG, OWNER TABLE_SCHEMA, TABLE_NAME, CONSTRAINT_NAME, DECODE(CONSTRAINT_TYPE, 'C', 'CHECK', 'P', 'PRIMARY KEY', 'U', 'UNIQUE', 'R', 'FOREIGN KEY', 'UNKNOWN') CONSTRAINT_TYPE, '' INDEX_CATALOG, INDEX_OWNER INDEX_SCHEMA, INDEX_NAME, R_OWNER REFERRED_TABLE_OWNER, R_CONSTRAINT_NAME REFERRED_CONSTRAINT_NAME, DECODE(STATUS, 'ENABLED', 1, 0) ENABLED FROM SYS.ALL_CONSTRAINTS %s ORDER BY OWNER, TABLE_NAME, CONSTRAINT_NAME";
			}
			else
			{
				text3 = "SELECT '' TABLE_CATALOG, OWNER TABLE_SCHEMA, TABLE_NAME, CONSTRAINT_NAME, DECODE(CONSTRAINT_TYPE, 'C', 'CHECK', 'P', 'PRIMARY KEY', 'U', 'UNIQUE', 'R', 'FOREIGN KEY', 'UNKNOWN') CONSTRAINT_TYPE, R_OWNER REFERRED_TABLE_OWNER, R_CONSTRAINT_NAME REFERRED_CONSTRAINT_NAME, DECODE(STATUS, 'ENABLED', 1, 0) ENABLED FROM SYS.ALL_CONSTRAINTS %s ORDER BY OWNER, TABLE_NAME, CONSTRAINT_NAME";
			}
			string sQL = CRFunctions._Format(text3, new object[]
			{
				text2
			});
			this.FRecordSet.SetSQL(sQL);
			this.FRecordSet.Open();
			return this.FRecordSet;
		}
	
		/// <summary>
		/// Lists sequences from SYS.ALL_OBJECTS with the same owner, SCOPE and name filtering as
		/// GetTables. The object type is fixed to SEQUENCE, with no type restriction.
		/// </summary>
		protected internal TData GetSequences(TStrings Restrictions)
		{
			string session = SysUtils.Trim(Restrictions.get_Values("SEQUENCE_SCHEMA"));
			string objectName = SysUtils.Trim(Restrictions.get_Values("SEQUENCE_NAME"));
			string text = CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
			string text2 = "";
			if (DelphiSystem.CompareStr(text, "LOCAL") != 0)
			{
				this.AddWhere(ref text2, "OWNER", session, false);
			}
			else
			{
				this.AddWhere(ref text2, "OWNER", (this.FRecordSet as OraRecordSet).FConnection.GetCachedSchema(), false);
			}
			this.AddWhere(ref text2, "OBJECT_NAME", objectName, false);
			if (DelphiSystem.CompareStr(text2, "") != 0)
			{
				text2 += " AND ";
			}
			this.FRecordSet.SetSQL(CRFunctions._Format("SELECT '' SEQUENCE_CATALOG, OWNER SEQUENCE_SCHEMA, OBJECT_NAME SEQUENCE_NAME, CREATED, LAST_DDL_TIME FROM SYS.ALL_OBJECTS WHERE %s OBJECT_TYPE IN ('SEQUENCE') ORDER BY OWNER, OBJECT_NAME ", new object[]
			{
				text2
			}));
			this.FRecordSet.Open();
			return this.FRecordSet;
		}
}
}
