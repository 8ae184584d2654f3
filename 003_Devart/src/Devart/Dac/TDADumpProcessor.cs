/*
 * Turns a TDADump owner's configuration into SQL text. Backup clears the owner's SQL list, adds an
 * optional header, and for a custom query or for each table emits a DELETE line when AddDrop is
 * set, followed by one INSERT statement per row. Add sends every line either to the owner's SQL
 * list or, when the owner has a stream, to that stream as ANSI bytes with a CRLF ending. Settings
 * hooks and the data query are virtual, so a derived processor can change the statements around
 * the data or the query used to read it. A lazily created FQuery supplies the SQL dialect
 * information used to quote names, and a separate query object is opened and freed for each table
 * that is dumped.
 */
namespace Devart.Dac
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac.Units;

    [Elrevia.Delphi.TUnitName("Devart.Dac.DADump")]
    public partial class TDADumpProcessor : IDisposable
    {
        /// <summary>
        /// Dump component that owns this processor. Its connection, SQL list, table list, output
        /// stream, options and progress event are read directly.
        /// </summary>
        protected internal TDADump FOwner;
        /// <summary>
        /// Created on first use by CheckQuery. It is used only for SQLInfo and name quoting, never
        /// to read data, and Dispose frees it.
        /// </summary>
        protected internal TCustomDADataSet FQuery;
        /// <summary>
        /// Set by Dispose, so a second Dispose call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FQuery.Free();
                Disposed_ = true;
            }
        }

        public virtual bool SetProp(int Prop, [System.Runtime.InteropServices.In, Elrevia.Vcl.Variant] object Value)
        {
            // The base implementation passes the property number to AssertionFailed and then
            // returns false.
            Elrevia.Delphi.Units.System.AssertionFailed(SysUtils.IntToStr(Prop), @"D:\Projects\Delphi\Dac\Common\Source\DADump.pas", 0xd1);
            bool Result = false;
            return Result;
        }

        public virtual bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value)
        {
            // Same as SetProp: reports the property number through AssertionFailed, returns false
            // and leaves Value untouched.
            Elrevia.Delphi.Units.System.AssertionFailed(SysUtils.IntToStr(Prop), @"D:\Projects\Delphi\Dac\Common\Source\DADump.pas", 0xcb);
            bool Result = false;
            return Result;
        }

        protected internal TCustomDAConnection GetConnection()
        {
            // The accessors below read the owner's fields at call time, so changes on the owner
            // are seen without any copying.
            TCustomDAConnection Result = FOwner.FConnection;
            return Result;
        }

        protected internal TStrings GetSQL()
        {
            TStrings Result = FOwner.FSQL;
            return Result;
        }

        protected internal TStringList GetTables()
        {
            TStringList Result = FOwner.FTables;
            return Result;
        }

        protected internal TStream GetStream()
        {
            TStream Result = FOwner.FStream;
            return Result;
        }

        protected internal virtual void Add([System.Runtime.InteropServices.In] string Line)
        {
            // Without an output stream, lines go to the owner's SQL list; otherwise nothing is
            // added to the list.
            if (FOwner.FStream == null)
            {
                FOwner.FSQL.Add(Line);
            }
            else
            {
                AnsiString Data = new AnsiString();
                // Appends CRLF before the ANSI conversion, so in stream mode every Add call writes
                // exactly one terminated line, even when Line is empty.
                Data.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(Line + "\r\n");
                TStream Stream = FOwner.FStream;
                byte FirstByte = Data.Data[0];
                byte[] Bytes = Data.Data;
                // The byte count passed is the full encoded length, CRLF included.
                Stream.WriteBuffer((AnsiChar)FirstByte, (Bytes != null) ? Bytes.Length : 0);
            }
        }

        protected internal void Add([System.Runtime.InteropServices.In] TStringList sl)
        {
            int LastIndex = sl.Count - 1;
            // Adds the strings in list order; an empty list adds nothing.
            for (int i = 0; i <= LastIndex; i++)
            {
                Add(sl.get_Strings(i));
            }
        }

        protected internal void AddLineToSQL([System.Runtime.InteropServices.In] string Line)
        {
            TStringList sl = new TStringList();
            try
            {
                // Assigning Text splits the input at its line breaks. For example, a two-line
                // header arrives here as two separate Add calls, each getting its own CRLF in
                // stream mode.
                sl.Text = Line;
                Add(sl);
            }
            finally
            {
                sl.Free();
            }
        }

        protected internal void AddLineToSQL([System.Runtime.InteropServices.In] string Line, [System.Runtime.InteropServices.In] params object[] Args)
        {
            // Formats first and then splits, so arguments that contain line breaks also become
            // separate lines.
            AddLineToSQL(CRFunctions._Format(Line, Args));
        }

        protected internal virtual void Backup(string Query)
        {
            // Trims first, so a query made only of whitespace counts as empty and the table-based
            // path is taken.
            Query = SysUtils.Trim(Query);
            CheckTables(Query);
            // BeginUpdate and EndUpdate bracket the rebuild of the SQL list, and the finally block
            // ends the update even if any step throws.
            GetSQL().BeginUpdate();
            try
            {
                // Clears earlier output before writing. This affects the SQL list even when the
                // lines themselves go to a stream.
                GetSQL().Clear();
                // The order matters: header, then settings, then data, then the restore
                // statements, so the restore lines come after all INSERTs.
                AddHeader();
                AddSettings();
                BackupObjects(Query);
                RestoreSettings();
            }
            finally
            {
                GetSQL().EndUpdate();
            }
        }

        protected internal virtual void CheckTables([System.Runtime.InteropServices.In] string QueryText)
        {
            // A custom query produces one table's data, so more than one name in Tables is
            // rejected. For example, query 'SELECT ...' with Tables [A, B] throws, while [A]
            // passes and the name is then unused.
            if ((Elrevia.Delphi.Units.System.CompareStrings(QueryText, "") != 0) && (GetTables().Count > 1))
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SWrongTblCount"));
            }
        }

        protected internal void AddHeader()
        {
            // The header text comes from the owner and may span several lines; AddLineToSQL splits
            // it.
            if (FOwner.Options.GenerateHeader)
            {
                AddLineToSQL(FOwner.GenerateHeader());
            }
        }

        protected internal virtual TCustomDADataSet CreateQuery()
        {
            // The owner's connection builds a dataset of the matching provider type. The
            // connection is then checked and one record-set property is set to false before the
            // dataset is returned.
            TCustomDADataSet Result = GetConnection().CreateDataSet();
            TDBAccessUtils.CheckConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Result);
            TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, Result).SetProp(0x33, false);
            return Result;
        }

        /// <summary>
        /// Hook for the dataset that reads dump data; by default it is the same kind of query that
        /// CreateQuery builds.
        /// </summary>
        protected internal virtual TCustomDADataSet CreateDataQuery()
        {
            TCustomDADataSet Result = CreateQuery();
            return Result;
        }

        protected internal void CheckQuery()
        {
            if (FQuery == null)
            {
                FQuery = CreateQuery();
            }
        }

        /// <summary>
        /// Empty hooks that Backup calls before and after the data; a derived processor can
        /// override them to emit its own setup and restore lines.
        /// </summary>
        protected internal virtual void AddSettings()
        {
        }

        protected internal virtual void RestoreSettings()
        {
        }

        protected internal virtual void BackupObjects([System.Runtime.InteropServices.In] string QueryText)
        {
            // Must run before any quoting or normalizing, because SQLInfo needs FQuery to exist.
            CheckQuery();
            if (Elrevia.Delphi.Units.System.CompareStrings(QueryText, "") != 0)
            {
                // With a custom query the table name is passed empty, so BackupData works it out
                // from the query's metadata; progress reports it as table 1 of 1.
                BackupData("", QueryText, 1, 1);
            }
            else
            {
                bool QuoteTableNames = false;
                TStringList TableNames = new TStringList();
                try
                {
                    // With Tables empty, every table name from the connection is dumped and quoted
                    // only when needed. Otherwise the user's names are normalized using the
                    // QuoteNames option.
                    if (GetTables().Count == 0)
                    {
                        GetConnection().GetTableNames(TableNames, false);
                        QuoteTableNames = true;
                    }
                    else
                    {
                        TableNames.Assign(GetTables());
                        QuoteTableNames = false;
                    }
                    int LastIndex = TableNames.Count - 1;
                    for (int i = 0; i <= LastIndex; i++)
                    {
                        string TableName;
                        if (QuoteTableNames)
                        {
                            TableName = QuoteName(TableNames.get_Strings(i));
                        }
                        else
                        {
                            TableName = SQLInfo().NormalizeName(TableNames.get_Strings(i), FOwner.Options.QuoteNames, false);
                        }
                        // Table numbers count from 1. For example, the third of five tables
                        // reports TableNum 3 and TableCount 5.
                        BackupData(TableName, QueryText, i + 1, TableNames.Count);
                    }
                }
                finally
                {
                    TableNames.Free();
                }
            }
        }

        protected internal virtual void BackupData([System.Runtime.InteropServices.In] string TableName, [System.Runtime.InteropServices.In] string QueryText, int TableNum, int TableCount)
        {
            // Each call gets its own dataset, separate from FQuery, and frees it in the finally
            // block.
            TCustomDADataSet Query = CreateDataQuery();
            try
            {
                if (Elrevia.Delphi.Units.System.CompareStrings(QueryText, "") != 0)
                {
                    Query.SQL.Text = QueryText;
                }
                else
                {
                    // Without a query, the whole table is selected; TableName is already quoted or
                    // normalized by BackupObjects.
                    Query.SQL.Text = "SELECT * FROM " + TableName;
                }
                Query.Open();
                string TableNameForDump;
                if (Elrevia.Delphi.Units.System.CompareStrings(TableName, "") == 0)
                {
                    TCRTablesInfo TablesInfo = TDBAccessUtils.GetTablesInfo(TDBAccessUtils.DBAccessUtilsFactory.Instance, Query);
                    // Only a query over exactly one table gives a usable target name. A join over
                    // two tables, or a query with no table info, throws
                    // SBackupQueryWrongTableCount.
                    if (TablesInfo.Count != 1)
                    {
                        throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SBackupQueryWrongTableCount"));
                    }
                    TableNameForDump = SQLInfo().NormalizeName(TablesInfo[0].TableName, FOwner.Options.QuoteNames, false);
                }
                else
                {
                    TableNameForDump = TableName;
                }
                // A blank separator line comes before each table's block, even when the table has
                // no rows.
                Add("");
                if (FOwner.Options.AddDrop)
                {
                    // With AddDrop, the DELETE is written before the empty-result check, so an
                    // empty table still gets cleared on restore.
                    Add("DELETE FROM " + TableNameForDump + ";");
                }
                if (Query.RecordCount == 0)
                {
                    // Returning here skips Close, but the finally block still frees the query.
                    return;
                }
                string Header = "INSERT INTO " + TableNameForDump;
                // A column list is forced for custom queries, because their selected columns need
                // not match the table's full column order.
                if (FOwner.Options.CompleteInsert || (Elrevia.Delphi.Units.System.CompareStrings(QueryText, "") != 0))
                {
                    string Names = "";
                    int LastField = Query.Fields.Count - 1;
                    for (int i = 0; i <= LastField; i++)
                    {
                        if (i > 0)
                        {
                            Names += ", ";
                        }
                        Names += QuoteName(Query.Fields[i].FieldName);
                    }
                    Header += "(" + Names + ")";
                }
                // The header is built once per table and reused for every row.
                Header += " VALUES (";
                while (!Query.Eof)
                {
                    string Values = "";
                    int LastField = Query.Fields.Count - 1;
                    for (int i = 0; i <= LastField; i++)
                    {
                        if (i > 0)
                        {
                            Values += ", ";
                        }
                        Values += GetFieldValueForDump(Query.Fields[i]);
                    }
                    // Example: columns a and b with values 1 and NULL give INSERT INTO T(a, b)
                    // VALUES (1, NULL); or, without the column list, INSERT INTO T VALUES (1,
                    // NULL);.
                    Values = Header + Values + ");";
                    Add(Values);
                    // The percentage is RecNo divided by RecordCount, times 100, then rounded.
                    // With three rows, row 1 reports 33, row 2 reports 67 and row 3 reports 100.
                    // RecordCount is not zero here because of the earlier return.
                    DoBackupProgress(TableNameForDump, TableNum, TableCount, Convert.ToInt32(Elrevia.Delphi.Units.System.Round(((double)Query.RecNo) / ((double)Query.RecordCount) * 100.0)));
                    Query.Next();
                }
                Query.Close();
            }
            finally
            {
                Query.Free();
            }
        }

        protected internal virtual string GetFieldValueForDump(TField Field)
        {
            string Result;
            // A fresh settings record is made per call, and only the separators each case needs
            // are set, so the output does not depend on the current locale for those parts.
            TFormatSettings FormatSettings = new TFormatSettings();
            if (Field.IsNull)
            {
                // Null fields become the bare keyword NULL, whatever their type.
                Result = "NULL";
            }
            else
            {
                switch (Field.DataType)
                {
                    case TFieldType.ftSmallint:
                    case TFieldType.ftInteger:
                    case TFieldType.ftWord:
                    {
                        int Value = Field.AsInteger;
                        Result = SysUtils.IntToStr(Value);
                        break;
                    }
                    case TFieldType.ftLargeint:
                    {
                        // Read as a 64-bit value, so large integers are not narrowed to int as the
                        // integer case above would do.
                        long Value = (Field as TLargeintField).AsLargeInt;
                        Result = SysUtils.IntToStr(Value);
                        break;
                    }
                    case TFieldType.ftFloat:
                    {
                        double Value = Field.AsFloat;
                        // The decimal separator is forced to a dot, so the SQL literal reads the
                        // same whatever the locale.
                        FormatSettings.DecimalSeparator = ".";
                        Result = SysUtils.FloatToStr(Value, FormatSettings);
                        break;
                    }
                    case TFieldType.ftBCD:
                    {
                        Currency Value = Field.AsCurrency;
                        FormatSettings.DecimalSeparator = ".";
                        Result = SysUtils.CurrToStr(Value, FormatSettings);
                        break;
                    }
                    case TFieldType.ftFMTBcd:
                    {
                        Result = Field.AsString;
                        // The string form uses the global locale separator, so it is swapped for a
                        // dot. For example, 12,5 becomes 12.5 when the separator is a comma.
                        if (Elrevia.Delphi.Units.System.CompareStrings(SysUtils.DecimalSeparator, ".") != 0)
                        {
                            Result = SysUtils.StringReplace(Result, SysUtils.DecimalSeparator, ".", default(TReplaceFlags));
                        }
                        break;
                    }
                    case TFieldType.ftBoolean:
                    {
                        bool Value = Field.AsBoolean;
                        Result = SysUtils.BoolToStr(Value, false);
                        break;
                    }
                    case TFieldType.ftDate:
                    {
                        TDateTime Value = Field.AsDateTime;
                        FormatSettings.DateSeparator = "-";
                        // Dates are emitted as quoted yyyy-mm-dd literals with fixed dash
                        // separators.
                        Result = "\'" + SysUtils.FormatDateTime("yyyy-mm-dd", Value, FormatSettings) + "\'";
                        break;
                    }
                    case TFieldType.ftTime:
                    {
                        TDateTime Value = Field.AsDateTime;
                        FormatSettings.TimeSeparator = ":";
                        Result = "\'" + SysUtils.FormatDateTime("hh:nn:ss", Value, FormatSettings) + "\'";
                        break;
                    }
                    case TFieldType.ftDateTime:
                    {
                        TDateTime Value = Field.AsDateTime;
                        FormatSettings.DateSeparator = "-";
                        FormatSettings.TimeSeparator = ":";
                        // Date-times combine both formats as one quoted literal with a space
                        // between date and time.
                        Result = "\'" + SysUtils.FormatDateTime("yyyy-mm-dd hh:nn:ss", Value, FormatSettings) + "\'";
                        break;
                    }
                    default:
                    {
                        // Every other type, strings included, is converted to text and wrapped in
                        // single quotes.
                        Result = CRFunctions._QuotedStr(CRFunctions._VarToStr(Field.Value), '\'');
                        break;
                    }
                }
            }
            return Result;
        }

        protected internal void DoBackupProgress(string ObjectName, int ObjectNum, int ObjectCount, int Percent)
        {
            // The event fires only when a handler is assigned, and the owner is passed as sender.
            if (FOwner.FOnBackupProgress != null)
            {
                FOwner.FOnBackupProgress(FOwner, ObjectName, ObjectNum, ObjectCount, Percent);
            }
        }

        protected internal virtual TSQLInfo SQLInfo()
        {
            // Reports through AssertionFailed when FQuery is missing; callers run CheckQuery
            // beforehand.
            if (FQuery == null)
            {
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\DADump.pas", 0x21b);
            }
            TSQLInfo Result = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Instance, FQuery).SQLInfo;
            return Result;
        }

        protected internal virtual string QuoteName([System.Runtime.InteropServices.In] string AName)
        {
            string Result;
            TSQLInfo SQLInfo = this.SQLInfo();
            // Quotes either when the QuoteNames option asks for it or when the dialect says the
            // name needs quotes; otherwise the name is returned unchanged.
            if (FOwner.Options.QuoteNames || SQLInfo.QuotesNeeded(AName))
            {
                Result = SQLInfo.Quote(AName);
            }
            else
            {
                Result = AName;
            }
            return Result;
        }

        [TMethod(0x4)]
        public static string ClassName(DumpProcessorFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(0x4)]
        public static bool ClassNameIs(DumpProcessorFactory Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(0x4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(DumpProcessorFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(0x4)]
        public static Type ClassInfo(DumpProcessorFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(0x4)]
        public static bool InheritsFrom(DumpProcessorFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(0x4)]
        public static MemberInfo MethodAddress(DumpProcessorFactory Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(0x4)]
        public static string MethodName(DumpProcessorFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public TDADumpProcessor(TDADump Owner)
        {
            // Stores only the owner; FQuery stays null until CheckQuery runs.
            FOwner = Owner;
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        static TDADumpProcessor()
        {
            // Runs the DADump unit's static initialization before this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
        }
    }
}
