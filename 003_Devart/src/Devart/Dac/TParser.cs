/*
 * Splits SQL-like text into lexemes, either from a string held in memory or from a stream read in
 * 64K-byte blocks, and returns a numeric code for each. The codes seen in this code are: 0 at end
 * of text, -102 for a symbol not found in the symbol table, -103 for an identifier, -105 for a
 * number, -106 for a string, -107 for blanks and -108 for a comment; a positive code comes from
 * the Objects of the symbol or keyword tables. InternalGetNext does the scanning and records each
 * lexeme as a 1-based start and a length. GetNext then turns that into text and looks up keywords,
 * and the ToLexem overloads skip ahead by calling it in a loop. Character access goes through the
 * Text indexer, which reads further blocks on demand and keeps older blocks while a lexeme still
 * spans them.
 */
using System;
using System.ComponentModel;
using System.Text;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Devart.Dac.Units;
using Runtime = Elrevia.Delphi.Units.System;

namespace Devart.Dac
{
    /// <summary>
    /// Positions are 1-based and relative to the retained text. Offset holds how many characters
    /// have been dropped from the front, so Pos + Offset is an absolute 1-based position.
    /// </summary>
    public class TParser : IDisposable
    {
        /// <summary>
        /// Absolute 1-based position where the last InternalGetNext call began, before it skipped
        /// blanks or comments. OldOldPos is the position from the call before that.
        /// </summary>
        protected internal long OldPos = 0;
        protected internal long OldOldPos = 0;

        protected internal bool FOmitBlank = false;
        protected internal bool FOmitComment = false;
        protected internal bool FUppered = false;
        protected internal long FCurrLine = 0;
        protected internal long FPrevLine = 0;
        protected internal int FCurrBegLine = 0;
        protected internal long FPrevBegLine = 0;
        protected internal bool FQuotedString = false;
        protected internal bool FAdvancedStringParsing = false;
        /// <summary>
        /// FSavedPos marks where the piece being scanned began, and FLexemPos/FLexemLength hold the
        /// lexeme gathered so far. ReadNextBlock keeps any block that holds either mark. -1 means
        /// the mark is unset.
        /// </summary>
        protected internal int FSavedPos = 0;
        protected internal int FLexemPos = 0;
        protected internal int FLexemLength = 0;

        protected internal TStream FStream = null;
        protected internal System.Text.Encoding FEncoding = null;
        /// <summary>
        /// Stream position at construction. Parsing covers only the bytes from here to the end.
        /// </summary>
        protected internal long FStartOffset = 0;
        /// <summary>
        /// Earlier blocks kept because a lexeme began in them. FFirstBlockOffset is where the first
        /// one starts, and FBlockOffset/FBlockSize describe FCurrentBlock.
        /// </summary>
        protected internal TStringList FStoredBlocks = null;
        protected internal string FCurrentBlock = "";
        protected internal int FFirstBlockOffset = 0;
        protected internal int FBlockOffset = 0;
        protected internal int FBlockSize = 0;
        protected internal bool FAlternativeQuoting = false;
        protected internal bool FDollarQuoting = false;
        protected internal int TextLength = 0;
        protected internal int Pos = 0;
        protected internal long StreamLength = 0;
        /// <summary>
        /// Number of characters dropped from the front by DecreaseBlockParameters. It is added back
        /// to report absolute positions.
        /// </summary>
        protected internal long Offset = 0;

        protected internal TStringList FSymbolLexems = null;
        protected internal TStringList FKeywordLexems = null;
        protected internal bool FOmitKeywords = false;
        /// <summary>
        /// Uppercased text that ToLexem(string) is looking for. While it is set, InternalGetNext
        /// compares each lexeme against it and sets FDesiredLexemFound.
        /// </summary>
        protected internal string FDesiredLexem = "";
        protected internal bool FDesiredLexemFound = false;
        /// <summary>
        /// Spelling from the symbol table for the last symbol found there. GetNext returns it for
        /// positive codes instead of copying source text.
        /// </summary>
        protected internal string FLexem = "";

