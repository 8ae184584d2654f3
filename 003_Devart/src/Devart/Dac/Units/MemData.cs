/*
 * Shared constants and helpers for an in-memory data layer: data type codes, piece and block flags
 * and sizes, pluggable wait and title callbacks, LF/CRLF conversion for ANSI and UTF-16 buffers,
 * ordinal and timestamp comparison, and pointer arithmetic on piece headers. The static
 * constructor first forces the static constructors of the units it depends on to run. It then
 * registers Finalization and calls InitializeLexems. That call sets the block sizes and builds two
 * sorted lexeme lists for boolean expressions, which Finalization later frees.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;


namespace Devart.Dac.Units
{
	/// <summary>
	/// MemTable constants, types
	/// </summary>
	public sealed class MemData
	{

	/// <summary>
	/// Data types constants
	/// </summary>
	public const byte dtUnknown = 0;//  Unknown type
	public const byte dtString = 1;//  null-terminated string
	public const byte dtInt8 = 2;//  8-bit signed int
	public const byte dtInt16 = 3;//  16-bit signed int
	/// <summary>
	/// dtSmallint shares code 3 with dtInt16, so a switch on the value cannot tell these aliases
	/// apart; the same holds for the other paired names below.
	/// </summary>
	public const byte dtSmallint = 3; //TVarDataType.varSmallint
	public const byte dtInt32 = 4;//  32-bit signed int
	public const byte dtInteger = 4;//  32-bit signed int
	public const byte dtFloat = 5;//  Float
	public const byte dtDate = 6;//  Date
	public const byte dtTime = 7;//  Time
	public const byte dtDateTime = 8;//  DateTime
	public const byte dtUInt16 = 9;//  16-bit unsigned int
	public const byte dtWord = 9;//  16-bit unsigned int
	public const byte dtBoolean = 10;//  Boolean
	public const byte dtInt64 = 11;//  64-bit signed int
	public const byte dtLargeint = 11;//  64-bit signed int
	public const byte dtCurrency = 12; //TVarDataType.varCurrency
	public const byte dtBlob = 13;//  Blob
	public const byte dtMemo = 14;//  Memo
	public const byte dtObject = 15;//  IDAObject object
	public const byte dtReference = 16;//  IDAReference object
	public const byte dtArray = 17;//  IDAArray object
	public const byte dtTable = 18;//  IDATable object
	public const byte dtVariant = 19;//  Variant type
	public const byte dtExtString = 20;//  null-terminated string with length
	public const byte dtBytes = 21;//  Binary data with fixed length
	public const byte dtVarBytes = 22;//  Binary data with variable length
	public const byte dtExtVarBytes = 23;//  Binary data with variable length and length
	public const byte dtUInt32 = 24;//  32-bit unsigned int
	public const byte dtLongWord = 24;//  32-bit unsigned int
	public const byte dtWideString = 25;//  WideString
	public const byte dtExtWideString = 26;//  null-terminated WideString with length
	public const byte dtBCD = 27;//  Fixed point BCD value
	public const byte dtFMTBCD = 28;//  Float point BCD value
	public const byte dtGuid = 29;//  Guid data
	public const byte dtWideMemo = 30;//  TWideMemoField in ioFileWide mode
	public const byte dtSQLTimeStamp = 31; //TVarDataType.varSQLTimeStamp
	public const byte dtCursor = 32; //TVarDataType.varDACCursor - dtReference for varDACCursor only

	/// <summary>
	/// btSign has the same value as flFree, 221, so a byte alone cannot show which of the two was
	/// meant.
	/// </summary>
	public const byte btSign = 221;
	public const byte flUsed = 238;// Piece/block/item used flag
	public const byte flFree = 221;// Piece/block/item free flag

	public const byte FlatBufferLimit = 32;

	/// <summary>
	/// InitializeLexems derives SizeOf_TStrData and SizeOf_TBlock from this value.
	/// </summary>
	public const UInt16 BlockSize = 16384;
	public const UInt16 SmallSize = 2000;
	/// <summary>
	/// Unlike the constants around it, this and MaxArrayItem are static fields and can be changed
	/// at run time.
	/// </summary>
	public static int DefaultPieceSize = 65514;
	public const byte Align = 8; // Align for item address

	public const byte RefNull = 101;

	public static int MaxArrayItem = 100;

	public const byte varDecimal = 14;
	public const byte varLongWord = 19;

	// Wait/abort handlers
	public static VoidProc StartWaitProc;
	public static VoidNotifyProc StopWaitProc;
	public static StringProvider ApplicationTitleProc;

	public static string UniqueFieldIndexSeparator = "_";

	// Delta value for Double/Single and TDateTime comparing/encoding
	public static double FloatFilterDelta = 0.0;
	/// <summary>
	/// Nonzero by default, unlike FloatFilterDelta, so date-time comparisons get a small tolerance
	/// while floats get none.
	/// </summary>
	public static double DateTimeFilterDelta =  1.1576048564e-08;


#region Exceptions

	/// <summary>
	/// Always throws a plain Exception and never returns normally.
	/// </summary>
	public static void DataError(string Msg)
	{
		throw new Exception(Msg);
	}

#endregion

	// Wait/Abort procedures
	public static void StartWait()
	{
		// With no handler assigned, StartWait and StopWait do nothing.
		if (StartWaitProc != null)
			StartWaitProc();
	}

    public static void StopWait()
	{
		if (StopWaitProc != null)
			StopWaitProc();
	}

	public static string ApplicationTitle()
	{
		// Returns an empty string when no provider is set.
		if (ApplicationTitleProc != null)
			return ApplicationTitleProc();
		else
			return "";
	}

	// Data compare
	internal static int CompareAlias(object Field1, object Field2)
	{


		// CompareText is case sensitive in print version
		// and we need case insensitive compare

		if ((Field1 as TFieldDesc) == (Field2 as TFieldDesc))
			return 0;
		else
		{
			// Identical references return 0 at once. Otherwise names are compared, and if exactly
			// one argument is null or not a TFieldDesc, reading .Name throws.
			int result = MemUtils.AnsiCompareText((Field1 as TFieldDesc).Name, (Field2 as TFieldDesc).Name);
			if (result == 0)
			{
				// Equal names fall back to FieldNo order and mark both fields FReserved as a side
				// effect; for two fields named ID with FieldNo 3 and 5 the result is -2.
				result = (Field1 as TFieldDesc).FieldNo - (Field2 as TFieldDesc).FieldNo;
				(Field1 as TFieldDesc).FReserved = true;
				(Field2 as TFieldDesc).FReserved = true;
			}
			return result;
		}
	}

// Characters transformation

	public static int AddCRString(IntPtr Source, IntPtr Dest, int Count)
	{
		// Copies ANSI text, expanding each lone LF into CR LF, and stops at a NUL byte, after
		// Count source bytes, or when Count destination bytes are filled.
		IntPtr StartDest = Dest;
		IntPtr EndSource = Source + Count;
		IntPtr EndDest = Dest + Count;

		while (MemUtils.PtrCompare(Source, EndSource) < 0 && MemUtils.PtrCompare(Dest, EndDest) < 0)
		{
			UInt16 i16 = (ushort)Marshal.ReadInt16(Source);
			// On a little-endian host the byte pair CR (13), LF (10) reads as 0x0A0D, so an
			// existing CR LF is copied unchanged and is not expanded twice.
			if (i16 == 0xa0d)
			{
				Marshal.WriteInt16(Dest, (short)i16);
				Source = Source + 2;
				Dest = Dest + 2;
			}
			else
			{
				byte b = (byte)i16;
				if (b == 0)
					break;
				else if (b == 10)
				{
					// Source "a\nb" with Count 3 gives "a\r\n" and a result of 3, because the
					// destination limit of 3 is reached before 'b' is copied.
					Marshal.WriteInt16(Dest, (short)0xa0d);
					Source = Source + 1;
					Dest = Dest + 2;
				}
				else
				{
					Marshal.WriteByte(Dest, b);
					Source = Source + 1;
					Dest = Dest + 1;
				}
			}
		}

		// A two-byte write at the last position can pass EndDest, so Dest is clamped back before
		// the terminator is written.
		if (MemUtils.PtrCompare(Dest, EndDest) > 0)
			Dest = EndDest ;

		// The terminator goes at Dest, which may equal EndDest, so the buffer needs Count + 1
		// bytes; the returned length excludes it.
		Marshal.WriteByte(Dest, 0);
		return (int)(Dest.ToInt64() - StartDest.ToInt64());
	}

	/// <summary>
	/// Reverse of AddCRString: each CR LF pair collapses to LF and all other bytes are copied,
	/// including NUL. Output is bounded by DestLen, and the terminator may land at Dest + DestLen.
	/// </summary>
	public static int RemoveCRString(IntPtr Source, IntPtr Dest, int DestLen, int Count)
	{
		IntPtr StartDest = Dest;
		IntPtr EndSource = Source + Count;
		IntPtr EndDest = Dest + DestLen;

		while (MemUtils.PtrCompare(Source, EndSource) < 0 && MemUtils.PtrCompare(Dest, EndDest) < 0)
		{
			UInt16 i16 = (ushort)Marshal.ReadInt16(Source);
			if (i16 == 0xa0d)
			{
				// Source "a\r\nb" with Count 4 produces "a\nb" and returns 3.
				Marshal.WriteByte(Dest, 10);
				Source = Source + 2;
				Dest = Dest + 1;
			}
			else
			{
				Marshal.WriteByte(Dest, (byte)i16);
				Source = Source + 1;
				Dest = Dest + 1;
			}
		}
		Marshal.WriteByte(Dest, 0);
		return (int)(Dest.ToInt64() - StartDest.ToInt64());
	}

	/// <summary>
	/// UTF-16 version of AddCRString: Count and the result are in characters, and the byte bounds
	/// are Count * 2.
	/// </summary>
	public static int AddCRUnicode(IntPtr Source, IntPtr Dest, int Count)
	{
		IntPtr StartDest = Dest;
		IntPtr EndSource = Source + (Count << 1);
		IntPtr EndDest = Dest + (Count << 1);

		while (MemUtils.PtrCompare(Source, EndSource) < 0 && MemUtils.PtrCompare(Dest, EndDest) < 0)
		{
			UInt32 i32 = (UInt32)Marshal.ReadInt32(Source);
			// 0x000A000D is CR followed by LF as two little-endian UTF-16 units, copied together
			// as one 4-byte write.
			if (i32 == 0xa000d)
			{
				Marshal.WriteInt32(Dest, (int)i32);
				Source = Source + 4;
				Dest = Dest + 4;
			}
			else
			{
				UInt16 i16 = (ushort)i32;
				if (i16 == 0)
					break;
				else
					if (i16 == 10)
					{
						// A lone LF unit becomes two units, CR and LF, so the destination moves 4
						// bytes while the source moves 2.
						Marshal.WriteInt32(Dest, 0xa000d);
						Source = Source + 2;
						Dest = Dest + 4;
					}
					else
					{
						Marshal.WriteInt16(Dest, (short)i16);
						Source = Source + 2;
						Dest = Dest + 2;
					}
			}
		}

		// The terminating zero is a 2-byte unit, so the buffer needs room for Count + 1
		// characters.
		if (MemUtils.PtrCompare(Dest, EndDest) > 0)
			Dest = EndDest;

		Marshal.WriteInt16(Dest, 0);
		// The byte distance is halved to give a character count; "a\nb" with Count 3 yields
		// "a\r\n" and 3.
		return (int)(Dest.ToInt64() - StartDest.ToInt64()) / 2;
	}

	/// <summary>
	/// UTF-16 version of RemoveCRString. It collapses CR LF to LF, does not stop at a zero unit,
	/// and DestLen and the result are in characters.
	/// </summary>
	public static int RemoveCRUnicode(IntPtr Source, IntPtr Dest, int DestLen, int Count)
	{
		IntPtr StartDest = Dest;
		IntPtr EndSource = Source + (Count << 1);
		IntPtr EndDest = Dest + (DestLen << 1);

		while (MemUtils.PtrCompare(Source, EndSource) < 0 && MemUtils.PtrCompare(Dest, EndDest) < 0)
		{
			UInt32 i32 = (UInt32)Marshal.ReadInt32(Source);
			if (i32 == 0xa000d)
			{
				Marshal.WriteInt16(Dest, 10);
				Source = Source + 4;
				Dest = Dest + 2;
			}
			else
			{
				Marshal.WriteInt16(Dest, (short)(ushort)i32);
				Source = Source + 2;
				Dest = Dest + 2;
			}
		}
		Marshal.WriteInt16(Dest, 0);
		return (int)(Dest.ToInt64() - StartDest.ToInt64()) / 2;
	}


	// Float point
	internal static double SetScale(double F, int Scale)
	{
		double Result;
		if (Scale > 0)
			{
			// The value is rounded by formatting it as fixed-point with Scale decimals and parsing
			// it back; F = 1.2345 with Scale 2 becomes "1.23" and then 1.23. A Scale of zero or
			// less returns F unchanged.
			Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(Elrevia.Vcl.Units.SysUtils.FloatToStrF(F, TFloatFormat.ffFixed, 18, Scale));
			}
		else
			Result = F;
		return Result;
	}

	// Global vars
	internal static int SizeOf_TStrData;
	/// <summary>
	/// Set by InitializeLexems; with 8-byte pointers SizeOf_TStrData is 16384 - 8 = 16376 and
	/// SizeOf_TBlock adds the pointer back to 16384.
	/// </summary>
	internal static int SizeOf_TBlock;

	/// <summary>
	/// Starts at 1 in InitializeLexems.
	/// </summary>
	internal static int RefreshIteration;

	// CRParser

	internal static TStringList BoolSymbolLexems;
	/// <summary>
	/// Each list maps a lexeme string to an integer code stored as its object and is sorted with
	/// CRParser.CRCmpStrings.
	/// </summary>
	internal static TStringList BoolKeywordLexems;

	// Finalization
	public static void Finalization()
	{
		// Relies on InitializeLexems having created both lists, which the static constructor
		// ensures before registering this handler.
		BoolSymbolLexems.Free();
		BoolKeywordLexems.Free();
	}


	// *** Begin of Units export  ***

	[DllImport(@"kernel32.dll", EntryPoint = @"HeapAlloc", CharSet = CharSet.Ansi, SetLastError = true)]
	internal static extern IntPtr HeapAlloc(IntPtr hHeap, uint dwFlags, uint dwBytes);

	/// <summary>
	/// Win32 heap functions from kernel32.dll; these entry points exist only on Windows.
	/// </summary>
	[DllImport(@"kernel32.dll", EntryPoint = @"HeapFree", CharSet = CharSet.Ansi, SetLastError = true)]
	internal static extern LongBool HeapFree(IntPtr hHeap, uint dwFlags, IntPtr lpMem);

	[DllImport(@"kernel32.dll", EntryPoint = @"HeapCreate", CharSet = CharSet.Ansi, SetLastError = true)]
	internal static extern IntPtr HeapCreate(uint flOptions, uint dwInitialSize, uint dwMaximumSize);

	[DllImport(@"kernel32.dll", EntryPoint = @"HeapDestroy", CharSet = CharSet.Ansi, SetLastError = true)]
	internal static extern LongBool HeapDestroy(IntPtr hHeap);

	internal static int CompareStrW([In]string S1, [In]string S2)
	{
		int CompareStrWRet = 0;

		// Ordinal comparison of UTF-16 code units, so it is case-sensitive and returns a signed
		// difference rather than only -1, 0 or 1.
		CompareStrWRet = string.CompareOrdinal(S1, S2);
		return CompareStrWRet;
	}


	internal static int SQLTimeStampCompare([In]TSQLTimeStamp Value1, [In]TSQLTimeStamp Value2)
	{
		int SQLTimeStampCompareRet = 0;
		int N = 0;

		// Compares fields from most to least significant and lets the first nonzero difference
		// decide; each later step runs only while N is still 0.
		N = Value1.Year - Value2.Year;
		if (N == 0)
		{
			N = Value1.Month - Value2.Month;
		}
		if (N == 0)
		{
			N = Value1.Day - Value2.Day;
		}
		if (N == 0)
		{
			N = Value1.Hour - Value2.Hour;
		}
		if (N == 0)
		{
			N = Value1.Minute - Value2.Minute;
		}
		if (N == 0)
		{
			N = Value1.Second - Value2.Second;
		}
		if (N == 0)
		{
			N = (int)(Value1.Fractions - Value2.Fractions);
		}
		// The difference is reduced to -1, 0 or 1; months 3 and 5 give N = -2, so the result is
		// -1.
		if (N == 0)
		{
			SQLTimeStampCompareRet = 0;
		}
		else if (N > 0)
		{
			SQLTimeStampCompareRet = 1;
		}
		else
		{
			SQLTimeStampCompareRet = -1;
		}
		return SQLTimeStampCompareRet;
	}



	/// <summary>
	/// Blocks and pieces
	/// </summary>
	public static PPieceHeader NextPiece(PPieceHeader Piece)
	{
		PPieceHeader NextPieceRet;

		// Null-safe: a zero piece yields a zero pointer instead of reading Next.
		if ((IntPtr)Piece != System.IntPtr.Zero)
		{
			NextPieceRet = Piece.Next;
		}
		else
		{
			NextPieceRet = (PPieceHeader)System.IntPtr.Zero;
		}
		return NextPieceRet;
	}


	public static unsafe IntPtr PieceData(PPieceHeader Piece)
	{
		int Tmp1 = 0;
		IntPtr PieceDataRet = System.IntPtr.Zero;

		if ((IntPtr)Piece != System.IntPtr.Zero)
		{
			IntPtr PiecePtr = (IntPtr)(Piece);
			// Payload begins right after the header, so its address is the piece address plus
			// sizeof(TPieceHeader).
			Tmp1 = sizeof(TPieceHeader);
			// Branching on pointer size avoids ToInt32, which overflows for 64-bit addresses.
			if (IntPtr.Size == 4) PieceDataRet = (System.IntPtr)((PiecePtr.ToInt32())+ Tmp1); else PieceDataRet = (System.IntPtr)((PiecePtr.ToInt64())+ Tmp1);
		}
		else
		{
			PieceDataRet = System.IntPtr.Zero;
		}
		return PieceDataRet;
	}


	public static IntPtr PieceUsedPtr(PPieceHeader Piece)
	{
		int Tmp2 = 0;
		IntPtr PieceUsedPtrRet = System.IntPtr.Zero;

		if ((IntPtr)Piece != System.IntPtr.Zero)
		{
			IntPtr PiecePtr = (IntPtr)(Piece);
			// Fixed offset of 8 bytes into the header, the same on 32-bit and 64-bit hosts.
			Tmp2 = 8;
			if (IntPtr.Size == 4) PieceUsedPtrRet = (System.IntPtr)((PiecePtr.ToInt32())+ Tmp2); else PieceUsedPtrRet = (System.IntPtr)((PiecePtr.ToInt64())+ Tmp2);
		}
		else
		{
			PieceUsedPtrRet = System.IntPtr.Zero;
		}
		return PieceUsedPtrRet;
	}

	// *** End of Units export  ***

	// Unit is initializing
	static MemData()
	{
	// Forces the static constructors of the dependent units to run first, so their globals are
	// ready before this unit's own setup.
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FMTBcd).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlTimSt).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
	// Registers Finalization to free the lexeme lists, then builds them.
	Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
	MemData.InitializeLexems();
	}

	// Initializes unit globals
	public static unsafe void InitializeLexems()
	{
	// Clears the wait and title handlers, so any handler assigned before this call is lost.
	StartWaitProc = null;
	StopWaitProc = null;
	ApplicationTitleProc = null;

	SizeOf_TStrData = BlockSize - sizeof(IntPtr);
	SizeOf_TBlock = SizeOf_TStrData + sizeof(IntPtr);

	BoolSymbolLexems = new TStringList();
	BoolKeywordLexems = new TStringList();
	// Symbol lexemes receive codes 1 to 12; each code stays attached to its string through
	// sorting.
	BoolSymbolLexems.AddObject("=", (Object)1);
	BoolSymbolLexems.AddObject(">", (Object)2);
	BoolSymbolLexems.AddObject("<", (Object)3);
	BoolSymbolLexems.AddObject(">=", (Object)4);
	BoolSymbolLexems.AddObject("<=", (Object)5);
	BoolSymbolLexems.AddObject("<>", (Object)6);
	BoolSymbolLexems.AddObject("(", (Object)7);
	BoolSymbolLexems.AddObject(")", (Object)8);
	BoolSymbolLexems.AddObject("-", (Object)9);
	BoolSymbolLexems.AddObject("+", (Object)10);
	BoolSymbolLexems.AddObject("[", (Object)11);
	BoolSymbolLexems.AddObject("]", (Object)12);

	// Sorting after adding means lookup order comes from CRParser.CRCmpStrings, not from insertion
	// order.
	BoolSymbolLexems.CustomSort(new TStringListSortCompare(CRParser.CRCmpStrings));

	// Keyword codes run from 13 to 20; LIKE is added last with code 16 and is placed by the sort
	// that follows.
	BoolKeywordLexems.AddObject("AND", (Object)13);
	BoolKeywordLexems.AddObject("FALSE", (Object)14);
	BoolKeywordLexems.AddObject("IS", (Object)15);
	BoolKeywordLexems.AddObject("NOT", (Object)17);
	BoolKeywordLexems.AddObject("NULL", (Object)18);
	BoolKeywordLexems.AddObject("OR", (Object)19);
	BoolKeywordLexems.AddObject("TRUE", (Object)20);
	BoolKeywordLexems.AddObject("LIKE", (Object)16);

	BoolKeywordLexems.CustomSort(new TStringListSortCompare(CRParser.CRCmpStrings));

	RefreshIteration = 1;

	}

	}
}
