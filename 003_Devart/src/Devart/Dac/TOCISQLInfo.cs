/*
 * Provides Oracle-specific SQL name handling and connection-parameter handling on top of the
 * shared Dac base classes. TOCISQLInfo normalizes and splits dotted and @-linked object names,
 * reads the table list of a query into a TCRTablesInfo, and encodes stored-procedure overloads as
 * a trailing colon number. Its string work leans on the 1-based, null-tolerant DelphiStrings
 * helpers. TOraConnectionParameters copies, compares and sets by numeric property code the Oracle
 * connection settings, and hands everything else to its base class. Each class has a factory with
 * a static Instance that creates new objects, and a static constructor that runs a related unit
 * type's initializer first.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
namespace Devart.Odac{
        /// <summary>
        /// Delphi-style string helpers: positions are 1-based and a null string behaves as empty,
        /// so callers need no null checks.
        /// </summary>
        internal static class DelphiStrings
        {
            internal static int Length(string Value)
            {
                return Value == null ? 0 : Value.Length;
            }

            /// <summary>
            /// Returns up to Count characters from 1-based Index, clamping instead of throwing. An
            /// Index below 1 becomes 1. A Count of zero or less, or an Index past the end, gives an
            /// empty string. A Count that runs past the end is cut to the rest of the string, so
            /// Copy("abc", 2, 10) gives "bc".
            /// </summary>
            internal static string Copy(string Value, int Index, int Count)
            {
                int len = Length(Value);
                if (Index < 1)
                    Index = 1;
                if (Count <= 0 || Index > len)
                    return "";
                if (Count > len - Index + 1)
                    Count = len - Index + 1;
                return Value.Substring(Index - 1, Count);
            }

            /// <summary>
            /// Ordinal comparison with null treated as empty, so Compare(null, "") is 0. Callers
            /// test the result for zero to mean equality.
            /// </summary>
            internal static int Compare(string Left, string Right)
            {
                return string.CompareOrdinal(Left ?? "", Right ?? "");
            }
        }

        [TUnitName("Devart.Odac.OraClassesUni")]
        public class TOCISQLInfo : Devart.Dac.TSQLInfo
        {
            /// <summary>
            /// Returns true when Ch cannot appear in an unquoted identifier for the given case
            /// mode. '#', '$', digits and '_' are allowed in every mode. icUpper also allows A-Z,
            /// icLower allows a-z, and any other mode allows both ranges. For example, 'a' needs
            /// quotes under icUpper but not under icLower.
            /// </summary>
            protected internal override bool NextCharQuotesNeed(Char Ch, Devart.Dac.TIdentCase IdCase)
            {
                bool Result;
                switch (IdCase)
                {
                    case Devart.Dac.TIdentCase.icUpper:
                        if ((((((Ch == '#') || (Ch == '$')) || (('0' <= Ch) && (Ch <= '9'))) || (('A' <= Ch) && (Ch <= 'Z'))) || (Ch == '_')))
                            Result =  false ;
                        else
                            Result =  true ;
                        break;
                    case Devart.Dac.TIdentCase.icLower:
                        if ((((((Ch == '#') || (Ch == '$')) || (('0' <= Ch) && (Ch <= '9'))) || (Ch == '_')) || (('a' <= Ch) && (Ch <= 'z'))))
                            Result =  false ;
                        else
                            Result =  true ;
                        break;
                    default:
                        if ((Ch == '#') || (Ch == '$') || (('0' <= Ch) && (Ch <= '9')) || (('A' <= Ch) && (Ch <= 'Z')) || (Ch == '_') || (('a' <= Ch) && (Ch <= 'z')))
                            Result =  false ;
                        else
                            Result =  true ;
                        break;
                }
                return Result;
            }
            
            /// <summary>
            /// Reports upper case as the identifier mode, which matches NormalizeName upper-casing
            /// unquoted single parts.
            /// </summary>
            public override Devart.Dac.TIdentCase IdentCase()
            {
                Devart.Dac.TIdentCase Result;
                Result = Devart.Dac.TIdentCase.icUpper ;
                return Result;
            }
            
            /// <summary>
            /// Normalizes a compound name recursively. It splits at the first '.', which is checked
            /// before '@', and normalizes each side. A single part is upper-cased unless it is
            /// already quoted or QuoteNames is set, and is then quoted or unquoted. For example,
            /// unquoted 'scott.emp@link' splits into 'scott' and 'emp@link', and the right side
            /// splits again into 'emp' and 'link'.
            /// </summary>
            public override string NormalizeName([In]string Value, [In]char LeftQ, [In]char RightQ, [DefaultParameterValue(false)]bool QuoteNames, [DefaultParameterValue(false)]bool UnQuoteNames)
            {
                string Result;
                int p;
                int i;
                string s;
                string s1;
                // For a quoted value the search is for the closing quote directly followed by the
                // separator, so p is the position of that quote and the left part keeps it. For an
                // unquoted value one is subtracted, so p is the length of the text before the
                // separator.
                if (IsQuoted(Value))
                {
                    p = Elrevia.Delphi.Units.System.Pos(System.String.Concat(RightQ, "."), Value);
                    i = Elrevia.Delphi.Units.System.Pos(System.String.Concat(RightQ, "@"), Value);
                }
                else
                {
                    p = Elrevia.Delphi.Units.System.Pos(".", Value) - 1;
                    i = Elrevia.Delphi.Units.System.Pos("@", Value) - 1;
                }
                // When there is no separator, or it is the first character of an unquoted value, p
                // and i end up at zero or below and the value is handled as a single part. The
                // right side starts two characters after p to skip the separator. The count passed
                // there is larger than needed, and Copy clamps it.
                if (p > 0)
                    Result =  System.String.Concat(NormalizeName(DelphiStrings.Copy(Value, 1, p), LeftQ, RightQ, QuoteNames, UnQuoteNames), ".", NormalizeName(DelphiStrings.Copy(Value, p + 2, DelphiStrings.Length(Value) - p + 1), LeftQ, RightQ, QuoteNames, UnQuoteNames)) ;
                else if (i > 0)
                    Result =  System.String.Concat(NormalizeName(DelphiStrings.Copy(Value, 1, i), LeftQ, RightQ, QuoteNames, UnQuoteNames), "@", NormalizeName(DelphiStrings.Copy(Value, i + 2, DelphiStrings.Length(Value) - i + 1), LeftQ, RightQ, QuoteNames, UnQuoteNames)) ;
                else
                {
                    // Quoted parts and parts under QuoteNames keep their case; all others are
                    // upper-cased before the quoting decision.
                    if (IsQuoted(Value) || QuoteNames)
                        s =  Value ;
                    else
                        s =  Devart.Dac.Units.CRFunctions._UpperCase(Value) ;
                    // UnQuoteNames takes precedence: when it is set the part is always unquoted,
                    // even if QuoteNames is also set or QuotesNeeded reports true.
                    if (UnQuoteNames == false && (QuoteNames || QuotesNeeded(s) == true))
                        s1 =  Quote(s, LeftQ, RightQ) ;
                    else
                        s1 =  UnQuote(s) ;
                    Result =  s1 ;
                }
                return Result;
            }
            /// <summary>
            /// Same normalization, using this instance's own quote characters.
            /// </summary>
            public override string NormalizeName([In]string Value, [DefaultParameterValue(false)]bool QuoteNames, [DefaultParameterValue(false)]bool UnQuoteNames)
            {
                string result = NormalizeName(Value, LeftQuote(), RightQuote(), QuoteNames, UnQuoteNames) ;
                return result;
            }
            
            /// <summary>
            /// Splits a name such as schema.table@dblink into Info in one scan from position 1 to
            /// one past the end. That extra position acts as a final separator, so the last segment
            /// is also stored. Dots and '@' inside double quotes are ignored, and segments keep
            /// their quotes. Each new segment moves the previous Table into Schema, so 'a.b.c'
            /// gives Schema 'b' and Table 'c', while Catalog stays empty.
            /// </summary>
            public override void SplitObjectName([In]string Name, ref Devart.Dac.TExtTableInfo Info)
            {
                int E;
                int CL;
                bool FlagDQ;
                int I;
                // All fields are reset first, so parts absent from Name end up empty instead of
                // keeping earlier values.
                Info.Table =  "" ;
                Info.Schema =  "" ;
                Info.Catalog =  "" ;
                Info.DBLink =  "" ;
                CL =  DelphiStrings.Length(Name) ;
                I =  1 ;
                FlagDQ =  false ;
                {
                    // The loop runs E from 1 through CL + 1. An empty Name still makes one pass
                    // and sets Table to an empty string.
                    int _1 = CL + 1;
                    E =  I ;
                    if (_1 >= E)
                    {
                        _1++;
                        do
                        {
                            if (E <= CL && Name[E - 1] == '\"')
                                FlagDQ =  !FlagDQ ;
                            if (E == CL + 1 || !FlagDQ && Name[E - 1] == '.')
                            {
                                if (I > 1)
                                    Info.Schema =  Info.Table ;
                                Info.Table =  DelphiStrings.Copy(Name, I, E - I) ;
                                I =  E + 1 ;
                            }
                            // Everything after the first unquoted '@' becomes DBLink and the scan
                            // stops. For 'scott.emp@link', the dot at 6 sets Table to 'scott'. The
                            // '@' at 10 then moves 'scott' to Schema, sets Table to 'emp' and sets
                            // DBLink to 'link'.
                            if (E <= CL && !FlagDQ && Name[E - 1] == '@')
                            {
                                if (I > 1)
                                    Info.Schema =  Info.Table ;
                                Info.Table =  DelphiStrings.Copy(Name, I, E - I) ;
                                Info.DBLink =  DelphiStrings.Copy(Name, E + 1, System.Int32.MaxValue) ;
                                break;
                            }
                            E++;
                        } while (!(E == _1));
                    }
                }
            }
            
            /// <summary>
            /// Fills TablesInfo with the tables listed in the SQL text. The parser moves to lexem
            /// code 138, then to 112, and then reads a comma-separated list. Each item that starts
            /// with a name token becomes one entry with its normalized name and optional alias. A
            /// parenthesized item is skipped without an entry. A token that fits neither case ends
            /// the list, and entries added so far are kept.
            /// </summary>
            public override void ParseTablesInfo([In]string SQL, Devart.Dac.TCRTablesInfo TablesInfo)
            {
                int curToken;
                int I;
                Devart.Dac.TCRTableInfo TableInfo = null;
                string s;
                string s1;
                string TableName;
                string prevValue;
                int i1;
                // Clearing comes before parsing, so SQL without the expected lexems leaves
                // TablesInfo empty.
                TablesInfo.Clear() ;
                TOraParser Parser = new TOraParser(SQL);
                // This call is paired with EndUpdate in the finally block, where the parser is
                // also freed, including when parsing throws.
                TablesInfo.BeginUpdate() ;
                try
                {
                    Parser.OmitBlank =  true ;
                    Parser.OmitComment =  true ;
                    if ((Parser.ToLexem(138, false) != 0))
                    {
                        if ((Parser.ToLexem(112, true) != 0))
                        {
                            do
                            {
                                curToken =  Parser.GetNext(out s) ;
                                // A token counts as a name part here when its code is -103 or 100
                                // and above; the same test recurs below.
                                if (curToken == -103 || curToken >= 100)
                                {
                                    TableName = s;
                                    Parser.GetNext(out s) ;
                                    // An optional second part after a dot is joined as
                                    // schema.table. If the dot is not followed by a name part, the
                                    // whole list scan ends without adding this item.
                                    if (DelphiStrings.Compare(s, ".") == 0)
                                    {
                                        TableName += s;
                                        curToken =  Parser.GetNext(out s) ;
                                        if (!(curToken == -103 || curToken >= 100))
                                            break;
                                        TableName += s;
                                    }
                                    else
                                        Parser.Back() ;
                                    // This re-reads the token after the name. In the dotted case
                                    // it is the token after the second part; otherwise it is the
                                    // token that Back returned.
                                    curToken =  Parser.GetNext(out s) ;
                                    if (DelphiStrings.Compare(s, "@") == 0)
                                    {
                                        curToken =  Parser.GetNext(out s) ;
                                        if (curToken == -103 || curToken >= 100)
                                        {
                                            TableName += "@";
                                            // Appends the link name as alternating name parts and
                                            // dots. A dot is taken when it follows a name part,
                                            // and a name part is taken when it follows a dot. For
                                            // '@db.net a' this appends 'db', '.', 'net' and stops
                                            // with curToken on 'a'.
                                            while (true)
                                            {
                                                i1 =  curToken ;
                                                prevValue =  s ;
                                                TableName += s;
                                                curToken =  Parser.GetNext(out s) ;
                                                if (DelphiStrings.Compare(s, ".") == 0 && (i1 == -103 || i1 >= 100))
                                                    continue;
                                                if (DelphiStrings.Compare(prevValue, ".") != 0 || !(curToken == -103 || curToken >= 100))
                                                    break;
                                            }
                                        }
                                    }
                                    // After lexem code 1013, a parenthesized group is skipped up
                                    // to its ')'. If no ')' is found, the list scan ends without
                                    // adding this item.
                                    if (curToken == 1013)
                                    {
                                        curToken =  Parser.GetNext(out s) ;
                                        if (DelphiStrings.Compare(s, "(") == 0)
                                        {
                                            if (!Parser.ToLexem(")"))
                                                break;
                                            curToken =  Parser.GetNext(out s) ;
                                        }
                                    }
                                    // The next token becomes the alias when it is name-like,
                                    // unless it is one of the listed codes or a clause lexem
                                    // according to IsClauseLexem. The token after the alias is
                                    // then read, so s is ready for the comma test.
                                    if (curToken == -103 || (curToken >= 100 && curToken != 121 && curToken != 116 && curToken != 122 && curToken != 135 && curToken != 113 && !Parser.IsClauseLexem(curToken)))
                                    {
                                        s1 =  s ;
                                        Parser.GetNext(out s) ;
                                    }
                                    else
                                        s1 =  "" ;
                                    // Name and alias both go through NormalizeName with default
                                    // flags, so unquoted parts are upper-cased. An absent alias is
                                    // normalized from an empty string.
                                    TableInfo =  TablesInfo.Add() ;
                                    TableInfo.TableName =  NormalizeName(TableName, false, false) ;
                                    TableInfo.TableAlias =  NormalizeName(s1, false, false) ;
                                }
                                else if (DelphiStrings.Compare(s, "(") == 0)
                                {
                                    I =  0 ;
                                    while (Parser.GetNext(out s) != 0 && (DelphiStrings.Compare(s, ")") != 0 || I > 0))
                                    {
                                        if (DelphiStrings.Compare(s, "(") == 0)
                                            I++;
                                        else if (DelphiStrings.Compare(s, ")") == 0)
                                            I--;
                                    }
                                    // After the closing ')' one token is read, and if it is not a
                                    // comma one more is read. This passes over a single token,
                                    // such as an alias, before the comma test.
                                    if (DelphiStrings.Compare(s, ")") == 0)
                                        Parser.GetNext(out s) ;
                                    if (DelphiStrings.Compare(s, ",") != 0)
                                        Parser.GetNext(out s) ;
                                }
                                else
                                    break;
                            } while (DelphiStrings.Compare(s, ",") == 0);
                        }
                    }
                }
                finally
                {
                    TablesInfo.EndUpdate() ;
                    Parser.Free() ;
                }
            }
            
            /// <summary>
            /// Splits an overload suffix of the form name:number off FullName. The scan runs from
            /// the end and stops at a double quote or a dot, so colons further left are ignored;
            /// that tail must hold exactly one colon. 'PKG.PROC:2' finds ':' at 9 and returns true
            /// with Name 'PKG.PROC' and Overload 2. 'a:b:1' or 'P:x' returns false with Name =
            /// FullName and Overload 0.
            /// </summary>
            [TMethod(4u)]
            public static bool ParseSPName(TOCISQLInfo.OCISQLInfoFactory Self, string FullName, ref string Name, ref int Overload)
            {
                int I;
                int I1;
                bool Result;
                I1 =  0 ;
                Result =  false ;
                I =  DelphiStrings.Length(FullName) ;
                if (I >= 1)
                {
                    do
                    {
                        if (FullName[I - 1] == '\"' || FullName[I - 1] == '.')
                            break;
                        else if (FullName[I - 1] == ':')
                        {
                            if (I1 == 0)
                            {
                                Result =  true ;
                                I1 =  I ;
                            }
                            else
                            {
                                Result =  false ;
                                break;
                            }
                        }
                        I--;
                    } while (!(I == 0));

                }
                if (Result)
                {
                    // The text after the colon must parse as an integer once trimmed. Otherwise
                    // the result reverts to false and the outputs get their no-suffix values.
                    if (Elrevia.Vcl.Units.SysUtils.TryStrToInt(Elrevia.Vcl.Units.SysUtils.Trim(DelphiStrings.Copy(FullName, I1 + 1, System.Int32.MaxValue)), out Overload))
                        Name = Elrevia.Vcl.Units.SysUtils.Trim(DelphiStrings.Copy(FullName, 1, I1 - 1)) ;
                    else
                    {
                        Result =  false ;
                        Name = FullName;
                        Overload = 0;
                    }
                }
                else
                {
                    Name = FullName;
                    Overload = 0;
                }
                return Result;
            }
            
            /// <summary>
            /// Builds name:overload, first stripping any valid existing suffix so it is replaced
            /// rather than doubled. 'P:1' with overload 3 gives 'P:3', and 'P' with 2 gives 'P:2'.
            /// An empty Name, or an overload of zero or less, returns Name unchanged.
            /// </summary>
            [TMethod(4u)]
            public static string GetFinalSPName(TOCISQLInfo.OCISQLInfoFactory Self, string Name, int Overload)
            {
                string Result;
                string s = null;
                int b = 0;
                if (DelphiStrings.Compare(Name, "") != 0 && Overload > 0)
                {
                    if ((ParseSPName(Self, Name, ref s, ref b)))
                        s =  System.String.Concat(s, ":", Elrevia.Vcl.Units.SysUtils.IntToStr(Overload)) ;
                    else
                        s =  System.String.Concat(Name, ":", Elrevia.Vcl.Units.SysUtils.IntToStr(Overload)) ;
                }
                else
                    s =  Name ;
                Result =  s ;
                return Result;
            }
            /// <summary>
            /// Runs the class constructor of the OraClassesUni unit type before this class is first
            /// used, so that unit's static setup is already in place.
            /// </summary>
            static TOCISQLInfo()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle);			
            }
            public TOCISQLInfo(Devart.Dac.TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
            {
            }
            
            /// <summary>
            /// Metaclass-style factory. Its static Instance stands for the class, and
            /// CreateInstance builds TOCISQLInfo objects for a given parser class. The new modifier
            /// hides the base Instance, so this type exposes its own singleton.
            /// </summary>
            [CLSCompliant(false)]
            [ComVisible(false)]
            public class OCISQLInfoFactory : Devart.Dac.TSQLInfo.SqlInfoClass
            {
                public static new OCISQLInfoFactory Instance = new OCISQLInfoFactory();
            
                public OCISQLInfoFactory()
                {			
                  // Records TOCISQLInfo as the produced type and the base metaclass prototype as
                  // the parent.
                  FInstanceTypeHandle = typeof(TOCISQLInfo).TypeHandle;
                  FClassParent = Devart.Dac.TSQLInfo.SqlInfoClass.Prototype;
                }
                
                public override object CreateInstance(Devart.Dac.TSQLParser.SqlParserClass ParserClass)
                {
                    object result = new TOCISQLInfo(ParserClass);
                    return result;
                }
            }
        }
        [TUnitName("Devart.Odac.OraConnectionPoolUni")]
        public partial class TOraConnectionParameters : Devart.Dac.TCRConnectionParameters
        {
            /// <summary>
            /// Copies the Oracle-specific settings only when Dest is also TOraConnectionParameters,
            /// then always lets the base copy the shared settings. Assigning to a base-only
            /// instance therefore still transfers the common part.
            /// </summary>
            protected internal override void AssignTo(System.MarshalByRefObject Dest)
            {
                if (Dest is TOraConnectionParameters)
                {
                    (Dest as TOraConnectionParameters).Direct = this.Direct;
                    (Dest as TOraConnectionParameters).HomeName = this.HomeName;
                    (Dest as TOraConnectionParameters).UseUnicode = this.UseUnicode;
                    (Dest as TOraConnectionParameters).ConnectMode = this.ConnectMode;
                    (Dest as TOraConnectionParameters).UseOCI7 = this.UseOCI7;
                    (Dest as TOraConnectionParameters).PoolingType = this.PoolingType;
                    (Dest as TOraConnectionParameters).StatementCache = this.StatementCache;
                    (Dest as TOraConnectionParameters).StatementCacheSize = this.StatementCacheSize;
                    (Dest as TOraConnectionParameters).ConnectionTimeout = this.ConnectionTimeout;
                    (Dest as TOraConnectionParameters).OptimizerMode = this.OptimizerMode;
                    (Dest as TOraConnectionParameters).ClientIdentifier = this.ClientIdentifier;
                    (Dest as TOraConnectionParameters).Schema = this.Schema;
                }
                base.AssignTo(Dest);
            }
            /// <summary>
            /// Returns false for null; otherwise every listed setting must match. Server, Schema
            /// and Username are compared with _SameText, while ClientIdentifier and Password use
            /// ordinal comparison. Username and Password are skipped when PoolingType is optOCI, so
            /// two sets that differ only in password count as equal then. Direct and HomeName are
            /// copied by AssignTo but are not compared here.
            /// </summary>
            public override bool Equals(Devart.Dac.TCRConnectionParameters Obj)
            {
                bool Result;
                TOraConnectionParameters O;

                if (!(Obj == null))
                {
                    O =  Obj as TOraConnectionParameters ;
                    if ((MinPoolSize != O.MinPoolSize || MaxPoolSize != O.MaxPoolSize || ConnectionLifeTime != O.ConnectionLifeTime || Validate != O.Validate || !Devart.Dac.Units.CRFunctions._SameText(Server, O.Server) || ConnectMode != O.ConnectMode || UseOCI7 != O.UseOCI7 || PoolingType != O.PoolingType || StatementCache != O.StatementCache || StatementCacheSize != O.StatementCacheSize || ConnectionTimeout != O.ConnectionTimeout || OptimizerMode != O.OptimizerMode || DelphiStrings.Compare(ClientIdentifier, O.ClientIdentifier) != 0 || !Devart.Dac.Units.CRFunctions._SameText(Schema, O.Schema) || ((!Devart.Dac.Units.CRFunctions._SameText(Username, O.Username) || DelphiStrings.Compare(Password, O.Password) != 0) && PoolingType != TOraPoolingType.optOCI) || UseUnicode != O.UseUnicode) == false)
                        Result =  true ;
                    else
                        Result =  false ;
                }
                else
                    Result =  false ;
                return Result;
            }
            
            /// <summary>
            /// Sets one setting from a variant value by numeric property code and returns true.
            /// Codes not handled here go to the base, whose result is returned. Enum-typed settings
            /// cast the boxed value directly, while the others go through Convert.
            /// </summary>
            public override bool SetProp(int Prop, [In][Elrevia.Vcl.Variant]object Value)
            {
                bool Result;

                Result =  true ;
                switch (Prop)
                {
                    case 101:
                        PoolingType = (TOraPoolingType)Value;
                        break;
                    case 1008:
                        ConnectMode = (TConnectMode)Value;
                        break;
                    case 1023:
                        UseUnicode = System.Convert.ToBoolean(Value) ;
                        break;
                    case 1031:
                        ConnectionTimeout = System.Convert.ToInt32(Value) ;
                        break;
                    case 1033:
                        StatementCache = System.Convert.ToBoolean(Value) ;
                        break;
                    case 1034:
                        StatementCacheSize = System.Convert.ToInt32(Value) ;
                        break;
                    case 1042:
                        HomeName = System.Convert.ToString(Value) ;
                        break;
                    case 1043:
                        Direct = System.Convert.ToBoolean(Value) ;
                        break;
                    case 1044:
                        ClientIdentifier = System.Convert.ToString(Value) ;
                        break;
                    case 1045:
                        OptimizerMode = (TOptimizerMode)Value;
                        break;
                    case 1046:
                        UseOCI7 = System.Convert.ToBoolean(Value) ;
                        break;
                    case 1047:
                        Schema = System.Convert.ToString(Value) ;
                        break;
                    default:
                        Result = base.SetProp(Prop, Value) ;
                        break;
                }
                return Result;
            }
            /// <summary>
            /// Runs the class constructor of the OraConnectionPoolUni unit type before this class
            /// is first used.
            /// </summary>
            static TOraConnectionParameters()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraConnectionPoolUni).TypeHandle);			
            }
            public TOraConnectionParameters()
            {
            }
            
            [CLSCompliant(false)]
            [ComVisible(false)]
            public class OraConnectionParametersFactory : Devart.Dac.TCRConnectionParameters.ConnectionParametersMetaclass
            {
                public static OraConnectionParametersFactory Instance = new OraConnectionParametersFactory();
            
                public OraConnectionParametersFactory()
                {			
                  FInstanceTypeHandle = typeof(TOraConnectionParameters).TypeHandle;
                  FClassParent = Devart.Dac.TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
                }
                
                public override object CreateInstance()
                {
                    object result = new TOraConnectionParameters();
                    return result;
                }
            }
        }
}