        public string CommentBegin = "";
        public string CommentEnd = "";
        public char DecSeparator = ' ';
        protected internal bool Disposed_ = false;
        /// <summary>
        /// Estimates characters from bytes: UTF-16 halves the count and every other encoding counts
        /// one character per byte. ReadNextBlock later corrects the estimate for encodings that use
        /// more bytes per character.
        /// </summary>
        protected internal long GetCharSize(long ByteSize)
        {
            long Result = 0;
            if (Object.Equals(FEncoding, System.Text.Encoding.Unicode))
                Result = ByteSize / 2;
            else
                Result = ByteSize;
            return Result;
        }
        protected internal void ReadNextBlock()
        {
            // Reads the next 64K bytes into FCurrentBlock. It first decides whether the current
            // block must be kept in FStoredBlocks. StartBlockPos is the earlier of the two live
            // marks. If neither mark is set, or the mark lies beyond Pos, Pos itself is protected.
            byte[] Buffer = new byte[] {};
            int StartBlockPos = 0;
            if (FSavedPos > -1)
            {
                if (FSavedPos < FLexemPos || FLexemPos == -1)
                    StartBlockPos = FSavedPos;
                else
                    StartBlockPos = FLexemPos;
            }
            else
                StartBlockPos = FLexemPos;
            if (StartBlockPos > Pos || StartBlockPos == -1)
            {
                if ((FCurrentBlock ?? "") != "")
                    StartBlockPos = Pos;
            }

            //Удаляем из хранимых блоков неиспользуемые
            if (StartBlockPos > -1)
            {
                // Drops stored blocks from the front while StartBlockPos lies at or past their
                // end. The current block is then kept only if StartBlockPos falls inside it.
                int ABlockOffset = FFirstBlockOffset;
                while (FStoredBlocks.Count > 0)
                {
                    ABlockOffset = ABlockOffset + (FStoredBlocks.get_Strings(0) ?? "").Length;
                    if (StartBlockPos < ABlockOffset)
                        break;
                    FStoredBlocks.Delete(0);
                }
                if (StartBlockPos < FBlockOffset + FBlockSize)
                    FStoredBlocks.Add(FCurrentBlock);
            }
            if (FStoredBlocks.Count == 0)
                FFirstBlockOffset = FBlockOffset + FBlockSize;
            else if (FStoredBlocks.Count == 1)
                FFirstBlockOffset = FBlockOffset;
            // The new block starts right after the old one. Example: a first block covering
            // positions 1..65536 makes the next one start at 65537.
            FBlockOffset = FBlockOffset + FBlockSize;
            int NumRead = 0;
            Buffer = new byte[65536];
            NumRead = FStream.Read(ref Buffer, 65536);
            FCurrentBlock = FEncoding.GetString(Buffer, 0, NumRead);
            FBlockSize = (FCurrentBlock ?? "").Length;
            // For a multi-byte encoding, fewer characters than bytes come back. For example, 65536
            // bytes may decode to 65000 characters, so both lengths shrink by 536, which replaces
            // the one-byte-per-character estimate from GetCharSize. UTF-16 was already halved
            // there, so it is left alone.
            if (NumRead != FBlockSize)
            {
                if (!Object.Equals(FEncoding, System.Text.Encoding.Unicode))
                {
                    StreamLength -= (NumRead - FBlockSize);
                    TextLength -= (NumRead - FBlockSize);
                }
            }
        }
        /// <summary>
        /// Returns '\0' for any index past TextLength. The scanning loops rely on this, since '\0'
        /// is not blank, letter, digit or symbol. An index past the current block triggers
        /// ReadNextBlock, and an index before it is served from the stored blocks.
        /// </summary>
        protected internal char GetChar(int Index)
        {
            char Result = '\0';
            if (Index > TextLength)
                Result = '\0';
            else
            {
                if (Index >= FBlockOffset + FBlockSize)
                {
                    ReadNextBlock();
                }
                if (Index >= FBlockOffset)
                    Result = (FCurrentBlock[Index - FBlockOffset + 1 - 1]);
                else
                    Result = GetStoredChar(Index);
            }
            return Result;
        }

        /// <summary>
        /// Walks the stored blocks and adds up their lengths to find the block holding Index. If
        /// none holds it, the assertion fires and '\0' is returned.
        /// </summary>
        protected internal char GetStoredChar(int Index)
        {
            char Result = '\0';
            int I = 0;
            int OffsetOfStoredBlock = FFirstBlockOffset;
            if (Index >= FFirstBlockOffset)
            {
                for (I = 0; I <= FStoredBlocks.Count - 1; I++)
                {
                    if (Index < OffsetOfStoredBlock + (FStoredBlocks.get_Strings(I) ?? "").Length)
                    {
                        Result = (FStoredBlocks.get_Strings(I)[Index - OffsetOfStoredBlock + 1 - 1]);
                        return Result;
                    }
                    OffsetOfStoredBlock = OffsetOfStoredBlock + (FStoredBlocks.get_Strings(I) ?? "").Length;
                }
            }
            Runtime._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 1198);
            return Result;
        }
        /// <summary>
        /// Once the first retained block starts past 65536, rebases every position so that block
        /// starts at 1, and moves the shift into Offset. Example: FFirstBlockOffset 131073 gives a
        /// shift of 131072, so Pos 131100 becomes 28. TextLength then becomes the remaining
        /// character count, capped at int.MaxValue, so the int positions stay in range for long
        /// streams.
        /// </summary>
        protected internal void DecreaseBlockParameters()
        {
            if (FFirstBlockOffset > 65536)
            {
                FCurrBegLine = FCurrBegLine - FFirstBlockOffset + 1;
                FBlockOffset = FBlockOffset - FFirstBlockOffset + 1;
                Pos = Pos - FFirstBlockOffset + 1;
                if (FLexemPos > -1)
                    FLexemPos = FLexemPos - FFirstBlockOffset + 1;
                Offset = Offset + FFirstBlockOffset - 1;
                FFirstBlockOffset = 1;

                if ((StreamLength - Offset) > int.MaxValue)
                    TextLength = int.MaxValue;
                else
                    TextLength = (int)(StreamLength - Offset);
            }
        }

        /// <summary>
        /// String mode: the whole text is one current block and no stream or stored-block list is
        /// created.
        /// </summary>
        public TParser(string Text) : base()
        {
            FCurrentBlock = Text;
            TextLength = (Text ?? "").Length;
            FBlockSize = TextLength;
            InitParser();
        }
        public TParser() : this("")
        {
        }

