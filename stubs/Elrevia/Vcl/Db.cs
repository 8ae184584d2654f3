// Stand-in for the runtime library's Db unit (unit routines, DBConsts keys, event types), which can't be had; written from its callers.
namespace Elrevia.Vcl.Units
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	/// <summary>
	/// Routines and tables of the Db unit. Errors are raised as EDatabaseError; when a component is
	/// given and has a name, the message is prefixed with "Name: ".
	/// </summary>
	public sealed class Db
	{
		/// <summary>
		/// Variant type codes for each TFieldType ordinal (10 = no variant form, 8 = string,
		/// 2 = smallint, 3 = integer, 18 = word, 11 = boolean, 5 = double, 6 = currency, 7 = date,
		/// 20 = int64, 8209 = byte array, 12 = variant); the last two are the SQL timestamp and
		/// FMTBcd custom variant types.
		/// </summary>
		public static readonly ushort[] VarTypeMap;

		/// <summary>
		/// Display names of the field types, indexed by TFieldType ordinal.
		/// </summary>
		public static readonly string[] FieldTypeNames;

		/// <summary>
		/// Field class created for each TFieldType ordinal; null where no field class exists.
		/// </summary>
		public static TField.FieldClass[] DefaultFieldClasses;

		/// <summary>
		/// Message pump used by long-running dataset operations; nothing to pump here.
		/// </summary>
		public static IDBApplication DBApplication;

		/// <summary>
		/// Login dialog hook; null means no dialog is available.
		/// </summary>
		public static TLoginDialogExProc LoginDialogExProc;

		static Db()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(FMTBcd).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SqlTimSt).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBConsts).TypeHandle);
			VarTypeMap = new ushort[] { 10, 8, 2, 3, 18, 11, 5, 6, 6, 7, 7, 7, 8209, 8209, 3, 8, 8, 8, 8, 8, 8, 8, 10, 8, 8, 20, 10, 10, 10, 10, 8, 8, 12, 13, 9, 8,
				(ushort)SqlTimSt.VarSQLTimeStamp(), (ushort)FMTBcd.VarFMTBcd() };
			string[] names = Enum.GetNames(typeof(TFieldType));
			FieldTypeNames = new string[names.Length];
			for (int i = 0; i < names.Length; i++)
				FieldTypeNames[(int)(TFieldType)Enum.Parse(typeof(TFieldType), names[i])] = names[i].StartsWith("ft") ? names[i].Substring(2) : names[i];
			DBApplication = new TDBApplication();
			Initialize();
		}

		public static void Initialize()
		{
			if (DefaultFieldClasses == null)
			{
				TField.FieldClass[] map = new TField.FieldClass[FieldTypeNames.Length];
				map[(int)TFieldType.ftString] = TStringField.StringFieldClass.stringFieldClass;
				map[(int)TFieldType.ftSmallint] = TSmallintField.SmallintFieldClass.Instance;
				map[(int)TFieldType.ftInteger] = TIntegerField.IntegerFieldClass.Instance;
				map[(int)TFieldType.ftWord] = TWordField.WordFieldClass.Instance;
				map[(int)TFieldType.ftBoolean] = TBooleanField.BooleanFieldClass.Instance;
				map[(int)TFieldType.ftFloat] = TFloatField.FloatFieldClass.Instance;
				map[(int)TFieldType.ftCurrency] = TCurrencyField.CurrencyFieldClass.Instance;
				map[(int)TFieldType.ftBCD] = TBCDField.BcdFieldClass.bcdFieldClass;
				map[(int)TFieldType.ftDate] = TDateField.DateFieldClass.Instance;
				map[(int)TFieldType.ftTime] = TTimeField.TimeFieldClass.Instance;
				map[(int)TFieldType.ftDateTime] = TDateTimeField.DateTimeFieldClass.Instance;
				map[(int)TFieldType.ftBytes] = TBytesField.BytesFieldClass.Instance;
				map[(int)TFieldType.ftVarBytes] = TVarBytesField.VarBytesFieldClass.Instance;
				map[(int)TFieldType.ftAutoInc] = TAutoIncField.AutoIncFieldClass.Instance;
				map[(int)TFieldType.ftBlob] = TBlobField.BlobFieldClassInfo.Instance;
				map[(int)TFieldType.ftMemo] = TMemoField.MemoFieldClass.Instance;
				map[(int)TFieldType.ftGraphic] = TGraphicField.GraphicFieldClass.Instance;
				map[(int)TFieldType.ftFmtMemo] = TBlobField.BlobFieldClassInfo.Instance;
				map[(int)TFieldType.ftParadoxOle] = TBlobField.BlobFieldClassInfo.Instance;
				map[(int)TFieldType.ftDBaseOle] = TBlobField.BlobFieldClassInfo.Instance;
				map[(int)TFieldType.ftTypedBinary] = TBlobField.BlobFieldClassInfo.Instance;
				map[(int)TFieldType.ftFixedChar] = TStringField.StringFieldClass.stringFieldClass;
				map[(int)TFieldType.ftWideString] = TWideStringField.WideStringFieldClass.Instance;
				map[(int)TFieldType.ftLargeint] = TLargeintField.LargeintFieldClass.Instance;
				map[(int)TFieldType.ftADT] = TADTField.ADTFieldClass.Instance;
				map[(int)TFieldType.ftArray] = TArrayField.ArrayFieldClass.Instance;
				map[(int)TFieldType.ftReference] = TReferenceField.ReferenceFieldClass.Prototype;
				map[(int)TFieldType.ftDataSet] = TDataSetField.DataSetFieldClass.Prototype;
				map[(int)TFieldType.ftOraBlob] = TBlobField.BlobFieldClassInfo.Instance;
				map[(int)TFieldType.ftOraClob] = TMemoField.MemoFieldClass.Instance;
				map[(int)TFieldType.ftGuid] = TGuidField.GuidFieldClass.Instance;
				map[(int)TFieldType.ftTimeStamp] = TSQLTimeStampField.SQLTimeStampFieldClass.Instance;
				map[(int)TFieldType.ftFMTBcd] = TFMTBCDField.FMTBCDFieldClass.Instance;
				DefaultFieldClasses = map;
			}
		}

		/// <summary>
		/// Raises EDatabaseError. A named component prefixes the message with its name.
		/// </summary>
		public static void DatabaseError([In] string Message, Component Component = null)
		{
			string name = Component != null ? TComponentHelper.get_Name(Component) : null;
			if (!string.IsNullOrEmpty(name))
				throw new EDatabaseError(string.Format("{0}: {1}", name, Message));
			throw new EDatabaseError(Message);
		}

		public static void DatabaseErrorFmt([In] string Message, object[] Args, Component Component = null)
		{
			DatabaseError(SysUtils.Format(Message, Args), Component);
		}

		/// <summary>
		/// Returns the next name of a ';'-separated list, starting at the 1-based Pos, and moves
		/// Pos past the separator. Example: ("A; B", 1) gives "A" and Pos 3, then " B" trimmed to
		/// "B" and Pos 5. An exhausted list gives "".
		/// </summary>
		public static string ExtractFieldName([In] string Fields, ref int Pos)
		{
			string s = Fields ?? "";
			int i = Pos;
			if (i < 1)
				i = 1;
			while (i <= s.Length && s[i - 1] != ';')
				i++;
			string result = (Pos >= 1 && Pos <= s.Length) ? s.Substring(Pos - 1, i - Pos).Trim() : "";
			if (i <= s.Length && s[i - 1] == ';')
				i++;
			Pos = i;
			return result;
		}

		/// <summary>
		/// Compares Size bytes of two native buffers.
		/// </summary>
		public static bool BuffersEqual(IntPtr Buf1, IntPtr Buf2, int Size)
		{
			for (int i = 0; i < Size; i++)
				if (Marshal.ReadByte(Buf1, i) != Marshal.ReadByte(Buf2, i))
					return false;
			return true;
		}

		/// <summary>
		/// Looks a field up by name in a dataset; raises when it is missing.
		/// </summary>
		internal static TField FindFieldOrError(TDataSet DataSet, string FieldName)
		{
			TField field = DataSet.FindField(FieldName);
			if (field == null)
				DatabaseErrorFmt(DBConsts.SFieldNotFound, new object[] { FieldName }, DataSet);
			return field;
		}

		private sealed class TDBApplication : IDBApplication
		{
			public void ProcessMessages()
			{
			}
		}
	}

	/// <summary>
	/// Resource keys of the DBConsts unit. Each value is "Elrevia.Vcl.DBConsts:" followed by the
	/// member's own name; the texts themselves are not in the repository.
	/// </summary>
	public sealed class DBConsts
	{
		static DBConsts()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}

		[TResourceKeyString] public const string SBadFieldType = "Elrevia.Vcl.DBConsts:SBadFieldType";
		[TResourceKeyString] public const string SUnknownFieldType = "Elrevia.Vcl.DBConsts:SUnknownFieldType";
		[TResourceKeyString] public const string SNotEditing = "Elrevia.Vcl.DBConsts:SNotEditing";
		[TResourceKeyString] public const string SCircularDataLink = "Elrevia.Vcl.DBConsts:SCircularDataLink";
		[TResourceKeyString] public const string SDataSetReadOnly = "Elrevia.Vcl.DBConsts:SDataSetReadOnly";
		[TResourceKeyString] public const string SFieldReadOnly = "Elrevia.Vcl.DBConsts:SFieldReadOnly";
		[TResourceKeyString] public const string SFieldRequired = "Elrevia.Vcl.DBConsts:SFieldRequired";
		[TResourceKeyString] public const string SFieldTypeMismatch = "Elrevia.Vcl.DBConsts:SFieldTypeMismatch";
		[TResourceKeyString] public const string STextTrue = "Elrevia.Vcl.DBConsts:STextTrue";
		[TResourceKeyString] public const string STextFalse = "Elrevia.Vcl.DBConsts:STextFalse";
		[TResourceKeyString] public const string SBcdOverflow = "Elrevia.Vcl.DBConsts:SBcdOverflow";
		[TResourceKeyString] public const string SParameterNotFound = "Elrevia.Vcl.DBConsts:SParameterNotFound";
		[TResourceKeyString] public const string SFieldNotFound = "Elrevia.Vcl.DBConsts:SFieldNotFound";
		[TResourceKeyString] public const string SDataSetClosed = "Elrevia.Vcl.DBConsts:SDataSetClosed";
		[TResourceKeyString] public const string SDataSetOpen = "Elrevia.Vcl.DBConsts:SDataSetOpen";
		[TResourceKeyString] public const string SNotBrowsing = "Elrevia.Vcl.DBConsts:SNotBrowsing";
		[TResourceKeyString] public const string SRecordNotFound = "Elrevia.Vcl.DBConsts:SRecordNotFound";
		[TResourceKeyString] public const string SDataSetEmpty = "Elrevia.Vcl.DBConsts:SDataSetEmpty";
		[TResourceKeyString] public const string SFieldAccessError = "Elrevia.Vcl.DBConsts:SFieldAccessError";
		[TResourceKeyString] public const string SFieldIndexError = "Elrevia.Vcl.DBConsts:SFieldIndexError";
		[TResourceKeyString] public const string SDuplicateFieldName = "Elrevia.Vcl.DBConsts:SDuplicateFieldName";
		[TResourceKeyString] public const string SInvalidFieldSize = "Elrevia.Vcl.DBConsts:SInvalidFieldSize";
		[TResourceKeyString] public const string SInvalidFieldKind = "Elrevia.Vcl.DBConsts:SInvalidFieldKind";
		[TResourceKeyString] public const string SFieldRangeError = "Elrevia.Vcl.DBConsts:SFieldRangeError";
		[TResourceKeyString] public const string SInvalidIntegerValue = "Elrevia.Vcl.DBConsts:SInvalidIntegerValue";
		[TResourceKeyString] public const string SInvalidFloatValue = "Elrevia.Vcl.DBConsts:SInvalidFloatValue";
		[TResourceKeyString] public const string SInvalidBoolValue = "Elrevia.Vcl.DBConsts:SInvalidBoolValue";
		[TResourceKeyString] public const string SFieldValueError = "Elrevia.Vcl.DBConsts:SFieldValueError";
		[TResourceKeyString] public const string SNoDataSet = "Elrevia.Vcl.DBConsts:SNoDataSet";
		[TResourceKeyString] public const string SDataSourceChange = "Elrevia.Vcl.DBConsts:SDataSourceChange";
		[TResourceKeyString] public const string SFieldIndexNotFound = "Elrevia.Vcl.DBConsts:SFieldIndexNotFound";
		[TResourceKeyString] public const string SIndexNotFound = "Elrevia.Vcl.DBConsts:SIndexNotFound";
		[TResourceKeyString] public const string SNoFieldIndexes = "Elrevia.Vcl.DBConsts:SNoFieldIndexes";
		[TResourceKeyString] public const string SProviderSQLNotSupported = "Elrevia.Vcl.DBConsts:SProviderSQLNotSupported";
		[TResourceKeyString] public const string SProviderExecuteNotSupported = "Elrevia.Vcl.DBConsts:SProviderExecuteNotSupported";
		[TResourceKeyString] public const string SCircularDataSetReference = "Elrevia.Vcl.DBConsts:SCircularDataSetReference";
		[TResourceKeyString] public const string SLookupInfoError = "Elrevia.Vcl.DBConsts:SLookupInfoError";
		[TResourceKeyString] public const string SDataSetMissing = "Elrevia.Vcl.DBConsts:SDataSetMissing";
		[TResourceKeyString] public const string SConnectionNotAllowed = "Elrevia.Vcl.DBConsts:SConnectionNotAllowed";
	}
}

namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;

	/// <summary>
	/// Error raised by the dataset layer (the class's factory is in the in-repo part).
	/// </summary>
	public partial class EDatabaseError
	{
		public EDatabaseError()
		{
		}

		public EDatabaseError([In] string message) : base(message)
		{
		}

		public EDatabaseError([In] string message, Exception innerException) : base(message, innerException)
		{
		}

		public void Free() { TObjectHelper.Free(this); }
	}

	public delegate void TDataSetNotifyEvent(TDataSet DataSet);

	public delegate void TDataSetErrorEvent(TDataSet DataSet, EDatabaseError E, ref TDataAction Action);

	public delegate void TFilterRecordEvent(TDataSet DataSet, ref bool Accept);

	public delegate void TFieldNotifyEvent(TField Sender);

	/// <summary>
	/// Shape of Db.LoginDialogExProc: asks for user name and password, true when confirmed.
	/// </summary>
	public delegate bool TLoginDialogExProc([In] string ADatabaseName, ref string AUserName, ref string APassword, bool NameReadOnly);

	/// <summary>
	/// Raised by the provider layer for a record that could not be applied.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public class EUpdateError : EDatabaseError
	{
		internal string FContext;
		internal int FErrorCode;
		internal int FPreviousError;
		internal Exception FOriginalException;

		public EUpdateError([In] string NativeError, [In] string Context, int ErrCode, int PrevError, Exception E) : base(NativeError)
		{
			FContext = Context;
			FErrorCode = ErrCode;
			FPreviousError = PrevError;
			FOriginalException = E;
		}

		public string Context { get { return FContext; } }
		public int ErrorCode { get { return FErrorCode; } }
		public int PreviousError { get { return FPreviousError; } }
		public Exception OriginalException { get { return FOriginalException; } }
	}

	/// <summary>
	/// Pool of native buffers handed out by AllocHGlobal and returned by FreeHGlobal.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public class TDBBufferList
	{
		private readonly System.Collections.Generic.List<IntPtr> FBuffers = new System.Collections.Generic.List<IntPtr>();

		public IntPtr AllocHGlobal(int Size)
		{
			IntPtr result = Marshal.AllocHGlobal(Size);
			lock (FBuffers)
				FBuffers.Add(result);
			return result;
		}

		public void FreeHGlobal(IntPtr Buffer)
		{
			if (Buffer == IntPtr.Zero)
				return;
			lock (FBuffers)
				FBuffers.Remove(Buffer);
			Marshal.FreeHGlobal(Buffer);
		}

		public void Free()
		{
			lock (FBuffers)
			{
				foreach (IntPtr p in FBuffers)
					Marshal.FreeHGlobal(p);
				FBuffers.Clear();
			}
		}
	}

	/// <summary>
	/// Origin parts of a field, filled by DBCommon.GetFieldInfo.
	/// </summary>
	public struct TFieldInfo
	{
		public string DatabaseName;
		public string TableName;
		public string OriginalFieldName;
	}
}
