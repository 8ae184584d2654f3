using System;
using Acme.Odac;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	/// <source>Ora.pas</source>
	/// <remarks>
	///   <para>
	///     A class that encapsulates a set of records returned from an SQL
	///     query.
	///   </para>
	/// </remarks>
	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraDataSet : Devart.Dac.TCustomDADataSet
	{
		/// <summary>
		/// Internal data type codes, matched against TFieldDesc.DataType and SubDataType.
		/// CopyFieldValue also returns them through ValueType to describe the buffer it produced.
		/// </summary>
		private const ushort DataTypeString = 1;
		private const ushort DataTypeInteger = 4;
		private const ushort DataTypeFloat = 5;
		private const ushort DataTypeDateTime = 8;
		private const ushort DataTypeObject = 15;
		private const ushort DataTypeReference = 16;
		private const ushort DataTypeArray = 17;
		private const ushort DataTypeTable = 18;
		private const ushort DataTypeWideString = 25;
		private const ushort DataTypeBlob = 102;
		private const ushort DataTypeClob = 103;
		private const ushort DataTypeBFile = 104;
		private const ushort DataTypeCFile = 105;
		private const ushort DataTypeTimeStamp = 109;
		private const ushort DataTypeTimeStampTZ = 110;
		private const ushort DataTypeTimeStampLTZ = 111;
		private const ushort DataTypeIntervalYM = 112;
		private const ushort DataTypeIntervalDS = 113;
		private const ushort DataTypeNumber = 115;
		private const ushort DataTypeNClob = 123;

		/// <summary>
		/// Variant type codes, compared with the result of Variants.VarType.
		/// </summary>
		private const int VarEmpty = 0;
		private const int VarNull = 1;
		private const int VarSmallint = 2;
		private const int VarInteger = 3;
		private const int VarSingle = 4;
		private const int VarDouble = 5;
		private const int VarCurrency = 6;
		private const int VarDate = 7;
		private const int VarByte = 17;
		private const int VarWord = 18;

		/// <summary>
		/// Bit flags tested with a bitwise AND against change descriptor Operations masks, so one
		/// descriptor may carry several of them.
		/// </summary>
		private const int OperationInsert = 1;
		private const int OperationUpdate = 2;
		private const int OperationDelete = 4;
		private const int OperationDdl = 8;

		internal TOraDataSetOptionsDS GetOptionsDS()
		{
			TOraDataSetOptionsDS o;
			o = GetOptions();
			return o;
		}
		
		internal void SetOptionsDS(TOraDataSetOptionsDS Value)
		{
			OptionsDS.Assign(Value);
		}
		
		protected internal override bool NeedComplexUpdateFieldDefList()
		{
			bool o;
			o = true;
			return o;
		}
		
		/// <summary>
		/// Binds a field value to a statement parameter. Old values of timestamp, interval and
		/// number fields go to the parameter unchanged. Memo fields backed by a plain or wide
		/// string column are bound as string parameters instead of memos.
		/// </summary>
		protected internal override void AssignFieldValue(TDAParam Param, TField Field, bool Old)
		{
			TFieldDesc FieldDesc;
			// Only the old value of these types takes the shortcut; new values and all other types
			// continue below.
			if (Old)
				if ((Field.DataType == TFieldType.ftTimeStamp) || ((byte)Field.DataType == OraFieldTypeTimeStamp) || ((byte)Field.DataType == OraFieldTypeTimeStampTZ) || ((byte)Field.DataType == OraFieldTypeIntervalYM) || ((byte)Field.DataType == OraFieldTypeIntervalDS) || ((byte)Field.DataType == OraFieldTypeNumber))
				{
					Param.AssignFieldValue(Field, Field.OldValue);
					return;
				}
			if (Field.DataType == TFieldType.ftMemo)
			{
				FieldDesc = (Field.DataSet as TCustomDADataSet).GetFieldDesc(Field);
				// FieldDesc is null when the field has no descriptor in this dataset; such memos
				// fall through to the base binding.
				if ((FieldDesc != null) && (FieldDesc.SubDataType == DataTypeString))
				{
					Param.DataType = TFieldType.ftString;
					Param.AsString = Field.AsString;
					AssignFieldType(Param, FieldDesc);
					return;
				}
				if ((FieldDesc != null) && (FieldDesc.SubDataType == DataTypeWideString))
				{
					Param.DataType = TFieldType.ftWideString;
					Param.AsString = Field.AsString;
					AssignFieldType(Param, FieldDesc);
					return;
				}
			}
			base.AssignFieldValue(Param, Field, Old);
		}
		
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			if (Dest is TOraDataSet)
			{
				(Dest as TOraDataSet).NonBlocking = NonBlocking;
				(Dest as TOraDataSet).CheckMode = CheckMode;
			}
		}
		
		/// <summary>
		/// Decides whether a detail dataset must be re-queried after the master value changed.
		/// Every branch copies the master value into the parameter, so the next call compares
		/// against the latest value.
		/// </summary>
		protected internal override bool NeedDetailRefresh(TDAParam Param, TSharedObject FieldValue)
		{
			bool o;
			Interval2 ParamInterval;
			Interval2 ValueInterval;
			OciDateTime ParamTimeStamp;
			OciDateTime ValueTimeStamp;
			OraDataObject ParamNumber;
			OraDataObject ValueNumber;
		
			switch((byte)Param.DataType)
			{
				case OraFieldTypeIntervalYM:
				case OraFieldTypeIntervalDS:
					ParamInterval = (Param as TOraParam).ParamObject as Interval2;
					// A null master value needs a refresh only if the parameter held a value; the
					// parameter is then marked null.
					if (FieldValue == null)
					{
						o = !ParamInterval.IsNull;
						ParamInterval.IsNull = true;
						break;
					}
					ValueInterval = FieldValue as Interval2;
					// Exactly one side null means they differ; Compare runs only when both sides
					// hold values.
					o = ParamInterval.IsNull ^ ValueInterval.IsNull;
					if (!o && !ParamInterval.IsNull && !ValueInterval.IsNull)
						o = ParamInterval.Compare(ValueInterval) != 0;
					ValueInterval.AssignTo(ParamInterval);
					break;
				case OraFieldTypeTimeStamp:
				case OraFieldTypeTimeStampTZ:
					ParamTimeStamp = (Param as TOraParam).ParamObject as OciDateTime;
					if (FieldValue == null)
					{
						o = !ParamTimeStamp.IsNull;
						ParamTimeStamp.IsNull = true;
						break;
					}
					ValueTimeStamp = FieldValue as OciDateTime;
					o = ParamTimeStamp.IsNull ^ ValueTimeStamp.IsNull;
					if (!o && !ParamTimeStamp.IsNull && !ValueTimeStamp.IsNull)
						o = ParamTimeStamp.Compare(ValueTimeStamp) != 0;
					ValueTimeStamp.AssignTo(ParamTimeStamp);
					break;
				case OraFieldTypeNumber:
					ParamNumber = (Param as TOraParam).ParamObject as OraDataObject;
					if (FieldValue == null)
					{
						o = !ParamNumber.IsNull;
						ParamNumber.IsNull = true;
						break;
					}
					ValueNumber = FieldValue as OraDataObject;
					o = ParamNumber.IsNull ^ ValueNumber.IsNull;
					// The operands are reversed compared with the other branches; only equality
					// with zero is tested, so the order makes no difference.
					if (!o && !ParamNumber.IsNull && !ValueNumber.IsNull)
						o = ValueNumber.Compare(ParamNumber) != 0;
					ValueNumber.AssignTo(ParamNumber);
					break;
				default:
					o = base.NeedDetailRefresh(Param, FieldValue);
					break;
			}
		
			return o;
		}
		
		/// <summary>
		/// Converts a Variant into an unmanaged buffer for a field of the given descriptor.
		/// ValueType tells the caller how to read the buffer, which may differ from the field's own
		/// type. A returned non-zero pointer comes from AllocHGlobal, so the caller must free it
		/// with Marshal.FreeHGlobal.
		/// </summary>
		protected internal override void CopyFieldValue([In] [Elrevia.Vcl.Variant] object Value, out IntPtr ValuePtr, out int ValueType, TFieldDesc FieldDesc, [Optional] [DefaultParameterValue(true)] bool UseFieldType)
		{
			ValueType = FieldDesc.DataType;
			switch(ValueType)
			{
				case DataTypeTimeStamp:
				case DataTypeTimeStampTZ:
				case DataTypeTimeStampLTZ:
					switch(Variants.VarType(Value))
					{
						// Empty and null give a zero pointer, and ValueType stays the field's own
						// type.
						case VarEmpty:
						case VarNull:
							ValuePtr = IntPtr.Zero;
							break;
						case VarDate:
							// Dates are written as 8-byte OLE Automation doubles; for example,
							// 2000-01-01 00:00 becomes 36526.0.
							ValuePtr = Marshal.AllocHGlobal(8);
							Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(Value is DateTime ? ((DateTime)Value).ToOADate() : Convert.ToDouble(Value)));
							ValueType = DataTypeDateTime;
							break;
						// Any other variant must be a string, parsed later by the receiver;
						// non-strings raise EConvertError in AllocStringValue.
						default:
							ValuePtr = AllocStringValue(Value);
							ValueType = DataTypeString;
							break;
					}
					break;
				case DataTypeIntervalYM:
				case DataTypeIntervalDS:
					switch(Variants.VarType(Value))
					{
						case VarEmpty:
						case VarNull:
							ValuePtr = IntPtr.Zero;
							break;
						default:
							ValuePtr = AllocStringValue(Value);
							ValueType = DataTypeString;
							break;
					}
					break;
				case DataTypeNumber:
					switch(Variants.VarType(Value))
					{
						case VarEmpty:
						case VarNull:
							ValuePtr = IntPtr.Zero;
							break;
						case VarSingle:
						case VarDouble:
						case VarCurrency:
							// Floating and currency variants are widened to an 8-byte double.
							ValuePtr = Marshal.AllocHGlobal(8);
							Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
							ValueType = DataTypeFloat;
							break;
						case VarSmallint:
						case VarInteger:
						case VarByte:
						case VarWord:
							// Small integer variants fit a 4-byte Int32. Any wider variant takes
							// the string path below.
							ValuePtr = Marshal.AllocHGlobal(4);
							Marshal.WriteInt32(ValuePtr, Convert.ToInt32(Value));
							ValueType = DataTypeInteger;
							break;
						default:
							if (Variants.VarIsStr(Value))
							{
								ValuePtr = AllocStringValue(Value);
								ValueType = DataTypeString;
							}
							else
							{
								// Other numeric variants: whole values go as invariant digits so
								// wide integers keep every digit; fractional ones as a double.
								decimal Number = Convert.ToDecimal(Value);
								if (Number == decimal.Truncate(Number))
								{
									ValuePtr = AllocStringValue(Number.ToString("0", System.Globalization.CultureInfo.InvariantCulture));
									ValueType = DataTypeString;
								}
								else
								{
									ValuePtr = Marshal.AllocHGlobal(8);
									Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Number)));
									ValueType = DataTypeFloat;
								}
							}
							break;
					}
					break;
				default:
					base.CopyFieldValue(Value, out ValuePtr, out ValueType, FieldDesc, UseFieldType);
					break;
			}
		}

		/// <summary>
		/// Returns a NUL-terminated copy of a string Variant in the system ANSI code page. For
		/// "abc" that is 4 bytes: 61 62 63 00. Characters outside the code page do not survive the
		/// encoding.
		/// </summary>
		private static IntPtr AllocStringValue(object Value)
		{
			byte[] Bytes;
			IntPtr ValuePtr;
			// The type is checked before allocating, so a failed conversion leaves nothing to
			// free.
			if (!Variants.VarIsStr(Value))
				throw new Elrevia.Delphi.EConvertError(DAConsts.SCannotConvertType);
			Bytes = Encoding.Default.GetBytes(Convert.ToString(Value));
			ValuePtr = Marshal.AllocHGlobal(Bytes.Length + 1);
			Marshal.Copy(Bytes, 0, ValuePtr, Bytes.Length);
			Marshal.WriteByte(ValuePtr, Bytes.Length, 0);
			return ValuePtr;
		}
		
		protected internal override void InternalOpen()
		{
			// An OraError2 reaches the caller as a new instance with the same code, message and
			// component; other exceptions pass through unchanged.
			try
			{
				base.InternalOpen();
			}
			catch (OraError2 E)
			{
				throw new OraError2(E.ErrorCode, E.Message, E.Component);
			}
		}
		
		protected internal override string SQLAddWhere(string SQLText, string Condition)
		{
			string o;
			o = Ora.AddWhere(SQLText, Condition);
			return o;
		}
		
		protected internal override string SQLDeleteWhere(string SQLText)
		{
			string o;
			o = Ora.DeleteWhere(SQLText);
			return o;
		}
		
		protected internal override string SQLSetOrderBy(string SQLText, string Fields)
		{
			string o;
			o = Ora.SetOrderBy(SQLText, Fields);
			return o;
		}
		
		protected internal override string SQLGetOrderBy(string SQLText)
		{
			string o;
			o = Ora.GetOrderBy(SQLText);
			return o;
		}
		
		protected internal void SetModified(bool Value)
		{
			base.SetModified(Value);
		}
		
		protected internal bool GetActiveRecBuf(ref IntPtr RecBuf)
		{
			bool o;
			o = base.GetActiveRecBuf(ref RecBuf);
			return o;
		}
		
		protected internal Devart.Dac.TData GetData()
		{
			Devart.Dac.TData o;
			o = Data;
			return o;
		}
		
		/// <summary>
		/// Applies a server change notification to the cached rows. Any change to a table other
		/// than the updating table, or a missing identity field, forces a full Refresh. Otherwise
		/// rows are matched by ROWID and adjusted one at a time.
		/// </summary>
		protected internal unsafe void ReflectChanges(OraCollection TableChanges)
		{
			int i;
			int j;
			OraChangeNotifier Change;
			OraChangeDescriptor FoundTable = null;
			OraCollection2 RowChanges;
			string Key;
			PRecBookmark Bookmark;
			IntPtr RecBuf;
			bool Found;
			// Each table the dataset reads is qualified and upper-cased before comparison, so
			// names listed with or without an owner match the notification's names.
			var _s = TablesInfo.Count - 1;
			j = 0;
			while(j != _s + 1) {
				Key = GetQualifiedTableName(this, TablesInfo[j].TableName);
				var _s_2 = TableChanges.Count - 1;
				i = 0;
				while(i != _s_2 + 1) {
					if (TableChanges[i].TableName == Key)
					{
						// Only the updating table can be patched row by row, because rows are
						// located through the identity field.
						if ((FDataSetService.IdentityField == null) || (j != FDataSetService.UpdatingTableInfoIdx))
						{
							Refresh();
							return;
						}
						FoundTable = TableChanges[i];
						// This break leaves only the inner loop. Later tables are still checked
						// and can still force a full Refresh.
						break;
					}
					i++;
				}
				j++;
			}
			if (FoundTable != null)
			{
				// A DDL change may alter the columns themselves, so row-level patching is not
				// attempted.
				if (((byte)FoundTable.Operations & OperationDdl) != 0)
					Refresh();
				else
				{
					// A pending edit or insert is discarded, since the loop below moves the cursor
					// with LocateRecord.
					switch(State)
					{
						case TDataSetState.dsEdit:
						case TDataSetState.dsInsert:
							Cancel();
							break;
					}
					RowChanges = FoundTable.RowChanges;
					// The current position is saved in an unmanaged bookmark. It is restored after
					// the loop and freed in the finally block.
					Bookmark = Marshal.AllocHGlobal(sizeof(TRecBookmark));
					try
					{
						Data.GetBookmark(Bookmark);
						var _s_3 = RowChanges.Count - 1;
						j = 0;
						while(j != _s_3 + 1) {
							Change = RowChanges[j];
							// Rows are matched on ROWID; the insert path below writes the notified
							// ROWID into the identity field for that reason.
							Found = LocateRecord("ROWID", Change.RowId, default(TLocateExOptions), false);
							if (((byte)Change.Operations & OperationDelete) != 0)
							{
								// Locally modified rows are left alone, so pending cached updates
								// are not lost to a server-side delete or refresh.
								if (Found && (FIRecordSet.GetUpdateStatus() == TItemStatus.isUnmodified))
									FIRecordSet.RemoveRecord();
							}
							else
							if (((byte)Change.Operations & OperationInsert) != 0)
							{
								// A new row is appended holding only its ROWID.
								// PerformRefreshRecord then fetches the remaining columns for that
								// row.
								if (!Found)
								{
									FIRecordSet.SetToEnd();
									RecBuf = AllocRecordBuffer();
									try
									{
										InitRecord(RecBuf);
										FIRecordSet.PutFieldAsVariant(FDataSetService.IdentityField.FieldNo, RecBuf, Change.RowId, false);
										FIRecordSet.AddRecord(RecBuf);
									}
									finally
									{
										// The buffer is released as soon as AddRecord returns or
										// throws.
										Marshal.FreeHGlobal(RecBuf);
									}
									Resync(default(Elrevia.Vcl.TResyncMode));
									(FDataSetService.Updater as TOraDataSetUpdater).PerformRefreshRecord();
								}
								else
								if (FIRecordSet.GetUpdateStatus() == TItemStatus.isUnmodified)
									(FDataSetService.Updater as TOraDataSetUpdater).PerformRefreshRecord();
							}
							else
							if ((((byte)Change.Operations & OperationUpdate) != 0) && Found && (FIRecordSet.GetUpdateStatus() == TItemStatus.isUnmodified))
								(FDataSetService.Updater as TOraDataSetUpdater).PerformRefreshRecord();
							j++;
						}
						// An empty dataset has no row to return to, so the bookmark is used only
						// when at least one record remains.
						if (!(Data.Eof && Data.Bof))
							Data.SetToBookmark(Bookmark);
						Resync(default(Elrevia.Vcl.TResyncMode));
					}
					finally
					{
						Marshal.FreeHGlobal((IntPtr)Bookmark);
					}
				}
			}
		}
		
		protected internal TOraUpdateSQL GetUpdateObject()
		{
			TOraUpdateSQL o;
			o = base.UpdateObject as TOraUpdateSQL;
			return o;
		}
		
		protected internal void SetUpdateObject(TOraUpdateSQL Value)
		{
			base.UpdateObject = Value;
		}

		/// <summary>
		///   <para>
		///     Creates and initializes an instance of the TOraDataSet class.
		///   </para>
		/// </summary>
		/// <param name="Owner">
		///   <para>
		///     The component responsible for memory management of a dataset.
		///   </para>
		/// </param>
		/// <remarks>
		///   <para>
		///     Call <c>TOraDataSet.Create</c> to create and initialize an
		///     instance of the <see cref="TOraDataSet" /> class. The component
		///     referenced by <paramref name="Owner" /> will dispose of the
		///     object when <paramref name="Owner" />'s destructor is called.
		///   </para>
		/// </remarks>
		public TOraDataSet(Component Owner) : base(Owner)
		{
			// Defaults: no modification check on lock, and sequence values taken when the record
			// is posted.
			FCheckMode = TCheckMode.cmNone;
			FSequenceMode = TSequenceMode.smPost;
			NestedDataSetClass = TOraNestedTable.NestedTableClassInfo.Factory;
		}
		
		/// <summary>
		///   <para>
		///     Execute an OCI statement without returning any records.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     Call <c>ExecSQL</c> to execute all statements except for SELECT
		///     statements. <c>ExecSQL</c> does not return a result set.
		///   </para>
		/// </remarks>
		public void ExecSQL()
		{
			Execute();
		}
		
		/// <include file="../Include/Ora.TCustomDADataSet.xml" path="doc/members/member[@name=&quot;M:Devart.Dac.TCustomDADataSet.Fetched&quot;]/*" />
		public override bool Fetched()
		{
			bool o;
			// A statement that is still executing is never reported as fully fetched.
			o = !Executing() && base.Fetched();
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Position in SQL text of the syntax error.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     After an exception is generated by a SQL statement, call
		///     <c>ErrorOffset</c> to obtain the position in the SQL text of
		///     the syntax error.
		///   </para>
		/// </remarks>
		public int ErrorOffset()
		{
			int o;
			object V = default(object);
			if (FICommand != null)
			{
				FICommand.GetProp(1004, ref V);
				o = Convert.ToInt32(V);
			}
			else
				o = 0;
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Position on SQL text of the syntax error.
		///   </para>
		/// </summary>
		/// <param name="Row">
		///   <para>
		///     The row of the SQL text containing the error.
		///   </para>
		/// </param>
		/// <param name="Col">
		///   <para>
		///     The column of the SQL text containing the error.
		///   </para>
		/// </param>
		/// <remarks>
		///   <para>
		///     After an exception is generated by a SQL statement, call
		///     <c>GetErrorPos</c> to obtain the position on the SQL text of
		///     the syntax error.
		///   </para>
		/// </remarks>
		public void GetErrorPos(ref int Row, ref int Col)
		{
			int i;
			int j;
			int k;
			int Length;
			string SQLText;
			SQLText = FinalSQL;
			Length = SQLText != null ? SQLText.Length : 0;
			i = 1;
			k = i;
			j = ErrorOffset();
			if (j > 0)
			{
				Row = 1;
				// The scan stops at the offset, at the end of the text, or at an embedded NUL,
				// whichever comes first.
				while(((i - 1) < Length) && (SQLText[i - 1] != '\x0000') && ((i - 1) < j))
					if ((SQLText[i - 1] == '\r') || (SQLText[i - 1] == '\n'))
					{
						// CRLF counts as one line break; a lone CR or LF also counts as one.
						if ((SQLText[i - 1] == '\r') && (i < Length) && (SQLText[(i + 1) - 1] == '\n'))
							i += 2;
						else
							i++;
						Row = Row + 1;
						// k marks the 1-based index where the current line starts.
						k = i;
					}
					else
						i++;
				Col = i - k + 1;
			}
			else
			{
				Row = 0;
				Col = 0;
			}
		}
		
		/// <summary>
		///   <para>
		///     Creates a stored procedure call statement from the passed stored
		///     procedure name.
		///   </para>
		/// </summary>
		/// <param name="Name">
		///   <para>
		///     The name of the stored procedure.
		///   </para>
		/// </param>
		/// <param name="Overload">
		///   <para>
		///     Position of procedure or function overload.
		///   </para>
		/// </param>
		/// <remarks>
		///   <para>
		///     Call <c>CreateProcCall</c> to create a SQL statement consisting
		///     of a stored procedure or function call. This SQL statement can
		///     then be executed using the <see cref="M:Devart.Dac.TCustomDADataSet.Open" />
		///     or <see cref="M:TOraDataSet.ExecSQL" /> method of the
		///     <c>TOraDataSet</c> class.
		///   </para>
		/// </remarks>
		public void CreateProcCall(string Name, [Optional] [DefaultParameterValue(0)] int Overload)
		{
			// The overload is appended after a colon; for example, "MY_PROC" with overload 2
			// becomes "MY_PROC:2", and the default gives "MY_PROC:0".
			InternalCreateProcCall(Name + ":" + SysUtils.IntToStr(Overload), true, false);
		}
		
		/// <summary>
		///   <para>
		///     Returns a list of the keys of a specified table.
		///   </para>
		/// </summary>
		/// <param name="TableName">
		///   <para>
		///     The table name.
		///   </para>
		/// </param>
		/// <param name="List">
		///   <para>
		///     The list of keys available for <paramref name="TableName" />.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     The first key of the list.
		///   </para>
		/// </returns>
		/// <remarks>
		///   <para>
		///     Call <c>GetKeyList</c> to obtain a list of the primary and
		///     unique keys of the <paramref name="TableName" /> table. If
		///     <paramref name="List" /> is nil, <c>GetKeyList</c> creates a
		///     temporary string list.
		///   </para>
		/// </remarks>
		public string GetKeyList(string TableName, TStrings List)
		{
			string o = null;
			OraRecordSet OraIRecordSet;
			OraParam Param;
			int DotPos;
			IntPtr Buffer = default(IntPtr);
			IntPtr _Buffer;
			string Owner;
			string Col;
			string Con = "";
			string ConName;
			string PrevCon = null;
			bool IsNull = default(bool);
			OraConnection C;
			bool FreeList;
			object UseUnicode = null;
		
			BeginConnection(true);
			FreeList = List == null;
			// A list created here is freed before returning, so only the returned string survives.
			if (FreeList)
				List = new TStringList();
			OraIRecordSet = new OraRecordSet();
			try
			{
				C = TOraUtils.GetIConnection(TOraUtils.OraUtilsFactory.Factory, UsedConnection() as TOraSession);
				// Connection property 1023 decides whether fetched text is decoded as UTF-16 or
				// ANSI below.
				C.GetProp(1023, ref UseUnicode);
				OraIRecordSet.SetConnection(C);
				OraIRecordSet.Component = FIRecordSet.Component;
				OraIRecordSet.SetSQL("SELECT\r\n  Column_Name Col, Con.Constraint_Name Con\r\nFROM\r\n  All_Constraints Con, All_Cons_Columns Col\r\nWHERE\r\n  Con.Owner = :Owner and\r\n  Col.Owner = :Owner and\r\n  Con.Table_Name = :Name and\r\n  Col.Table_Name = :Name and\r\n  Con.Constraint_Type in ('P', 'U') and\r\n  Con.Constraint_Name = Col.Constraint_Name\r\nORDER BY\r\n  Con.Constraint_Name,Col.Position");
				DotPos = Elrevia.Delphi.Units.System.Pos(".", TableName);
				// Without an owner prefix the current username is used, upper-cased. A given owner
				// and table name are bound exactly as written.
				if (DotPos == 0)
					Owner = CRFunctions._UpperCase(UsedConnection().Username);
				else
				{
					// Pos is 1-based; "SCOTT.EMP" gives DotPos 6, Owner "SCOTT" and TableName
					// "EMP".
					Owner = TableName.Substring(0, DotPos - 1);
					TableName = TableName.Substring(DotPos + 1 - 1, (TableName != null ? TableName.Length : 0) - DotPos);
				}
				TCRCommand Command = OraIRecordSet.GetCommand();
				Param = Command.AddParam() as OraParam;
				Param.SetName("Name");
				Param.SetDataType(DataTypeString);
				Param.SetParamType(TParamDirection.pdInput);
				Param.SetSize(TableName != null ? TableName.Length : 0);
				Param.SetItemAsVariant(1, TableName);
				Param = Command.AddParam() as OraParam;
				Param.SetName("Owner");
				Param.SetDataType(DataTypeString);
				Param.SetParamType(TParamDirection.pdInput);
				Param.SetSize(Owner != null ? Owner.Length : 0);
				Param.SetItemAsVariant(1, Owner);
				OraIRecordSet.Open();
				OraIRecordSet.AllocRecBuf(ref Buffer);
				// A 4000-byte scratch area receives each fetched column value; both selected
				// columns must fit in it.
				_Buffer = Marshal.AllocHGlobal(4000);
				try
				{
					while(true) {
						OraIRecordSet.GetNextRecord(Buffer);
						if (OraIRecordSet.Eof)
							break;
						// Field 1 is the column name and field 2 the constraint name, in
						// select-list order. Rows where either is null are skipped.
						OraIRecordSet.GetField(1, Buffer, _Buffer, ref IsNull);
						if (!IsNull)
						{
							if (!Convert.ToBoolean(UseUnicode))
								Col = Marshal.PtrToStringAnsi(_Buffer);
							else
								Col = Marshal.PtrToStringUni(_Buffer);
							OraIRecordSet.GetField(2, Buffer, _Buffer, ref IsNull);
							if (!IsNull)
							{
								if (!Convert.ToBoolean(UseUnicode))
									ConName = Marshal.PtrToStringAnsi(_Buffer);
								else
									ConName = Marshal.PtrToStringUni(_Buffer);
								// Rows come ordered by constraint name, so a name change closes
								// the previous constraint's entry.
								if (ConName != PrevCon)
								{
									PrevCon = ConName;
									if (Con != "")
									{
										List.Add(Con);
										Con = "";
									}
								}
								if (Con != "")
									Con = Con + ";";
								Con = Con + Col;
							}
						}
					}
					// The last constraint has no following name change, so it is flushed here.
					if (Con != "")
						List.Add(Con);
					if (List.Count > 0)
						o = List[0];
				}
				finally
				{
					Marshal.FreeHGlobal(Buffer);
					Marshal.FreeHGlobal(_Buffer);
					OraIRecordSet.Close();
				}
			}
			finally
			{
				OraIRecordSet.Free();
				if (FreeList)
					List.Free();
				EndConnection();
			}
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Finds a parameter for its name.
		///   </para>
		/// </summary>
		/// <param name="Value">
		///   <para>
		///     The name of the parameter which needs to be found.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="TOraParam" /> object selected by
		///     <paramref name="Value" />, or nil if there is no such parameter.
		///   </para>
		/// </returns>
		public TOraParam FindParam([In] string Value)
		{
			TOraParam o;
			o = Params.FindParam(Value);
			return o;
		}
		
		/// <include file="../Include/Ora.TCustomDADataSet.xml" path="doc/members/member[@name=&quot;M:Devart.Dac.TCustomDADataSet.ParamByName(System.String)&quot;]/*" />
		public TOraParam ParamByName([In] string Value)
		{
			TOraParam o;
			o = Params.ParamByName(Value);
			return o;
		}
		
		public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
		{
			TStream o;
			if ((byte)Field.DataType == OraFieldTypeBFile)
				o = new TBFileStream((TBlobField)Field, Mode);
			else
				o = base.CreateBlobStream(Field, Mode);
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Returns a value of the <c>BLOB</c>, <c>CLOB</c>, or
		///     <c>NCLOB</c> type with the specified field name.
		///   </para>
		/// </summary>
		/// <param name="FieldName">
		///   <para>
		///     The name of the field with the required value.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="OraCompressedBlob" /> object containing the value of the
		///     field with the specified name.
		///   </para>
		/// </returns>
		public unsafe OraCompressedBlob GetLob([In] string FieldName)
		{
			OraCompressedBlob o;
			bool IsNull = default(bool);
			TFieldDesc Field;
			IntPtr RecBuf = default(IntPtr);
			IntPtr _RecBuf;
			// A single pointer-sized slot receives a GC handle from GetField. It is zeroed first
			// so it never holds leftover memory.
			_RecBuf = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(_RecBuf, IntPtr.Zero);
			try
			{
				if (GetActiveRecBuf(ref RecBuf))
				{
					Field = Data.FieldByName(FieldName);
					switch(Field.DataType)
					{
						case DataTypeBlob:
						case DataTypeClob:
						case DataTypeBFile:
						case DataTypeCFile:
						case DataTypeNClob:
							break;
						default:
							Db.DatabaseError(OraConsts.SNeedLobType, null);
							break;
					}
					Data.GetField(Field.FieldNo, RecBuf, _RecBuf, ref IsNull);
					// The handle is resolved back to the managed object it refers to.
					o = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(_RecBuf)) as OraCompressedBlob;
				}
				else
					o = null;
			}
			finally
			{
				Marshal.FreeHGlobal(_RecBuf);
			}
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Returns a value of the <c>BFILE</c> type with the specified field
		///     name.
		///   </para>
		/// </summary>
		/// <param name="FieldName">
		///   <para>
		///     The name of the field with the required value.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="LobFile" /> object containing the value of the
		///     field with the specified name.
		///   </para>
		/// </returns>
		public unsafe LobFile GetFile([In] string FieldName)
		{
			LobFile o;
			bool IsNull = default(bool);
			TFieldDesc Field;
			IntPtr RecBuf = default(IntPtr);
			IntPtr _RecBuf;
			_RecBuf = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(_RecBuf, IntPtr.Zero);
			try
			{
				if (GetActiveRecBuf(ref RecBuf))
				{
					Field = Data.FieldByName(FieldName);
					switch(Field.DataType)
					{
						case DataTypeBFile:
						case DataTypeCFile:
							break;
						default:
							Db.DatabaseError(OraConsts.SNeedFileType, null);
							break;
					}
					Data.GetField(Field.FieldNo, RecBuf, _RecBuf, ref IsNull);
					o = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(_RecBuf)) as LobFile;
				}
				else
					o = null;
			}
			finally
			{
				Marshal.FreeHGlobal(_RecBuf);
			}
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Returns a value of the <c>OBJECT, REF, VARRAY OF, TABLE OF</c>
		///     type with the specified field name.
		///   </para>
		/// </summary>
		/// <param name="FieldName">
		///   <para>
		///     The name of the field with the required value.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="OraDbObject" /> object containing the value of the
		///     field with the specified name.
		///   </para>
		/// </returns>
		public unsafe OraDbObject GetObject([In] string FieldName)
		{
			OraDbObject o;
			bool IsNull = default(bool);
			TFieldDesc Field;
			IntPtr RecBuf = default(IntPtr);
			IntPtr _RecBuf;
			_RecBuf = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(_RecBuf, IntPtr.Zero);
			try
			{
				if (GetActiveRecBuf(ref RecBuf))
				{
					Field = Data.FieldByName(FieldName);
					switch(Field.DataType)
					{
						case DataTypeObject:
						case DataTypeReference:
						case DataTypeArray:
						case DataTypeTable:
							break;
						default:
							Db.DatabaseError(OraConsts.SNeedObjectType, null);
							break;
					}
					Data.GetField(Field.FieldNo, RecBuf, _RecBuf, ref IsNull);
					o = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(_RecBuf)) as OraDbObject;
				}
				else
					o = null;
			}
			finally
			{
				Marshal.FreeHGlobal(_RecBuf);
			}
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Returns a value of the <c>REF</c> type with the specified field
		///     name.
		///   </para>
		/// </summary>
		/// <param name="FieldName">
		///   <para>
		///     The name of the field with the required value.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="OraRef" /> object containing the value of the
		///     field with the specified name.
		///   </para>
		/// </returns>
		public OraRef GetRef([In] string FieldName)
		{
			OraRef o;
			o = GetObject(FieldName) as OraRef;
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Returns a value of the <c>VARRAY OF</c> type with the specified
		///     field name.
		///   </para>
		/// </summary>
		/// <param name="FieldName">
		///   <para>
		///     The name of the field with the required value.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="OraCollection3" /> object containing the value of the
		///     field with the specified name.
		///   </para>
		/// </returns>
		public OraCollection3 GetArray([In] string FieldName)
		{
			OraCollection3 o;
			o = GetObject(FieldName) as OraCollection3;
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Returns a value of the <c>TABLE OF</c> type with the specified
		///     field name.
		///   </para>
		/// </summary>
		/// <param name="FieldName">
		///   <para>
		///     The name of the field with the required value.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="NestedTable" /> object containing the value of
		///     the field with the specified name.
		///   </para>
		/// </returns>
		public NestedTable GetTable([In] string FieldName)
		{
			NestedTable o;
			o = GetObject(FieldName) as NestedTable;
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Returns a value of the <c>TIMESTAMP</c> type with the specified
		///     field name.
		///   </para>
		/// </summary>
		/// <param name="FieldName">
		///   <para>
		///     The name of the field with the required value.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="OciDateTime" /> object containing the value of
		///     the field with the specified name.
		///   </para>
		/// </returns>
		public unsafe OciDateTime GetTimeStamp([In] string FieldName)
		{
			OciDateTime o;
			bool IsNull = default(bool);
			TFieldDesc Field;
			IntPtr RecBuf = default(IntPtr);
			IntPtr _RecBuf;
			_RecBuf = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(_RecBuf, IntPtr.Zero);
			try
			{
				if (GetActiveRecBuf(ref RecBuf))
				{
					Field = Data.FieldByName(FieldName);
					switch(Field.DataType)
					{
						case DataTypeTimeStamp:
						case DataTypeTimeStampTZ:
						case DataTypeTimeStampLTZ:
							break;
						default:
							Db.DatabaseError(OraConsts.SNeedTimeStampType, null);
							break;
					}
					Data.GetField(Field.FieldNo, RecBuf, _RecBuf, ref IsNull);
					o = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(_RecBuf)) as OciDateTime;
				}
				else
					o = null;
			}
			finally
			{
				Marshal.FreeHGlobal(_RecBuf);
			}
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Returns a value of the <c>INTERVAL</c> type with the specified
		///     field name.
		///   </para>
		/// </summary>
		/// <param name="FieldName">
		///   <para>
		///     The name of the field with the required value.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="Interval2" /> object containing the value of the
		///     field with the specified name.
		///   </para>
		/// </returns>
		public unsafe Interval2 GetInterval([In] string FieldName)
		{
			Interval2 o;
			bool IsNull = default(bool);
			TFieldDesc Field;
			IntPtr RecBuf = default(IntPtr);
			IntPtr _RecBuf;
			_RecBuf = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(_RecBuf, IntPtr.Zero);
			try
			{
				if (GetActiveRecBuf(ref RecBuf))
				{
					Field = Data.FieldByName(FieldName);
					switch(Field.DataType)
					{
						case DataTypeIntervalYM:
						case DataTypeIntervalDS:
							break;
						default:
							Db.DatabaseError(OraConsts.SNeedIntervalType, null);
							break;
					}
					Data.GetField(Field.FieldNo, RecBuf, _RecBuf, ref IsNull);
					o = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(_RecBuf)) as Interval2;
				}
				else
					o = null;
			}
			finally
			{
				Marshal.FreeHGlobal(_RecBuf);
			}
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Returns a value of the <c>NUMBER</c> type with the specified
		///     field name.
		///   </para>
		/// </summary>
		/// <param name="FieldName">
		///   <para>
		///     The name of the field with the required value.
		///   </para>
		/// </param>
		/// <returns>
		///   <para>
		///     A <see cref="OraDataObject" /> object containing the value of the
		///     field with the specified name.
		///   </para>
		/// </returns>
		public unsafe OraDataObject GetNumber([In] string FieldName)
		{
			OraDataObject o;
			bool IsNull = default(bool);
			TFieldDesc Field;
			IntPtr RecBuf = default(IntPtr);
			IntPtr _RecBuf;
			_RecBuf = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(_RecBuf, IntPtr.Zero);
			try
			{
				if (GetActiveRecBuf(ref RecBuf))
				{
					Field = Data.FieldByName(FieldName);
					if (Field.DataType != DataTypeNumber)
						Db.DatabaseError(OraConsts.SNeedNumberType, null);
					Data.GetField(Field.FieldNo, RecBuf, _RecBuf, ref IsNull);
					o = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(_RecBuf)) as OraDataObject;
				}
				else
					o = null;
			}
			finally
			{
				Marshal.FreeHGlobal(_RecBuf);
			}
			return o;
		}
		
		public OraCompressedBlob GetLobLocator([In] string FieldName)
		{
			OraCompressedBlob o;
			o = GetLob(FieldName);
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Connection component.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     Assign a <see cref="TOraSession" /> to the <c>Session</c>
		///     property to connect the dataset.
		///   </para>
		/// </remarks>
		[Browsable(false)]
		public TOraSession Session
		{
			get
			{
				TOraSession o;
				o = GetSession();
				return o;
			}
			set
			{
				SetSession(value);
			}
		}
		
		[Elrevia.Vcl.StoredProp("stored_Params", "")]
		public new TOraParams Params
		{
			get
			{
				TOraParams o;
				o = GetParams();
				return o;
			}
			set
			{
				SetParams(value);
			}
		}

		/// <summary>
		/// Referenced by StoredProp; returning false keeps Params out of the stored component
		/// state. The other stored_ methods work the same way for their properties.
		/// </summary>
		public bool stored_Params()
		{
			bool o;
			o = false;
			return o;
		}
		
		/// <remarks>
		///   <para>
		///     If NonBlocking is "true" the request to Oracle will be
		///     send in non-blocking mode. It means that the request
		///     form will be immediately returned. To check if request
		///     is finished use the <see cref="Devart.Odac.TOraDataSet.RowsProcessed" /> property.
		///     On the contrary if NonBlocking is "false" (default value), request will
		///     be sent in blocking mode that is the execution of request form
		///     will be blocked until Oracle responds to request, i.e.
		///     until the request will be processed.
		///   </para>
		/// </remarks>
		[Browsable(false)]
		public bool NonBlocking
		{
			get
			{
				bool o;
				o = FNonBlocking;
				return o;
			}
			set
			{
				SetNonBlocking(value);
			}
		}
		
		/// <summary>
		///   <para>
		///     Result of the <c>NonBlocking</c> query execution.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     <c>RowsProcessed</c> property is only meaningful if
		///     <see cref="Devart.Odac.TOraDataSet.NonBlocking" /> is "true".
		///   </para>
		/// </remarks>
		[Browsable(false)]
		public int RowsProcessed
		{
			get
			{
				int o;
				o = GetRowsProcessed();
				return o;
			}
		}
		
		/// <summary>
		///   <para>
		///     Whether or not the SQL statement is a query.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     When <c>IsQuery</c> is "true", the SQL statement returns rows and
		///     produces a cursor that contains fields and rows. When
		///     <c>IsQuery</c> is "false", the SQL statement is non-query.
		///   </para>
		/// </remarks>
		[Browsable(false)]
		public bool IsQuery
		{
			get
			{
				bool o;
				o = GetIsQuery();
				return o;
			}
		}
		
		/// <summary>
		///   <para>
		///     Determines whether a SQL statement is a PL/SQL block.
		///   </para>
		/// </summary>
		[Browsable(false)]
		public bool IsPLSQL
		{
			get
			{
				bool o;
				o = GetIsPLSQL();
				return o;
			}
		}
		
		/// <summary>
		///   <para>
		///     Indicates of which type the SQL statement is.
		///   </para>
		/// </summary>
		[Browsable(false)]
		public int SQLType
		{
			get
			{
				int o;
				o = GetSQLType();
				return o;
			}
		}
		
		/// <summary>
		///   <para>
		///     Identifies the cursor of the dataset.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     Use the <c>Cursor</c> property to retrieve or assign the cursor
		///     of the dataset.
		///   </para>
		/// </remarks>
		[Browsable(false)]
		public new OracleCursor Cursor
		{
			get
			{
				OracleCursor o;
				o = GetCursor();
				return o;
			}
			set
			{
				SetCursor(value);
			}
		}
		
		/// <summary>
		///   <para>
		///     Determines how records are locked when editing.
		///   </para>
		/// </summary>
		[Browsable(false)]
		public new TLockMode LockMode
		{
			get
			{
				TLockMode o;
				o = GetLockMode();
				return o;
			}
			set
			{
				SetLockMode(value);
			}
		}
		
		/// <summary>
		///   <para>
		///     Controls checking if a record was modified while editing.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     When <c>CheckMode</c> is <c>cmException</c>, the dataset
		///     service checks on lock whether the record was modified.
		///   </para>
		/// </remarks>
		[Browsable(false)]
		public TCheckMode CheckMode
		{
			get
			{
				TCheckMode o;
				o = FCheckMode;
				return o;
			}
			set
			{
				SetCheckMode(value);
			}
		}
		
		/// <summary>
		///   <para>
		///     Additional dataset options.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     Use the <c>Options</c> property to set additional dataset
		///     options.
		///   </para>
		/// </remarks>
		[Browsable(false)]
		public new TOraDataSetOptions Options
		{
			get
			{
				TOraDataSetOptions o;
				o = GetOptions();
				return o;
			}
			set
			{
				SetOptions(value);
			}
		}
		
		/// <summary>
		///   <para>
		///     Specifies the name of the sequence which provides key values on
		///     inserts.
		///   </para>
		/// </summary>
		[Browsable(false)]
		public string KeySequence
		{
			get
			{
				string o;
				o = FKeySequence;
				return o;
			}
			set
			{
				SetKeySequence(value);
			}
		}
		
		/// <summary>
		///   <para>
		///     Indicates when a new value is taken from the key sequence.
		///   </para>
		/// </summary>
		[Browsable(false)]
		public TSequenceMode SequenceMode
		{
			get
			{
				TSequenceMode o;
				o = FSequenceMode;
				return o;
			}
			set
			{
				SetSequenceMode(value);
			}
		}
		
		/// <summary>
		///   <para>
		///     Specifies abstraction layer with monitoring Oracle database
		///     changes.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     Use the <c>ChangeNotification</c> property to specify the
		///     abstraction layer with monitoring Oracle database changes.
		///   </para>
		/// </remarks>
		[Browsable(false)]
		public TOraChangeNotification ChangeNotification
		{
			get
			{
				TOraChangeNotification o;
				o = FChangeNotification;
				return o;
			}
			set
			{
				SetChangeNotification(value);
			}
		}
		
		[Elrevia.Vcl.StoredProp("stored_RefreshMode", "")]
		public TRefreshMode RefreshMode
		{
			get
			{
				TRefreshMode o;
				o = GetRefreshMode();
				return o;
			}
			set
			{
				SetRefreshMode(value);
			}
		}

		public bool stored_RefreshMode()
		{
			bool o;
			o = false;
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Controls the strict update option of the dataset.
		///   </para>
		/// </summary>
		[Elrevia.Vcl.StoredProp("stored_StrictUpdate", "")]
		public bool StrictUpdate
		{
			get
			{
				bool o;
				o = GetStrictUpdate();
				return o;
			}
			set
			{
				SetStrictUpdate(value);
			}
		}

		public bool stored_StrictUpdate()
		{
			bool o;
			o = false;
			return o;
		}
		
		[Elrevia.Vcl.StoredProp("stored_LocalConstraints", "")]
		public new bool LocalConstraints
		{
			get
			{
				bool o;
				o = base.LocalConstraints;
				return o;
			}
			set
			{
				base.LocalConstraints = value;
			}
		}

		public bool stored_LocalConstraints()
		{
			bool o;
			o = false;
			return o;
		}
		
		[Elrevia.Vcl.StoredProp("stored_ReturnParams", "")]
		public bool ReturnParams
		{
			get
			{
				bool o;
				o = GetReturnParams();
				return o;
			}
			set
			{
				SetReturnParams(value);
			}
		}

		public bool stored_ReturnParams()
		{
			bool o;
			o = false;
			return o;
		}
		
		[Elrevia.Vcl.StoredProp("stored_OptionsDS", "")]
		public TOraDataSetOptionsDS OptionsDS
		{
			get
			{
				TOraDataSetOptionsDS o;
				o = GetOptionsDS();
				return o;
			}
			set
			{
				SetOptionsDS(value);
			}
		}

		public bool stored_OptionsDS()
		{
			bool o;
			o = false;
			return o;
		}
		
		/// <summary>
		///   <para>
		///     Allows TOraDataSet to update and refresh itself.
		///   </para>
		/// </summary>
		/// <remarks>
		///   <para>
		///     Allows sending SQL statements defined in UpdateObject property.
		///   </para>
		/// </remarks>
		[Browsable(false)]
		public new TOraUpdateSQL UpdateObject
		{
			get
			{
				TOraUpdateSQL o;
				o = GetUpdateObject();
				return o;
			}
			set
			{
				SetUpdateObject(value);
			}
		}
		
		/// <included_doc file="Include/TCustomDADataSet.xml" path="doc/members/member[@name=&quot;P:Devart.Dac.TCustomDADataSet.AutoCommit&quot;]/*" />
		[Browsable(false)]
		public new bool AutoCommit
		{
			get
			{
				bool o;
				o = base.AutoCommit;
				return o;
			}
			set
			{
				base.AutoCommit = value;
			}
		}
		
		/// <included_doc file="Include/TCustomDADataSet.xml" path="doc/members/member[@name=&quot;P:Devart.Dac.TCustomDADataSet.FetchAll&quot;]/*" />
		[Browsable(false)]
		public new bool FetchAll
		{
			get
			{
				bool o;
				o = base.FetchAll;
				return o;
			}
			set
			{
				base.FetchAll = value;
			}
		}
		
		/// <included_doc file="Include/TCustomDADataSet.xml" path="doc/members/member[@name=&quot;P:Devart.Dac.TCustomDADataSet.KeyFields&quot;]/*" />
		[Browsable(false)]
		public new string KeyFields
		{
			get
			{
				string o;
				o = base.KeyFields;
				return o;
			}
			[param: In]
			set
			{
				base.KeyFields = value;
			}
		}
		
		/// <include file="../Include/Ora.TCustomDADataSet.xml" path="doc/members/member[@name=&quot;P:Devart.Dac.TCustomDADataSet.DMLRefresh&quot;]/*" />
		[Browsable(false)]
		public new bool DMLRefresh
		{
			get
			{
				bool o;
				o = base.DMLRefresh;
				return o;
			}
			set
			{
				base.DMLRefresh = value;
			}
		}

		/// <summary>
		/// Ora's static members must be initialized before any TOraDataSet code reads them.
		/// </summary>
		static TOraDataSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
		}
		
		/// <summary>
		/// Upper-cases the normalized name and, when it has no dot, prefixes the session's cached
		/// schema. Names compared in ReflectChanges therefore always carry an owner.
		/// </summary>
		private static string GetQualifiedTableName([In] TOraDataSet Self, [In] string Name)
		{
			string o;
			o = CRFunctions._UpperCase(OraClasses.OCISQLInfo.NormalizeName(Name, false, false));
			if (Elrevia.Delphi.Units.System.Pos(".", o) == 0)
				o = (Self.UsedConnection() as TOraSession).GetCachedSchema() + "." + o;
			return o;
		}

		/// <summary>
		/// Builds an index definition from the record set's index fields. Names are joined by ";",
		/// and the descending ones are also listed in DescFields. NAME ascending and ID descending
		/// give Fields "NAME;ID" and DescFields "ID". Opens the dataset when it is closed, and
		/// returns null when there are no index fields.
		/// </summary>
		private static TIndexDef GetDefaultIndexDef([In] TOraDataSet Self)
		{
			TIndexDef o;
			string FieldName;
			string DescFields;
			string Fields;
			if (!Self.Active)
				Self.Active = true;
			Self.Data.InitFields();
			o = null;
			if ((Self.Data as TMemData).IndexFields.Count > 0)
			{
				o = new TIndexDef(null);
				Fields = "";
				DescFields = "";
				var _s = (Self.Data as TMemData).IndexFields.Count - 1;
				int _i = 0;
				while(_i != _s + 1) {
					FieldName = (Self.Data as TMemData).IndexFields[_i].FieldDesc.Name;
					if (Fields != "")
						Fields = Fields + ";" + FieldName;
					else
						Fields = FieldName;
					if ((Self.Data as TMemData).IndexFields[_i].DescendingOrder)
					{
						if (DescFields != "")
							DescFields = DescFields + ";" + FieldName;
						else
							DescFields = FieldName;
					}
					_i++;
				}
				o.Fields = Fields;
				o.DescFields = DescFields;
				if (string.IsNullOrEmpty(o.Fields))
				{
					o.Free();
					o = null;
				}
			}
			return o;
		}
	}
}
