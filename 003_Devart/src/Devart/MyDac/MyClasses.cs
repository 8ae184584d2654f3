/*
 * Provides MySQL-specific pieces of the data access layer: table metadata that stores a full table
 * name and a timestamp high-water mark, a field descriptor carrying MySQL type flags, a SQL parser
 * with MySQL lexical rules, and an error type that classifies server error codes. Each static
 * constructor forces the class constructor of the matching unit class (MyClassesUni or
 * MyParserUni) to run first, so unit-level initialization is complete before any of these types is
 * used. The parser's InitParser takes its keyword table from MyParserUni.MyKeywordLexems.
 */
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Devart.Dac;
	using Devart.MyDac.Units;
	
	[TUnitNameAttribute("Devart.MyDac.MyClassesUni")]
	public partial class TMyTableInfo : TCRTableInfo
	{
		/// <summary>
		/// Readable and writable through MaxTimestamp; nothing in this class updates it by itself.
		/// </summary>
		protected internal TDateTime FMaxTimestamp;
		protected internal string FTableNameFull;
		/// <summary>
		/// Has no setter, so only code inside this assembly or a subclass can assign it.
		/// </summary>
		protected internal TMySQLFieldDesc FTimestampField;
		
		static TMyTableInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MyClassesUni).TypeHandle);
		}
		
		public TMyTableInfo(TCRTablesInfo Owner) : base(Owner)
		{
		}
		
		protected internal override string GetTableNameFull()
		{
			string Result = FTableNameFull;
			return Result;
		}
		
		/// <summary>
		/// Stored exactly as given, with no quoting or normalization; GetTableNameFull returns the
		/// same string.
		/// </summary>
		protected internal override void SetTableNameFull([In] string Value)
		{
			FTableNameFull = Value;
		}
		
		[BrowsableAttribute(false)]
		public TDateTime MaxTimestamp
		{
			get
			{
				TDateTime Result = FMaxTimestamp;
				return Result;
			}
			set
			{
				FMaxTimestamp = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public TMySQLFieldDesc TimestampField
		{
			get
			{
				TMySQLFieldDesc Result = FTimestampField;
				return Result;
			}
		}
	}
	
	[TUnitNameAttribute("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLFieldDesc : TCRFieldDesc
	{
		/// <summary>
		/// These flags are exposed read-only; only code in this assembly can set them.
		/// </summary>
		internal TMySqlFieldType FMySQLType;
		internal bool FIsUnsigned;
		internal bool FIsPrimaryKey;
		internal bool FIsBinary;
		internal bool FIsCurrentTimestamp;
		
		static TMySQLFieldDesc()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MyClassesUni).TypeHandle);
		}
		
		public TMySQLFieldDesc()
		{
		}
		
		[BrowsableAttribute(false)]
		public TMySqlFieldType MySQLType
		{
			get
			{
				TMySqlFieldType Result = FMySQLType;
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool IsUnsigned
		{
			get
			{
				bool Result = FIsUnsigned;
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool IsPrimaryKey
		{
			get
			{
				bool Result = FIsPrimaryKey;
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool IsBinary
		{
			get
			{
				bool Result = FIsBinary;
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool IsCurrentTimestamp
		{
			get
			{
				bool Result = FIsCurrentTimestamp;
				return Result;
			}
		}
	}
	
	[TUnitNameAttribute("Devart.MyDac.MyParserUni")]
	public partial class TMyParser : TSQLParser
	{
		static TMyParser()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MyParserUni).TypeHandle);
		}
		
		public TMyParser([In] string Text) : base(Text)
		{
		}
		
		public TMyParser([In] TStream Stream, System.Text.Encoding AEncoding = null) : base(Stream, AEncoding)
		{
		}
		
		public TMyParser() : base()
		{
		}
		
		protected internal override bool IsAlpha(char Ch)
		{
			int Num0;
			// '#' and '$' are rejected even where the base class accepts them, so for example '$'
			// returns false.
			if ((Ch == '#' || Ch == '$') || !base.IsAlpha(Ch))
			{
				Num0 = 0;
			}
			else
			{
				Num0 = 1;
			}
			bool Result = Num0 != 0;
			return Result;
		}
		
		protected internal override bool IsStringQuote(char Ch)
		{
			int Num0;
			// Single and double quotes both open string literals; backtick is handled separately
			// as an identifier quote.
			if (Ch != '\x27' && Ch != '\x22')
			{
				Num0 = 0;
			}
			else
			{
				Num0 = 1;
			}
			bool Result = Num0 != 0;
			return Result;
		}
		
		/// <summary>
		/// Advances Pos to the closing quote, or past TextLength if none is found, while keeping
		/// the line counters current.
		/// </summary>
		protected internal override void ToRightQuote(char RightQuote)
		{
			while (Pos <= TextLength)
			{
				char Ch = this[Pos];
				if (Ch == '\r' || Ch == '\n')
				{
					// A CR followed by LF counts as a single line break, and FCurrBegLine then
					// points just past the break.
					if (Pos < TextLength && this[Pos + 1] == '\n')
					{
						Pos++;
					}
					FCurrLine++;
					FCurrBegLine = Pos + 1;
				}
				else
				{
					if (Ch == '\\')
					{
						// Together with the increment at the end of the loop, this skips the
						// character after a backslash, so \' does not end the string.
						Pos++;
					}
					else
					{
						if (Ch == RightQuote)
						{
							break;
						}
					}
				}
				Pos++;
			}
		}
		
		protected internal override bool IsIdentQuote(char Ch)
		{
			bool Result;
			if (Ch == '`')
			{
				Result = true;
			}
			else
			{
				Result = false;
			}
			return Result;
		}
		
		protected internal override bool IsInlineComment(char Ch, int Pos)
		{
			// '#' always starts a comment; '-' does only when followed by a second '-' and a
			// space, so "--x" is not a comment.
			bool Result = Ch == '#';
			if (!Result)
			{
				int Num0;
				if (((TextLength < Pos + 3 || Ch != '-') || this[Pos + 1] != '-') || this[Pos + 2] != ' ')
				{
					Num0 = 0;
				}
				else
				{
					Num0 = 1;
				}
				Result = Num0 != 0;
			}
			return Result;
		}
		
		protected internal override void InitParser()
		{
			// The base runs first so the MySQL settings below override its defaults.
			base.InitParser();
			{
				FKeywordLexems = MyParserUni.MyKeywordLexems;
			}
			CommentBegin = "/*";
			CommentEnd = "*/";
			{
				int[] Tmp0_ = FClauses;
				// Resizes FClauses to eight entries, copying at most eight old values, but every
				// slot is overwritten just below.
				FClauses = new int[8] 
				{0, 0, 0, 0, 0, 0, 0, 0};
				if (Tmp0_ != null)
				{
					int Tmp0_Len = Tmp0_.Length;
					if (Tmp0_Len > 8)
					{
						Tmp0_Len = 8;
					}
					if (Tmp0_Len > 0)
					{
						System.Array.Copy(Tmp0_, FClauses, Tmp0_Len);
					}
				}
				FClauses[0] = 144;
				FClauses[1] = 114;
				FClauses[2] = 115;
				FClauses[3] = 131;
				FClauses[4] = 123;
				FClauses[5] = 1013;
				FClauses[6] = 111;
				FClauses[7] = 124;
			}
		}
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct RoutineSignature
	{
		public string Params;
		public string Returns;
		
		static RoutineSignature()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MyClassesUni).TypeHandle);
		}
	}
	
	[TUnitNameAttribute("Devart.MyDac.MyClassesUni")]
	public partial class EMyError : EDAError
	{
		protected internal int FLineNumber;
		
		static EMyError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MyClassesUni).TypeHandle);
		}
		
		public EMyError(int ErrorCode, string Msg) : base(ErrorCode, Msg)
		{
			// Error codes set the fatal and key-violation answers in IsFatalError and
			// IsKeyViolation.
			FErrorCode = ErrorCode;
			if (ErrorCode == 1064)
			{
				try
				{
					int I = (Msg != null ? Msg.Length : 0);
					if (I >= 1)
					{
						do
						{
							if (Msg[I - 1] >= '\x30' && Msg[I - 1] <= '\x39')
							{
								int E = I;
								I--;
								while (I >= 1 && Msg[I - 1] >= '\x30' && Msg[I - 1] <= '\x39')
								{
									I--;
								}
								string Sp = Msg.Substring(I, E - I);
								FLineNumber = SysUtils.StrToInt(Sp);
								break;
							}
							I--;
						}
						while (!(I < 1));
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		
		public override bool IsFatalError()
		{
			int Num0;
			// Only codes 2003, 2013, 2006 and 1053 are treated as fatal.
			if (((ErrorCode != 2003 && ErrorCode != 2013) && ErrorCode != 2006) && ErrorCode != 1053)
			{
				Num0 = 0;
			}
			else
			{
				Num0 = 1;
			}
			bool Result = Num0 != 0;
			return Result;
		}
		
		public override bool IsKeyViolation()
		{
			bool Result = ErrorCode == 1062;
			return Result;
		}
		
		[BrowsableAttribute(false)]
		public int LineNumber
		{
			get
			{
				int Result = FLineNumber;
				return Result;
			}
		}
	}
}
