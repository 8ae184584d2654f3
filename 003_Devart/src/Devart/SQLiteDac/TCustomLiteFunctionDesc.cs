/*
 * Base for a user-defined SQL function exposed to SQLite through one connection. RegisterFunction
 * pins the object with a GCHandle and passes that handle, with the shared callback pointer from
 * LiteFunctionUni, to sqlite3_create_function under the name, argument count and text encoding
 * fixed at construction; UnregisterFunction sends zero pointers instead. DoFunction, left to
 * subclasses, takes the native context and argument array. GetInParams converts the arguments into
 * variant objects by storage class, and SetResult converts a variant back and reports it through
 * the sqlite3_result calls. The static members taking the factory forward class-level queries to
 * TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.SQLiteDac.Units;
using static Elrevia.Delphi.Units.System;
namespace Devart.SQLiteDac
{
	/* LiteFunctionUni.pas' */
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct CallBackHolder
	{
		/// <summary>
		/// Single delegate field; byte packing keeps it at offset zero when marshalled.
		/// </summary>
		public TCallBackLiteFunction Ptr;
		static CallBackHolder()
		{
			// Touching CallBackHolder first runs LiteFunctionUni's static initialization, which
			// holds CallBackLiteFunctionPtr.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteFunctionUni).TypeHandle);
		}
	}
	[Elrevia.Delphi.TUnitName("Devart.SQLiteDac.LiteFunctionUni")]
	public abstract partial class TCustomLiteFunctionDesc : IDisposable
	{
		internal Devart.Dac.TCRConnection FConnection;
		internal string FName;
		internal int FParamCount;
		/// <summary>
		/// 4 for a UTF-16 database and 1 otherwise. It is fixed once in the constructor and reused
		/// by both RegisterFunction and UnregisterFunction, so both calls address the same engine
		/// entry.
		/// </summary>
		internal int FTextRepresentation;
		protected internal bool Disposed_;
		protected internal abstract void DoFunction(IntPtr Context, int ParamCount, IntPtr pData);
		protected internal void RegisterFunction()
		{
			string AFunctionName;
			IntPtr FuncPtr;
			// The name passes through StringToAnsi and back; UnregisterFunction repeats the same
			// conversion, so both calls send an identical name.
			AFunctionName = AnsiToString(StringToAnsi(this.Name));
			// A Normal handle keeps this object alive while the engine holds the pointer as its
			// user data.
			FuncPtr = GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Normal));
			// Zero step and final pointers register a scalar function rather than an aggregate.
			LiteCallUni.sqlite3_create_function((this.FConnection as TSQLiteConnection).SQLite, AFunctionName, this.ParamCount, this.TextRepresentation, FuncPtr, Devart.SQLiteDac.Units.LiteFunctionUni.CallBackLiteFunctionPtr, IntPtr.Zero, IntPtr.Zero);
		}
		protected internal void UnregisterFunction()
		{
			string AFunctionName;
			// Skipped while disconnected, since the registration belongs to the open database
			// handle.
			if (this.FConnection.GetConnected()) {
				AFunctionName = AnsiToString(StringToAnsi(this.Name));
				// Zero user data and zero callbacks delete the function with this name, argument
				// count and encoding from the engine.
				LiteCallUni.sqlite3_create_function((this.FConnection as TSQLiteConnection).SQLite, AFunctionName, this.ParamCount, this.TextRepresentation, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
			}
		}
		protected internal unsafe object[] GetInParams(IntPtr Context, int ParamCount, IntPtr pData)
		{
			object[] Result;
			byte[] ParamBlob;
			int I;
			int ParamType;
			int ParamLen;
			TSQLiteConnection Connection;
			IntPtr value;
			AnsiString ParamStr = default(AnsiString);
			AnsiString TmpStr = default(AnsiString);
			string UStr;
			// A negative count yields an empty array, and the loop below then does not run.
			Result = new object[ParamCount < 0 ? 0 : ParamCount];
			Connection = (this.FConnection as TSQLiteConnection);
			for (I = 0; I <= ParamCount - 1; I++) {
				value = Marshal.ReadIntPtr(pData, I * sizeof(IntPtr));
				// SQLite values are dynamically typed, so each argument is converted by its own
				// storage class, read per call.
				ParamType = LiteCallUni.sqlite3_value_type(value);
				switch (ParamType)
				{
					case 1:
						Result[I] = VariantHelper.op_Implicit(LiteCallUni.sqlite3_value_int64(value));
						break;
					case 2:
						Result[I] = VariantHelper.op_Implicit(LiteCallUni.sqlite3_value_double(value));
						break;
					case 3:
						// Text is read in the database's own encoding: UTF-16 for a Unicode
						// database, and otherwise single-byte text read with PtrToStringAnsi.
						if (Connection.IsUnicodeDataBase()) {
							ParamLen = LiteCallUni.sqlite3_value_bytes16(value);
							// The byte count is halved to characters: 12 bytes give 6 characters.
							UStr = Marshal.PtrToStringUni(LiteCallUni.sqlite3_value_text16(value), ParamLen >> 1);
							// UseUnicode decides the variant kind: a .NET string, or an AnsiString
							// built from it.
							if (Connection.UseUnicode) {
								Result[I] = VariantHelper.op_Implicit(UStr);
							} else {
								TmpStr.Data = StringToAnsi(UStr);
								Result[I] = VariantHelper.op_Implicit(TmpStr);
							}
						} else {
							ParamLen = LiteCallUni.sqlite3_value_bytes(value);
							// The length bounds the read, so text containing a zero byte is not
							// cut short there.
							ParamStr.Data = StringToAnsi(Marshal.PtrToStringAnsi(LiteCallUni.sqlite3_value_text(value), ParamLen));
							Result[I] = VariantHelper.op_Implicit(ParamStr);
						}
						break;
					case 4:
						// A zero-length blob becomes an empty array without its pointer being
						// read.
						ParamLen = LiteCallUni.sqlite3_value_bytes(value);
						ParamBlob = new byte[ParamLen < 0 ? 0 : ParamLen];
						if (ParamLen > 0) {
							Marshal.Copy(LiteCallUni.sqlite3_value_blob(value), ParamBlob, 0, ParamLen);
						}
						Result[I] = VariantHelper.op_Implicit(ParamBlob);
						break;
					case 5:
						// SQL NULL becomes the variant Null value, not a null reference.
						Result[I] = Variants.Null();
						break;
					default:
						// Any other storage-class code aborts the call with the SUnknownDataType
						// message.
						throw new Exception(LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
				}
			}
			return Result;
		}
		protected internal void SetResult(IntPtr Context, [Variant] object Value)
		{
			bool IsText = false;
			AnsiString AnsiStr;
			IntPtr p;
			int ParamType;
			long TmpInt;
			double TmpDouble;
			IntPtr TmpCharPtr;
			byte[] TmpByteArr;
			IntPtr TmpPtr = IntPtr.Zero;
			TSQLiteConnection Connection = (this.FConnection as TSQLiteConnection);
			// A variant with type code 1 is answered with sqlite3_result_null directly, before any
			// type lookup.
			if (Variants.VarType(Value) == 1) {
				LiteCallUni.sqlite3_result_null(Context);
			} else {
				// Two-step mapping: GetVarType turns the variant type code into an internal data
				// type, and GetSQLiteType turns that into a storage class and sets IsText. Code 20
				// gives dtInt64 and then class 1.
				ParamType = Connection.GetTypes().GetSQLiteType(Connection.GetTypes().GetVarType(Variants.VarType(Value)), ref IsText);
				switch (ParamType)
				{
					case 1:
						TmpInt = Convert.ToInt64(Value);
						LiteCallUni.sqlite3_result_int64(Context, TmpInt);
						break;
					case 2:
						TmpDouble = Convert.ToDouble(Value);
						LiteCallUni.sqlite3_result_double(Context, TmpDouble);
						break;
					case 3:
						// IsText separates strings and dates, which ConvertToText formats, from
						// memo data, which ConvertMemo reads.
						if (IsText) {
							AnsiStr = Connection.GetTypes().ConvertToText(Connection.GetTypes().GetVarType(Variants.VarType(Value)), Value);
						} else {
							AnsiStr = Connection.GetTypes().ConvertMemo(Value);
						}
						// The bytes are turned back into a string and copied into unmanaged ANSI
						// memory. The length sent is the byte array's, or 0 when it is null.
						TmpCharPtr = Marshal.StringToHGlobalAnsi(AnsiToString(AnsiStr.Data));
						try {
							// SQLITE_TRANSIENT makes the engine copy the text before returning,
							// which allows the finally block to free TmpCharPtr.
							LiteCallUni.sqlite3_result_text(Context, TmpCharPtr, ((AnsiStr.Data == null) ? 0 : AnsiStr.Data.Length), LiteCallUni.SQLITE_TRANSIENT);
						}
						finally {
							Devart.Dac.Units.MemUtils.FreeString(TmpCharPtr);
						}
						break;
					case 4:
						TmpByteArr = Connection.GetTypes().ConvertBlob(Value, ref TmpPtr);
						// The unmanaged copy lives only for the sqlite3_result_blob call and is
						// freed in finally right after it.
						p = Marshal.AllocHGlobal(((TmpByteArr == null) ? 0 : TmpByteArr.Length));
						Marshal.Copy(TmpByteArr, 0, p, ((TmpByteArr == null) ? 0 : TmpByteArr.Length));
						try {
							LiteCallUni.sqlite3_result_blob(Context, p, ((TmpByteArr == null) ? 0 : TmpByteArr.Length), TmpPtr);
						}
						finally {
							Marshal.FreeHGlobal(p);
						}
						break;
					case 5:
						LiteCallUni.sqlite3_result_null(Context);
						break;
					default:
						throw new Exception(LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
				}
			}
		}
		public TCustomLiteFunctionDesc(Devart.Dac.TCRConnection Connection, string Name, int ParamCount)
		{
			this.FConnection = Connection;
			this.FName = Name;
			this.FParamCount = ParamCount;
			if ((FConnection as TSQLiteConnection).IsUnicodeDataBase()) {
				FTextRepresentation = 4;
			} else {
				FTextRepresentation = 1;
			}
		}
		public virtual void Dispose()
		{
			// Only sets the flag; removing the engine registration is a separate call to
			// UnregisterFunction.
			if (!Disposed_) {
				Disposed_ = true;
			}
		}
		[BrowsableAttribute(false)]
		public string Name
		{
			get
			{
				string Result = default;
				Result = FName;
				return Result;
			}
		}
		[BrowsableAttribute(false)]
		public int ParamCount
		{
			get
			{
				int Result = default;
				Result = FParamCount;
				return Result;
			}
		}
		[BrowsableAttribute(false)]
		public int TextRepresentation
		{
			get
			{
				int Result = default;
				Result = FTextRepresentation;
				return Result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// These static members take the factory as Self and forward class-level queries, such as
		/// name, parent and inheritance tests, to TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string ClassName(CustomLiteFunctionDescFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[Elrevia.Delphi.TMethod(4u)]
		public static bool ClassNameIs(CustomLiteFunctionDescFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[Elrevia.Delphi.TMethod(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(CustomLiteFunctionDescFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[Elrevia.Delphi.TMethod(4u)]
		public static Type ClassInfo(CustomLiteFunctionDescFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[Elrevia.Delphi.TMethod(4u)]
		public static bool InheritsFrom(CustomLiteFunctionDescFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(CustomLiteFunctionDescFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[Elrevia.Delphi.TMethod(4u)]
		public static string MethodName(CustomLiteFunctionDescFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TCustomLiteFunctionDesc()
		{
			// Runs LiteFunctionUni's static initialization before any descriptor is used, since
			// RegisterFunction reads CallBackLiteFunctionPtr from it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteFunctionUni).TypeHandle);
		}
	}
}
