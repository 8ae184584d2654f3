/*
 * Scans SQL text one token at a time and uses that scanner to pull facts out of statements or to
 * rewrite them. NextSQLToken reads from a 1-based position passed by reference and advances it
 * past the token. It hands word tokens to ClassifyToken, which needs the caller's current section
 * to tell table names from field names. Each caller loops over NextSQLToken itself, usually
 * updating that section whenever a section keyword comes back, to find the FROM table, detect a
 * multi-table FROM, turn ORDER BY into an index definition, or splice parameter equality
 * conditions into the WHERE clause. Other helpers split a dotted field origin into its parts, test
 * field-type categories, and copy or fill unmanaged memory one byte at a time.
 */
namespace Elrevia.Vcl.Units
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;

    public sealed class DBCommon
    {
        public const byte CANEXPRSIZE = 10;
        public const byte CANHDRSIZE = 8;
        public const byte CANEXPRVERSION = 2;
        public const SqlTokenSet SQLSections = SqlTokenSet.stSelect | SqlTokenSet.stFrom | SqlTokenSet.stWhere | SqlTokenSet.stGroupBy | SqlTokenSet.stHaving | SqlTokenSet.stUnion | SqlTokenSet.stPlan | SqlTokenSet.stOrderBy | SqlTokenSet.stForUpdate;

        internal static readonly TCANOperator[] ReverseOperator;
        internal static readonly ushort BoolFalse;
        internal static readonly TCANOperator[] LogicalOperators;
        internal static readonly TCANOperator[] ArithOperators;

        /// <summary>
        /// One bit per field-type ordinal, read by IsNumeric; ordinals of 64 and above have no bit.
        /// </summary>
        private const ulong NumericTypeMask = 0x20020041DCUL;

        static DBCommon()
        {
            ReverseOperator = new TCANOperator[] { TCANOperator.coEQ, TCANOperator.coNE, TCANOperator.coLT, TCANOperator.coGT, TCANOperator.coLE, TCANOperator.coGE };
            BoolFalse = 0;
            LogicalOperators = new TCANOperator[] { TCANOperator.coEQ, TCANOperator.coNE, TCANOperator.coGE, TCANOperator.coLE, TCANOperator.coGT, TCANOperator.coLT };
            ArithOperators = new TCANOperator[] { TCANOperator.coADD, TCANOperator.coSUB, TCANOperator.coMUL, TCANOperator.coDIV };
            InitializeDefaults();
        }

        /// <summary>
        /// Null counts as length 0 here, so callers treat null and empty SQL alike.
        /// </summary>
        private static int StrLength(string s)
        {
            return s == null ? 0 : s.Length;
        }

        private static int CompareStrings(string left, string right)
        {
            // Ordinal, case-sensitive comparison with null treated as ''; callers compare against
            // '' to test for null or empty text.
            return string.CompareOrdinal(left ?? "", right ?? "");
        }

        /// <summary>
        /// Copy on 1-based positions: an index below 1 counts as 1, count is cut at the end of the
        /// string, and a non-positive count or an index past the end gives ''. Example:
        /// CopyString('abcdef', 5, 10) returns 'ef'.
        /// </summary>
        private static string CopyString(string s, int index, int count)
        {
            int length = StrLength(s);
            if (index < 1)
            {
                index = 1;
            }
            if ((count <= 0) || (index > length))
            {
                return "";
            }
            if (count > length - index + 1)
            {
                count = length - index + 1;
            }
            return s.Substring(index - 1, count);
        }

        /// <summary>
        /// Builds one condition per parameter in list order, joined by ' and '. Each condition
        /// compares the quoted parameter name with either a positional '?' (Native) or a named
        /// reference written with the same quoted text. For example, parameters ID and NAME with
        /// QuoteChar '"' and Native false give ' where "ID" = :"ID" and "NAME" = :"NAME"'. An empty
        /// parameter list yields just ' where '.
        /// </summary>
        internal static string BuildParamWhereClause([In] ref SqlParamsInfo info)
        {
            int n = 0;
            int b = info.Params.Count - 1;
            string msg = "";
            string text2;
            // Counted loop over indexes 0..Count-1: b is raised to Count so the do-while stops
            // after the last index, and the whole loop is skipped when Count is 0.
            if (n <= b)
            {
                b++;
                do
                {
                    // Only a double-quote QuoteChar gets embedded quotes doubled, so a name a"b
                    // becomes "a""b"; any other QuoteChar, including an empty one, is wrapped
                    // around the raw name.
                    if (CompareStrings(info.QuoteChar, "\"") == 0)
                    {
                        text2 = ("\"" + SysUtils.StringReplace(info.Params[n].Name, "\"", "\"\"", TReplaceFlags.rfReplaceAll)) + "\"";
                    }
                    else
                    {
                        text2 = (info.QuoteChar + info.Params[n].Name) + info.QuoteChar;
                    }
                    if (n > 0)
                    {
                        msg = msg + " and ";
                    }
                    if (info.Native)
                    {
                        msg = msg + SysUtils.Format("%s = ?", new object[] { text2 });
                    }
                    else
                    {
                        msg = msg + SysUtils.Format("%s = :%s", new object[] { text2, text2 });
                    }
                    n++;
                }
                while (n != b);
            }
            string left = CompareStrings(msg, null) != 0 ? msg.ToLower() : "";
            if (Elrevia.Delphi.Units.System.Pos(" where ", left) > 0)
            {
                return (" and " + msg);
            }
            return (" where " + msg);
        }

        /// <summary>
        /// Splices BuildParamWhereClause's output into info.SQL right after the token that follows
        /// FROM, or appends it when there is no FROM or nothing follows that token. Positions are
        /// 1-based and p points just past the last token read, so CopyString(info.SQL, 1, p - 1) is
        /// everything up to and including that token.
        /// </summary>
        internal static string InsertParamWhereClause([In] ref SqlParamsInfo info)
        {
            TSQLToken token;
            string tokenText;
            int p = 1;
            TSQLToken curSection = TSQLToken.stUnknown;
            // curSection stays stUnknown for the whole scan, so the token after FROM comes back as
            // a field name rather than a table name; only its position is used.
            do
            {
                token = NextSQLToken(info.SQL, ref p, out tokenText, curSection);
            }
            while ((token != TSQLToken.stFrom) && (token != TSQLToken.stEnd));
            if (token == TSQLToken.stFrom)
            {
                // Consumes exactly one token after FROM, normally the table name; p now sits on
                // the delimiter after it.
                NextSQLToken(info.SQL, ref p, out tokenText, curSection);
                // A WHERE right after the table gives way to the new one: its condition follows
                // the new conditions in parentheses after " and ", up to the next section.
                int w = p;
                if (NextSQLToken(info.SQL, ref w, out tokenText, curSection) == TSQLToken.stWhere)
                {
                    int e;
                    int q = w;
                    // e records where each read started, so when a section keyword such as ORDER
                    // BY or the end is reached, e marks the gap before it and SQL[w..e-1] is the
                    // old condition without that keyword.
                    do
                    {
                        e = q;
                        token = NextSQLToken(info.SQL, ref q, out tokenText, TSQLToken.stWhere);
                    }
                    while ((token != TSQLToken.stEnd) && (token != TSQLToken.stGroupBy) && (token != TSQLToken.stHaving) && (token != TSQLToken.stUnion) && (token != TSQLToken.stPlan) && (token != TSQLToken.stOrderBy) && (token != TSQLToken.stForUpdate));
                    // Example: 'select * from T where A=1 order by B' with one parameter ID, empty
                    // QuoteChar and Native true gives 'select * from T  where ID = ? and ( A=1)
                    // order by B'. Here p is 16 after T, w is 22 after WHERE and e is 26 before
                    // ORDER.
                    return (CopyString(info.SQL, 1, p - 1) + " " + BuildParamWhereClause(ref info) + " and (" + CopyString(info.SQL, w, e - w) + ")" + CopyString(info.SQL, e, StrLength(info.SQL) - e + 1));
                }
            }
            // Nothing follows the consumed token, or no FROM was found at all (that scan ends past
            // the last character), so the clause is appended.
            if (p > StrLength(info.SQL))
            {
                return (info.SQL + " " + BuildParamWhereClause(ref info));
            }
            // Otherwise the clause goes in front of whatever followed the table token, which keeps
            // its own leading delimiter.
            return (CopyString(info.SQL, 1, p - 1) + " " + BuildParamWhereClause(ref info) + CopyString(info.SQL, p, StrLength(info.SQL) - p + 1));
        }

        /// <summary>
        /// Returns SQL unchanged when there are no parameters; otherwise restricts it with one
        /// equality condition per parameter through InsertParamWhereClause.
        /// </summary>
        public static string AddParamSQLForDetail(TParams Params, string SQL, bool Native, string QuoteChar = "")
        {
            SqlParamsInfo info = new SqlParamsInfo {
                QuoteChar = QuoteChar,
                Native = Native,
                SQL = SQL,
                Params = Params
            };
            if (info.Params.Count > 0)
            {
                return InsertParamWhereClause(ref info);
            }
            return info.SQL;
        }

        public static string GetTableNameFromQuery([In] string SQL)
        {
            string lowerSQL = CompareStrings(SQL, null) != 0 ? SQL.ToLower() : "";
            // Text that contains no 'select' in any letter case is returned as is, as if it were
            // already a table name.
            if (Elrevia.Delphi.Units.System.Pos("select", lowerSQL) < 1)
            {
                return SQL;
            }
            return GetTableNameFromSQL(SQL);
        }

        /// <summary>
        /// Returns the first table named in the FROM section, with its dotted parts joined and a
        /// trailing ';' removed. It returns '' when there is no FROM or no table token before the
        /// section ends. Example: 'select * from dbo.Orders o' reads dbo as a table name stopped at
        /// the dot, then Orders as a field name after the dot, giving 'dbo.Orders'.
        /// </summary>
        public static string GetTableNameFromSQL([In] string SQL)
        {
            string str = "";
            int p = 1;
            TSQLToken curSection = TSQLToken.stUnknown;
            string tokenText;
            TSQLToken token;
            do
            {
                token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                // Tokens in the range stSelect up to but not including stEnd are taken as section
                // changes; remembering the last one lets ClassifyToken return stTableName inside
                // FROM.
                if ((token >= TSQLToken.stSelect) && (token < TSQLToken.stEnd))
                {
                    curSection = token;
                }
            }
            while ((token != TSQLToken.stFrom) && (token != TSQLToken.stEnd));
            if (token == TSQLToken.stFrom)
            {
                do
                {
                    token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                    if ((token >= TSQLToken.stSelect) && (token < TSQLToken.stEnd))
                    {
                        curSection = token;
                    }
                    else if ((token == TSQLToken.stTableName) || (token == TSQLToken.stValue))
                    {
                        // Quoted names arrive as stValue, already unquoted; a name written Orders;
                        // becomes Orders.
                        if (CompareStrings(StrUtils.RightStr(tokenText, 1), ";") == 0)
                        {
                            tokenText = StrUtils.LeftStr(tokenText, StrLength(tokenText) - 1);
                        }
                        str = tokenText;
                        // Each dot right after the current token starts another part; the call
                        // steps over the dot and returns the next part, so a.b.c builds up one
                        // part per pass.
                        while ((p <= StrLength(SQL)) && (SQL[p - 1] == '.') && (token != TSQLToken.stEnd))
                        {
                            token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                            str = str + "." + tokenText;
                        }
                        break;
                    }
                }
                while ((curSection == TSQLToken.stFrom) && (token != TSQLToken.stTableName) && (token != TSQLToken.stEnd));
            }
            return str;
        }

        /// <summary>
        /// Returns false only when FROM names a first table that is followed by nothing, or by no
        /// comma, no 'inner join '/'outer join ' later on, and no table-name token two tokens on.
        /// Every other case, including SQL without FROM or without a table in FROM, returns true.
        /// Example: 'select * from A a, B b' is true through the token B, while 'select * from A
        /// where x = 1' is false.
        /// </summary>
        public static bool IsMultiTableQuery([In] string SQL)
        {
            int p = 1;
            TSQLToken curSection = TSQLToken.stUnknown;
            bool flag = true;
            string tokenText;
            TSQLToken token;
            do
            {
                token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                if ((token >= TSQLToken.stSelect) && (token < TSQLToken.stEnd))
                {
                    curSection = token;
                }
            }
            while ((token != TSQLToken.stFrom) && (token != TSQLToken.stEnd));
            if (token == TSQLToken.stFrom)
            {
                do
                {
                    token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                    if ((token >= TSQLToken.stSelect) && (token < TSQLToken.stEnd))
                    {
                        curSection = token;
                    }
                    else if ((token == TSQLToken.stTableName) || (token == TSQLToken.stValue))
                    {
                        // Steps over the remaining dotted parts so p ends after the full table
                        // name.
                        while ((p <= StrLength(SQL)) && (SQL[p - 1] == '.') && (token != TSQLToken.stEnd))
                        {
                            token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                        }
                        if (p <= StrLength(SQL))
                        {
                            // A comma directly after the name, or one character later as in 'A
                            // ,B', means a second table.
                            if (SQL[p - 1] == ',')
                            {
                                break;
                            }
                            if ((p < StrLength(SQL)) && (SQL[p] == ','))
                            {
                                break;
                            }
                            token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                            if ((token >= TSQLToken.stSelect) && (token < TSQLToken.stEnd))
                            {
                                curSection = token;
                            }
                            // The join text is looked for anywhere from p to the end, including
                            // later sections.
                            if ((p < StrLength(SQL)) && ((StrUtils.PosEx("inner join ", SQL, p) >= 1) || (StrUtils.PosEx("outer join ", SQL, p) >= 1)))
                            {
                                break;
                            }
                            // Two tokens after the table, only tokens read while the section is
                            // still FROM classify as table names, so 'A a, B' or 'A a JOIN B' end
                            // here with true.
                            token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                            if (token == TSQLToken.stTableName)
                            {
                                break;
                            }
                        }
                        // Reached when the single table is followed by nothing or by tokens that
                        // never form a second table, such as a new section.
                        flag = false;
                        break;
                    }
                }
                while ((curSection == TSQLToken.stFrom) && (token != TSQLToken.stTableName) && (token != TSQLToken.stEnd));
            }
            return flag;
        }

        /// <summary>
        /// Builds an index definition from the ORDER BY list. Named columns and 1-based column
        /// numbers that resolve to a field of DataSet go into Fields, separated by ';', and DESC or
        /// DESCENDING adds the most recent such field to DescFields. Returns null when there is no
        /// ORDER BY or no entry resolved. Example: with fields ID, Code and Name, 'order by 2 desc,
        /// Name' gives Fields 'Code;Name' and DescFields 'Code'.
        /// </summary>
        public static TIndexDef GetIndexForOrderBy([In] string SQL, TDataSet DataSet)
        {
            TSQLToken token;
            TIndexDef def = null;
            int p = 1;
            TSQLToken curSection = TSQLToken.stUnknown;
            string tokenText;
            do
            {
                token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                if ((token >= TSQLToken.stSelect) && (token < TSQLToken.stEnd))
                {
                    curSection = token;
                }
            }
            while ((token != TSQLToken.stOrderBy) && (token != TSQLToken.stEnd));
            string str;
            string lastField = null;
            if (token == TSQLToken.stOrderBy)
            {
                def = new TIndexDef(null);
                try
                {
                    str = "";
                    do
                    {
                        token = NextSQLToken(SQL, ref p, out tokenText, curSection);
                        if ((token >= TSQLToken.stSelect) && (token < TSQLToken.stEnd))
                        {
                            curSection = token;
                        }
                        else
                        {
                            switch (token)
                            {
                                case TSQLToken.stFieldName:
                                    str = tokenText;
                                    // Names not found in DataSet are skipped; a qualified T.Name
                                    // reaches here only as Name, because T comes back as a
                                    // table-name token.
                                    if (DataSet.FindField(str) != null)
                                    {
                                        def.Fields = JoinFieldList(def.Fields, str);
                                        lastField = str;
                                    }
                                    break;

                                case TSQLToken.stNumber:
                                {
                                    // A number counts columns from 1 and is looked up first among
                                    // created fields, then among field definitions; a number
                                    // beyond both is ignored.
                                    int num = SysUtils.StrToInt(tokenText);
                                    if (DataSet.FieldCount >= num)
                                    {
                                        str = DataSet.Fields[num - 1].FieldName;
                                    }
                                    else if (DataSet.FieldDefs.Count >= num)
                                    {
                                        str = DataSet.FieldDefs[num - 1].Name;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                    if (DataSet.FindField(str) != null)
                                    {
                                        def.Fields = JoinFieldList(def.Fields, str);
                                        lastField = str;
                                    }
                                    break;
                                }
                                // DESC applies to lastField, the last entry that resolved, so a
                                // DESC after a skipped column marks the previous resolved one; ASC
                                // tokens are not handled by this switch.
                                case TSQLToken.stDescending:
                                    def.DescFields = JoinFieldList(def.DescFields, lastField);
                                    break;
                            }
                        }
                    }
                    while ((curSection == TSQLToken.stOrderBy) && (token != TSQLToken.stEnd));
                }
                finally
                {
                    // Runs even if parsing throws, releasing the definition when no field was
                    // added so an empty one is never returned.
                    if (CompareStrings(def.Fields, "") == 0)
                    {
                        def.Free();
                        def = null;
                    }
                }
            }
            return def;
        }

        /// <summary>
        /// Splits Origin on dots and reads the parts right to left: the last is the field, the one
        /// before it the table, the one before that the database. Returns true only when both field
        /// and table are non-empty, so 'Orders.ID' and 'db.Orders.ID' succeed while 'ID' alone
        /// fails. Four or more parts, or an empty or null Origin, return false and leave FieldInfo
        /// unchanged.
        /// </summary>
        public static bool GetFieldInfo([In] string Origin, ref TFieldInfo FieldInfo)
        {
            StringCursor cursor = new StringCursor {
                Origin = Origin
            };
            string[] strArray = new string[5];
            bool flag = false;
            if (CompareStrings(cursor.Origin, "") != 0)
            {
                cursor.Current = 1;
                cursor.Len = StrLength(cursor.Origin);
                int index = -1;
                // Reads parts until one comes back empty or the fifth slot is filled; index ends
                // on the empty part's slot, so index - 1 is the last real part.
                do
                {
                    index++;
                    strArray[index] = ReadNextFieldPart(ref cursor);
                }
                while ((CompareStrings(strArray[index], "") != 0) && (index != 4));
                if (index != 4)
                {
                    index--;
                    if (index >= 0)
                    {
                        FieldInfo.OriginalFieldName = strArray[index];
                        index--;
                    }
                    else
                    {
                        FieldInfo.OriginalFieldName = "";
                    }
                    if (index >= 0)
                    {
                        FieldInfo.TableName = strArray[index];
                        index--;
                    }
                    else
                    {
                        FieldInfo.TableName = "";
                    }
                    if (index >= 0)
                    {
                        FieldInfo.DatabaseName = strArray[index];
                    }
                    else
                    {
                        FieldInfo.DatabaseName = "";
                    }
                    flag = (CompareStrings(FieldInfo.OriginalFieldName, "") != 0) && (CompareStrings(FieldInfo.TableName, "") != 0);
                }
            }
            return flag;
        }

        /// <summary>
        /// Appends NewField to a semicolon-separated list; a null or empty list becomes just
        /// NewField.
        /// </summary>
        internal static string JoinFieldList([In] string Fields, [In] string NewField)
        {
            if (CompareStrings(Fields, "") != 0)
            {
                return (Fields + ";" + NewField);
            }
            return NewField;
        }

        /// <summary>
        /// Reads one part of a dotted name at cursor.Current after skipping spaces and dots. A part
        /// beginning with '"' runs to the next '"' and may contain dots; otherwise it runs to the
        /// next dot, keeping inner spaces. Current moves past the part and any closing quote; when
        /// nothing is left it stays put and '' comes back. Example: '"my.db".Orders' yields
        /// 'my.db', then 'Orders'.
        /// </summary>
        internal static string ReadNextFieldPart([In] ref StringCursor cursor)
        {
            string text = "";
            int origin = cursor.Current;
            int num2 = 1;
            // A NUL met while skipping separators ends the read at once with '' and leaves Current
            // where it was.
            while ((origin <= cursor.Len) && ((cursor.Origin[origin - 1] == '\0') || (cursor.Origin[origin - 1] == ' ') || (cursor.Origin[origin - 1] == '.')))
            {
                if (cursor.Origin[origin - 1] == '\0')
                {
                    return text;
                }
                origin++;
            }
            if (origin <= cursor.Len)
            {
                char ch = '.';
                if (cursor.Origin[origin - 1] == '"')
                {
                    ch = '"';
                    origin++;
                }
                // A part can't be longer than the whole origin, so Len characters of buffer always
                // suffice.
                char[] buffer = new char[cursor.Len];
                while ((origin <= cursor.Len) && (cursor.Origin[origin - 1] != ch) && (cursor.Origin[origin - 1] != '\0'))
                {
                    // The backslash itself is dropped and the following character copied
                    // literally; a backslash with nothing or a NUL after it is kept as a normal
                    // character.
                    if (cursor.Origin[origin - 1] == '\\')
                    {
                        origin++;
                        if ((origin > cursor.Len) || (cursor.Origin[origin - 1] == '\0'))
                        {
                            origin--;
                        }
                    }
                    buffer[num2 - 1] = cursor.Origin[origin - 1];
                    origin++;
                    num2++;
                }
                text = new string(buffer, 0, num2 - 1);
                // Steps over the closing quote so the next read starts at the following dot.
                if ((ch == '"') && (origin <= cursor.Len) && (cursor.Origin[origin - 1] != '\0'))
                {
                    origin++;
                }
                cursor.Current = origin;
            }
            return text;
        }

        public static void InitializeDefaults()
        {
        }

        /// <summary>
        /// Peeks at the next token from a copy of p. On a case-insensitive match with Value it
        /// appends ' ' plus that token to Str and moves p past it; otherwise p and Str stay
        /// untouched. This lets two-word keywords such as ORDER BY come back as one token with text
        /// in the source's own casing.
        /// </summary>
        internal static bool TryMatchKeyword([In] ref SqlScanState state, [In] ref int p, string Value, ref string Str)
        {
            int parser = p;
            string str;
            NextSQLToken(state.SQL, ref parser, out str, state.CurSection);
            bool flag = SysUtils.CompareText(Value, str) == 0;
            if (flag)
            {
                Str = Str + " " + str;
                p = parser;
            }
            return flag;
        }

        /// <summary>
        /// Returns the kind of the token at or after the 1-based position p, with its text in
        /// Token. It leaves p on the first character after the token, usually the delimiter that
        /// ended it, so the next call continues there. CurSection only affects how words are
        /// classified. Space, CR, LF, '(' and ',' between tokens are skipped; at the end of text
        /// Token is '' and stEnd comes back with p past the last character.
        /// </summary>
        public static TSQLToken NextSQLToken([In] string SQL, ref int p, out string Token, TSQLToken CurSection)
        {
            SqlScanState state = new SqlScanState {
                CurSection = CurSection,
                SQL = SQL,
                TokenStart = -1,
                DotStart = false
            };
            int num = StrLength(state.SQL);
            while (p <= num)
            {
                switch (state.SQL[p - 1])
                {
                    // A quoted run uses the same character to open and close. If an opening quote
                    // has no partner, p goes back to just after it and the quote becomes an
                    // ordinary character of a word.
                    case '`':
                    case '"':
                    case '\'':
                    {
                        MarkTokenStart(ref p, ref state);
                        char ch = state.SQL[p - 1];
                        int num2 = p;
                        do
                        {
                            p++;
                        }
                        while ((p <= num) && (state.SQL[p - 1] != ch));
                        if (p > num)
                        {
                            p = num2;
                            p++;
                            break;
                        }
                        p++;
                        string str = CopyString(state.SQL, state.TokenStart, p - state.TokenStart);
                        char quoteChar = ch;
                        int beginQuoteCount = 1;
                        Token = SysUtils.DequotedStr(str, quoteChar, ref beginQuoteCount);
                        // Token holds the unquoted text; the token counts as a field name after a
                        // dot, a table name when a dot follows, and otherwise a value such as a
                        // string literal.
                        if (state.DotStart)
                        {
                            return TSQLToken.stFieldName;
                        }
                        if ((p <= num) && (state.SQL[p - 1] == '.'))
                        {
                            return TSQLToken.stTableName;
                        }
                        return TSQLToken.stValue;
                    }
                    case '/':
                        MarkTokenStart(ref p, ref state);
                        p++;
                        if ((p <= num) && ((state.SQL[p - 1] == '*') || (state.SQL[p - 1] == '/')))
                        {
                            if (state.SQL[p - 1] == '*')
                            {
                                do
                                {
                                    p++;
                                }
                                while ((p <= num) && ((state.SQL[p - 1] != '*') || (p >= num) || (state.SQL[p] != '/')));
                                if (p <= num)
                                {
                                    p += 2;
                                }
                            }
                            else
                            {
                                while ((p <= num) && (state.SQL[p - 1] != '\n') && (state.SQL[p - 1] != '\r'))
                                {
                                    p++;
                                }
                            }
                            Token = CopyString(state.SQL, state.TokenStart, p - state.TokenStart);
                            return TSQLToken.stComment;
                        }
                        break;

                    case '\r':
                    case '\n':
                    case ' ':
                    case '(':
                    case ',':
                        // These characters end a word in progress without being consumed, so p
                        // stays on them and the next call skips them.
                        if (state.TokenStart > 0)
                        {
                            Token = CopyString(state.SQL, state.TokenStart, p - state.TokenStart);
                            return ClassifyToken(ref p, ref state, ref Token);
                        }
                        while ((p <= num) && ((state.SQL[p - 1] == '\n') || (state.SQL[p - 1] == '\r') || (state.SQL[p - 1] == ' ') || (state.SQL[p - 1] == '(') || (state.SQL[p - 1] == ',')))
                        {
                            p++;
                        }
                        break;

                    // A dot after a word ends it as a table-name token with p left on the dot. A
                    // dot with no word before it is consumed and marks the next word as a field
                    // name, which is how a.b yields a table, then a field.
                    case '.':
                        if (state.TokenStart > 0)
                        {
                            Token = CopyString(state.SQL, state.TokenStart, p - state.TokenStart);
                            return TSQLToken.stTableName;
                        }
                        state.DotStart = true;
                        p++;
                        break;

                    case '<':
                    case '=':
                    case '>':
                        // Only at the start of a token do '<', '=' and '>' form an operator such
                        // as '<=' or '<>'; inside a word they stay part of it, so A=1 is one
                        // field-name token.
                        if (state.TokenStart < 1)
                        {
                            state.TokenStart = p;
                            while ((p <= num) && (state.SQL[p - 1] >= '<') && (state.SQL[p - 1] <= '>'))
                            {
                                p++;
                            }
                            Token = CopyString(state.SQL, state.TokenStart, p - state.TokenStart);
                            return TSQLToken.stPredicate;
                        }
                        p++;
                        break;

                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        // A number starts only when no word is in progress and takes any following
                        // digits and dots, e.g. 3.14; digits inside a word such as T1 stay in it.
                        if (state.TokenStart < 1)
                        {
                            state.TokenStart = p;
                            while ((p <= num) && ((state.SQL[p - 1] == '.') || ((state.SQL[p - 1] >= '0') && (state.SQL[p - 1] <= '9'))))
                            {
                                p++;
                            }
                            Token = CopyString(state.SQL, state.TokenStart, p - state.TokenStart);
                            return TSQLToken.stNumber;
                        }
                        p++;
                        break;

                    default:
                        // Any other character starts a word or extends the current one.
                        MarkTokenStart(ref p, ref state);
                        p++;
                        break;
                }
            }
            // Text that ran to the end still forms a final word.
            if (state.TokenStart > 0)
            {
                Token = CopyString(state.SQL, state.TokenStart, p - state.TokenStart);
                return ClassifyToken(ref p, ref state, ref Token);
            }
            Token = "";
            return TSQLToken.stEnd;
        }

        /// <summary>
        /// Keeps the first start position of the current token; TokenStart begins at -1 on each
        /// NextSQLToken call.
        /// </summary>
        internal static void MarkTokenStart([In] ref int p, [In] ref SqlScanState state)
        {
            if (state.TokenStart <= 0)
            {
                state.TokenStart = p;
            }
        }

        /// <summary>
        /// Classifies a word by checks in a fixed order. Empty is stEnd, '*' in SELECT is
        /// stAllFields, and anything after a dot is a field name. Keywords are then compared
        /// ignoring case, and any other word is a table name inside FROM and a field name
        /// elsewhere. Two-word keywords advance p and extend Str through TryMatchKeyword.
        /// </summary>
        internal static TSQLToken ClassifyToken([In] ref int p, [In] ref SqlScanState state, ref string Str)
        {
            string left = Str;
            if ((left == null ? 0 : left.Length) == 0)
            {
                return TSQLToken.stEnd;
            }
            if ((CompareStrings(Str, "*") == 0) && (state.CurSection == TSQLToken.stSelect))
            {
                return TSQLToken.stAllFields;
            }
            // Because this check comes before the keyword checks, a word after a dot is a field
            // name even when it is spelled like a keyword.
            if (state.DotStart)
            {
                return TSQLToken.stFieldName;
            }
            if ((SysUtils.CompareText("DISTINCT", Str) == 0) && (state.CurSection == TSQLToken.stSelect))
            {
                return TSQLToken.stDistinct;
            }
            if ((SysUtils.CompareText("ASC", Str) == 0) || (SysUtils.CompareText("ASCENDING", Str) == 0))
            {
                return TSQLToken.stAscending;
            }
            if ((SysUtils.CompareText("DESC", Str) == 0) || (SysUtils.CompareText("DESCENDING", Str) == 0))
            {
                return TSQLToken.stDescending;
            }
            if (SysUtils.CompareText("SELECT", Str) == 0)
            {
                return TSQLToken.stSelect;
            }
            if (SysUtils.CompareText("AND", Str) == 0)
            {
                return TSQLToken.stAnd;
            }
            if (SysUtils.CompareText("OR", Str) == 0)
            {
                return TSQLToken.stOr;
            }
            if (SysUtils.CompareText("LIKE", Str) == 0)
            {
                return TSQLToken.stLike;
            }
            // IS NULL and IS NOT NULL come back as single tokens covering all their words.
            if (SysUtils.CompareText("IS", Str) == 0)
            {
                if (TryMatchKeyword(ref state, ref p, "NULL", ref Str))
                {
                    return TSQLToken.stIsNull;
                }
                // IS NOT without a following NULL would leave p and Str advanced past NOT, so both
                // are restored and IS alone is returned as a value.
                int num = p;
                string str3 = Str;
                if (TryMatchKeyword(ref state, ref p, "NOT", ref Str) && TryMatchKeyword(ref state, ref p, "NULL", ref Str))
                {
                    return TSQLToken.stIsNotNull;
                }
                p = num;
                Str = str3;
                return TSQLToken.stValue;
            }
            if (SysUtils.CompareText("FROM", Str) == 0)
            {
                return TSQLToken.stFrom;
            }
            if (SysUtils.CompareText("WHERE", Str) == 0)
            {
                return TSQLToken.stWhere;
            }
            // GROUP without a following BY is not a keyword and falls through to become a table or
            // field name; FOR and ORDER behave the same way.
            if ((SysUtils.CompareText("GROUP", Str) == 0) && TryMatchKeyword(ref state, ref p, "BY", ref Str))
            {
                return TSQLToken.stGroupBy;
            }
            if (SysUtils.CompareText("HAVING", Str) == 0)
            {
                return TSQLToken.stHaving;
            }
            if (SysUtils.CompareText("UNION", Str) == 0)
            {
                return TSQLToken.stUnion;
            }
            if (SysUtils.CompareText("PLAN", Str) == 0)
            {
                return TSQLToken.stPlan;
            }
            if ((SysUtils.CompareText("FOR", Str) == 0) && TryMatchKeyword(ref state, ref p, "UPDATE", ref Str))
            {
                return TSQLToken.stForUpdate;
            }
            if ((SysUtils.CompareText("ORDER", Str) == 0) && TryMatchKeyword(ref state, ref p, "BY", ref Str))
            {
                return TSQLToken.stOrderBy;
            }
            if (SysUtils.CompareText("NULL", Str) == 0)
            {
                return TSQLToken.stValue;
            }
            // Any other word is a table name while the caller's section is FROM, otherwise a field
            // name.
            if (state.CurSection == TSQLToken.stFrom)
            {
                return TSQLToken.stTableName;
            }
            return TSQLToken.stFieldName;
        }

        internal static bool IsNumeric(TFieldType DataType)
        {
            // Tests the bit for the type's ordinal in NumericTypeMask; ordinals of 64 or more are
            // never numeric.
            return ((((int) DataType) < 64) ? (NumericTypeMask & (1UL << ((int) DataType))) : 0UL) != 0UL;
        }

        internal static bool IsTemporal(TFieldType DataType)
        {
            // True for ordinals from ftDate through ftDateTime, plus ftTimeStamp, so the result
            // depends on the enum's declaration order.
            return (DataType >= TFieldType.ftDate) && ((DataType <= TFieldType.ftDateTime) || (DataType == TFieldType.ftTimeStamp));
        }

        /// <summary>
        /// Decides whether the quote at P closes a string literal, moving P onto the next
        /// character. A second quote right after is an escaped pair, so the result is false with P
        /// on it. Otherwise, when another quote appears later, the next token after spaces and ')'
        /// is inspected. If that token is a plain word, the quote was part of the text, so the
        /// result is false and P steps back onto the quote. Example: in 'O'Brien' the quote after O
        /// is followed by Brien, so the literal continues.
        /// </summary>
        internal static bool EndOfLiteral(string S, ref int P)
        {
            P++;
            int num = StrLength(S);
            bool flag = (P > num) || (S[P - 1] != '\'');
            if (flag && ((P <= num) && (StrUtils.PosEx("'", S, P) >= 1)))
            {
                int parser = P;
                // The quote that PosEx found at or after P ends this run of spaces and
                // parentheses, so the scan stays inside S.
                while ((S[parser - 1] == ' ') || (S[parser - 1] == ')'))
                {
                    parser++;
                }
                string str;
                TSQLToken token = NextSQLToken(S, ref parser, out str, TSQLToken.stValue);
                // With stValue as the section, ordinary words come back as field names, while
                // keywords such as AND or OR leave the literal ended.
                if ((token == TSQLToken.stUnknown) || (token == TSQLToken.stFieldName))
                {
                    flag = false;
                    P--;
                }
            }
            return flag;
        }

        /// <summary>
        /// Copies Len bytes from Source to Dest one at a time in ascending offset order.
        /// </summary>
        public static void CopyBuffer(IntPtr Source, IntPtr Dest, uint Len)
        {
            int num = 0;
            // Len 0 makes Len - 1 wrap to uint.MaxValue, which as an int is -1, so the loop is
            // skipped and nothing is copied.
            int num2 = (int) (Len - 1);
            if (num <= num2)
            {
                num2++;
                do
                {
                    Marshal.WriteByte(Dest, num, Marshal.ReadByte(Source, num));
                    num++;
                }
                while (num != num2);
            }
        }

        /// <summary>
        /// Writes Value into each of the first Size bytes of Buffer; a Size of zero or less writes
        /// nothing.
        /// </summary>
        public static void InitializeBuffer(IntPtr Buffer, int Size, byte Value)
        {
            int index = 0;
            int num2 = Size - 1;
            if (index <= num2)
            {
                num2++;
                do
                {
                    Marshal.WriteByte(Buffer, index, Value);
                    index++;
                }
                while (index != num2);
            }
        }
    }
}
