/*
 * Expands brace directives in SQL text. Expand hands the text to Parse, which copies ordinary
 * tokens through, rewrites double-quoted identifiers with LeftQuote and RightQuote, and turns "--"
 * comments into block comments. It handles {if}, {else} and {endif} with a stack of condition
 * results, so text is emitted only while every open condition holds. Other directives expand only
 * in emitted text: {fn ...} goes to ProcessFunction, {date}, {time} and {timestamp} go to literal
 * templates, and any other name goes to ProcessMacro, whose result is parsed again. The macro
 * lists and FFunctions must be filled before Expand runs.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;

namespace Devart.UniDac
{
    [TUnitName("Devart.UniDac.UniProvider")]
    public partial class TUniSqlFormatter : IDisposable
    {
        /// <summary>
        /// Token type codes returned by TSQLParser.GetNext and tested by Parse and ProcessFunction.
        /// GetNext returns 0 at the end of input.
        /// </summary>
        private const int TokenSymbol = -102;
        private const int TokenIdent = -103;
        private const int TokenBlank = -107;
        private const int TokenComment = -108;
        
        /// <summary>
        /// Maps function names to Format templates held in the Objects slot. It also holds the
        /// __DATE_LITERAL, __TIME_LITERAL and __DATE_TIME_LITERAL templates used for date and time
        /// literals.
        /// </summary>
        protected internal TStringList FFunctions;
        /// <summary>
        /// Predefined macro names. Each value is the string in the Objects slot of the same entry.
        /// </summary>
        protected internal TStringList FPredefinedMacros;
        /// <summary>
        /// Parallel to FUserMacroValues: the value for a name is the string at the same index.
        /// SetUserMacros sets both lists, and they are searched before the predefined macros.
        /// </summary>
        protected internal TStringList FUserMacroNames;
        protected internal TStringList FUserMacroValues;
        protected internal bool Disposed_;
        /// <summary>
        /// Replaces the opening double quote of a quoted identifier. Both quote methods return a
        /// double quote here, so identifiers pass through unchanged unless a subclass overrides
        /// them.
        /// </summary>
        protected internal virtual char LeftQuote()
        {
            char result = '"';
            return result;
        }
        
        protected internal virtual char RightQuote()
        {
            char result = '"';
            return result;
        }
        
        /// <summary>
        /// True when the name is in either macro list. FUserMacroNames must already have been set
        /// by SetUserMacros.
        /// </summary>
        protected internal bool IsDefinedMacro(string MacroName)
        {
            bool result = !(FUserMacroNames.IndexOf(MacroName) < 0 && FPredefinedMacros.IndexOf(MacroName) < 0);
            return result;
        }
        
        /// <summary>
        /// Reads tokens until the end of input or a token equal to EndChar and returns the expanded
        /// text. Each call keeps its own condition stack, so a nested call made for a directive's
        /// parameters must close every if it opens.
        /// </summary>
        protected internal string Parse(TSQLParser Parser, string EndChar = "")
        {
            int TokenType = 0;
            bool Execute = false;
            string Token;
            string Body;
            string MacroParams;
            string S;
            string Result = "";
            // IfResults holds one result per open if, innermost last. Else records, for the same
            // level, whether an else has already been seen.
            IfState Conditions = default(IfState);
            bool[] Else;
            Conditions.IfCount = 0;
            Execute = true;
            Conditions.IfResults = new bool[0];
            Else = new bool[0];
            for (; ; )
            {
                TokenType = Parser.GetNext(out Token);
                if (TokenType == 0 || System.String.Compare(Token, EndChar, StringComparison.Ordinal) == 0)
                {
                    break;
                }
                
                if (System.String.Compare(Token, "{", StringComparison.Ordinal) == 0)
                {
                    TokenType = Parser.GetNext(out Body);
                    // Only identifiers, or token codes above the count of symbol lexemes, are
                    // accepted as the directive name. A symbol or other low code right after the
                    // brace is an error.
                    if (TokenType != TokenIdent && TokenType <= Parser.SymbolLexems.Count)
                    {
                        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SEmptyMacroOrFunction"));
                    }
                    
                    TokenType = Parser.GetNext(out Token);
                    MacroParams = "";
                    // A blank after the name means parameters follow, and a recursive Parse
                    // collects and expands them up to the closing brace. Otherwise the brace must
                    // close at once, as in {endif}.
                    if (TokenType == TokenBlank)
                    {
                        MacroParams = Parse(Parser, "}");
                    }
                     else
                    {
                        if (TokenType != TokenSymbol || System.String.Compare(Token, "}", StringComparison.Ordinal) != 0)
                        {
                            throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SUnexpectedChar"));
                        }
                        
                    }
                    
                    // Directive names are matched without regard to case by lowering them. The
                    // unlowered Body is still what ProcessMacro receives.
                    S = Devart.Dac.Units.CRFunctions._LowerCase(Body);
                    // if, else and endif are handled even while Execute is false, so nesting stays
                    // balanced inside skipped blocks. Example: {if A} x {else} y {endif} with A
                    // defined pushes true and emits x. The else then flips that level to false and
                    // y is skipped. The endif pops the level, leaving Execute true, because an
                    // empty stack counts as all true.
                    if (System.String.Compare(S, "if", StringComparison.Ordinal) == 0)
                    {
                        Conditions.IfCount = Conditions.IfCount + 1;
                        System.Array.Resize(ref Conditions.IfResults, Conditions.IfCount);
                        Conditions.IfResults[Conditions.IfCount - 1] = CheckIfCondition(MacroParams);
                        Execute = AllIfsTrue(ref Conditions);
                        System.Array.Resize(ref Else, Conditions.IfCount);
                        Else[Conditions.IfCount - 1] = false;
                    }
                     else
                    {
                        if (System.String.Compare(S, "else", StringComparison.Ordinal) == 0)
                        {
                            // else needs an open if and may appear only once per level. Its flag
                            // is removed together with its level on endif.
                            if (Conditions.IfCount == 0)
                            {
                                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SUnexpectedElse"));
                            }
                            
                            if (Else[Conditions.IfCount - 1])
                            {
                                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SUnexpectedElse"));
                            }
                            
                            Else[Conditions.IfCount - 1] = true;
                            Conditions.IfResults[Conditions.IfCount - 1] = !Conditions.IfResults[Conditions.IfCount - 1];
                            Execute = AllIfsTrue(ref Conditions);
                        }
                         else
                        {
                            if (System.String.Compare(S, "endif", StringComparison.Ordinal) == 0)
                            {
                                if (Conditions.IfCount == 0)
                                {
                                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SUnexpectedEndif"));
                                }
                                
                                Conditions.IfCount = Conditions.IfCount - 1;
                                System.Array.Resize(ref Conditions.IfResults, Conditions.IfCount);
                                Execute = AllIfsTrue(ref Conditions);
                                System.Array.Resize(ref Else, Conditions.IfCount);
                            }
                             else
                            {
                                // Other directives produce text only while every open condition
                                // holds.
                                if (Execute)
                                {
                                    if (System.String.Compare(S, "fn", StringComparison.Ordinal) == 0)
                                    {
                                        Result = Result + ProcessFunction(MacroParams);
                                    }
                                     else
                                    {
                                        if (System.String.Compare(S, "date", StringComparison.Ordinal) == 0)
                                        {
                                            Result = Result + ProcessDate(MacroParams);
                                        }
                                         else
                                        {
                                            if (System.String.Compare(S, "time", StringComparison.Ordinal) == 0)
                                            {
                                                Result = Result + ProcessTime(MacroParams);
                                            }
                                             else
                                            {
                                                if (System.String.Compare(S, "timestamp", StringComparison.Ordinal) == 0)
                                                {
                                                    Result = Result + ProcessTimestamp(MacroParams);
                                                }
                                                 else
                                                {
                                                    // Any unrecognised name is treated as a macro, and
                                                    // Body rather than the lowered name is passed as
                                                    // that name.
                                                    Result = Result + ProcessMacro(Body, MacroParams);
                                                }
                                                
                                            }
                                            
                                        }
                                        
                                    }
                                    
                                }
                                
                            }
                            
                        }
                        
                    }
                    
                }
                 else
                {
                    if (Execute)
                    {
                        if (TokenType == TokenIdent)
                        {
                            // A double-quoted identifier of at least two characters keeps its
                            // inner text, while its outer quotes become LeftQuote and RightQuote.
                            if (Token != null && Token.Length > 1 && Token[0] == '"' && Token[Token.Length - 1] == '"')
                            {
                                Token = LeftQuote() + Token.Substring(1);
                                Token = Token.Substring(0, Token.Length - 1) + RightQuote();
                            }
                            
                        }
                        
                        if (TokenType == TokenComment)
                        {
                            if (Token != null && Token.Length > 1 && Token[0] == '-' && Token[1] == '-' && Token.IndexOf("*/", StringComparison.Ordinal) < 0)
                            {
                                Token = "/*" + CopyString(Token, 3, Int32.MaxValue) + "*/";
                            }
                            
                        }
                        
                        Result = Result + Token;
                    }
                    
                }
                
            }
            // Reaching the end with an if still open is an error, in a nested call as well.
            if (Conditions.IfCount != 0)
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SNotCompletedIF"));
            }
            
            return Result;
        }
        
        /// <summary>
        /// Expands {fn ...}, where Body is a function name optionally followed by a parenthesised
        /// argument list. A name found in FFunctions has its template formatted with up to three
        /// arguments. An unknown name goes to GetFunction.
        /// </summary>
        protected internal string ProcessFunction(string Body)
        {
            string FunctionName;
            string LocalToken;
            string[] Params;
            int ParamsCount;
            int ParenthesisStart;
            int ParenthesisLevel;
            int Index;
            string MacroDef;
            string Result;
            TSQLParser LocalParser = FParserClass.CreateInstance(Body) as TSQLParser;
            // Blanks are skipped while tokenising, but arguments are cut from Body by position, so
            // their text is copied as written.
            LocalParser.OmitBlank = true;
            LocalParser.Uppered = false;
            LocalParser.QuotedString = true;
            try
            {
                LocalParser.ToBegin();
                int TokenType = LocalParser.GetNext(out FunctionName);
                if (TokenType != TokenIdent && TokenType <= LocalParser.SymbolLexems.Count)
                {
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SEmptyFunctionName"));
                }
                
                TokenType = LocalParser.GetNext(out LocalToken);
                ParamsCount = 0;
                Params = new string[0];
                if (System.String.Compare(LocalToken, "(", StringComparison.Ordinal) == 0)
                {
                    ParenthesisStart = (int)LocalParser.CurrPos();
                    ParenthesisLevel = 0;
                    // Arguments are split only at commas and closing parentheses at depth zero,
                    // and a top-level closing parenthesis leaves the depth at zero. Inner
                    // parentheses raise and lower the depth. For CONCAT(a, UPPER(b)), the comma
                    // after a ends the first argument, the pair around b only changes the depth,
                    // and the final parenthesis ends the second, giving two arguments. The loop
                    // runs to the end of Body, not just to the closing parenthesis.
                    do
                    {
                        TokenType = LocalParser.GetNext(out LocalToken);
                        if (ParenthesisLevel == 0)
                        {
                            if (System.String.Compare(LocalToken, ",", StringComparison.Ordinal) == 0 || System.String.Compare(LocalToken, ")", StringComparison.Ordinal) == 0)
                            {
                                System.Array.Resize(ref Params, ParamsCount + 1);
                                Params[ParamsCount] = CopyString(Body, ParenthesisStart + 1, (int)(LocalParser.CurrPos() - ParenthesisStart - 1));
                                ParamsCount++;
                                ParenthesisStart = (int)LocalParser.CurrPos();
                                continue;
                            }
                            
                        }
                        
                        if (System.String.Compare(LocalToken, "(", StringComparison.Ordinal) == 0)
                        {
                            ParenthesisLevel++;
                        }
                         else
                        {
                            if (System.String.Compare(LocalToken, ")", StringComparison.Ordinal) == 0)
                            {
                                ParenthesisLevel--;
                            }
                            
                        }
                        
                    }
                    while (TokenType != 0);
                    // After the loop the depth must be zero and Body must have ')' just before the
                    // parser's previous position. Otherwise SInvalidBracketCount is raised.
                    if (ParenthesisLevel > 0 || Body[(int)LocalParser.PrevPos() - 1] != ')')
                    {
                        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SInvalidBracketCount"));
                    }
                    
                }
                 else
                {
                    // Without a parenthesis the name must make up the whole body, as in {fn NOW}.
                    if (TokenType != 0)
                    {
                        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SUnexpectedChar"));
                    }
                    
                }
                
                Index = FFunctions.IndexOf(FunctionName);
                if (Index != -1)
                {
                    MacroDef = FFunctions.get_Objects(Index) as string;
                    // With no arguments the template is returned unformatted. One to three
                    // arguments fill its placeholders in order. More than three raise SWrongArgCnt
                    // naming the function.
                    switch (ParamsCount)
                    {
                        case 0:
                        {
                            Result = MacroDef;
                            break;
                        }
                        
                        case 1:
                        {
                            Result = Devart.Dac.Units.CRFunctions._Format(MacroDef, 
                                    new object[] {
                                    Params[0]});
                            break;
                        }
                        
                        case 2:
                        {
                            Result = Devart.Dac.Units.CRFunctions._Format(MacroDef, 
                                    new object[] {
                                    Params[0], 
                                    Params[1]});
                            break;
                        }
                        
                        case 3:
                        {
                            Result = Devart.Dac.Units.CRFunctions._Format(MacroDef, 
                                    new object[] {
                                    Params[0], 
                                    Params[1], 
                                    Params[2]});
                            break;
                        }
                        
                        default:
                        {
                            throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SWrongArgCnt"), 
                                        new object[] {
                                        FunctionName});
                        }
                        }
                    
                }
                 else
                {
                    Result = GetFunction(FunctionName, Params);
                }
                
            }
            finally
            {
                LocalParser.Free();
            }
            return Result;
        }
        
        /// <summary>
        /// Fallback for names missing from FFunctions. Here it always raises SUnknownFunction, so a
        /// subclass has to override it to supply other functions.
        /// </summary>
        protected internal virtual string GetFunction(string FunctionName, string[] Params)
        {
            throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SUnknownFunction"), new object[] {FunctionName});
        }
        
        /// <summary>
        /// Expands {date ...}: the trimmed parameter must be a single-quoted literal, which is
        /// formatted, quotes included, into the __DATE_LITERAL template. ProcessTime and
        /// ProcessTimestamp follow the same steps with their own template and error.
        /// </summary>
        protected internal string ProcessDate(string Body)
        {
            string S = SysUtils.Trim(Body);
            // Text shorter than two characters, or not both starting and ending with a single
            // quote, is rejected.
            if (S == null || S.Length < 2 || S[0] != '\'' || S[S.Length - 1] != '\'')
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SInvalidDate"));
            }
            
            int Index = FFunctions.IndexOf("__DATE_LITERAL");
            if (Index == -1)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\UniDac\\Source\\UniProvider.pas", 1125);
            }
            
            string MacroDef = FFunctions.get_Objects(Index) as string;
            string Result = SysUtils.Format(MacroDef, new object[] {S});
            return Result;
        }
        
        protected internal string ProcessTime(string Body)
        {
            string S = SysUtils.Trim(Body);
            if (S == null || S.Length < 2 || S[0] != '\'' || S[S.Length - 1] != '\'')
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SInvalidTime"));
            }
            
            int Index = FFunctions.IndexOf("__TIME_LITERAL");
            if (Index == -1)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\UniDac\\Source\\UniProvider.pas", 1142);
            }
            
            string MacroDef = FFunctions.get_Objects(Index) as string;
            string Result = SysUtils.Format(MacroDef, new object[] {S});
            return Result;
        }
        
        protected internal string ProcessTimestamp(string Body)
        {
            string S = SysUtils.Trim(Body);
            if (S == null || S.Length < 2 || S[0] != '\'' || S[S.Length - 1] != '\'')
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SInvalidTimestamp"));
            }
            
            int Index = FFunctions.IndexOf("__DATE_TIME_LITERAL");
            if (Index == -1)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\UniDac\\Source\\UniProvider.pas", 1159);
            }
            
            string MacroDef = FFunctions.get_Objects(Index) as string;
            string Result = SysUtils.Format(MacroDef, new object[] {S});
            return Result;
        }
        
        /// <summary>
        /// Expands a plain macro. The trimmed, uppercased name is looked up first among user macros
        /// and then among predefined ones, and a name found in neither yields an empty string. Any
        /// parameter text is appended after one space, and the result is parsed again, so values
        /// may contain further directives. Example: with user macro WHERE_X set to WHERE x = 1,
        /// {WHERE_X AND y = 2} gives WHERE x = 1 AND y = 2 before the reparse.
        /// </summary>
        protected internal string ProcessMacro(string MacroName, string Body)
        {
            string Result;
            string S = SysUtils.Trim(Devart.Dac.Units.CRFunctions._UpperCase(MacroName));
            string B = Body;
            if (!string.IsNullOrEmpty(B))
            {
                B = " " + B;
            }
            
            int Index = FUserMacroNames.IndexOf(S);
            if (Index >= 0)
            {
                Result = FUserMacroValues.get_Strings(Index) + B;
            }
             else
            {
                Index = FPredefinedMacros.IndexOf(S);
                if (Index >= 0)
                {
                    Result = FPredefinedMacros.get_Objects(Index) as string + B;
                }
                 else
                {
                    Result = "";
                }
                
            }
            
            // Only non-empty results are reparsed. Blanks are kept so the expanded text keeps its
            // spacing.
            if (!string.IsNullOrEmpty(Result))
            {
                TSQLParser LocalParser = FParserClass.CreateInstance(Result) as TSQLParser;
                try
                {
                    LocalParser.OmitBlank = false;
                    LocalParser.Uppered = false;
                    LocalParser.QuotedString = true;
                    Result = Parse(LocalParser, "");
                }
                finally
                {
                    LocalParser.Free();
                }
            }
            
            return Result;
        }
        
        /// <summary>
        /// Starts with the default SQL parser class. SetParserClass can replace it before Expand is
        /// called.
        /// </summary>
        public TUniSqlFormatter()
        {
            FParserClass = TSQLParser.SqlParserClass.Instance;
        }
        
        /// <summary>
        /// Only marks the object as disposed and releases none of its lists.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                this.Disposed_ = true;
            }
            
        }
        
        /// <summary>
        /// Stores references to the lists, so later changes to them affect expansion. Values must
        /// be index-aligned with Names.
        /// </summary>
        public void SetUserMacros(TStringList Names, TStringList Values)
        {
            FUserMacroNames = Names;
            FUserMacroValues = Values;
        }
        
        /// <summary>
        /// An empty condition, as in a bare {if}, counts as true. Otherwise the trimmed, uppercased
        /// text must name a defined macro.
        /// </summary>
        public bool CheckIfCondition(string Body)
        {
            string S = SysUtils.Trim(Devart.Dac.Units.CRFunctions._UpperCase(Body));
            if (!string.IsNullOrEmpty(S))
            {
                return IsDefinedMacro(S);
            }
            
            else
            {
                return true;
            }
            
        }
        
        /// <summary>
        /// Replaces SQL with its expansion. Blanks are kept and case is left as written, so text
        /// outside directives is copied unchanged except for quoted identifiers and "--" comments.
        /// </summary>
        public void Expand(ref string SQL)
        {
            TSQLParser LocalParser = FParserClass.CreateInstance(SQL) as TSQLParser;
            try
            {
                LocalParser.OmitBlank = false;
                LocalParser.Uppered = false;
                LocalParser.QuotedString = true;
                SQL = Parse(LocalParser, "");
            }
            finally
            {
                LocalParser.Free();
            }
        }
        
        public void SetParserClass(TSQLParser.SqlParserClass Value)
        {
            FParserClass = Value;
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
        
        /// <summary>
        /// Class-level helpers take a FormatterClassType as Self and forward to TObjectHelper, in
        /// the same way as the instance members.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TUniSqlFormatter.FormatterClassType @Self)
        {
            return TObjectHelper.ClassName(@Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(TUniSqlFormatter.FormatterClassType @Self, string Name)
        {
            return TObjectHelper.ClassNameIs(@Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TUniSqlFormatter.FormatterClassType @Self)
        {
            return TObjectHelper.ClassParent(@Self);
        }
        
        [TMethod(4u)]
        public static System.Type ClassInfo(TUniSqlFormatter.FormatterClassType @Self)
        {
            return TObjectHelper.ClassInfo(@Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(TUniSqlFormatter.FormatterClassType @Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(@Self, AClass);
        }
        
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TUniSqlFormatter.FormatterClassType @Self, string AName)
        {
            return TObjectHelper.MethodAddress(@Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(TUniSqlFormatter.FormatterClassType @Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(@Self, ACode);
        }
        
        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the UniProvider unit's static initialization before this class is used.
        /// </summary>
        static TUniSqlFormatter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
        }
        
        /// <summary>
        /// Returns the logical AND of the first IfCount results. With no open if it returns true,
        /// so text at the top level is emitted.
        /// </summary>
        private static bool AllIfsTrue(ref IfState State)
        {
            int i = 0;
            bool result = true;
            int num = 0;
            i = State.IfCount - 1;
            num = 0;
            if (i >= num)
            {
                i++;
                do
                {
                    result = result && State.IfResults[num];
                    num++;
                }
                while (num != i);
            }
            
            return result;
        }
        
        /// <summary>
        /// Takes a substring using a 1-based Index. An Index below 1 becomes 1, Count is cut to
        /// what remains, and a null string or a range past the end gives an empty string. Example:
        /// CopyString("-- x", 3, Int32.MaxValue) clamps Count to 2 and returns " x".
        /// </summary>
        private static string CopyString(string S, int Index, int Count)
        {
            int Length = S == null ? 0 : S.Length;
            if (Index < 1)
            {
                Index = 1;
            }
            
            if (Count > Length - Index + 1)
            {
                Count = Length - Index + 1;
            }
            
            if (Count <= 0)
            {
                return "";
            }
            
            return S.Substring(Index - 1, Count);
        }
    }

    /// <summary>
    /// Class-reference alias for TUniSqlFormatter. GetOriginalType returns the nested
    /// FormatterClassType it stands for.
    /// </summary>
    [TClassRef(typeof(TUniSqlFormatter))]
    public class TUniSqlFormatterClass : TAliasTypeBase
    {
        public TUniSqlFormatterClass() : base()
        {
        }
        
        public Type GetOriginalType()
        {
            var result = typeof(TUniSqlFormatter.FormatterClassType);
            return result;
        }
    }
    
    /// <summary>
    /// Class-reference alias whose GetOriginalType returns TUniProvider.UniProviderClass.
    /// </summary>
    public class TUniProviderClass : TAliasTypeBase
    {
        public TUniProviderClass() : base()
        {
        }
        
        public Type GetOriginalType()
        {
            var result = typeof(TUniProvider.UniProviderClass);
            return result;
        }
    }
    
}