        public void Free() { Elrevia.Delphi.TObjectHelper.Free(this); }

        /// <summary>
        /// Stream mode: the encoding falls back to Encoding.Default. TextLength is capped at
        /// int.MaxValue, and DecreaseBlockParameters lets parsing continue beyond that.
        /// </summary>
        public TParser(TStream Stream, System.Text.Encoding AEncoding = null) : base()
        {
            FStoredBlocks = new TStringList();
            FStream = Stream;
            FEncoding = AEncoding;
            if (FEncoding == null)
                FEncoding = System.Text.Encoding.Default;
            FStartOffset = Stream.Position;
            StreamLength = GetCharSize(Stream.Size - FStartOffset);
            if (StreamLength > int.MaxValue)
                TextLength = int.MaxValue;
            else
                TextLength = (int)StreamLength;
            InitParser();
        }
        protected internal virtual void InitParser()
        {
            FSymbolLexems = CRParser.CommonSymbolLexems;
            FKeywordLexems = CRParser.CommonKeywordLexems;
            CommentBegin = "/*";
            CommentEnd = "*/";
            DecSeparator = SysUtils.DecimalSeparator[0];
            FOmitBlank = true;
            FUppered = true;
            FQuotedString = false;
            ToBegin();
        }
        /// <summary>
        /// Frees only the stored-block list. The stream passed in is not released here.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FStoredBlocks != null)
                    FStoredBlocks.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Replaces the text and rewinds. The options and lexeme tables keep their current values.
        /// </summary>
        public void SetText(string Text)
        {
            FCurrentBlock = Text;
            TextLength = (Text ?? "").Length;
            FBlockSize = TextLength;
            ToBegin();
        }
        /// <summary>
        /// Resets position, line and column tracking, and the block offsets, to the start of the
        /// text.
        /// </summary>
        public virtual void ToBegin()
        {
            Pos = 1;
            OldPos = Pos;
            OldOldPos = OldPos;
            FCurrLine = 0;
            FPrevLine = 0;
            FCurrBegLine = Pos;
            FPrevBegLine = Pos;
            FFirstBlockOffset = 1;
            FBlockOffset = 1;
            Offset = 0;
        }
        /// <summary>
        /// Steps back one lexeme by converting the absolute OldPos to a retained-text position. Any
        /// blanks or comments before that lexeme are rescanned. Only one step back is possible,
        /// because OldOldPos is not restored.
        /// </summary>
        public void Back()
        {
            Pos = (int) (OldPos - Offset);
        }
        /// <summary>
        /// For a positive code the table spelling in FLexem is returned. Otherwise the text is
        /// copied from the recorded span, or "" is returned when the span is empty. An identifier
        /// (-103) is then looked up in the keyword table: on a hit the code becomes the keyword's
        /// Objects value and, if Uppered, the text is uppercased.
        /// </summary>
        public virtual int GetNext(out string Lexem)
        {
            int Result = InternalGetNext();
            if (Result > 0)
            {
                if ((FLexem ?? "") == "")
                    Runtime._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 953);
                Lexem = FLexem;
            }
            else if (FLexemLength == 0)
                Lexem = "";
            else
            {
                if (FLexemPos <= 0)
                    Runtime._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 961);
                Lexem = CopyText(FLexemPos, FLexemLength);
            }

            if (!FOmitKeywords && Result == -103)
            {
                if (FLexemPos <= 0)
                    Runtime._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 967);
                if (FLexemLength <= 0)
                    Runtime._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 968);
                int I = FindLexemIndex(FLexemPos, FLexemLength, FKeywordLexems);
                if (I != -1)
                {
                    Result = (int) (FKeywordLexems.get_Objects(I));
                    if (Result <= 0)
                        Runtime._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 972);
                    if (Uppered)
                        Lexem = CRFunctions._UpperCase(Lexem);
                }
            }

            if (Result == -2147483647)
                Runtime._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 978);

            return Result;
        }
        public int GetNextCode()
        {
            int Result = 0;
            string Lex = "";
            Result = GetNext( out Lex);
            return Result;
        }
        /// <summary>
        /// Skips forward until Code turns up, returning it, or until end of text, returning 0. With
        /// SkipSubQueries, unmatched symbols "(" and ")" raise and lower a depth, and Code counts
        /// only at depth 0. Example: searching for a keyword in "(SELECT x FROM t) FROM" stops at
        /// the second FROM.
        /// </summary>
        public int ToLexem(int Code, bool SkipSubQueries = false)
        {
            int Result = 0;
            if (SkipSubQueries)
            {
                int BracketCount = 0;
                do
                {
                    string buf = "";
                    Result = GetNext( out buf);
                    if (Result == -102)
                    {
                        if ((buf ?? "") == "(")
                            BracketCount++;
                        else if ((buf ?? "") == ")")
                            BracketCount--;
                    }
                    if (Result == Code && BracketCount == 0)
                        break;
                } while (!(Result == 0));
            }
            else
            do
            {
                string buf = "";
                Result = GetNext(out buf);
            } while (!(Result == Code || Result == 0));
            return Result;
        }

        /// <summary>
        /// Always depth-aware: matches are checked only at depth 0 and only for codes other than
        /// -102, because -102 lexemes are used for parenthesis counting. Returns the matching code,
        /// or 0 at end of text.
        /// </summary>
        public int ToLexem(params int[] Codes)
        {
            int Result = 0;
            int BracketCount = 0;
            bool Found = false;
            do
            {
                string buf = "";
                Result = GetNext(out buf);
                if (Result == -102)
                {
                    if ((buf ?? "") == "(")
                        BracketCount++;
                    else if ((buf ?? "") == ")")
                        BracketCount--;
                }
                else if (BracketCount == 0)
                {

                    for (int I = 0, Last = (Codes != null?Codes.Length:0) - 1; I <= Last; I++)
                        if (Result == Codes[I])
                        {
                            Found = true;
                            break;
                        }
                }
            } while (!(Result == 0) && !Found);
            return Result;
        }
        /// <summary>
        /// Uses InternalGetNext directly, so no keyword lookup or text copying happens. The match
        /// is case-insensitive for identifiers through the uppercased target. On a miss the parser
        /// ends at end of text. The finally block clears the target so later scans stop comparing.
        /// </summary>
        public bool ToLexem(string Lexem)
        {
            try
            {
                FDesiredLexem = SysUtils.UpperCase(Lexem);
                FDesiredLexemFound = false;

                while (InternalGetNext() != 0)
                {
                    if (FDesiredLexemFound)
                        break;
                }
                return FDesiredLexemFound;
            }
            finally
            {
                FDesiredLexem = "";
                FDesiredLexemFound = false;
            }
        }

        /// <summary>
        /// Zero-based absolute position: for example, Pos 28 with Offset 131072 gives 131099.
        /// </summary>
        public long CurrPos()
        {
            long Result = 0;
            Result = Pos - 1 + Offset;
            return Result;
        }
        public long PrevPos()
        {
            long Result = 0;
            Result = OldPos - 1;
            return Result;
        }
        public long PrevPrevPos()
        {
            long Result = 0;
            Result = OldOldPos - 1;
            return Result;
        }
        /// <summary>
        /// Counts line breaks passed since ToBegin, with CR LF counted once. It is zero on the
        /// first line.
        /// </summary>
        public long CurrLine()
        {
            long Result = 0;
            Result = FCurrLine;
            return Result;
        }
        public long PrevLine()
        {
            long Result = 0;
            Result = FPrevLine;
            return Result;
        }
        /// <summary>
        /// Zero-based column, because FCurrBegLine is the position just after the last line break.
        /// </summary>
        public long CurrCol()
        {
            long Result = 0;
            Result = Pos - FCurrBegLine;
            return Result;
        }
        /// <summary>
        /// Both values are absolute, because InternalGetNext adds Offset to FPrevBegLine.
        /// </summary>
        public long PrevCol()
        {
            long Result = 0;
            Result = OldPos - FPrevBegLine;
            return Result;
        }

        /// <summary>
        /// Set to false to receive whitespace runs as -107 lexemes instead of skipping them.
        /// </summary>
        [Browsable(false)]
        public bool OmitBlank
        {
            get
            {
                return FOmitBlank;
            }
            set
            {
                FOmitBlank = value;
            }
        }

        /// <summary>
        /// Set to false to receive comments as -108 lexemes.
        /// </summary>
        [Browsable(false)]
        public bool OmitComment
        {
            get
            {
                return FOmitComment;
            }
            set
            {
                FOmitComment = value;
            }
        }

        /// <summary>
        /// When true, GetNext returns -103 for keywords instead of looking them up in the keyword
        /// table.
        /// </summary>
        [Browsable(false)]
        public bool OmitKeywords
        {
            get
            {
                return FOmitKeywords;
            }
            set
            {
                FOmitKeywords = value;
            }
        }

        [Browsable(false)]
        public bool Uppered
        {
            get
            {
                return FUppered;
            }
            set
            {
                FUppered = value;
            }
        }
        /// <summary>
        /// When true, string lexemes include their opening and closing quote characters.
        /// </summary>
        [Browsable(false)]
        public bool QuotedString
        {
            get
            {
                return FQuotedString;
            }
            set
            {
                FQuotedString = value;
            }
        }
        /// <summary>
        /// When true, strings are scanned by ToRightQuoteP, which counts line breaks inside them.
        /// Stream mode always does this.
        /// </summary>
        [Browsable(false)]
        public bool AdvancedStringParsing
        {
            get
            {
                return FAdvancedStringParsing;
            }
            set
            {
                FAdvancedStringParsing = value;
            }
        }
        /// <summary>
        /// Enables strings of the form q'&lt;delim&gt;...&lt;delim&gt;' handled in the identifier
        /// branch of InternalGetNext.
        /// </summary>
        protected internal bool AlternativeQuoting
        {
            get
            {
                return FAlternativeQuoting;
            }
            set
            {
                FAlternativeQuoting = value;
            }
        }
        /// <summary>
        /// Enables $tag$...$tag$ strings handled in InternalGetNext.
        /// </summary>
        protected internal bool DollarQuoting
        {
            get
            {
                return FDollarQuoting;
            }
            set
            {
                FDollarQuoting = value;
            }
        }
        [Browsable(false)]
        public TStringList SymbolLexems
        {
            get
            {
                return FSymbolLexems;
            }
        }
        [Browsable(false)]
        public TStringList KeywordLexems
        {
            get
            {
                return FKeywordLexems;
            }
        }

        /// <summary>
        /// Tab (9), LF (10), CR and space.
        /// </summary>
        protected internal virtual bool IsBlank(char Ch)
        {
            bool Result = false;
            if ((uint)(Ch - 9) < 2u || Ch == '\r' || Ch == ' ')
                Result = true;
            return Result;
        }

        /// <summary>
        /// Printable ASCII punctuation: 33..47, 58..64, 91..94, '`' and 123..126. The underscore
        /// (95) is left out, so it starts identifiers instead.
        /// </summary>
        protected internal virtual bool IsSymbol(char Ch)
        {
            bool Result = false;
            if (Ch < '[')
            {
                if ((uint)(Ch - 33) < 15u || (uint)(Ch - 58) < 7u)
                    Result = true;
            }
            else if ((uint)(Ch - 91) < 4u || Ch == '`' || (uint)(Ch - 123) < 4u)
                Result = true;
            return Result;
        }

        /// <summary>
        /// ASCII letters plus every character from 128 up, so any non-ASCII character counts as a
        /// letter.
        /// </summary>
        protected internal virtual bool IsAlpha(char Ch)
        {
            bool Result = false;
            ushort C = Ch;
            if ((uint)(C - 65) < 26u || (uint)(C - 97) < 26u || (uint)(C - 128) < 65408u)
                Result = true;
            return Result;
        }

        protected internal virtual bool IsNumber(char Ch)
        {
            bool Result = false;
            if ((uint)(Ch - 48) < 10u)
                Result = true;
            return Result;
        }

        protected internal virtual bool IsStringQuote(char Ch)
        {
            bool Result = false;
            if ((Ch == '"' || Ch == '\''))
                Result = true;
            return Result;
        }
        /// <summary>
        /// Stops on RightQuote without consuming it, or past the end. Along the way it counts line
        /// breaks, treating CR LF as one, and updates the line start so lines and columns stay
        /// right after multi-line strings.
        /// </summary>
        protected internal virtual void ToRightQuoteP( char RightQuote)
        {
            while (Pos <= TextLength)
            {
                char Ch = this[Pos];
                if (Ch == '\r' || Ch == '\n')
                {
                    if (Pos < TextLength && (this[Pos + 1] == '\n'))
                        Pos++;
                    FCurrLine++;
                    FCurrBegLine = Pos + 1;
                }
                else if (Ch == RightQuote)
                    break;
                Pos++;
            }
        }
        /// <summary>
        /// The simple scan used in string mode without AdvancedStringParsing does not count line
        /// breaks inside the string. In every mode the string ends at the first matching quote, so
        /// a doubled quote starts a new string lexeme.
        /// </summary>
        protected internal virtual void ToRightQuote(char RightQuote)
        {
            if (FAdvancedStringParsing || FStream != null)
            {
                ToRightQuoteP( RightQuote);
                return;
            }
            while (Pos <= TextLength && (this[Pos] != RightQuote))
                Pos++;
        }

        /// <summary>
        /// Never matches here, so the quoted-identifier branch of InternalGetNext runs only if an
        /// override returns true.
        /// </summary>
        protected internal virtual bool IsIdentQuote(char Ch)
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// Requires at least one character after the "//" pair.
        /// </summary>
        protected internal virtual bool IsInlineComment(char Ch, int Pos)
        {
            return (TextLength >= Pos + 2 && Ch == '/' && (this[Pos + 1] == '/'));
        }
        /// <summary>
        /// Binary search that keeps narrowing on a match, so it returns the first equal entry. The
        /// list must be in ascending order under CompareLexem, and entries must be uppercase to
        /// match lowercase source letters.
        /// </summary>
        protected internal int FindLexemIndex( int LexemPos, int LexemLength, TStringList Lexems)
        {
            int Result = -1;            
            int mid = 0;
            int lo = 0;
            int hi = Lexems.Count - 1;
            while ( hi >= lo )
            {
                mid = (lo + hi) >> 1; 
                int res = CompareLexem( this, LexemPos, LexemLength, Lexems.get_Strings(mid));
                if ( res < 0 )
                    lo = mid + 1;
                else
                {
                    hi = mid - 1;
                    if ( res == 0 )
                        Result = mid;
                }
            }
            return Result;
        }

        /// <summary>
        /// Records the previous positions, then skips blanks and comments in a loop until a real
        /// lexeme starts. It then picks a branch from the first character: symbol or quote, letter
        /// or underscore, or digit. The span found goes into FLexemPos/FLexemLength, and Pos is
        /// left just after the lexeme.
        /// </summary>
        protected internal int InternalGetNext()
        {
            int Result = 0;
            bool CheckLexems = (FDesiredLexem ?? "") != "";
            OldOldPos = OldPos;
            OldPos = Pos + Offset;
            FPrevLine = FCurrLine;
            FPrevBegLine = FCurrBegLine + Offset;
            FSavedPos = -1;
            FLexemPos = -1;
            FLexemLength = 0;
            int J = 0, Temp = 0, Num = 0, Tmp = 0, LexemIndex = 0;
            bool IsComment = false;
            bool CloseCharFound = false;
            char Ch = '\0', QuoteChar = '\0';
            string QuoteTag = "", Tag = "";
            do
            {
                if (Pos > TextLength)
                {
                    Result = 0;
                    return Result;
                }

                // In stream mode, reading through the indexer may load a block, and the rebase
                // runs here between lexemes.
                if (FStream != null)
                {
                    Ch = this[Pos];
                    DecreaseBlockParameters();
                }
                else
                    Ch = FCurrentBlock[Pos - 1];
                FLexemPos = -1;
                FLexemLength = 0;
                //Skip spaces
                FSavedPos = Pos;
                while (IsBlank(Ch))
                {
                    // A CR directly followed by LF is treated as one line break.
                    if (Ch == '\r' || Ch == '\n')
                    {
                        if (Ch == '\r' && (this[Pos + 1] == '\n'))
                            Pos++;
                        FCurrLine++;
                        FCurrBegLine = Pos + 1;
                    }
                    Pos++;
                    Ch = this[Pos];
                }
                if (Pos > FSavedPos)
                    AddToLexemArray( FSavedPos, Pos - FSavedPos);
                else
                    FSavedPos = -1;
                // Blanks are reported only when OmitBlank is false. In that case the span just
                // gathered is returned as -107.
                if (!OmitBlank && FLexemLength != 0)
                {
                    Result = -107;
                    return Result;
                }
                if (Pos > TextLength)
                {
                    Result = 0;
                    return Result;
                }

                FLexemPos = -1;
                FLexemLength = 0;
                // Inline and multy comments.
                IsComment = false;
                if (IsInlineComment(Ch, Pos))
                {
                    IsComment = true;
                    FSavedPos = Pos;
                    while (Pos <= TextLength && (Ch != '\r' && Ch != '\n'))
                    {
                        Pos++;
                        Ch = this[Pos];
                    }
                    AddToLexemArray(FSavedPos, Pos - FSavedPos);
                }
                // The block comment is scanned to just past CommentEnd, counting lines inside it.
                // An unclosed comment runs to end of text.
                if (IsMultyComment(this,  Ch))
                {
                    IsComment = true;
                    if (Pos <= TextLength)
                    {
                        FSavedPos = Pos;
                        while (Pos <= TextLength)
                        {
                            if (Ch == '\r' || Ch == '\n')
                            {
                                if (Pos < TextLength && (this[Pos + 1] == '\n'))
                                    Pos++;
                                FCurrLine++;
                                FCurrBegLine = Pos + 1;
                            }
                            else
                            {
                                J = 0;
                                Tmp = (CommentEnd ?? "").Length;
                                while (J < Tmp && (this[Pos + J] == CommentEnd[J + 1 - 1]))
                                    J++;
                                if (J == Tmp)
                                {
                                    Pos = Pos + Tmp;
                                    break;
                                }
                            }
                            Pos++;
                            Ch = this[Pos];
                        }
                        AddToLexemArray(FSavedPos, Pos - FSavedPos);
                    }
                }
                if (!OmitComment && (IsComment))
                {
                    Result = -108;
                    return Result;
                }
            } while (IsComment);

            FLexemPos = -1;
            FLexemLength = 0;
            if (IsSymbol(Ch))
            {
                // String lexeme: the quotes go into the span only with QuoteString. An unclosed
                // string runs to end of text without a closing quote.
                if (IsStringQuote(Ch))
                {
                    Result = -106;
                    QuoteChar = Ch;
                    if (FQuotedString)
                        AddToLexemArray(Pos, 1);
                    Pos++;
                    FSavedPos = Pos;
                    ToRightQuote(QuoteChar);

                    if (Pos > FSavedPos)
                        AddToLexemArray(FSavedPos, Pos - FSavedPos);
                    if (Pos <= TextLength)
                    {
                        if (FQuotedString)
                            AddToLexemArray(Pos, 1);
                        Pos++;
                    }
                }
                else if (IsIdentQuote(Ch))
                {
                    Result = -103;
                    QuoteChar = Ch;
                    AddToLexemArray(Pos, 1);
                    Pos++;
                    FSavedPos = Pos;
                    ToRightQuote (QuoteChar);
                    if (Pos > FSavedPos)
                        AddToLexemArray(FSavedPos, Pos - FSavedPos);
                    if (Pos <= TextLength)
                    {
                        AddToLexemArray(Pos, 1);
                        Pos++;
                    }
                }
                else if (FDollarQuoting && Ch == '$' && Pos < TextLength && !IsNumber(this[Pos + 1]))
                {
                    Result = -106;
                    if (FQuotedString)
                        AddToLexemArray(Pos, 1);
                    Pos++;
                    FSavedPos = Pos;
                    ToRightQuote('$');
                    QuoteTag = CopyText(FSavedPos, Pos - FSavedPos);
                    if (FQuotedString && Pos > FSavedPos)
                        AddToLexemArray(FSavedPos, Pos - FSavedPos);
                    if (Pos <= TextLength)
                    {
                        if (FQuotedString)
                            AddToLexemArray(Pos, 1);
                        Pos++;
                        do
                        {
                            FSavedPos = Pos;
                            ToRightQuote('$');
                            if (Pos > FSavedPos)
                                AddToLexemArray(FSavedPos, Pos - FSavedPos);
                            Tmp = Pos;
                            if (Pos <= TextLength)
                            {
                                if (FQuotedString)
                                    AddToLexemArray(Pos, 1);
                                else
                                    AddToLexemArray(Pos, 1);
                                Pos++;
                                FSavedPos = Pos;
                                ToRightQuote('$');
                                Tag = CopyText(FSavedPos, Pos - FSavedPos);
                                if (Pos > FSavedPos)
                                    AddToLexemArray(FSavedPos, Pos - FSavedPos);
                            }
                        } while (!(Tag == QuoteTag || Pos > TextLength));
                        // Without QuotedString, Tmp marks the '$' that opened the matching closing
                        // tag, and the "$tag" part is trimmed off. Example: "$a$xy$a$" yields the
                        // span "xy" of length 2.
                        if (Pos <= TextLength)
                        {
                            if (FQuotedString)
                                AddToLexemArray(Pos, 1);
                            else
                                FLexemLength -= Pos - Tmp;
                            Pos++;
                        }
                    }
                }
                else
                {
                    // Greedy symbol match. The span grows by one character while each longer
                    // prefix is in the symbol table. After a miss the length stays put and the
                    // loop just runs over the remaining symbol characters. J remembers the end of
                    // the longest match, and Pos is reset to it.
                    Result = -102;
                    J = Pos + 1;
                    FLexemPos = Pos;
                    FLexemLength = 0;
                    Num = Pos;
                    Temp = 1;
                    do
                    {
                        AddToLexemArray( Pos, 1);
                        Pos++;
                        Ch = this[Pos];
                        {
                            LexemIndex = FindLexemIndex(FLexemPos, FLexemLength, FSymbolLexems);
                            if (LexemIndex != -1)
                            {
                                FLexem = FSymbolLexems.get_Strings(LexemIndex);
                                J = Pos;
                                Result = (int) (FSymbolLexems.get_Objects(LexemIndex));
                                if (Result <= 0)
                                    Runtime._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 836);
                            }
                            else
                                FLexemLength--;
                        }
                    } while (IsSymbol(Ch));
                    // No prefix matched, so the lexeme is the single first character with code
                    // -102 and Pos moves on by one.
                    if (Result == -102)
                    {
                        FLexemPos = Num;
                        FLexemLength = Temp;
                        if (CheckLexems)
                            if ((FDesiredLexem ?? "").Length == 1)
                                FDesiredLexemFound = FDesiredLexem[0] == this[FLexemPos];
                    }
                    else if (CheckLexems)
                        FDesiredLexemFound = (FDesiredLexem ?? "") == (FLexem ?? "");
                    Pos = J;
                }
            }
            else if (IsAlpha(Ch) || Ch == '_')
            {
                Result = -103;
                FSavedPos = Pos;
                char PrevChar = Ch;
                // While a target is set, each character, uppercased for ASCII, is compared against
                // the target at the same index. A mismatch or an overlong identifier turns the
                // check off.
                do
                {
                    if (CheckLexems)
                    {
                        if (Ch >= 97 && Ch <= 122)
                            Ch = (char)(Ch - 32);
                        CheckLexems = ((Pos - FSavedPos + 1) <= (FDesiredLexem ?? "").Length) && FDesiredLexem[Pos - FSavedPos + 1 - 1] == Ch;
                    }
                    Pos++;
                    Ch = this[Pos];
                } while (!(!IsAlpha(Ch) && !IsNumber(Ch) && Ch != '_'));

                // A one-letter q or Q identifier directly followed by a quote starts an
                // alternative-quoted string. Bracket delimiters are paired with their closing
                // forms, and the scan stops at the closing delimiter followed by the quote.
                if (FAlternativeQuoting && Pos - FSavedPos == 1 && (PrevChar == 'q' || PrevChar == 'Q') && IsStringQuote(Ch))
                {
                    Result = -106;
                    QuoteChar = Ch;
                    Pos++;
                    if (Pos <= TextLength)
                    {
                        PrevChar = this[Pos];
                        switch (PrevChar)
                        {
                            case '[':
                                PrevChar = ']';
                                break;
                            case '{':
                                PrevChar = '}';
                                break;
                            case '<':
                                PrevChar = '>';
                                break;
                            case '(':
                                PrevChar = ')';
                                break;
                        }
                        CloseCharFound = false;
                        Pos++;
                        while (Pos <= TextLength)
                        {
                            Ch = this[Pos];
                            Pos++;
                            if (CloseCharFound && Ch == QuoteChar)
                                break;
                            CloseCharFound = Ch == PrevChar;
                        }
                    }
                    if (FQuotedString)
                        AddToLexemArray(FSavedPos, Pos - FSavedPos);
                    else if (Pos - FSavedPos > 3 + 2)
                        AddToLexemArray(FSavedPos + 3, Pos - FSavedPos - (3 + 2));
                }
                else
                {
                    FDesiredLexemFound = CheckLexems && (Pos - FSavedPos) == (FDesiredLexem ?? "").Length;
                    AddToLexemArray(FSavedPos, Pos - FSavedPos);
                }
            }
            else if (IsNumber(Ch))
            {
                Result = -105;
                J = Pos;
                FSavedPos = Pos;
                do
                {
                    if (CheckLexems)
                        CheckLexems = ((Pos - J + 1) <= (FDesiredLexem ?? "").Length) && FDesiredLexem[Pos - J + 1 - 1] == Ch;
                    Pos++;
                    Ch = this[Pos];
                } while (!(!IsNumber(Ch)));
                AddToLexemArray(FSavedPos, Pos - FSavedPos);
                // The target check is settled from the integer digits, before any fraction is
                // read.
                FDesiredLexemFound = CheckLexems;
                // The fraction joins only when the separator is followed by a digit. The separator
                // itself is part of the span, so "3.14" gives one lexeme of length 4.
                if ((Ch == DecSeparator && Pos + 1 <= TextLength && IsNumber(this[Pos + 1])))
                {
                    FSavedPos = Pos;
                    Pos++;
                    Ch = this[Pos];
                    while (IsNumber(Ch))
                    {
                        Pos++;
                        Ch = this[Pos];
                    }
                    AddToLexemArray(FSavedPos, Pos - FSavedPos);
                }
            }
            else
                throw new Exception("Parser: The unknown symbol '" + this[Pos].ToString() + "'  $" + SysUtils.IntToHex(this[Pos], 4));
            if (Result == -2147483647)
                Runtime._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 940);
            return Result;
        }
        /// <summary>
        /// When the span starts before the current block, it joins the tail of the first stored
        /// block, every later stored block whole, and the head of the current block. Example: with
        /// the first block covering 1..65536 and the current one starting at 65537, Pos 65530 and
        /// Count 10 take 7 characters plus 3.
        /// </summary>
        protected internal string CopyText( int Pos, int Count)
        {
            string Result = "";
            int I = 0;
            StringBuilder sb;
            if (Pos < FBlockOffset)
            {
                sb = new StringBuilder(Count);
                try
                {
                    for (I = 0; I <= FStoredBlocks.Count - 1; I++)
                    {
                        if (I == 0)
                            sb.Append(SubText(FStoredBlocks.get_Strings(I), Pos - FFirstBlockOffset, Count));
                        else
                            sb.Append(FStoredBlocks.get_Strings(I));
                    }
                    sb.Append(SubText(FCurrentBlock, 0, Pos + Count - FBlockOffset));
 
                    Result = sb.ToString(); 
                }
                finally
                {
                    TObjectHelper.Free(sb);
                }
            }
            else
                Result = SubText(FCurrentBlock, Pos - FBlockOffset, Count);
            return Result;
        }
        /// <summary>
        /// The first call fixes the start and later calls only add length, so the pieces must be
        /// contiguous. Clearing FSavedPos shows its mark is now covered by FLexemPos.
        /// </summary>
        protected internal void AddToLexemArray(int Index, int Len)
        {
            FSavedPos = -1;
            if (FLexemPos == -1)
                FLexemPos = Index;
            FLexemLength += Len;
        }

        [System.Runtime.CompilerServices.IndexerName("Text")]
        protected internal char this[int Index]
        {
            get
            {
                char Result = GetChar( Index);
                return Result;
            }
        }
        /// <summary>
        /// Clamps the range and returns "" for a null string, a start past the end, or a count of
        /// zero or less.
        /// </summary>
        static private string SubText(string S, int Start, int Count)
        {
            if (S == null || Start >= S.Length || Count <= 0)
                return "";
            if (Start < 0)
                Start = 0;
            if (Count > S.Length - Start)
                Count = S.Length - Start;
            return S.Substring(Start, Count);
        }
        /// <summary>
        /// Matches the first character, checks that enough text remains for the whole opening
        /// marker, then compares the remaining characters.
        /// </summary>
        static private bool IsMultyComment(TParser Self,  char Ch)
        {
            int I, Cnt = 0;
            bool Result;
            Result = Ch == Self.CommentBegin[0];
            if (Result)
            {
                Cnt = (Self.CommentBegin ?? "").Length;
                Result = Self.Pos <= Self.TextLength - Cnt + 1;
                if ( Result )
                {
                    for (I = 2; I <= Cnt; I++)
                    {
                        if (Self[Self.Pos + I - 1] != Self.CommentBegin[I - 1])
                        {
                            Result = false;
                            return Result;
                        }
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Compares the table string S with the source span, uppercasing ASCII lowercase in the
        /// source only. The result is positive when S sorts after the span. When the shared prefix
        /// is equal, the longer side sorts later: for example, "&lt;" against the span "&lt;="
        /// gives -1.
        /// </summary>
        static private int CompareLexem( TParser Self, int LexemPos, int LexemLength, string S)
        {
            int Result = 0;
            char c;
            int i;
            Result = 0;
            int max_i = (S ?? "").Length;
            if ( max_i > LexemLength )
                max_i = LexemLength;
            for ( i = 0; i < max_i; i++ )
            {
                c = Self[ LexemPos + i ];
                if ( c >= Convert.ToChar("a") && c <= Convert.ToChar("z"))
                    c = Convert.ToChar( Convert.ToByte(c) - 32); 
                Result = Convert.ToInt32(S[i]) - Convert.ToInt32(c); 
                if ( Result != 0 )
                    break;
            }
            if ( Result == 0 )
            {
                if (S.Length > LexemLength) 
                    Result = 1;
                else if (S.Length < LexemLength)
                    Result = -1;
            }
            return Result;
        }
    }
}
