/*
 * OraParam stores one Oracle command parameter, or an array of FLength items, in unmanaged memory.
 * FValue holds the items at a stride of FValueSize bytes, and FIndicator points to a parallel
 * array of 2-byte indicators in which a negative value means null. Integer, float, boolean, date
 * and string items are read and written in place at offset (Index-1)*FValueSize. Currency,
 * large-int, BCD and timestamp values go through shared objects held in FData, which is a single
 * object or a variant array of them. A change of data type, of item count, or of size for the
 * string and byte types calls FreeBuffer, and the item setters call AllocBuffer before they
 * compute an item's address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac{
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClasses")]
	public partial class OraParam : Devart.Dac.TParamDesc {
		/// <summary>
		/// Data type codes compared with FDataType; the First/Last pairs bound inclusive ranges
		/// tested with &gt;= and &lt;=, e.g. 109..111 for timestamps and 112..113 for intervals.
		/// </summary>
		private const ushort dtString = 1;
		private const ushort dtInteger = 4;
		private const ushort dtFloat = 5;
		private const ushort dtDateTime = 8;
		private const ushort dtBoolean = 10;
		private const ushort dtLargeInt = 11;
		private const ushort dtBlob = 13;
		private const ushort dtMemo = 14;
		private const ushort dtBytes = 21;
		private const ushort dtVarBytes = 22;
		private const ushort dtWideString = 25;
		private const ushort dtCurrency = 27;
		private const ushort dtBcd = 28;
		private const ushort dtWideMemo = 30;
		private const ushort dtSQLTimeStamp = 31;
		private const ushort dtCursor = 32;
		private const ushort dtOraBlob = 102;
		private const ushort dtOraClob = 103;
		private const ushort dtFixedChar = 107;
		private const ushort dtTimeStampFirst = 109;
		private const ushort dtTimeStampLast = 111;
		private const ushort dtIntervalFirst = 112;
		private const ushort dtIntervalLast = 113;
		private const ushort dtNumber = 115;
		private const ushort dtFixedWideChar = 117;
		private const ushort dtNClobFirst = 122;
		private const ushort dtNClobLast = 123;
		
		/// <summary>
		/// varVariant is the element type of the array that GetValue builds; varByteArray is the
		/// variant type that SetValue takes as one byte value instead of an array of items.
		/// </summary>
		private const int varVariant = 12;
		private const int varByteArray = 0x2011;
		
		private const string SourceFile = "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas";
		
		internal IntPtr FValue; //pointer on buffer for value 
		/// <summary>
		/// Stride in bytes between items in FValue; FreeBuffer releases FValue only while this is
		/// positive.
		/// </summary>
		internal int FValueSize;
		internal bool FNeedTruncateString; //if true, don't reallocate buffer when size set
		internal IntPtr FActualLengthPtr; //pointer to allocated buffer for actual length
		internal IntPtr FDefIndicator;  //pointer to default indicator
		internal IntPtr FIndicator;  //pointer to indicator
		/// <summary>
		/// Only stored and returned here, through SetTable and GetTable.
		/// </summary>
		internal bool FTable;
		/// <summary>
		/// Item count; the constructor sets it to 1, and valid indexes run from 1 to FLength (see
		/// CheckRange).
		/// </summary>
		internal int FLength;
		
		/// <summary>
		/// FHandle and FBindBufferSize are zeroed by ClearBindData each time the buffer is freed.
		/// </summary>
		internal IntPtr FHandle;
		internal int FBindBufferSize;
		internal int FBlobPiece;
		internal int FLen;  //length of longest string
		/// <summary>
		/// True when FIndicator points at its own allocation, which FreeBuffer then releases before
		/// pointing back to FDefIndicator.
		/// </summary>
		internal bool FTableIndicator;
		internal bool FHasDefault;  // Param has default value
		internal bool FBufferAllocated;  // Is the buffer allocated
		internal bool FIsResult;   // param is a result of function
		/// <summary>
		/// SetDataType reads the connection's FUnicodeEnv through this owner.
		/// </summary>
		internal OraCommand FOwner;
		
		/// <summary>
		/// Reads the 4-byte value allocated in the constructor, so the pointer stays valid until
		/// Dispose.
		/// </summary>
		internal int GetActualLength(){
			int Result=default(int);
			{Result = Marshal.ReadInt32(FActualLengthPtr);}
			return Result;
		}
		
		internal void SetActualLength(int Value){
			Marshal.WriteInt32(FActualLengthPtr,Value);
		}
		
		internal int ActualLength{
			get{
				int Result=default(int);
				Result=GetActualLength();
				return Result;
			}
			set{SetActualLength(value);}
		}
		
		/// <summary>
		/// Callers pass a fixed number that identifies the failed check, and it appears in the
		/// exception message.
		/// </summary>
		private static void AssertionFailed(int Line){
			throw new EAssertionFailed(string.Format("{0} ({1}, line {2})","Assertion failure",SourceFile,Line));
		}
		
		/// <summary>
		/// Null and "" both give null, so an AnsiString built from either has null Data; encoding
		/// uses the system default code page.
		/// </summary>
		private static byte[] ToAnsiBytes(string Value){
			if(string.IsNullOrEmpty(Value)){return null;}
			return Encoding.Default.GetBytes(Value);
		}
		
		/// <summary>
		/// Reverses ToAnsiBytes, mapping null Data back to "".
		/// </summary>
		private static string FromAnsiBytes(byte[] Value){
			if(Value == null){return "";}
			return Encoding.Default.GetString(Value);
		}
		
		/// <summary>
		/// Returns the parameter to its unallocated state. Object items in FData are freed before
		/// the raw FValue buffer, and FIndicator is restored before the single object is freed,
		/// because SetObject may have pointed it into that object's memory.
		/// </summary>
		protected internal void FreeBuffer(){
			if(DataType == dtLargeInt || DataType == dtCurrency || DataType == dtBcd || DataType == dtSQLTimeStamp){
				if(FLength > 1){FreeItems(this);}
			}
			if(FValueSize > 0 && FValue != IntPtr.Zero){
				Marshal.FreeHGlobal(FValue);
				// Zeroing the pointer stops a second FreeBuffer call (SetDataType followed by
				// Dispose, say) from freeing the same block again.
				FValue=IntPtr.Zero;
			}
			if(FLength > 1){
				ushort Type=FDataType;
				if(Type == dtBlob || Type == dtOraBlob || Type == dtOraClob || Type >= dtTimeStampFirst && Type <= dtIntervalLast || Type == dtNumber || Type >= dtNClobFirst && Type <= dtNClobLast){
					FreeItems(this);
				}
			}
			if(FTableIndicator){
				Marshal.FreeHGlobal(FIndicator);
				FTableIndicator=false;
			}
			// Must come before freeing the object below, or FIndicator would keep pointing into
			// the freed object's indicator.
			FIndicator=FDefIndicator;
			if(GetObject() != null){
				GetObject().Free();
				FData=Elrevia.Vcl.Units.Variants.Unassigned();
			}
			ClearBindData();
			// Cleared so the next setter's AllocBuffer call sees that no buffer is in place.
			FBufferAllocated=false;
		}
		/// <summary>
		/// Indexes are 1-based: with FLength 3, indexes 1 to 3 pass, while 0 or 4 raise
		/// ERangeError.
		/// </summary>
		protected internal void CheckRange(int Index){
			if(1 > Index || Index > FLength){throw new ERangeError(Devart.Odac.Units.OraConsts.SInvalidIndex);}
		}
		/// <summary>
		/// With an OCIVersion up to 8170, a wide value in item 1 is rewritten as ANSI. Because
		/// SetItemAsAnsiString keeps only dtFixedChar, both dtWideString and dtFixedWideChar end up
		/// as dtString. A null item reads back as "", becomes null Data and stays null.
		/// </summary>
		protected internal void ValidateParamValue(){
			if(Devart.Odac.Units.OraCall.OCIVersion <= 8170){
				switch(FDataType){
					case dtWideString:
					case dtFixedWideChar:
						AnsiString Str=default(AnsiString);
						Str.Data=ToAnsiBytes(GetItemAsWideString(1));
						SetItemAsAnsiString(1,Str); break;
					default:
						break;
					
				}
			}
		}
		
		/// <summary>
		/// These properties just forward to the base members under protected internal access.
		/// </summary>
		protected internal string Name {
			get {
				string Result=default(string);
				Result=base.Name;
				return Result;
			}
			set {
				base.Name = value;
			}
		}
		
		protected internal ushort DataType {
			get {
				ushort Result=default(ushort);
				Result=base.DataType;
				return Result;
			}
			set {
				base.DataType = value;
			}
		}
		
		protected internal ushort SubDataType {
			get {
				ushort Result=default(ushort);
				Result=base.SubDataType;
				return Result;
			}
			set {
				base.SubDataType = value;
			}
		}
		
		protected internal TParamDirection ParamType {
			get {
				TParamDirection Result=default(TParamDirection);
				Result=base.ParamType;
				return Result;
			}
			set {
				base.ParamType = value;
			}
		}
		
		protected internal int Size {
			get {
				int Result=default(int);
				Result=base.Size;
				return Result;
			}
			set {
				base.Size = value;
			}
		}
		
		protected internal void ClearBindData(){
			FHandle=IntPtr.Zero;
			FBindBufferSize=0;
		}
		
		/// <summary>
		/// The 2-byte default indicator starts at -1, so a new parameter reads as null; the actual
		/// length starts at 0 and FIndicator begins on the default indicator.
		/// </summary>
		public OraParam():base(){
			FActualLengthPtr=Marshal.AllocHGlobal(4);
			Marshal.WriteInt32(FActualLengthPtr,0);
			FDefIndicator=Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(FDefIndicator,-1);
			FIndicator=FDefIndicator;
			FLength=1;
		}
		
		/// <summary>
		/// FreeBuffer runs before FDefIndicator is freed because it resets FIndicator to that
		/// pointer; the Disposed_ flag turns repeated calls into no-ops.
		/// </summary>
		public override void Dispose(){if(!Disposed_){FreeBuffer();Marshal.FreeHGlobal(FDefIndicator);Marshal.FreeHGlobal(FActualLengthPtr);base.Dispose();Disposed_=true;}}
		/// <summary>
		/// Any real change frees the buffer first. In a Unicode environment the narrow string types
		/// are stored as their wide forms: dtString 1 becomes 25, dtMemo 14 becomes 30 and
		/// dtFixedChar 107 becomes 117.
		/// </summary>
		public override void SetDataType(ushort Value){
			if(Value != FDataType){
				FreeBuffer();
				switch(Value){
					case dtString:
					case dtFixedChar:
					case dtMemo:
						// Without an owner or a connection, the type is stored exactly as given.
						if(FOwner != null && FOwner.FConnection != null && FOwner.FConnection.FUnicodeEnv){
							switch(Value){
								case dtString:
									FDataType=dtWideString; break;
								case dtMemo:
									FDataType=dtWideMemo; break;
								case dtFixedChar:
									FDataType=dtFixedWideChar; break;
								default:
									break;
							}
						}else{
							FDataType=Value;
						}
						break;
						default:
							FDataType=Value; break;
				}
			}
		}
		
		/// <summary>
		/// Only the string and byte types free the buffer here, since their item stride follows
		/// FSize; other types just record the new size.
		/// </summary>
		public override void SetSize(int Value){
			if(Value != FSize){
				switch(FDataType){
					case dtString:
					case dtBytes:
					case dtVarBytes:
					case dtWideString:
					case dtFixedChar:
					case dtFixedWideChar:
						FreeBuffer();
						break;
						default:
							break;
				}
				FSize=Value;
			}
		}
		
		public void SetNeedTruncateString(bool Value) {FNeedTruncateString=Value;}
		public void SetTable(bool Value){FTable=Value;}
		/// <summary>
		/// A new item count changes the buffer layout, so the old buffer is freed first.
		/// </summary>
		public void SetLength(int Value) {
			if(Value != FLength){
				FreeBuffer();
				FLength=Value;
			}
		}
		public void SetHasDefault(bool Value){FHasDefault=Value;}
		public void SetIsResult(bool Value){FIsResult=Value;}
		public bool GetTable(){bool Tbl=FTable; return Tbl;}
		public int GetLength(){int Tbl=FLength; return Tbl;}
		public bool GetHasDefault(){bool Tbl=FHasDefault; return Tbl;}
		public bool GetIsResult(){bool Tbl=FIsResult; return Tbl;}
		
		/// <summary>
		/// A cursor always reports 0 (not null) and skips the range check. Other types read the
		/// short at (Index-1)*2, so index 3 reads bytes 4 and 5.
		/// </summary>
		public short GetIndicator(int Index){
			short Result=default(short);
			if(FDataType == dtCursor){
				Result=0;
			}else{
				CheckRange(Index);
				Result=Marshal.ReadInt16(FIndicator,(Index - 1) * 2);
			}
			return Result;
		}
		
		/// <summary>
		/// Writes through FIndicator, which may point into a shared object's own indicator after
		/// SetObject.
		/// </summary>
		public void SetIndicator(int Index, short Value){
			CheckRange(Index);
			Marshal.WriteInt16(FIndicator,(Index - 1) * 2,Value);
		}
		
		/// <summary>
		/// These raw pointers stay valid only until the next FreeBuffer.
		/// </summary>
		public IntPtr ValuePtr() {
			IntPtr Result=default(IntPtr);
			Result=FValue;
			return Result;
		}
		
		public int GetValueSize() {
			int Result=default(int);
			Result=FValueSize;
			return Result;
		}
		
		public IntPtr IndicatorPtr() {
			IntPtr Result=default(IntPtr);
			Result=FIndicator;
			return Result;
		}
		
		/// <summary>
		/// Returns 0 when the item is null or the type is not dtDateTime; there is no conversion
		/// from other types.
		/// </summary>
		public TDateTime GetItemAsDateTime(int Index){
			TDateTime Result=default(TDateTime);
			if(!GetItemNull(Index) && FDataType == dtDateTime){
				IntPtr Ptr=IntPtr.Zero;
				Ptr=Devart.Dac.Units.MemUtils.PtrOffset(FValue,(Index - 1) * FValueSize);
				Result=Devart.Odac.Units.OraClasses.OraDateToDateTime(Ptr);
			}else{
				Result=(TDateTime)0;
			}
			return Result;
		}
		
		/// <summary>
		/// The typed setters share one pattern: check the range, set FDataType directly (bypassing
		/// SetDataType, so nothing is freed), call AllocBuffer, write at (Index-1)*FValueSize and
		/// clear the null flag. For example, with FValueSize 8, index 2 is written at byte 8.
		/// </summary>
		public void SetItemAsDateTime(int Index, TDateTime Value){
			CheckRange(Index);
			FDataType=dtDateTime;
			AllocBuffer();
			IntPtr Ptr=IntPtr.Zero;
			Ptr=Devart.Dac.Units.MemUtils.PtrOffset(FValue,(Index - 1) * FValueSize);
			Devart.Odac.Units.OraClasses.DateTimeToOraDate(Value,Ptr);
			SetItemNull(Index,false);
		}
		
		/// <summary>
		/// The 8 bytes are reinterpreted as the bits of an IEEE double.
		/// </summary>
		public double GetItemAsFloat(int Index){
			double Result=default(double);
			if(!GetItemNull(Index) && FDataType == dtFloat){
				Result=BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FValue,(Index - 1) * FValueSize));
			}else{
				Result=0;
			}
			return Result;
		}
		
		public void SetItemAsFloat(int Index, double Value){
			CheckRange(Index);
			FDataType=dtFloat;
			AllocBuffer();
			Marshal.WriteInt64(FValue,(Index - 1) * FValueSize,BitConverter.DoubleToInt64Bits(Value));
			SetItemNull(Index,false);
		}
		
		/// <summary>
		/// Gives 0 for a null item or for any type other than dtInteger.
		/// </summary>
		public int GetItemAsInteger(int Index){
			int Result=default(int);
			if(!GetItemNull(Index) && FDataType == dtInteger){
				Result=Marshal.ReadInt32(FValue,(Index - 1) * FValueSize);
			}else{
				Result=0;
			}
			return Result;
		}
		
		public void SetItemAsInteger(int Index, int Value){
			CheckRange(Index);
			FDataType=dtInteger;
			AllocBuffer();
			Marshal.WriteInt32(FValue,(Index - 1) * FValueSize,Value);
			SetItemNull(Index,false);
		}
		
		/// <summary>
		/// The value is written into an OraDataObject, taken from the FData array when FLength &gt;
		/// 1 and otherwise from FData itself; the value passes as text from CurrToStr. SetItemNull
		/// is not called here.
		/// </summary>
		public void SetItemAsCurrency(int Index, Currency Value){
			OraDataObject Num=default(OraDataObject);
			CheckRange(Index);
			FDataType=dtCurrency;
			AllocBuffer();
			if(GetLength() > 1){Num=GetItemAsObject(Index) as OraDataObject;}else{Num=GetAsNumber();}{if(Num == null){AssertionFailed(5093);}}
			Num.AsString=Elrevia.Vcl.Units.SysUtils.CurrToStr(Value);
		}
		
		/// <summary>
		/// Follows SetItemAsCurrency but assigns AsLargeInt.
		/// </summary>
		public void SetItemAsLargeInt(int Index, long Value){
			OraDataObject Num=default(OraDataObject);
			CheckRange(Index);
			FDataType=dtLargeInt;
			AllocBuffer();
			if(GetLength() > 1){Num=GetItemAsObject(Index) as OraDataObject;}else{Num=GetAsNumber();}{if(Num == null){AssertionFailed(5123);}}
			Num.AsLargeInt=Value;
		}
		
		/// <summary>
		/// Follows SetItemAsCurrency but assigns AsBCD.
		/// </summary>
		public void SetItemAsBcd(int Index, [In] TBcd Value){
			OraDataObject Num=default(OraDataObject);
			CheckRange(Index);
			FDataType=dtBcd;
			AllocBuffer();
			if(GetLength() > 1){Num=GetItemAsObject(Index) as OraDataObject;}else{Num=GetAsNumber();}{if(Num == null){AssertionFailed(5153);}}
			Num.AsBCD=Value;
		}
		
		/// <summary>
		/// A null item, or a type other than dtSQLTimeStamp, yields NullSQLTimeStamp.
		/// </summary>
		public void GetItemAsSQLTimeStamp(int Index, ref TSQLTimeStamp Value){
			OciDateTime Ts=default(OciDateTime);
			if(!GetItemNull(Index) && FDataType == dtSQLTimeStamp){
				if(GetLength() > 1){Ts=GetItemAsObject(Index) as OciDateTime;}else{Ts=GetAsTimeStamp();}
				Devart.Odac.Units.OraClasses.OraTimeStampToSQLTimeStamp(Ts,ref Value);
			}else{
				Value=Elrevia.Vcl.Units.SqlTimSt.NullSQLTimeStamp();
			}
		}
		
		/// <summary>
		/// Finds the OciDateTime the same way the number setters find their object, and asserts
		/// that it exists.
		/// </summary>
		public void SetItemAsSQLTimeStamp(int Index, [In] TSQLTimeStamp Value){
			OciDateTime Ts=default(OciDateTime);
			CheckRange(Index);
			FDataType=dtSQLTimeStamp;
			AllocBuffer();
			if(GetLength() > 1){Ts=GetItemAsObject(Index) as OciDateTime;}else{Ts=GetAsTimeStamp();}{if(Ts == null){AssertionFailed(5185);}}
			Devart.Odac.Units.OraClasses.SQLTimeStampToOraTimeStamp(Ts,Value);
		}
		
		/// <summary>
		/// Wide types are converted through the default code page, and narrow types are read as
		/// zero-terminated text from the item's slot. With FConvertEOL, a temporary buffer of twice
		/// the text length holds the converted text, and the length the converter returns is used.
		/// </summary>
		public AnsiString GetItemAsAnsiString(int Index){
			AnsiString Result=default(AnsiString);
			if(GetItemNull(Index)){Result.Data=null;}else{
				IntPtr Ptr=IntPtr.Zero;
				switch(FDataType){
					case dtWideString:
					case dtFixedWideChar:
						Result.Data=ToAnsiBytes(GetItemAsWideString(Index)); break;
					case dtString:
					case dtFixedChar:
						Ptr=Devart.Dac.Units.MemUtils.PtrOffset(FValue,(Index - 1) * FValueSize);
						if(FConvertEOL){
							int Dest=Devart.Dac.Units.MemUtils.StrLen(Ptr);
							IntPtr PStr=Marshal.AllocHGlobal(Dest*2);
							try{
								Dest=Devart.Dac.Units.MemData.AddCRString(Ptr,PStr,Dest);
								Result.Data=ToAnsiBytes(Marshal.PtrToStringAnsi(PStr,Dest));
							}finally{Marshal.FreeHGlobal(PStr);}
						}
						else{Result.Data=ToAnsiBytes(Marshal.PtrToStringAnsi(Ptr));}
						break;
					default:
						Result.Data=null; break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Unless truncation is on, a longer value raises FSize through SetSize, which frees the
		/// string buffer so that AllocBuffer sizes it again. An empty or null value marks the item
		/// null instead of storing anything.
		/// </summary>
		public void SetItemAsAnsiString(int Index, [In] AnsiString Value){
			int Size=default(int);
			IntPtr Str=IntPtr.Zero;IntPtr Dest=IntPtr.Zero;
			CheckRange(Index);
			if(FDataType != dtFixedChar){FDataType=dtString;}
			Size=(Value.Data == null ? 0 : Value.Data.Length);
			if(!FNeedTruncateString && Size > FSize){SetSize(Size);}
			AllocBuffer();
			Dest=Devart.Dac.Units.MemUtils.PtrOffset(FValue,(Index - 1) * FValueSize);
			if(FromAnsiBytes(Value.Data) != ""){
				// Keeps one byte for the terminating zero: with FValueSize 11, a 20-byte value is
				// cut to 10 bytes and the zero goes at byte 10.
				if(FNeedTruncateString && Size > FValueSize - 1){Size=FValueSize - 1;}
				Str=Marshal.StringToHGlobalAnsi(FromAnsiBytes(Value.Data));
				try{
					// The converter may change the length, so its returned count replaces Size
					// before the terminator is written.
					if(FConvertEOL){Size=Devart.Dac.Units.MemData.RemoveCRString(Str,Dest,Size,(Value.Data == null ? 0 : Value.Data.Length));}
					else{Devart.Dac.Units.MemUtils.CopyBuffer(Str,Dest,Size);}
				}finally{Devart.Dac.Units.MemUtils.FreeString(Str);}
				// FLen holds the longest item in an array; for a single value it is simply the
				// last length.
				if(FLength == 1 || Size > FLen){FLen=Size;}
				Marshal.WriteByte(Dest,Size,(byte)0);
				SetItemNull(Index,false);
			}else{SetItemNull(Index,true);}
		}
		
		/// <summary>
		/// Narrow types go through the ANSI getter, and null wide items give "". Wide text is read
		/// as zero-terminated UTF-16, and the EOL buffer of Dest*4 bytes holds twice the character
		/// count.
		/// </summary>
		public string GetItemAsWideString(int Index){
			string Result=default(string);
			switch(FDataType){
				case dtString:
				case dtFixedChar:
					Result=FromAnsiBytes(GetItemAsAnsiString(Index).Data); break;
				case dtWideString:
				case dtFixedWideChar:
					if(GetItemNull(Index)){Result=""; break;}
					IntPtr Ptr=IntPtr.Zero;
					Ptr=Devart.Dac.Units.MemUtils.PtrOffset(FValue,(Index - 1) * FValueSize);
					if(FConvertEOL){
						int Dest=Devart.Dac.Units.MemUtils.StrLenW(Ptr);
						IntPtr PWStr=Marshal.AllocHGlobal(Dest*4);
						try{
							Dest=Devart.Dac.Units.MemData.AddCRUnicode(Ptr,PWStr,Dest);
							Result=Marshal.PtrToStringUni(PWStr,Dest);
						}finally{Marshal.FreeHGlobal(PWStr);}
					}
					else{Result=Marshal.PtrToStringUni(Ptr);}
					break;
				default:
					Result=""; break;
			}
			return Result;
		}
		
		/// <summary>
		/// Works like the ANSI setter, but Size counts 2-byte characters.
		/// </summary>
		public void SetItemAsWideString(int Index, [In] string Value){
			int Size=default(int);
			IntPtr Str=IntPtr.Zero;IntPtr Dest=IntPtr.Zero;
			CheckRange(Index);
			if(FDataType != dtFixedWideChar){FDataType=dtWideString;}
			Size=(Value == null ? 0 : Value.Length);
			if(!FNeedTruncateString && Size > FSize){SetSize(Size);}
			AllocBuffer();
			Dest=Devart.Dac.Units.MemUtils.PtrOffset(FValue,(Index - 1) * FValueSize);
			if(!string.IsNullOrEmpty(Value)){
				// Keeps 2 bytes for the terminator: with FValueSize 22, at most 10 characters are
				// kept and the terminator goes at byte 20.
				if(FNeedTruncateString && Size * 2 > FValueSize - 2){Size=(FValueSize - 2)/2;}
				Str=Marshal.StringToHGlobalUni(Value);
				try{
					if(FConvertEOL){Size=Devart.Dac.Units.MemData.RemoveCRUnicode(Str,Dest,Size,(Value == null ? 0 : Value.Length));}
					else{Devart.Dac.Units.MemUtils.CopyBuffer(Str,Dest,Size * 2);}
				}finally{Devart.Dac.Units.MemUtils.FreeString(Str);}
				if(FLength == 1 || Size > FLen){FLen=Size;}
				Marshal.WriteInt16(Dest,Size * 2,(short)0);
				SetItemNull(Index,false);
			}else{SetItemNull(Index,true);}
		}
		
		/// <summary>
		/// Stored as a 4-byte integer, and any nonzero value reads as true.
		/// </summary>
		public bool GetItemAsBoolean(int Index){
			bool Result=default(bool);
			if(!GetItemNull(Index) && FDataType == dtBoolean){
				Result = Marshal.ReadInt32(FValue,(Index - 1) * FValueSize) != 0;
			}else{
				Result=false;
			}
			return Result;
		}
		
		public void SetItemAsBoolean(int Index, bool Value){
			CheckRange(Index);
			FDataType=dtBoolean;
			AllocBuffer();
			Marshal.WriteInt32(FValue,(Index - 1) * FValueSize, Value? 1 : 0);
			SetItemNull(Index,false);
		}
		
		/// <summary>
		/// Puts the object into the FData variant array at Index, with no range check and no AddRef
		/// call here.
		/// </summary>
		public void SetItemAsObject(int Index, TSharedObject Value){
			AllocBuffer();
			Elrevia.Vcl.VariantHelper.set_Items(FData,new int[]{Index},Value);
		}
		
		/// <summary>
		/// Asserts that FData is an array and that the element is either null or a TSharedObject.
		/// </summary>
		public TSharedObject GetItemAsObject(int Index){
			TSharedObject Result=default(TSharedObject);
			if(!Elrevia.Vcl.Units.Variants.VarIsArray(FData)){AssertionFailed(5384);}
			object V=Elrevia.Vcl.VariantHelper.get_Items(FData,new int[]{Index});
			if(V != null && !(V is TSharedObject)){AssertionFailed(5387);}
			Result= V as TSharedObject;
			return Result;
		}
		
		/// <summary>
		/// When FLength &gt; 1, builds a variant array with bounds 1..FLength from each item;
		/// otherwise returns item 1 as a scalar.
		/// </summary>
		[return: Variant]
		public override object GetValue(){
			object Result=default(object);
			int I=default(int);int IterEnd__=0;
			if(FLength > 1){
				Result=Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[]{1,FLength},varVariant);
				IterEnd__=FLength;for(I=1;I <= IterEnd__;I++){Elrevia.Vcl.VariantHelper.set_Items(Result,new int[]{I},GetItemAsVariant(I));}
			}else{
				Result=GetItemAsVariant(1);
			}
			return Result;
		}
		/// <summary>
		/// For byte types, a byte array or a string is one value, not a list of items. For an
		/// array, FLen is reset so the longest length is measured again, and the length is set from
		/// the high bound: bounds 1..3 give FLength 3 and items 1 to 3.
		/// </summary>
		public override void SetValue([In][Variant] object Value){
			int I=default(int);int IterEnd__=0;
			if(FDataType == dtBytes || FDataType == dtVarBytes){
				if(Elrevia.Vcl.Units.Variants.VarType(Value) == varByteArray || Elrevia.Vcl.Units.Variants.VarIsStr(Value)){
					SetItemAsVariant(1,Value);
					return;
				}
			}
			if(Elrevia.Vcl.Units.Variants.VarIsArray(Value)){
				FLen=0;
				SetLength(Elrevia.Vcl.Units.Variants.VarArrayHighBound(Value,1));
				IterEnd__=Elrevia.Vcl.Units.Variants.VarArrayHighBound(Value,1);for(I=Elrevia.Vcl.Units.Variants.VarArrayLowBound(Value,1);I <= IterEnd__;I++){SetItemAsVariant(I,Elrevia.Vcl.VariantHelper.get_Items(Value,new int[]{I}));}
			}else{
				SetItemAsVariant(1,Value);
			}
		}
		
		/// <summary>
		/// These casts return null when FData holds another type or an array.
		/// </summary>
		public TBlob GetAsBlobRef() {
			var Result =FData as TBlob;
			return Result;
		}
		public OracleCursor GetAsCursor() {
			var Result =FData as OracleCursor;
			return Result;
		}
		public OraCompressedBlob GetAsOraBlob() {
			var Result =FData as OraCompressedBlob;
			return Result;
		}
		public LobFile GetAsBFile() {
			var Result =FData as LobFile;
			return Result;
		}
		public OciDateTime GetAsTimeStamp() {
			var Result =FData as OciDateTime;
			return Result;
		}
		public Interval2 GetAsInterval() {
			var Result =FData as Interval2;
			return Result;
		}
		public OraDataObject GetAsNumber() {
			var Result =FData as OraDataObject;
			return Result;
		}
		
		public override TSharedObject GetObject(){
			TSharedObject Result=default(TSharedObject);
			if(FData is TSharedObject){Result= FData as TSharedObject;} else{Result=null;}
			return Result;
		}
		
		/// <summary>
		/// Does nothing for the object already held. Otherwise the old buffer and object are freed,
		/// and the new object is stored and given an AddRef. For number, timestamp and interval
		/// types, FIndicator is redirected to the object's own indicator, so GetItemNull reads the
		/// object's null state.
		/// </summary>
		public override void SetObject(TSharedObject Value){
			if(!object.Equals(Value, GetObject())){
				FreeBuffer();
				FData=Value;
				if(Value != null){
					Value.AddRef();
					ushort Type=FDataType;
					if(Type == dtLargeInt || Type == dtCurrency || Type == dtBcd || Type == dtNumber){
						FIndicator=(Value as OraDataObject).FIndicator;
					}else if(Type == dtSQLTimeStamp || Type >= dtTimeStampFirst && Type <= dtTimeStampLast){
						FIndicator=(Value as OciDateTime).FIndicator;
					}else if(Type >= dtIntervalFirst && Type <= dtIntervalLast){
						FIndicator=(Value as Interval2).FIndicator;
					}
				}
				// Set even when Value is null.
				FBufferAllocated=true;
			}
		}
		
		/// <summary>
		/// GetNull and SetNull act on item 1 only.
		/// </summary>
		public override bool GetNull(){
			bool Result=default(bool);
			Result=GetItemNull(1);
			return Result;
		}
		
		public override void SetNull([In] bool Value) {SetItemNull(1,Value);}
		/// <summary>
		/// Null means a negative indicator, such as the -1 written by the constructor.
		/// </summary>
		public bool GetItemNull(int Index){
			bool Result=default(bool);
			Result = GetIndicator(Index) < 0;
			return Result;
		}
		
		/// <summary>
		/// Makes sure the OraClasses static constructor has run before OraParam is first used.
		/// </summary>
		static OraParam(){
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
		}
		
		/// <summary>
		/// Creates a blob with a zero handle. dtBlob or dtOraBlob gives ltBlob, dtOraClob gives
		/// ltClob and 122..123 give ltNClob; any other code leaves LobType at its default.
		/// </summary>
		private static OraCompressedBlob CreateLob(int LobDataType){
			OraCompressedBlob Result=default(OraCompressedBlob);
			Result=new OraCompressedBlob(IntPtr.Zero);
			if(LobDataType == dtBlob || LobDataType == dtOraBlob){Result.LobType=LobKind.ltBlob;}
			else {if(LobDataType == dtOraClob){Result.LobType=LobKind.ltClob;}
			else {if(LobDataType >= dtNClobFirst && LobDataType <= dtNClobLast){Result.LobType=LobKind.ltNClob;}}}
			return Result;
		}
		
		/// <summary>
		/// Frees each non-null shared object from index 1 up to the array's high bound, then leaves
		/// FData Unassigned.
		/// </summary>
		private static void FreeItems([In] OraParam Self){
			int I=default(int);
			TSharedObject SO=default(TSharedObject);int IterEnd__=0;
			IterEnd__=Elrevia.Vcl.Units.Variants.VarArrayHighBound(Self.FData,1);for(I=1;I <= IterEnd__;I++){
				SO=Elrevia.Vcl.VariantHelper.get_Items(Self.FData,new int[]{I}) as TSharedObject;
				if(SO != null){
					SO.Free();
				}
			}
			Self.FData=Elrevia.Vcl.Units.Variants.Unassigned();
		}
	}
}
