/*
 * Gives typed read and write access to a native array descriptor block and builds array type
 * metadata from it. TDescAccessor maps each descriptor field to a byte offset, and the offset
 * depends on which of two layouts is in use. TIBCArrayType allocates unmanaged cells for the
 * status vector, the database handle, the transaction handle and the descriptor, and wraps the
 * descriptor in a TDescAccessor. Describe asks the server for the column's bounds through
 * isc_array_lookup_bounds, turns a positive status into an EIBCError, and then builds one
 * attribute per dimension. Each outer dimension gets a nested TIBCArrayType, and only the
 * innermost level carries the element type. Dispose frees what Init allocated.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

namespace Devart.IbDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.IbDac.IBCArrayUni")]
	public partial class TDescAccessor
	{
		public nint FDesc;
		public TARRAYDESCType FArrayDescType;
		/// <summary>
		/// The zero layout stores no version, so 1 is reported for it; any other layout reads the
		/// Int16 at offset 0.
		/// </summary>
		public short GetDescVersion()
		{
			short version;
			if (FArrayDescType == 0)
			{
				version = 1;
			}
			else
			{
				version = System.Runtime.InteropServices.Marshal.ReadInt16(FDesc, 0);
			}
			return version;
		}
		/// <summary>
		/// Only the adGDS7 layout has a version slot, so for any other layout the value is silently
		/// dropped.
		/// </summary>
		public void SetDescVersion(short Value)
		{
			if (FArrayDescType == TARRAYDESCType.adGDS7)
			{
				System.Runtime.InteropServices.Marshal.WriteInt16(FDesc, 0, Value);
			}
		}
		/// <summary>
		/// Reads a zero-terminated ANSI string that starts at offset 4 or 8. It relies on the
		/// terminator that SetColumnName or the native lookup wrote.
		/// </summary>
		public string GetColumnName()
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 4;
			}
			else
			{
				offset = 8;
			}
			string name = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Devart.Dac.Units.MemUtils.PtrOffset(FDesc, offset));
			return name;
		}
		public void SetColumnName(string Value)
		{
			// An empty value leaves the stored name unchanged rather than clearing it.
			if (Elrevia.Delphi.Units.System.CompareStr(Value, "") != 0)
			{
				int length, maxLength, offset;
				if (FArrayDescType == 0)
				{
					maxLength = 32;
					offset = 4;
				}
				else
				{
					maxLength = 68;
					offset = 8;
				}
				// The length is clipped to one less than the field's capacity (32 in the shorter
				// layout, 68 in the adGDS7 layout), leaving room for the terminating zero byte.
				length = Value?.Length ?? 0;
				if (length >= maxLength)
				{
					length = maxLength - 1;
				}
				if (length > 0)
				{
					// The string is marshalled to a temporary ANSI buffer, and only the first
					// length bytes are copied into the descriptor. The buffer is freed in finally
					// even if the copy fails.
					nint buffer = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(Value)));
					try
					{
						Devart.Dac.Units.MemUtils.CopyBuffer(buffer, Devart.Dac.Units.MemUtils.PtrOffset(FDesc, offset), length);
					}
					finally
					{
						System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
					}
					// Terminates the string right after the copied bytes. Example: a 40-character
					// name in the zero layout is clipped to 31 bytes at offsets 4 to 34, and the
					// zero byte lands at offset 35.
					System.Runtime.InteropServices.Marshal.WriteByte(Devart.Dac.Units.MemUtils.PtrOffset(FDesc, offset), length, 0);
				}
			}
		}
		/// <summary>
		/// Same scheme as GetColumnName; the relation name field starts right after the column name
		/// field, at 36 or 76.
		/// </summary>
		public string GetRelationName()
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 36;
			}
			else
			{
				offset = 76;
			}
			string name = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Devart.Dac.Units.MemUtils.PtrOffset(FDesc, offset));
			return name;
		}
		/// <summary>
		/// Mirrors SetColumnName with the relation-name offsets; the length is clipped the same way
		/// and an empty value also writes nothing.
		/// </summary>
		public void SetRelationName(string value)
		{
			if (Elrevia.Delphi.Units.System.CompareStr(value, "") != 0)
			{
				int length, maxLength, offset;
				if (FArrayDescType == 0)
				{
					maxLength = 32;
					offset = 36;
				}
				else
				{
					maxLength = 68;
					offset = 76;
				}
				length = value?.Length ?? 0;
				if (length >= maxLength)
				{
					length = maxLength - 1;
				}
				if (length > 0)
				{
					nint buffer = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(value)));
					try
					{
						Devart.Dac.Units.MemUtils.CopyBuffer(buffer, Devart.Dac.Units.MemUtils.PtrOffset(FDesc, offset), length);
					}
					finally
					{
						System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
					}
					System.Runtime.InteropServices.Marshal.WriteByte(Devart.Dac.Units.MemUtils.PtrOffset(FDesc, offset), length, 0);
				}
			}
		}
		/// <summary>
		/// The Int16 at offset 2 or 6 holds the element length that AddDimensionAttributes copies
		/// into each attribute.
		/// </summary>
		public short GetLength()
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 2;
			}
			else
			{
				offset = 6;
			}
			short length = System.Runtime.InteropServices.Marshal.ReadInt16(FDesc, offset);
			return length;
		}
		public void SetLength(short Value)
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 2;
			}
			else
			{
				offset = 6;
			}
			System.Runtime.InteropServices.Marshal.WriteInt16(FDesc, offset, Value);
		}
		/// <summary>
		/// Dimensions sits at 68 or 144. Describe and AddDimensionAttributes use it to decide
		/// whether the column is an array and when recursion reaches the innermost level.
		/// </summary>
		public short GetDimensions()
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 68;
			}
			else
			{
				offset = 144;
			}
			short dimensions = System.Runtime.InteropServices.Marshal.ReadInt16(FDesc, offset);
			return dimensions;
		}
		public void SetDimensions(short Value)
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 68;
			}
			else
			{
				offset = 144;
			}
			System.Runtime.InteropServices.Marshal.WriteInt16(FDesc, offset, Value);
		}
		/// <summary>
		/// Bounds start at 72 or 148, with 4 bytes per dimension: the low bound in the first Int16
		/// and the high bound 2 bytes later. Example: dimension 2 in the zero layout reads offset
		/// 72 + 8 + 2 = 82. Dimension is zero-based and is not range-checked against Dimensions.
		/// </summary>
		public short GetHighBound(int Dimension)
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 72 + (Dimension << 2) + 2;
			}
			else
			{
				offset = 148 + (Dimension << 2) + 2;
			}
			short bound = System.Runtime.InteropServices.Marshal.ReadInt16(FDesc, offset);
			return bound;
		}
		public void SetHighBound(int Dimension, short Value)
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 72 + (Dimension << 2) + 2;
			}
			else
			{
				offset = 148 + (Dimension << 2) + 2;
			}
			System.Runtime.InteropServices.Marshal.WriteInt16(FDesc, offset, Value);
		}
		/// <summary>
		/// Uses the same 4-byte slot as GetHighBound without the +2, so dimension 2 in the larger
		/// layout reads offset 148 + 8 = 156.
		/// </summary>
		public short GetLowBound(int Dimension)
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 72 + (Dimension << 2);
			}
			else
			{
				offset = 148 + (Dimension << 2);
			}
			short bound = System.Runtime.InteropServices.Marshal.ReadInt16(FDesc, offset);
			return bound;
		}
		public void SetLowBound(int Dimension, short Value)
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 72 + (Dimension << 2);
			}
			else
			{
				offset = 148 + (Dimension << 2);
			}
			System.Runtime.InteropServices.Marshal.WriteInt16(FDesc, offset, Value);
		}
		/// <summary>
		/// One byte at offset 0 or 2; GetItemType later turns it into an item type and size.
		/// </summary>
		public byte GetDataType()
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 0;
			}
			else
			{
				offset = 2;
			}
			byte dataType = System.Runtime.InteropServices.Marshal.ReadByte(FDesc, offset);
			return dataType;
		}
		public void SetDataType(byte Value)
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 0;
			}
			else
			{
				offset = 2;
			}
			System.Runtime.InteropServices.Marshal.WriteByte(FDesc, offset, Value);
		}
		/// <summary>
		/// The scale is a signed byte, so the raw byte is reinterpreted. For example, 0xFE reads as
		/// -2.
		/// </summary>
		public sbyte GetScale()
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 1;
			}
			else
			{
				offset = 4;
			}
			sbyte scale = (sbyte) System.Runtime.InteropServices.Marshal.ReadByte(FDesc, offset);
			return scale;
		}
		public void SetScale(sbyte Value)
		{
			int offset;
			if (FArrayDescType == 0)
			{
				offset = 1;
			}
			else
			{
				offset = 4;
			}
			System.Runtime.InteropServices.Marshal.WriteByte(FDesc, offset, (byte) Value);
		}
		/// <summary>
		/// Only repoints the view; FArrayDescType stays as set by the constructor, so the new block
		/// must use the same layout.
		/// </summary>
		protected internal void SetDesc(nint Desc)
		{
			FDesc = Desc;
		}
		public TDescAccessor(TARRAYDESCType ArrayDescType, nint Desc)
		{
			FDesc = Desc;
			FArrayDescType = ArrayDescType;
		}
		/// <summary>
		/// Zeroes exactly ARRAYDESC_LENGTH bytes for the current layout; FDesc must point to at
		/// least that many bytes.
		/// </summary>
		public void Clear()
		{
			Devart.Dac.Units.MemUtils.FillChar(FDesc, Devart.IbDac.Units.IBCArrayUni.ARRAYDESC_LENGTH(FArrayDescType), 0);
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public short DescVersion
		{
			get
			{
				short version = GetDescVersion();
				return version;
			}
			set
			{
				SetDescVersion(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public string ColumnName
		{
			get
			{
				string name = GetColumnName();
				return name;
			}
			set
			{
				SetColumnName(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public string RelationName
		{
			get
			{
				string name = GetRelationName();
				return name;
			}
			set
			{
				SetRelationName(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public short Length
		{
			get
			{
				short length = GetLength();
				return length;
			}
			set
			{
				SetLength(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public short Dimensions
		{
			get
			{
				short dimensions = GetDimensions();
				return dimensions;
			}
			set
			{
				SetDimensions(value);
			}
		}
		/// <summary>
		/// C# allows only one indexer per type, so the high bound takes the indexer (named
		/// HighBound). The low bound is exposed as the get_LowBound and set_LowBound method pair.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("HighBound")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public short this[int Dimension]
		{
			get
			{
				short bound = GetHighBound(Dimension);
				return bound;
			}
			set
			{
				SetHighBound(Dimension, value);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public short get_LowBound(int Dimension)
		{
			short bound = GetLowBound(Dimension);
			return bound;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_LowBound(int Dimension, short Value)
		{
			SetLowBound(Dimension, Value);
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public byte DataType
		{
			get
			{
				byte dataType = GetDataType();
				return dataType;
			}
			set
			{
				SetDataType(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public sbyte Scale
		{
			get
			{
				sbyte scale = GetScale();
				return scale;
			}
			set
			{
				SetScale(value);
			}
		}
		/// <summary>
		/// Release goes through TObjectHelper; FDesc is not freed here, because the owning
		/// TIBCArrayType frees it.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// These static class-level helpers forward to TObjectHelper with the class reference
		/// passed as Self.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(Devart.IbDac.TDescAccessor.DescAccessorFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(Devart.IbDac.TDescAccessor.DescAccessorFactory Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(Devart.IbDac.TDescAccessor.DescAccessorFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(Devart.IbDac.TDescAccessor.DescAccessorFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(Devart.IbDac.TDescAccessor.DescAccessorFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(Devart.IbDac.TDescAccessor.DescAccessorFactory Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(Devart.IbDac.TDescAccessor.DescAccessorFactory Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the static constructor of Units.IBCArrayUni to run before this type is used, so
		/// the unit-level state that ARRAYDESC_LENGTH and the other helpers may rely on is ready.
		/// </summary>
		static TDescAccessor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCArrayUni).TypeHandle);
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Devart.IbDac.IBCArrayUni")]
	public partial class TIBCArrayType : Devart.Dac.TObjectType
	{
		/// <summary>
		/// FDbHandle and FTrHandle point to unmanaged cells that hold the handles, not to the
		/// handles themselves. Their addresses are what isc_array_lookup_bounds receives.
		/// </summary>
		internal nint FDbHandle;
		internal nint FTrHandle;
		internal Devart.IbDac.TGDSConnection FConnection;
		internal Devart.IbDac.TGDSTransaction FTransaction;
		internal string FTableName;
		internal string FColumnName;
		internal nint FStatusVector;
		internal nint FArrayDesc;
		internal Devart.IbDac.TDescAccessor FDescAccessor;
		internal int FLowBound;
		internal TARRAYDESCType FADType;
		/// <summary>
		/// Without a connection, falls back to the GDS that GDSList returns for an empty name.
		/// Init's layout choice therefore depends on whether FConnection was set before Init ran.
		/// </summary>
		internal Devart.IbDac.TGDS GetGDS()
		{
			Devart.IbDac.TGDS gds;
			if (FConnection != null)
			{
				gds = FConnection.GDS;
			}
			else
			{
				gds = Devart.IbDac.Units.IBCCallUni.GDSList.GetGDS("");
			}
			return gds;
		}
		internal nint GetDbHandle()
		{
			nint handle = System.Runtime.InteropServices.Marshal.ReadIntPtr(FDbHandle);
			return handle;
		}
		/// <summary>
		/// The write happens only when the value differs, so setting the same handle again leaves
		/// the cell untouched.
		/// </summary>
		internal void SetDbHandle(System.IntPtr Value)
		{
			if (GetDbHandle() != Value)
			{
				System.Runtime.InteropServices.Marshal.WriteIntPtr(FDbHandle, Value);
			}
		}
		internal nint GetTrHandle()
		{
			nint handle = System.Runtime.InteropServices.Marshal.ReadIntPtr(FTrHandle);
			return handle;
		}
		internal void SetTrHandle(System.IntPtr Value)
		{
			if (GetTrHandle() != Value)
			{
				System.Runtime.InteropServices.Marshal.WriteIntPtr(FTrHandle, Value);
			}
		}
		/// <summary>
		/// A null connection leaves the previous database handle in the cell and only clears
		/// FConnection. Because GDS is derived from FConnection, this call also changes which GDS
		/// later calls use.
		/// </summary>
		internal void SetConnection(Devart.IbDac.TGDSConnection Value)
		{
			if (Value != null)
			{
				SetDbHandle(Value.GetDatabaseHandle());
			}
			FConnection = Value;
		}
		internal void SetTransaction(Devart.IbDac.TGDSTransaction Value)
		{
			if (Value != null)
			{
				SetTrHandle(Value.GetTransactionHandle());
			}
			FTransaction = Value;
		}
		/// <summary>
		/// Non-positive statuses return silently. A positive status is turned into an SQL code
		/// under Busy/Release, then GetIBError reads the status vector, and an EIBCError is thrown.
		/// </summary>
		internal void Check(int Status)
		{
			int sqlCode;
			string sqlMessage = default, message = default;
			int errorNumber = default;
			if (Status > 0)
			{
				GDS.Busy();
				sqlCode = GDS.isc_sqlcode.Invoke(FStatusVector);
				GDS.Release();
				GDS.GetIBError(sqlCode, false, ref errorNumber, ref FStatusVector, ref message, ref sqlMessage);
				throw new Devart.IbDac.EIBCError(sqlCode, errorNumber, message, sqlMessage);
			}
		}
		internal void SetLowBound([System.Runtime.InteropServices.In] int Value)
		{
			FLowBound = Value;
		}
		/// <summary>
		/// Picks the layout from the library version: version 7 or higher uses adGDS7, and lower
		/// versions use adGDS. The status vector is 80 bytes. The two handle cells are
		/// pointer-sized and are seeded with the given handles. The descriptor is zeroed before any
		/// lookup runs.
		/// </summary>
		protected internal unsafe void Init(System.IntPtr DbHandle, System.IntPtr TrHandle, string TableName, string ColumnName, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool NeedDescribe)
		{
			if (GDS.Version >= 7)
			{
				FADType = TARRAYDESCType.adGDS7;
			}
			else
			{
				FADType = TARRAYDESCType.adGDS;
			}
			FStatusVector = System.Runtime.InteropServices.Marshal.AllocHGlobal(80);
			FDbHandle = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(nint));
			System.Runtime.InteropServices.Marshal.WriteIntPtr(FDbHandle, DbHandle);
			FTrHandle = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(nint));
			System.Runtime.InteropServices.Marshal.WriteIntPtr(FTrHandle, TrHandle);
			FArrayDesc = System.Runtime.InteropServices.Marshal.AllocHGlobal(Devart.IbDac.Units.IBCArrayUni.ARRAYDESC_LENGTH(FADType));
			FDescAccessor = new Devart.IbDac.TDescAccessor(FADType, FArrayDesc);
			FDescAccessor.Clear();
			FTableName = TableName;
			FColumnName = ColumnName;
			// Passing false skips the server lookup; AddDimensionAttributes does this for nested
			// levels and fills the descriptor by copying instead.
			if (NeedDescribe)
			{
				Describe(TableName, ColumnName);
			}
		}
		public TIBCArrayType(System.IntPtr DbHandle, System.IntPtr TrHandle, string TableName, string ColumnName, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool NeedDescribe)
		{
			Init(DbHandle, TrHandle, TableName, ColumnName, NeedDescribe);
		}
		/// <summary>
		/// FConnection is assigned before Init on purpose, so the GDS property inside Init resolves
		/// to the connection's library. If either the connection or the transaction is null, both
		/// handle cells start as zero.
		/// </summary>
		public TIBCArrayType(Devart.IbDac.TGDSConnection Connection, Devart.IbDac.TGDSTransaction Transaction, string TableName, string ColumnName, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool NeedDescribe)
		{
			FConnection = Connection;
			FTransaction = Transaction;
			if (FConnection != null && FTransaction != null)
			{
				Init(FConnection.GetDatabaseHandle(), FTransaction.GetTransactionHandle(), TableName, ColumnName, NeedDescribe);
			}
			else
			{
				Init(System.IntPtr.Zero, System.IntPtr.Zero, TableName, ColumnName, NeedDescribe);
			}
		}
		/// <summary>
		/// Disposed_ guards against a second call that would free the same unmanaged blocks twice.
		/// The accessor is released before the descriptor it points to.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FDescAccessor.Free();
				System.Runtime.InteropServices.Marshal.FreeHGlobal(FArrayDesc);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(FTrHandle);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(FDbHandle);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(FStatusVector);
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Fills the descriptor from the server and rebuilds this type's attributes. FName becomes
		/// "Table.Column". Any error from the lookup surfaces as EIBCError from Check.
		/// </summary>
		public void Describe(string TableName, string ColumnName)
		{
			TableColumnName tableColumn;
			tableColumn.ColumnName = ColumnName;
			tableColumn.TableName = TableName;
			// Existing attributes are dropped first, so calling Describe again does not stack a
			// second set of attributes.
			ClearAttributes();
			int status;
			nint tableNamePtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(tableColumn.TableName)));
			nint columnNamePtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(tableColumn.ColumnName)));
			try
			{
				// Busy and Release bracket the native call. Check runs after Release, so the
				// library is released before the exception is thrown.
				GDS.Busy();
				status = GDS.isc_array_lookup_bounds.Invoke(FStatusVector, FDbHandle, FTrHandle, tableNamePtr, columnNamePtr, FArrayDesc);
				GDS.Release();
				Check(status);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(tableNamePtr);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(columnNamePtr);
			}
			FName = tableColumn.TableName + "." + tableColumn.ColumnName;
			// A descriptor with zero dimensions is not treated as an array: FSize becomes 0 and no
			// attributes are added.
			if (FDescAccessor.Dimensions > 0)
			{
				// Size is the inclusive bound range of the first dimension. For example, bounds
				// 1..10 give 10 and bounds 0..4 give 5. FDataType 17 is the same value that
				// AddDimensionAttributes gives to nested array levels.
				FSize = FDescAccessor[0] - FDescAccessor.get_LowBound(0) + 1;
				FLowBound = FDescAccessor.get_LowBound(0);
				FDataType = 17;
				// Starts recursion at dimension index 1, because dimension 0 is described by this
				// object itself.
				Devart.IbDac.TIBCArrayType.AddDimensionAttributes(ref tableColumn, this, this, 1);
			}
			else
			{
				FSize = 0;
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public Devart.IbDac.TGDS GDS
		{
			get
			{
				Devart.IbDac.TGDS gds = GetGDS();
				return gds;
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public nint DbHandle
		{
			get
			{
				nint handle = GetDbHandle();
				return handle;
			}
			set
			{
				SetDbHandle(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public nint TrHandle
		{
			get
			{
				nint handle = GetTrHandle();
				return handle;
			}
			set
			{
				SetTrHandle(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public Devart.IbDac.TGDSConnection Connection
		{
			get
			{
				Devart.IbDac.TGDSConnection connection = FConnection;
				return connection;
			}
			set
			{
				SetConnection(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public Devart.IbDac.TGDSTransaction Transaction
		{
			get
			{
				Devart.IbDac.TGDSTransaction transaction = FTransaction;
				return transaction;
			}
			set
			{
				SetTransaction(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public nint ArrayDesc
		{
			get
			{
				nint desc = FArrayDesc;
				return desc;
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public int LowBound
		{
			get
			{
				int bound = FLowBound;
				return bound;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetLowBound(value);
			}
		}
		/// <summary>
		/// Same unit initialization as TDescAccessor, so the IBCArrayUni unit is ready before any
		/// array type is built.
		/// </summary>
		static TIBCArrayType()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCArrayUni).TypeHandle);
		}
		/// <summary>
		/// Leaves every unmanaged field zero; only the two constructors that call Init allocate the
		/// blocks.
		/// </summary>
		public TIBCArrayType()
		{}

		/// <summary>
		/// Adds one attribute to ArrayType for the given zero-based Dimension. Bounds and element
		/// length always come from Self, the top-level object, while scale and the stopping test
		/// read ArrayType's own descriptor copy. When Dimension equals the dimension count, the
		/// attribute gets the element type from GetItemType. Otherwise it holds a nested
		/// TIBCArrayType and recursion continues on that child. Example: a 1-dimensional column
		/// stops at once with an element attribute. For [1:3, 0:4], the top level has size 3, its
		/// attribute holds a child of size 5 with low bound 0, and the child's attribute carries
		/// the element type.
		/// </summary>
		private static unsafe void AddDimensionAttributes([System.Runtime.InteropServices.In] ref TableColumnName tableColumn, [System.Runtime.InteropServices.In] Devart.IbDac.TIBCArrayType Self, Devart.IbDac.TIBCArrayType ArrayType, int Dimension)
		{
			Devart.IbDac.Units.IBCArrayUni.AdaptArrayDesc(Self.FDescAccessor);
			Devart.Dac.TAttribute attribute = new Devart.Dac.TAttribute();
			ArrayType.FAttributes.Add(attribute);
			attribute.Owner = Self;
			// AttributeNo is the list count after the add, so numbering starts at 1.
			attribute.AttributeNo = (ushort) ArrayType.FAttributes.Count;
			// Attributes store an unsigned scale, so the sign is dropped; a descriptor scale of -2
			// becomes 2.
			attribute.Scale = (ushort) System.Math.Abs((int) ArrayType.FDescAccessor.Scale);
			attribute.Length = (ushort) Self.FDescAccessor.Length;
			int itemType = default(int);
			ushort dataType = default(ushort);
			int itemSize = default(int);
			if (Dimension == ArrayType.FDescAccessor.Dimensions)
			{
				Devart.IbDac.Units.IBCArrayUni.GetItemType(ArrayType.FDescAccessor, ref itemType, ref dataType, ref itemSize);
				attribute.DataType = dataType;
				attribute.Size = itemSize;
			}
			else
			{
				attribute.DataType = 17;
				// A nested level is stored as an object reference, so its slot is pointer-sized.
				attribute.Size = sizeof(nint);
				if (Self.FConnection != null && Self.FTransaction != null)
				{
					// The child is created with NeedDescribe false, so no server call runs for it;
					// it reuses the parent's connection or raw handles.
					attribute.ObjectType = new Devart.IbDac.TIBCArrayType(Self.FConnection, Self.FTransaction, Self.FTableName, Self.FColumnName, false);
				}
				else
				{
					attribute.ObjectType = new Devart.IbDac.TIBCArrayType(Self.DbHandle, Self.TrHandle, Self.FTableName, Self.FColumnName, false);
				}
				(attribute.ObjectType as Devart.IbDac.TIBCArrayType).FName = tableColumn.TableName + "." + tableColumn.ColumnName;
				// Copies the full descriptor into the child so that its accessor reports the same
				// dimension count, type and scale as the parent.
				Devart.Dac.Units.MemUtils.CopyBuffer(ArrayType.FArrayDesc, (attribute.ObjectType as Devart.IbDac.TIBCArrayType).FArrayDesc, Devart.IbDac.Units.IBCArrayUni.ARRAYDESC_LENGTH(Self.FADType));
				(attribute.ObjectType as Devart.IbDac.TIBCArrayType).LowBound = Self.FDescAccessor.get_LowBound(Dimension);
				(attribute.ObjectType as Devart.IbDac.TIBCArrayType).FSize = Self.FDescAccessor[Dimension] - Self.FDescAccessor.get_LowBound(Dimension) + 1;
				(attribute.ObjectType as Devart.IbDac.TIBCArrayType).FDataType = 17;
				// Recurses on the child with the next dimension; recursion ends when Dimension
				// reaches the descriptor's dimension count.
				Devart.IbDac.TIBCArrayType.AddDimensionAttributes(ref tableColumn, Self, attribute.ObjectType as Devart.IbDac.TIBCArrayType, Dimension + 1);
			}
		}
	}
}
