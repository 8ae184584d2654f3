/*
 * Holds one OCI datetime descriptor together with a null indicator, both kept in unmanaged memory,
 * and converts its value to and from text, TDateTime and separate date, time and time-zone parts.
 * The descriptor handle sits in a pointer-sized unmanaged cell so that its address can be handed
 * out. The OCIDateTime getter allocates the descriptor on first use, and every conversion reads or
 * writes through it. FNativeHandle records whether this object allocated the descriptor and so
 * must free it. Text conversion needs a format; when none is set, SetFormat derives one from the
 * SysUtils short date and long time formats.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Math = System.Math;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac {
	[TUnitNameAttribute("Devart.Odac.OraClasses")]
	public partial class OciDateTime : TSharedObject {

		/// <summary>
		/// Descriptor type codes passed to OCIDescriptorAlloc and OCIDescriptorFree, and compared
		/// in SetDate, SetTime, SetTimeZoneOffset's callers and SetFormat.
		/// </summary>
		private const uint OCI_DTYPE_TIMESTAMP = 68;
		private const uint OCI_DTYPE_TIMESTAMP_TZ = 69;
		private const uint OCI_DTYPE_TIMESTAMP_LTZ = 70;
	
		/// <summary>
		/// Unmanaged cell holding the descriptor handle; hOCIDateTime reads and writes it, and
		/// OCIDateTimePtr exposes its address.
		/// </summary>
		internal IntPtr phOCIDateTime;
		internal uint FDescriptorType;
		internal byte FPrecision;
		internal string FFormat;
		/// <summary>
		/// True only after AllocDateTime allocated the handle itself; FreeDateTime and SetAsString
		/// free a descriptor only when this is set.
		/// </summary>
		internal bool FNativeHandle;
		/// <summary>
		/// Two-byte unmanaged short: -1 means null, 0 means a value is present.
		/// </summary>
		internal IntPtr FIndicator;

		/// <summary>
		/// No descriptor is allocated here. The object starts null with precision 6, and only codes
		/// 31, 109, 110 and 111 are accepted; 111 maps to the LTZ type only when
		/// OldTimeStampLTZRepresentation is set.
		/// </summary>
		public OciDateTime(ushort DataType) {
			phOCIDateTime = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(phOCIDateTime, IntPtr.Zero);
			FIndicator = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(FIndicator, -1);
			FPrecision = 6;
			hOCIDateTime = IntPtr.Zero;
			switch (DataType) {
				case 31:
				case 109:
					FDescriptorType = OCI_DTYPE_TIMESTAMP;
					break;
				case 110:
					FDescriptorType = OCI_DTYPE_TIMESTAMP_TZ;
					break;
				case 111:
					if (OraClasses.OldTimeStampLTZRepresentation)
						FDescriptorType = OCI_DTYPE_TIMESTAMP_LTZ;
					else
						FDescriptorType = OCI_DTYPE_TIMESTAMP;
					break;
				default:
					throw new InvalidOperationException("Assertion failure");
			}
		}

		public override void Dispose() {
			// FreeDateTime has to run before the cells are released, because it reads the handle
			// from phOCIDateTime and writes FIndicator.
			if (!Disposed_) {
				FreeDateTime();
				Marshal.FreeHGlobal(phOCIDateTime);
				Marshal.FreeHGlobal(FIndicator);
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Initialises OCI if needed and allocates a descriptor in the global environment; any
		/// handle already present, owned or adopted, is kept as is.
		/// </summary>
		public void AllocDateTime() {
			if (hOCIDateTime == IntPtr.Zero) {
				if (!OraCall.OCIInited)
					OraClasses.OCIInit();
				// The property cannot be passed by ref, so the handle goes through a local.
				IntPtr Value = hOCIDateTime;
				OraCall.Check(OraCall.OCIDescriptorAlloc(OraCall.hOCIEnv, ref Value, FDescriptorType, 0, IntPtr.Zero), IntPtr.Zero);
				hOCIDateTime = Value;
				FNativeHandle = true;
			}
		}

		/// <summary>
		/// Adopted handles are only forgotten, never freed. Clearing a handle also marks the value
		/// null.
		/// </summary>
		public void FreeDateTime() {
			if (hOCIDateTime != IntPtr.Zero) {
				if (FNativeHandle)
					OraCall.Check(OraCall.OCIDescriptorFree(hOCIDateTime, FDescriptorType), IntPtr.Zero);
				hOCIDateTime = IntPtr.Zero;
				Marshal.WriteInt16(FIndicator, -1);
				FNativeHandle = false;
			}
		}

		public override void Disconnect() {
			FreeDateTime();
		}

		/// <summary>
		/// Both operands go through the OCIDateTime getter, so an object with no descriptor yet
		/// gets one allocated before the comparison.
		/// </summary>
		public int Compare(OciDateTime Dest) {
			int Result = 0;
			OraCall.Check(OraCall.OCIDateTimeCompare(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, Dest.OCIDateTime, ref Result), IntPtr.Zero);
			return Result;
		}

		/// <summary>
		/// A null value yields an empty string, as do error code 1877 and EConvertError; any other
		/// OraError2 propagates.
		/// </summary>
		internal string GetAsString() {
			string Result;
			uint Size;
			if (IsNull)
				Result = "";
			else {
				if (string.IsNullOrEmpty(FFormat))
					SetFormat("");
				// The size is in bytes: 255 characters times the OCI character size for the
				// current Unicode mode. OCIDateTimeToText writes the length it produced back into
				// Size, and that length is what gets converted.
				Size = (uint)(255 * OraCall.SizeOfCharOCI(OraCall.OCIUnicode));
				var Buf = Marshal.AllocHGlobal((Int32)Size);
				try {
					int Length = 0;
					IntPtr Format = OraCall.StringToHGlobalOCI(FFormat, ref Length, OraCall.OCIUnicode);
					try {
						OraCall.Check(OraCall.OCIDateTimeToText(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, Format, (byte)Length, Precision, IntPtr.Zero, 0, ref Size, Buf), IntPtr.Zero);
						Result = OraCall.PtrToStringOCI(Buf, (int)Size, OraCall.OCIUnicode);
					}
					catch (OraError2 E) {
						if (E.ErrorCode == 1877)
							Result = "";
						else
							throw;
					}
					catch (EConvertError) {
						Result = "";
					}
					finally {
						OraCall.FreeStringOCI(Format, OraCall.OCIUnicode);
					}
				} finally {
					Marshal.FreeHGlobal(Buf);
				}
			}
			return Result;
		}

		/// <summary>
		/// An empty or null string only sets the indicator to null; the descriptor and its old
		/// value stay allocated.
		/// </summary>
		internal void SetAsString(string Value) {
			IntPtr OldhOCIDateTime, Buf, Format;
			int Length = 0;
			int FormatLength = 0;
			if (string.IsNullOrEmpty(Value))
				Marshal.WriteInt16(FIndicator, -1);
			else {
				if (string.IsNullOrEmpty(FFormat))
					SetFormat("");
				// The handle is cleared so the OCIDateTime getter allocates a fresh descriptor for
				// the parse, and the current value survives a failed parse. On failure the handles
				// are swapped back, so the finally block frees the new descriptor; on success it
				// frees the old one if this object owns it.
				OldhOCIDateTime = hOCIDateTime;
				bool OldNativeHandle = FNativeHandle;
				hOCIDateTime = IntPtr.Zero;
				Buf = OraCall.StringToHGlobalOCI(Value, ref Length, OraCall.OCIUnicode);
				Format = OraCall.StringToHGlobalOCI(FFormat, ref FormatLength, OraCall.OCIUnicode);
				try {
					try {
						OraCall.Check(OraCall.OCIDateTimeFromText(OraCall.hOCIEnv, OraCall.hOCIError, Buf, Length, Format, (byte)FormatLength, IntPtr.Zero, 0, OCIDateTime), IntPtr.Zero);
					}
					catch (Exception) {
						var TemPtr = OldhOCIDateTime;
						OldhOCIDateTime = hOCIDateTime;
						hOCIDateTime = TemPtr;
						var TemNative = OldNativeHandle;
						OldNativeHandle = FNativeHandle;
						FNativeHandle = TemNative;
						throw;
					}
					// The value is marked present only after a successful parse; a failed parse
					// leaves the indicator as it was.
					Marshal.WriteInt16(FIndicator, 0);
				}
				finally {
					OraCall.FreeStringOCI(Buf, OraCall.OCIUnicode);
					OraCall.FreeStringOCI(Format, OraCall.OCIUnicode);
					if (OldhOCIDateTime != IntPtr.Zero && OldNativeHandle)
						OraCall.OCIDescriptorFree(OldhOCIDateTime, FDescriptorType);
				}
			}
		}

		/// <summary>
		/// A null value returns 0. GetTime reports nanoseconds, and six divisions by 10 turn them
		/// into milliseconds. For example, 123456789 becomes 123.
		/// </summary>
		internal TDateTime GetAsDateTime() {
			TDateTime Result;
			short D1 = 0;
			byte D2 = 0, D3 = 0, E1 = 0, E2 = 0, E3 = 0;
			uint E4 = 0;
			int I;
			if (IsNull)
				Result = 0;
			else {
				GetDate(ref D1, ref D2, ref D3);
				GetTime(ref E1, ref E2, ref E3, ref E4);
				TDateTime Date = SysUtils.EncodeDate((ushort)D1, D2, D3);
				for (I = 6; I > 0; I--) {
					E4 /= 10;
				}
				TDateTime Time = SysUtils.EncodeTime(E1, E2, E3, (ushort)E4);
				// For dates before the TDateTime epoch the value is negative, and its fraction's
				// magnitude is the time of day, so the time is subtracted. Date -1 with a time of
				// 0.25 gives -1.25.
				if (Date < 0)
					Result = Date - Time;
				else
					Result = Date + Time;
			}
			return Result;
		}
		
		internal void SetAsDateTime(TDateTime Value) {
			ushort D1 = 0, D2 = 0, D3 = 0, E1 = 0, E2 = 0, E3 = 0, E4 = 0;
			SysUtils.DecodeDate(Value, ref D1, ref D2, ref D3);
			SysUtils.DecodeTime(Value, ref E1, ref E2, ref E3, ref E4);
			// No time zone is passed; the milliseconds from DecodeTime go in as nanoseconds.
			Construct((short)(D1), (byte)(D2), (byte)(D3), (byte)(E1), (byte)(E2), (byte)(E3), (uint)E4 * 1000000, "");
		}

		/// <summary>
		/// Uses a 255-byte buffer; OCI writes back the name's length in Size, and the name is read
		/// as ANSI text.
		/// </summary>
		internal string GetTimeZone() {
			string Result;
			uint Size = 255;
			IntPtr Buf = Marshal.AllocHGlobal((Int32)Size);
			try {
				OraCall.Check(OraCall.OCIDateTimeGetTimeZoneName(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, Buf, ref Size), IntPtr.Zero);
				Result = Marshal.PtrToStringAnsi(Buf, (Int32)Size);
			} finally {
				Marshal.FreeHGlobal(Buf);
			}
			return Result;
		}

		internal IntPtr GethOCIDateTime() {
			IntPtr Result = Marshal.ReadIntPtr(phOCIDateTime);
			return Result;
		}
		
		internal void SethOCIDateTime(IntPtr Value) {
			Marshal.WriteIntPtr(phOCIDateTime, Value);
		}

		internal IntPtr hOCIDateTime {
			get {
				IntPtr Result = GethOCIDateTime();
				return Result;
			}
			set {
				SethOCIDateTime(value);
			}
		}

		/// <summary>
		/// Reading the handle this way allocates a descriptor on demand, so getters such as GetDate
		/// work on a never-set object without a null check.
		/// </summary>
		internal IntPtr GetOCIDateTime() {
			AllocDateTime();
			IntPtr Result = hOCIDateTime;
			return Result;
		}
		
		/// <summary>
		/// Any owned descriptor is freed first. A non-zero handle is adopted without ownership and
		/// marks the value present; zero leaves the object null.
		/// </summary>
		internal void SetOCIDateTime(IntPtr Value) {
			FreeDateTime();
			hOCIDateTime = Value;
			if (Value != IntPtr.Zero) {
				FNativeHandle = false;
				IsNull = false;
			}
		}
		
		/// <summary>
		/// A descriptor is bound to the type it was allocated with, so a type change drops it; the
		/// next access allocates one of the new type.
		/// </summary>
		internal void SetDescriptorType(uint Value) {
			if (FDescriptorType != Value) {
				FreeDateTime();
				FDescriptorType = Value;
			}
		}

		/// <summary>
		/// Allocates first, then returns the cell's address rather than the handle, so whoever
		/// holds the address sees the same slot that hOCIDateTime reads.
		/// </summary>
		internal IntPtr GetOCIDateTimePtr() {
			AllocDateTime();
			IntPtr Result = phOCIDateTime;
			return Result;
		}

		/// <summary>
		/// Requires a descriptor. OCIDateTimeCheck reports a non-zero Valid when any field is out
		/// of range, and that raises the SInvalidTimeStamp message.
		/// </summary>
		internal void CheckValid() {
			if (hOCIDateTime == IntPtr.Zero)
				throw new InvalidOperationException("Assertion failure");
			uint Valid = 0;
			OraCall.Check(OraCall.OCIDateTimeCheck(OraCall.hOCIEnv, OraCall.hOCIError, hOCIDateTime, ref Valid), IntPtr.Zero);
			if (Valid != 0)
				throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SInvalidTimeStamp"));
		}

		/// <summary>
		/// An empty time zone is passed as a zero pointer with zero length. The zone string is
		/// freed before Res is checked, so it is also released when the construct fails. Success
		/// marks the value present.
		/// </summary>
		public void Construct(short Year, byte Month, byte Day, byte Hour, byte Min, byte Sec, uint FSec, string TimeZone) {
			int Length = 0, Res;
			IntPtr OFS;
			if (!string.IsNullOrEmpty(TimeZone))
				OFS = OraCall.StringToHGlobalOCI(TimeZone, ref Length, OraCall.OCIUnicode);
			else {
				OFS = IntPtr.Zero;
				Length = 0;
			}
			Res = OraCall.OCIDateTimeConstruct(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, Year, Month, Day, Hour, Min, Sec, FSec, OFS, Length);
			OraCall.FreeStringOCI(OFS, OraCall.OCIUnicode);
			OraCall.Check(Res, IntPtr.Zero);
			Marshal.WriteInt16(FIndicator, 0);
		}

		public void GetDate(ref short Year, ref byte Month, ref byte Day) {
			OraCall.Check(OraCall.OCIDateTimeGetDate(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, ref Year, ref Month, ref Day), IntPtr.Zero);
		}

		/// <summary>
		/// Rebuilds the whole value around the new date while keeping the current time. For
		/// zone-bearing types the current zone name is carried over; an OraError2 while reading it
		/// falls back to no zone.
		/// </summary>
		public void SetDate(short Year, byte Month, byte Day) {
			byte Hour = 0, Min = 0, Sec = 0;
			string OFS = "";
			uint FSec = 0;
			GetTime(ref Hour, ref Min, ref Sec, ref FSec);
			if (DescriptorType != OCI_DTYPE_TIMESTAMP) {
				try {
					OFS = TimeZone;
				} catch (OraError2) {
				}
			}
			Construct(Year, Month, Day, Hour, Min, Sec, FSec, OFS);
		}

		public void GetTime(ref byte Hour, ref byte Min, ref byte Sec, ref uint FSec) {
			OraCall.Check(OraCall.OCIDateTimeGetTime(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, ref Hour, ref Min, ref Sec, ref FSec), IntPtr.Zero);
		}

		/// <summary>
		/// Unlike SetDate, an error while reading the zone name propagates here and leaves the
		/// value unchanged.
		/// </summary>
		public void SetTime(byte Hour, byte Min, byte Sec, uint FSec) {
			short Year = 0;
			byte Month = 0, Day = 0;
			GetDate(ref Year, ref Month, ref Day);
			string OFS = "";
			if (DescriptorType != OCI_DTYPE_TIMESTAMP)
				OFS = TimeZone;
			Construct(Year, Month, Day, Hour, Min, Sec, FSec, OFS);
		}

		public void GetTimeZoneOffset(ref sbyte Hour, ref sbyte Min) {
			OraCall.Check(OraCall.OCIDateTimeGetTimeZoneOffset(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, ref Hour, ref Min), IntPtr.Zero);
		}

		/// <summary>
		/// Builds a signed offset string and reconstructs the value with it. For example, TZHour 5
		/// and TZMin 30 give "+5:+30", and -3 with 0 gives "-3:+0". CheckValid then rejects an
		/// out-of-range result.
		/// </summary>
		public void SetTimeZoneOffset(sbyte TZHour, sbyte TZMin) {
			short Year = 0;
			byte Month = 0, Day = 0, Hour = 0, Min = 0, Sec = 0;
			uint FSec = 0;
			GetDate(ref Year, ref Month, ref Day);
			GetTime(ref Hour, ref Min, ref Sec, ref FSec);
			string TZ = "";
			if (TZHour >= 0)
				TZ += "+";
			TZ = TZ + SysUtils.IntToStr(TZHour) + ":";
			if (TZMin >= 0)
				TZ += "+";
			TZ += SysUtils.IntToStr(TZMin);
			Construct(Year, Month, Day, Hour, Min, Sec, FSec, TZ);
			CheckValid();
		}

		[Browsable(false)]
		public uint DescriptorType {
			get {
				uint Result = FDescriptorType;
				return Result;
			}
			set {
				SetDescriptorType(value);
			}
		}
		
		[Browsable(false)]
		public IntPtr OCIDateTime {
			get {
				IntPtr Result = GetOCIDateTime();
				return Result;
			}
			set {
				SetOCIDateTime(value);
			}
		}
		
		[Browsable(false)]
		public IntPtr OCIDateTimePtr {
			get {
				IntPtr Result = GetOCIDateTimePtr();
				return Result;
			}
		}
		
		[Browsable(false)]
		public string Format {
			get {
				string Result = FFormat;
				return Result;
			}
			set {
				SetFormat(value);
			}
		}
		
		[Browsable(false)]
		public byte Precision {
			get {
				byte Result = FPrecision;
				return Result;
			}
			set {
				FPrecision = value;
			}
		}
		
		[Browsable(false)]
		public string TimeZone {
			get {
				string Result = GetTimeZone();
				return Result;
			}
		}
		
		[Browsable(false)]
		public string AsString {
			get {
				string Result = GetAsString();
				return Result;
			}
			set {
				SetAsString(value);
			}
		}
		
		[Browsable(false)]
		public TDateTime AsDateTime {
			get {
				TDateTime Result = GetAsDateTime();
				return Result;
			}
			set {
				SetAsDateTime(value);
			}
		}
		
		/// <summary>
		/// Only -1 counts as null; any other indicator value reads as present.
		/// </summary>
		public bool GetIsNull() {
			short Result = Marshal.ReadInt16(FIndicator);
			bool Result2 = Result == -1;
			return Result2;
		}
		
		public void SetIsNull(bool Value) {
			if (Value)
				Marshal.WriteInt16(FIndicator, -1);
			else
				Marshal.WriteInt16(FIndicator, 0);
		}
		
		[Browsable(false)]
		public bool IsNull {
			get {
				bool Result = GetIsNull();
				return Result;
			}
			set {
				SetIsNull(value);
			}
		}

		/// <summary>
		/// Index is zero-based; the string is copied with one character swapped.
		/// </summary>
		private static string ReplaceChar(string S, int Index, char C) {
			char[] Chars = S.ToCharArray();
			Chars[Index] = C;
			return new string(Chars);
		}
		
		/// <summary>
		/// A non-empty format is stored verbatim. An empty one converts SysUtils format tokens into
		/// an OCI format model. For example, "dd/mm/yyyy" with "hh:nn:ss", with ':' and '.' as
		/// separators, gives "DD/MM/YYYY HH24:MI:SS.FF".
		/// </summary>
		internal void SetFormat(string AFormat) {
			if (string.IsNullOrEmpty(AFormat)) {
				FFormat = "";
				int I = 1, L;
				string S = SysUtils.ShortDateFormat;
				L = S == null ? 0 : S.Length;
				if (I <= L)
					do {
						switch (S[I - 1]) {
							// A run of 1 to 4 d's maps to fmDDfm, DD, DY and fmDAYfm; a fifth d
							// starts a new run.
							case 'D':
							case 'd': {
								I++;
								if (I <= L) {
									if (S[I - 1] == 'd' || S[I - 1] == 'D') {
										I++;
										if (I <= L) {
											if (S[I - 1] == 'd' || S[I - 1] == 'D') {
												I++;
												if (I <= L) {
													if (S[I - 1] == 'd' || S[I - 1] == 'D') {
														I++;
														FFormat += "fmDAYfm";
														break;
													}
												}
												FFormat += "DY";
												break;
											}
										}
										FFormat += "DD";
										break;
									}
								}
								FFormat += "fmDDfm";
							}
							break;
							// A run of 1 to 4 m's maps to fmMMfm, MM, MON and MONTH, the same way
							// as the day run.
							case 'M':
							case 'm': {
								I++;
								if (I <= L) {
									if (S[I - 1] == 'm' || S[I - 1] == 'M') {
										I++;
										if (I <= L) {
											if (S[I - 1] == 'm' || S[I - 1] == 'M') {
												I++;
												if (I <= L) {
													if (S[I - 1] == 'm' || S[I - 1] == 'M') {
														I++;
														FFormat += "MONTH";
														break;
													}
												}
												FFormat += "MON";
												break;
											}
										}
										FFormat += "MM";
										break;
									}
								}
								FFormat += "fmMMfm";
							}
							break;
							// Each g adds one E.
							case 'G':
							case 'g':
								I++;
								FFormat += "E";
								break;
							case '\"':
							case '\'': {
								int C = I;
								I++;
								I = S.Substring(I - 1, L - I + 1).IndexOf(S[C - 1]) + 1;
								if (I != 0) {
									I += C + 1;
									S = ReplaceChar(S, C - 1, '\"');
									S = ReplaceChar(S, I - 1 - 1, '\"');
									FFormat += S.Substring(C - 1, I - C);
								}
								else {
									I = L + 1;
									FFormat = FFormat + S.Substring(C - 1, I - C) + "\"";
								}
							}
							break;
							// Unrecognised characters, including y and separators, are copied
							// upper-cased, one at a time.
							default:
								FFormat += SysUtils.UpperCase(S[I - 1].ToString());
								I++;
								break;
						}
					} while (I <= L);
				// A single space separates the date part from the time part.
				FFormat += " ";
				S = SysUtils.LongTimeFormat;
				L = S == null ? 0 : S.Length;
				I = 1;
				if (I <= L)
					do {
						switch (S[I - 1]) {
							case '\"':
							case '\'': {
								int C = I;
								I++;
								I = S.Substring(I - 1, L - I + 1).IndexOf(S[C - 1]) + 1;
								if (I != 0) {
									I += C + 1;
									S = ReplaceChar(S, C - 1, '\"');
									S = ReplaceChar(S, I - 1 - 1, '\"');
									FFormat += S.Substring(C - 1, I - C);
								}
								else {
									I = L + 1;
									FFormat = FFormat + S.Substring(C - 1, I - C) + "\"";
								}
							}
							break;
							// Any run of t's becomes a single AM marker.
							case 'T':
							case 't': {
								I++;
								while (I <= L && (S[I - 1] == 't' || S[I - 1] == 'T'))
									I++;
								FFormat += "AM";
							}
							break;
							// The colon placeholder becomes the current SysUtils.TimeSeparator.
							case ':':
								I++;
								FFormat += SysUtils.TimeSeparator;
								break;
							case 'H':
							case 'h': {
								I++;
								string TempStr;
								// The 12-hour clock is chosen when LongTimeFormat contains "AMPM"
								// or "t"; otherwise it is 24-hour. A single h is wrapped in fm,
								// and hh is not.
								if (SysUtils.AnsiPos("AMPM", SysUtils.LongTimeFormat) == 0 && SysUtils.AnsiPos("t", SysUtils.LongTimeFormat) == 0)
									TempStr = "24";
								else
									TempStr = "12";
								if (I <= L) {
									if (S[I - 1] == 'h' || S[I - 1] == 'H') {
										I++;
										FFormat = FFormat + "HH" + TempStr;
									}
									else
										FFormat = FFormat + "fmHH" + TempStr + "fm";
								}
								else
									FFormat = FFormat + "fmHH" + TempStr + "fm";
							}
							break;
							// In the time part, m and n both mean minutes; a pair of either gives
							// MI and a single one gives fmMIfm.
							case 'M':
							case 'm':
							case 'N':
							case 'n': {
								I++;
								if (I <= L) {
									if (S[I - 1] == 'n' || S[I - 1] == 'N' || S[I - 1] == 'm' || S[I - 1] == 'M') {
										I++;
										FFormat += "MI";
									}
									else
										FFormat += "fmMIfm";
								}
								else
									FFormat += "fmMIfm";
							}
							break;
							case 'S':
							case 's': {
								I++;
								string TempStr;
								// Fractional seconds are appended after the seconds unless the
								// format contains z, in which case the z run below emits FF
								// itself.
								if (SysUtils.AnsiPos("Z", SysUtils.UpperCase(S)) == 0)
									TempStr = SysUtils.DecimalSeparator + "FF";
								else
									TempStr = "";
								if (I <= L) {
									if (S[I - 1] == 's' || S[I - 1] == 'S') {
										I++;
										FFormat = FFormat + "SS" + TempStr;
									}
									else
										FFormat = FFormat + "fmSSfm" + TempStr;
								}
								else
									FFormat = FFormat + "fmSSfm" + TempStr;
							}
							break;
							// A run of z's of any length produces one FF.
							case 'Z':
							case 'z':
								FFormat += "FF";
								I++;
								while (I <= L) {
									if (S[I - 1] == 'z' || S[I - 1] == 'Z')
										I++;
									else
										break;
								}
								break;
							default:
								// AMPM is matched case-insensitively and consumes four characters;
								// anything else is copied upper-cased.
								if (MemUtils.AnsiCompareText("AMPM", S.Substring(I - 1, Math.Min(4, L - I + 1))) == 0) {
									FFormat += "AM";
									I += 4;
								}
								else {
									FFormat += SysUtils.UpperCase(S[I - 1].ToString());
									I++;
								}
								break;
						}
					} while (I <= L);
				// Only the TZ descriptor type gets hour and minute offset fields appended.
				if (FDescriptorType == OCI_DTYPE_TIMESTAMP_TZ)
					FFormat += " TZH:TZM";
			}
			else
				FFormat = AFormat;
		}
	}
}
