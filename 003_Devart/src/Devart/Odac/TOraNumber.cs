/*
 * Wraps one OCI number held in a 22-byte unmanaged buffer plus a 2-byte null indicator. It
 * converts the number to and from strings, integers, doubles, BCD and raw bytes through OCI calls,
 * and each call's status goes through OraCallUni.Check. The typed properties delegate to internal
 * Get/Set pairs. Each setter that stores a value writes the buffer and then clears the indicator,
 * while IsNull reads and writes only the indicator. The instance owns its buffer until
 * SetOCINumberPtr installs an outside pointer, and Dispose frees only what it still owns;
 * TObjectTypes is a locked list of object types that are looked up and cleared per service context
 * handle.
 */
using System;
using Elrevia.Vcl;

namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
	public class TOraNumber : Dac.TSharedObject
	{
		/// <summary>
		/// Points at the 22-byte number buffer, either allocated by the constructor or supplied
		/// through SetOCINumberPtr.
		/// </summary>
		internal IntPtr phOCINumber;
		/// <summary>
		/// Two-byte indicator where -1 means null and 0 means a value is present; this instance
		/// always owns it, and Dispose frees it.
		/// </summary>
		internal IntPtr FIndicator;
		/// <summary>
		/// True while phOCINumber was allocated here and must be freed with FreeHGlobal; it is
		/// cleared once an outside pointer is installed.
		/// </summary>
		internal bool FNativeHandle;

		internal IntPtr GetOCINumberPtr()
		{
			return phOCINumber;
		}

		internal void SetOCINumberPtr(IntPtr Value)
		{
			// Setting the same pointer does nothing, so an owned buffer is never freed while it is
			// still installed. A different pointer frees the owned buffer, ends ownership so
			// Dispose leaves the new pointer alone, and marks the value non-null.
			if (Value != phOCINumber) {
				if (FNativeHandle) System.Runtime.InteropServices.Marshal.FreeHGlobal(phOCINumber);
				FNativeHandle = false;
				phOCINumber = Value;
				IsNull = false;
			}
		}

		/// <summary>
		/// Copies the 22 bytes into a newly allocated array, so the returned struct does not alias
		/// unmanaged memory.
		/// </summary>
		internal OCINumber GetOCINumber()
		{
			OCINumber Result = new OCINumber();
			Result.__Initialize__();

			// Copy bytes from Buffer to Result
			System.Runtime.InteropServices.Marshal.Copy(phOCINumber, Result.OCINumberPart, 0, 22);
			return Result;
		}

		internal void SetOCINumber(OCINumber Value)
		{
			Value.CloneBuffer();
			// Copy bytes from Value to Buffer
			System.Runtime.InteropServices.Marshal.Copy(Value.OCINumberPart, 0, phOCINumber, 22);
			IsNull = false;
		}

		internal string GetAsString()
		{
			string Result;
			int l = 0, l2 = 0;
			byte B;

			Result = "";
			// A null value yields an empty string.
			if ( IsNull )
				return Result;
			// Below the 8100 OCIVersion threshold the text comes from the double conversion, so it
			// carries only double precision.
			if (Units.OraCallUni.OCIVersion < 8100)
				Result = Elrevia.Vcl.Units.SysUtils.FloatToStr(GetAsFloat());
			else {
				// Two byte patterns map to fixed strings before any OCI text conversion;
				// SetAsString writes the same patterns back for "-~" and "~".
				B = System.Runtime.InteropServices.Marshal.ReadByte(OCINumberPtr);
				if ( B == 1 ) {
					B = System.Runtime.InteropServices.Marshal.ReadByte(OCINumberPtr, 1);
					if ( B == 0 ) {
						Result = "-~";
						return Result;
					}
				}
				else if ( B == 2 ) {
					B = System.Runtime.InteropServices.Marshal.ReadByte(OCINumberPtr, 1);
					if ( B == 255 ) {
						B = System.Runtime.InteropServices.Marshal.ReadByte(OCINumberPtr, 2);
						if ( B == 101 ) {
							Result = "~";
							return Result;
						}
					}
				}

				IntPtr buf;
				System.UInt32 bufLen;
				string fmt;

				// The numeric characters come from the current DecimalSeparator and
				// ThousandSeparator, the same ones SetAsString and BuildNumberFormat use.
				fmt = Elrevia.Vcl.Units.SysUtils.Format("NLS_NUMERIC_CHARACTERS='%s%s'", new object[] { Elrevia.Vcl.Units.SysUtils.DecimalSeparator, Elrevia.Vcl.Units.SysUtils.ThousandSeparator });
				// Leaves room for 64 characters at the OCI character width. bufLen is passed by
				// reference and returns as the length actually written, which is what
				// PtrToStringOCI then reads.
				bufLen = (uint)64 * (uint)Units.OraCallUni.SizeOfCharOCI(Units.OraCallUni.OCIUnicode);
				buf = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)bufLen);
				IntPtr nls = Units.OraCallUni.StringToHGlobalOCI("TM9", ref l, Units.OraCallUni.OCIUnicode), ntype = Units.OraCallUni.StringToHGlobalOCI(fmt, ref l2, Units.OraCallUni.OCIUnicode);
				try {
					Units.OraCallUni.Check(Units.OraCallUni.OCINumberToText(Units.OraCallUni.hOCIError, OCINumberPtr, nls, (uint)l, ntype, (uint)l2, ref bufLen, buf), IntPtr.Zero);
					Result = Units.OraCallUni.PtrToStringOCI(buf, (int)bufLen, Units.OraCallUni.OCIUnicode);
				}
				finally {
					// Freed in finally, so a failing Check still releases the buffer and both OCI
					// strings.
					System.Runtime.InteropServices.Marshal.FreeHGlobal(buf);
					Units.OraCallUni.FreeStringOCI(nls, Units.OraCallUni.OCIUnicode);
					Units.OraCallUni.FreeStringOCI(ntype, Units.OraCallUni.OCIUnicode);
				}

				// Sometimes OCINumberToText returns a string starting with a decimal separator,
				// but converting functions expect at least one digit before the decimal separator.
				if ((Result != null ? Result.Length : 0) > 0) {
					// For example, ".5" becomes "0.5" and "-.5" becomes "-0.5".
					if (Result[0].ToString() == Convert.ToString(Elrevia.Vcl.Units.SysUtils.DecimalSeparator))
						Result = "0" + Result;
					else if (Result[0] == '-' && Result[1].ToString() == Convert.ToString(Elrevia.Vcl.Units.SysUtils.DecimalSeparator))
						Result = "-0" + Result.Substring(1);
				}
			}
			return Result;
		}

		internal void SetAsString([param: System.Runtime.InteropServices.In] string Value)
		{
			ValueHolder sss;
			System.IntPtr a, c, d;
			int l2 = 0, l3 = 0, l4 = 0;
			sss.Value = Value;
			int r;
			String fmt;
			// Null or empty text only sets the indicator to null and leaves the number bytes as
			// they were.
			if ( string.IsNullOrEmpty(sss.Value) ) {
				System.Runtime.InteropServices.Marshal.WriteInt16(FIndicator, (Int16)( -1));
			}
			else if ( sss.Value == "-~" ) {
				System.Runtime.InteropServices.Marshal.WriteByte(OCINumberPtr, (Byte)1);
				System.Runtime.InteropServices.Marshal.WriteByte(OCINumberPtr, 1, (Byte)0);
				IsNull = false;
			}
			else if ( sss.Value == "~" ) {
				System.Runtime.InteropServices.Marshal.WriteByte(OCINumberPtr, (Byte)2);
				System.Runtime.InteropServices.Marshal.WriteByte(OCINumberPtr, 1, (Byte)255);
				System.Runtime.InteropServices.Marshal.WriteByte(OCINumberPtr, 2, (Byte)101);
				IsNull = false;
			}
			else {
				Dac.Units.MemUtils.FillChar(OCINumberPtr, 1, 0); // clear OCINumberPtr
				// BuildNumberFormat derives a format mask from the shape of the text, and fmt2
				// supplies the separators that mask assumes, so OCINumberFromText parses with
				// matching characters.
				fmt = BuildNumberFormat(ref sss);
				String fmt2;
				fmt2 = Elrevia.Vcl.Units.SysUtils.Format("NLS_NUMERIC_CHARACTERS='%s%s'", new object[] { Elrevia.Vcl.Units.SysUtils.DecimalSeparator, Elrevia.Vcl.Units.SysUtils.ThousandSeparator });
				a = Units.OraCallUni.StringToHGlobalOCI(sss.Value, ref l2, Units.OraCallUni.OCIUnicode);
				c = Units.OraCallUni.StringToHGlobalOCI(fmt, ref l3, Units.OraCallUni.OCIUnicode);
				d = Units.OraCallUni.StringToHGlobalOCI(fmt2, ref l4, Units.OraCallUni.OCIUnicode);
				r = Units.OraCallUni.OCINumberFromText(Units.OraCallUni.hOCIError, a, (uint)l2, c, (uint)l3, d, (uint)l4, OCINumberPtr);
				// The three OCI strings are freed before Check, so an error status still releases
				// them.
				Units.OraCallUni.FreeStringOCI(a, Units.OraCallUni.OCIUnicode);
				Units.OraCallUni.FreeStringOCI(c, Units.OraCallUni.OCIUnicode);
				Units.OraCallUni.FreeStringOCI(d, Units.OraCallUni.OCIUnicode);
				Units.OraCallUni.Check(r, IntPtr.Zero);
				IsNull = false;
			}
		}

		internal int GetAsInteger()
		{
			int Result;
			// Reads the 64-bit value and casts it to int, so a null value gives 0.
			Result = (int)GetAsLargeInt();
			return Result;
		}

		internal void SetAsInteger([param: System.Runtime.InteropServices.In] int Value)
		{
			SetAsLargeInt(Value);
		}

		internal long GetAsLargeInt()
		{
			long Result = 0;
			// A null value returns 0 without calling OCI; otherwise OCI converts into the 8-byte
			// long.
			if ( IsNull )
				Result = 0; else
				Units.OraCallUni.Check(Units.OraCallUni.OCINumberToInt(Units.OraCallUni.hOCIError, OCINumberPtr, 8, 2, ref Result), IntPtr.Zero);
			return Result;
		}

		internal void SetAsLargeInt([param: System.Runtime.InteropServices.In] long Value)
		{
			long tmpValue = Value;
			// 8 is the byte size of tmpValue, a long.
			Units.OraCallUni.Check(Units.OraCallUni.OCINumberFromInt(Units.OraCallUni.hOCIError, ref tmpValue, 8, 2, OCINumberPtr), IntPtr.Zero);
			IsNull = false;
		}

		internal double GetAsFloat()
		{
			double Result = 0;
			// A null value returns 0.0 without an OCI call.
			if ( IsNull )
				Result = 0; else
				Units.OraCallUni.Check(Units.OraCallUni.OCINumberToReal(Units.OraCallUni.hOCIError, OCINumberPtr, 8, ref Result), IntPtr.Zero);
			return Result;
		}

		internal void SetAsFloat([param: System.Runtime.InteropServices.In] double Value)
		{
			double tmpValue = Value;
			Units.OraCallUni.Check(Units.OraCallUni.OCINumberFromReal(Units.OraCallUni.hOCIError, ref tmpValue, 8 /* will not write any more than the size of a C 'double' type variable */, OCINumberPtr), IntPtr.Zero);
			IsNull = false;
		}

		internal bool GetIsNull()
		{
			bool Result;
			// Only -1 counts as null; any other indicator value reads as non-null.
			Result = System.Runtime.InteropServices.Marshal.ReadInt16(FIndicator) == -1;
			return Result;
		}

		internal void SetIsNull(bool Value)
		{
			if ( Value )
				System.Runtime.InteropServices.Marshal.WriteInt16(FIndicator, (Int16)(-1)); else
				System.Runtime.InteropServices.Marshal.WriteInt16(FIndicator, (Int16)0);
		}

		internal TBcd GetAsBCD()
		{
			TBcd Result = new TBcd();
			byte[] b;

			// A null value maps to NullBcd, with its fraction cloned like the non-null result.
			if ( IsNull ) {
				Result = Elrevia.Vcl.Units.FMTBcd.NullBcd();
				Result.CloneFraction();
				return Result;
			}

			// OCINumberToBCD fills a 34-byte buffer, which TBcd.FromBytes then decodes.
			b = new byte[34];
			Units.OraCallUni.OCINumberToBCD(OCINumberPtr, ref b);
			Result = TBcd.FromBytes(b);
			Result.CloneFraction();
			return Result;
		}

		internal void SetAsBCD([param: System.Runtime.InteropServices.In] TBcd Value)
		{
			// Goes through the string path, so the same BuildNumberFormat mask and separators
			// apply.
			AsString = Elrevia.Vcl.Units.FMTBcd.BcdToStr(Value);
			IsNull = false;
		}

		/// <summary>
		/// Allocates a zeroed 22-byte buffer and the indicator, starts as null, and owns the
		/// buffer.
		/// </summary>
		public TOraNumber()
		{
			phOCINumber = System.Runtime.InteropServices.Marshal.AllocHGlobal(22);
			Dac.Units.MemUtils.FillChar(phOCINumber, 22, 0);
			FIndicator = System.Runtime.InteropServices.Marshal.AllocHGlobal(2);
			IsNull = true;
			FNativeHandle = true;
		}

		static TOraNumber()
		{
			// Forces the static initializer of Units.OraClassesUni to run before this type is
			// used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.OraClassesUni).TypeHandle);
		}
		
		public override void Dispose()
		{
			// Disposed_ stops a second call from freeing the same memory twice. The indicator is
			// always freed; the number buffer is freed only while it is still owned.
			if ( !Disposed_ ) {
				System.Runtime.InteropServices.Marshal.FreeHGlobal(FIndicator);
				if (FNativeHandle)
					System.Runtime.InteropServices.Marshal.FreeHGlobal(phOCINumber);
				base.Dispose();
				Disposed_ = true;
			}
		}

		public void AssignTo(TOraNumber Dest)
		{
			// Dest takes the null state first. Bytes are copied only from a non-null source, so a
			// null copy leaves Dest's old bytes in place behind its null indicator.
			Dest.IsNull = IsNull;
			if (!IsNull)
				Units.OraCallUni.Check(Units.OraCallUni.OCINumberAssign(Units.OraCallUni.hOCIError, OCINumberPtr, Dest.OCINumberPtr), IntPtr.Zero);
		}

		public int Compare(TOraNumber Dest)
		{
			int Result = 0;
			// OCINumberCmp reports a negative, zero or positive result when this number is less
			// than, equal to or greater than Dest.
			Units.OraCallUni.Check(Units.OraCallUni.OCINumberCmp(Units.OraCallUni.hOCIError, OCINumberPtr, Dest.OCINumberPtr, ref Result), IntPtr.Zero);
			return Result;
		}

		[System.ComponentModel.Browsable(false)]
		public OCINumber OCINumber
		{
			get
			{
				OCINumber Result = new OCINumber();
				Result = GetOCINumber();
				// GetOCINumber already returns a fresh array, and the getter clones it once more
				// before handing it out.
				Result.CloneBuffer();
				return Result;
			}
			set
			{
				SetOCINumber(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public IntPtr OCINumberPtr
		{
			get
			{
				return GetOCINumberPtr();
			}
			set
			{
				SetOCINumberPtr(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string AsString
		{
			get
			{
				string Result;
				Result = GetAsString();
				return Result;
			}
			set
			{
				SetAsString(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int AsInteger
		{
			get
			{
				int Result;
				Result = GetAsInteger();
				return Result;
			}
			set
			{
				SetAsInteger(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public long AsLargeInt
		{
			get
			{
				long Result;
				Result = GetAsLargeInt();
				return Result;
			}
			set
			{
				SetAsLargeInt(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public double AsFloat
		{
			get
			{
				double Result;
				Result = GetAsFloat();
				return Result;
			}
			set
			{
				SetAsFloat(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool IsNull
		{
			get
			{
				bool Result;
				Result = GetIsNull();
				return Result;
			}
			set
			{
				SetIsNull(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TBcd AsBCD
		{
			get
			{
				TBcd Result = new TBcd();
				Result = GetAsBCD();
				Result.CloneFraction();
				return Result;
			}
			set
			{
				SetAsBCD(value);
			}
		}
#region Util				

		private static void SetCharAt(ref string Text, int Index, char Ch)
		{
			// Strings are immutable, so the character is replaced in a copy that then replaces
			// Text.
			char[] chars = Text.ToCharArray();
			chars[Index] = Ch;
			Text = new string(chars);
		}

			/// <summary>
			/// Maps each character of the text to a mask character. A leading + or - becomes S, the
			/// first decimal separator becomes D, a thousand separator after at least one 9
			/// position and before the decimal separator becomes G, and anything else becomes 9.
			/// For example, "-12.5" with a '.' separator gives "S99D9". An e or E replaces the
			/// whole mask with a fixed scientific mask and stops the scan.
			/// </summary>
			private static string BuildNumberFormat([param: System.Runtime.InteropServices.In] ref ValueHolder Value)
		{
			string Result = default(string);
			int I;
			bool DSepWas, MinusWas;
			bool ESepWas;
			if ( (Value.Value != null ? Value.Value.Length : 0) > 0) {
				string tmp = Value.Value;
				int tmp1 = tmp != null ? tmp.Length : 0;
				// Result starts as spaces padded to the text length, so SetCharAt can write at
				// every index.
				if (Result == null)
					Result = string.Empty;
				if (tmp1 > Result.Length)
					Result = Result.PadRight(tmp1);
				else
					Result = Result.Substring(0, tmp1);
				if ( Value.Value[0] == '+' || Value.Value[0] == '-' ) {
					MinusWas = true;
					SetCharAt(ref Result, 0, 'S');
					I = 2; //for sign
				}
				else {
					MinusWas = false;
					I = 1;
				}
				DSepWas = false;
				ESepWas = false;
				while ( I <= (Value.Value != null ? Value.Value.Length : 0) )
				{
					if ( Value.Value[I - 1].ToString() == Convert.ToString(Elrevia.Vcl.Units.SysUtils.DecimalSeparator) && !DSepWas ) {
						SetCharAt(ref Result, I - 1, 'D');
						DSepWas = true;
					}
					else if ( Value.Value[I - 1].ToString() == Convert.ToString(Elrevia.Vcl.Units.SysUtils.ThousandSeparator) && ESepWas && !DSepWas )
						SetCharAt(ref Result, I - 1, 'G');
					else if ( Value.Value[I - 1] == 'e' || Value.Value[I - 1] == 'E' ) {
						// The scientific mask is fixed, so the sign only decides whether the
						// leading S is present.
						if (MinusWas)
							Result = "S9D99999999999999999999999999999999999999999EEEE";
						else
							Result = "9D99999999999999999999999999999999999999999EEEE";
						break;
					}
					else {
						SetCharAt(ref Result, I - 1, '9');
						ESepWas = true;
					}
					I++;
				}
				// Masks of 64 characters or more are cut to 64 with a sign and to 63 without; for
				// example, a 70-digit unsigned text keeps 63 nines.
				if ( (Result != null ? Result.Length : 0) >= 64 ) {
					if (MinusWas) {
						string tmp2 = Result;
						int tmp3 = 64;
						if (tmp2 == null)
							tmp2 = string.Empty;
						if (tmp3 > tmp2.Length)
							tmp2 = tmp2.PadRight(tmp3);
						else
							tmp2 = tmp2.Substring(0, tmp3);
						Result = tmp2;
					}
					else {
						string tmp4 = Result;
						int tmp5 = 63;
						if (tmp4 == null)
							tmp4 = string.Empty;
						if (tmp5 > tmp4.Length)
							tmp4 = tmp4.PadRight(tmp5);
						else
							tmp4 = tmp4.Substring(0, tmp5);
						Result = tmp4;
					}
				}
			}
			else
				Result = "";
			return Result;
		}
#endregion Util
}
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct OCINumber {
		/// <summary>
		/// Managed copy of the 22-byte number; it stays null until __Initialize__ runs, since a
		/// default struct has no array.
		/// </summary>
		public byte[] OCINumberPart;

		public void __Initialize__()
		{
			OCINumberPart = new byte[22];
		}

		public void CloneBuffer()
		{
			// Copies of the struct share the array reference, so cloning gives this copy its own
			// bytes.
			OCINumberPart = (byte[])OCINumberPart.Clone();
		}

		static OCINumber()
		{
			// Forces the static initializer of Units.OraCallUni to run first.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.OraCallUni).TypeHandle);
		}
	}

	[Elrevia.Delphi.TUnitName("Devart.Odac.OraObjectsUni")]
	public class TObjectTypes : Elrevia.Vcl.TThreadList
	{
		/// <summary>
		/// Name is quoted with QuotedSQLName and compared with each stored type's upper-cased name,
		/// along with the service context handle. The first match is returned, or null when nothing
		/// matches or the list is empty.
		/// </summary>
		public Dac.TObjectType FindType(IntPtr SvcCtx, string Name)
		{
			int I;
			TList ExclLock;
			int tmp1;
			Dac.TObjectType Result = default(Dac.TObjectType);
			Result = null;
			Name = Units.OraClassesUni.QuotedSQLName(Name);
			// The list stays locked for the whole search and is unlocked in finally.
			ExclLock = LockList();
			try {
				int tmp = 0;
				tmp1 = ExclLock.Count - 1;
				I = tmp;
				if (tmp1 >= I) {
					tmp1++;
					do {
						if ( Dac.Units.CRFunctions._UpperCase((ExclLock.get_Items(I) as Dac.TObjectType).Name) == Name && (ExclLock.get_Items(I) as TOraType).FSvcCtx == SvcCtx ) {
							Result = ExclLock.get_Items(I) as Dac.TObjectType;
							break;
						}
						I++;
					} while (I != tmp1);
				}
			}
			finally
			{
				UnlockList();
			}
			return Result;
		}

		public void ClearTypes(IntPtr SvcCtx, bool LeaveTypes)
		{
			TOraType ObjectType;
			int I,tmp2;
			TList ExclLock = LockList();
			try {
				int tmp1 = 0;
				tmp2 = ExclLock.Count - 1;
				I = tmp1;
				if (tmp2 >= I) {
					tmp2++;
					do {
						ObjectType = ExclLock.get_Items(I) as TOraType;
						if ( ObjectType.FSvcCtx == SvcCtx ) {
							// With LeaveTypes set, matching types are only marked invalid and kept
							// in the list; the return below still unlocks through finally.
							if ( LeaveTypes )
								ObjectType.FValid = false; else
								ObjectType.AddRef();
						}
						I++;
					} while (I != tmp2);
				}

				if ( LeaveTypes ) {
					return;
				}

				// This second pass clears the attributes of each matching type, after the first
				// pass took an extra reference on each.
				int tmp3 = 0;
				tmp2 = ExclLock.Count - 1;
				I = tmp3;
				if (tmp2 >= I) {
					tmp2++;
					do {
						ObjectType = ExclLock.get_Items(I) as TOraType;
						if ( ObjectType.FSvcCtx == SvcCtx ) {
							ObjectType.ClearAttributes();
						}
						I++;
					} while (I != tmp2);
				}

				I = 0;
				while ( I < ExclLock.Count )
				{
					ObjectType = ExclLock.get_Items(I) as TOraType;
					if ( ObjectType.FSvcCtx == SvcCtx )
						ObjectType.Release(); else
						I++;
				}
			}
			finally {
				UnlockList();
			}
		}

		static TObjectTypes()
		{
			// Forces the static initializer of Units.OraObjectsUni to run before this type is
			// used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.OraObjectsUni).TypeHandle);
		}
	}
}
