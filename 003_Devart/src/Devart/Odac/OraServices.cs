/*
 * Adapts the generic data-access update pipeline to Oracle and exposes an Oracle nested-table
 * collection as an in-memory dataset. TOraDataSetService creates a TOraDataSetUpdater and a
 * TOraSQLGenerator, so one dataset's service, updater and generator share the same
 * OraDataSetService through their FDataSetService fields. The updater copies command settings onto
 * its update query, returns the row id as the identity value and routes savepoints either to the
 * base class or straight to the Oracle transaction. The generator emits Oracle-flavoured SQL:
 * PL/SQL batch blocks, SELECT ... FROM Dual, FOR UPDATE NOWAIT locks and a 30-character identifier
 * limit. TTableData fetches collection elements one at a time into a linked list of items and
 * moves values between record buffers and the NestedTable by each element's stored index.
 */
using Devart.Dac;
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using System.Security.Principal;
namespace Devart.Odac
{
	[global::Elrevia.Delphi.TUnitName("Devart.Odac.OraServices")]
	public class OraDataSetUpdaterBase : TDADataSetUpdater
	{
		/// <summary>
		/// Owner cast to OraDataSetService in the constructor; it is null when the owner is some
		/// other TDataSetService.
		/// </summary>
		protected internal OraDataSetService FDataSetService;
		/// <summary>
		/// Reads the row id of the last statement from the update query's command. It reports
		/// success only for a non-empty row id, and in that case places the id string in Value.
		/// </summary>
		protected internal override bool GetIdentityFieldValue([global::Elrevia.Vcl.Variant]ref object Value)
		{
			bool result;
			OraCommand Command;
			Command = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery as TCustomDADataSet) as OraCommand;
			if (Command == null)
			{
				global::Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraServices.pas", 616);
			}
			string S;
			S = Command.GetRowId();
			result = global::Elrevia.Delphi.Units.System.CompareStr(S, "") != 0;
			if (result)
			{
				Value = S;
			}
			return result;
		}
		/// <summary>
		/// Pre-connection for inserts is requested only when the dataset's sequence mode is
		/// _smInsert.
		/// </summary>
		protected internal override bool IsNeedInsertPreconnect()
		{
			bool result;
			result = FDataSetService.FSequenceMode == SequenceModeValue._smInsert;
			return result;
		}
		/// <summary>
		/// Wraps the statements in an anonymous PL/SQL block, so "a; b;" becomes "BEGIN", "a; b;",
		/// "END;" on separate lines.
		/// </summary>
		protected internal override string PrepareBatch(string SQL)
		{
			string result;
			result = "BEGIN\r\n" + SQL + "\r\n" + "END;";
			return result;
		}
		/// <summary>
		/// Lets the base class prepare the update query first, then sets command property 1014 to
		/// true on that query's command.
		/// </summary>
		protected internal override void CheckUpdateQuery(TStatementType StatementType)
		{
			base.CheckUpdateQuery(StatementType);
			TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Instance, (TCustomDADataSet)FUpdateQuery).SetProp(1014, true);
		}
		/// <summary>
		/// CheckIRecordSet runs before the dataset's own command is read. Four command properties
		/// are then copied one by one from that command onto the update query's command, so the
		/// update query runs with the same settings.
		/// </summary>
		protected internal override void SetUpdateQueryOptions(TStatementType StatementType)
		{
			CommandPairInfo Params;
			CheckIRecordSet();
			Params.SourceCommand = GetICommand();
			Params.DestCommand = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Instance, (TCustomDADataSet)FUpdateQuery);
			CopyCommandProp(ref Params, 1010);
			CopyCommandProp(ref Params, 50);
			CopyCommandProp(ref Params, 1019);
			CopyCommandProp(ref Params, 1026);
		}
		protected internal System.ComponentModel.Component UpdateQuery
		{
			get
			{
				System.ComponentModel.Component result;
				result = FUpdateQuery;
				return result;
			}
		}
		public OraDataSetUpdaterBase(TDataSetService AOwner) : base(AOwner)
		{
			FDataSetService = AOwner as OraDataSetService;
		}
		/// <summary>
		/// The expression is trimmed and upper-cased before the comparison, so " empty_clob() "
		/// matches and yields an empty-string value with a true result. Any other expression goes
		/// to the base class, and its result is returned.
		/// </summary>
		public override bool GetDefaultExpressionValue(string DefExpr, [global::Elrevia.Vcl.Variant]ref object Value)
		{
			bool result;
			result = true;
			DefExpr = global::Devart.Dac.Units.CRFunctions._UpperCase(global::Elrevia.Vcl.Units.SysUtils.Trim(DefExpr));
			if (global::Elrevia.Delphi.Units.System.CompareStr(DefExpr, "EMPTY_BLOB()") == 0 || global::Elrevia.Delphi.Units.System.CompareStr(DefExpr, "EMPTY_CLOB()") == 0)
			{
				Value = "";
			}
			else
			{
				result = base.GetDefaultExpressionValue(DefExpr, ref Value);
			}
			return result;
		}
		/// <summary>
		/// Forces the OraServices unit's class constructor to run before this type is used.
		/// </summary>
		static OraDataSetUpdaterBase()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.OraServices).TypeHandle);
		}
		/// <summary>
		/// Reads one property value from the source command and writes the same value to the
		/// destination command.
		/// </summary>
		private static void CopyCommandProp([In]ref CommandPairInfo Commands, int Prop)
		{
			object V = null;
			Commands.SourceCommand.GetProp(Prop, ref V);
			Commands.DestCommand.SetProp(Prop, V);
		}
	}
	[global::Elrevia.Delphi.TUnitName("Devart.Odac.OraServices")]
	public class BaseSqlGenerator : TDASQLGenerator
	{
		protected internal OraDataSetService FDataSetService;
		protected internal bool FSeqReturning;
		/// <summary>
		/// FieldIsNull always reports this descriptor as not null.
		/// </summary>
		protected internal TCRFieldDesc FSeqFieldDesc;
		protected internal StringBuilder FReturnSB;
		protected internal StringBuilder FIntoSB;
		/// <summary>
		/// Accepts data type codes 13–14, 30, 102–103 and 123. Every other code, 15 included, falls
		/// outside the ranges.
		/// </summary>
		protected internal override bool IsBlobDataType(ushort DataType)
		{
			bool result;
			// The lower bounds are inclusive and the upper bounds exclusive, so 14 is accepted but
			// 15 is not.
			result = ((DataType >= 13) && (DataType < 15)) || DataType == 30 || ((DataType >= 102) && (DataType < 104)) || DataType == 123;
			return result;
		}
		protected internal override bool IsObjectDataType(ushort DataType)
		{
			bool result;
			// Extends the base set of object types with code 18.
			result = base.IsObjectDataType(DataType) || DataType == 18;
			return result;
		}
		/// <summary>
		/// Compares by object identity against FSeqFieldDesc. A match returns false without looking
		/// at either record buffer.
		/// </summary>
		protected internal override bool FieldIsNull(TCRFieldDesc FieldDesc, bool OldValue, TData Data, IntPtr OldRecBuf, IntPtr NewRecBuf)
		{
			bool result;
			if (object.Equals(FieldDesc, FSeqFieldDesc))
			{
				result = false;
			}
			else
			{
				result = base.FieldIsNull(FieldDesc, OldValue, Data, OldRecBuf, NewRecBuf);
			}
			return result;
		}
		/// <summary>
		/// Quotes the name with a leading underscore, so ID becomes "_ID" including the double
		/// quotes.
		/// </summary>
		protected internal override string GenerateIndexName(string Name)
		{
			string result;
			result = "\"_" + Name + "\"";
			return result;
		}
		protected internal override int MaxIdentLength()
		{
			int result;
			result = 30;
			return result;
		}
		protected internal override bool IsSubstituteParamName()
		{
			bool result;
			result = false;
			return result;
		}
		/// <summary>
		/// Builds the lock statement across separate builders: the table name in the header, WHERE
		/// in the middle, key conditions in FCondSB and the lock clause in the footer. NOWAIT makes
		/// Oracle fail at once on a row that is already locked, instead of waiting for it.
		/// </summary>
		protected internal override void GenerateLockSQL(TKeyAndDataFields KeyAndDataFields, [DefaultParameterValue(-1)]int Index)
		{
			FHeaderSB.Append("SELECT * FROM ");
			FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.Options.QuoteNames, false));
			FMiddleSB.Append("\r\nWHERE\r\n  ");
			GenerateConditions(FCondSB, TStatementType.stLock, false, KeyAndDataFields, Index);
			FFooterSB.Append("\r\nFOR UPDATE NOWAIT");
		}
		public BaseSqlGenerator(TDADataSetService Owner) : base(Owner)
		{
			FDataSetService = Owner as OraDataSetService;
		}
		/// <summary>
		/// In compatibility mode no SQL is generated and an empty string is returned. Otherwise the
		/// base generator produces the statement.
		/// </summary>
		public override string GenerateSQL(TStatementType StatementType, bool ModifiedFieldsOnly, TDAParams Params, [DefaultParameterValue(-1)]int Index)
		{
			string result;
			if (FDataSetService.CompatibilityMode())
			{
				result = "";
			}
			else
			{
				result = base.GenerateSQL(StatementType, ModifiedFieldsOnly, Params, Index);
			}
			return result;
		}
		/// <summary>
		/// Dual gives exactly one row, so "1, 2" becomes SELECT 1, 2 FROM Dual and returns those
		/// values once.
		/// </summary>
		public override string GenerateSelectValues(string ValuesList)
		{
			string result;
			result = "SELECT " + ValuesList + " FROM Dual";
			return result;
		}
		static BaseSqlGenerator()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.OraServices).TypeHandle);
		}
		/// <summary>
		/// Adds ", " to both the field list and the parameter list, but only when the field list
		/// already has text. This keeps the two lists in step and avoids a leading comma.
		/// </summary>
		private static void AppendFieldSeparator(BaseSqlGenerator Self)
		{
			if (Self.FFldSB.Length > 0)
			{
				Self.FFldSB.Append(", ");
				Self.FFldParamSB.Append(", ");
			}
		}
	}
	[global::Elrevia.Delphi.TUnitName("Devart.Odac.Ora")]
	public class TOraDataSetUpdater : OraDataSetUpdaterBase
	{
		/// <summary>
		/// Copies LOB caching, string-conversion and temporary LOB update options from the dataset
		/// onto the update query, after the base copies the command properties. Both casts expect
		/// TOraDataSet instances.
		/// </summary>
		protected internal override void SetUpdateQueryOptions(TStatementType StatementType)
		{
			TOraDataSet A;
			TOraDataSet B;
			base.SetUpdateQueryOptions(StatementType);
			A = FDataSet as TOraDataSet;
			B = UpdateQuery as TOraDataSet;
			B.Options.set_CacheLobs(A.Options.get_CacheLobs());
			B.Options.set_FieldsAsString(A.Options.get_FieldsAsString());
			B.Options.set_RawAsString(A.Options.get_RawAsString());
			B.Options.TemporaryLobUpdate = A.Options.TemporaryLobUpdate;
		}
		protected internal override bool PerformRefreshRecord()
		{
			bool result;
			result = base.PerformRefreshRecord();
			return result;
		}
		/// <summary>
		/// When the global UseLockInTransaction flag or cached updates is set, the base class
		/// handles the savepoint. Otherwise it is set directly on the update transaction, which is
		/// taken to be a TOraTransaction.
		/// </summary>
		protected internal override void SetSavepoint(string SavepointName, bool CachedUpdates)
		{
			TOraTransaction Transaction;
			if (Devart.Odac.Units.Ora.UseLockInTransaction | CachedUpdates)
			{
				base.SetSavepoint(SavepointName, CachedUpdates);
			}
			else
			{
				Transaction = this.UsedUpdateTransaction() as TOraTransaction;
				Transaction.Savepoint(SavepointName);
			}
		}
		/// <summary>
		/// Mirrors SetSavepoint's choice between the base class and the transaction. On the
		/// transaction path any exception from the rollback is caught here and does not reach the
		/// caller.
		/// </summary>
		protected internal override void RollbackToSavepoint(string SavepointName, bool CachedUpdates)
		{
			TOraTransaction Transaction;
			if (Devart.Odac.Units.Ora.UseLockInTransaction | CachedUpdates)
			{
				base.RollbackToSavepoint(SavepointName, CachedUpdates);
			}
			else
			{
				try
				{
					Transaction = this.UsedUpdateTransaction() as TOraTransaction;
					Transaction.RollbackToSavepoint(SavepointName);
				}
				catch (Exception E)
				{
					// Unwraps non-Exception throwables, assigns the result to CurrentException,
					// then clears it again.
					object ExceptionObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E; global::Elrevia.Delphi.Units.System.CurrentException = ExceptionObject; global::Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		static TOraDataSetUpdater()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		public TOraDataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
		}
	}
	[global::Elrevia.Delphi.TUnitName("Devart.Odac.Ora")]
	public class TOraDataSetService : OraDataSetService
	{
		/// <summary>
		/// Ties the service to the Oracle-specific updater; CreateSQLGenerator below does the same
		/// for the Oracle generator.
		/// </summary>
		protected internal override void CreateDataSetUpdater()
		{
			SetDataSetUpdater(new TOraDataSetUpdater(this));
		}
		protected internal override void CreateSQLGenerator()
		{
			SetSQLGenerator(new TOraSQLGenerator(this));
		}
		/// <summary>
		/// True only when the global OraQueryCompatibilityMode flag is on and the dataset is a
		/// TOraQuery. Other dataset classes never enter compatibility mode.
		/// </summary>
		protected internal override bool CompatibilityMode()
		{
			bool result;
			result = Devart.Odac.Units.Ora.OraQueryCompatibilityMode && FDataSet is TOraQuery;
			return result;
		}
		protected internal override TField.FieldClass GetFieldClass(TFieldType FieldType)
		{
			TField.FieldClass result;
			result = Devart.Odac.Units.Ora.GetODACFieldClass(FieldType);
			return result;
		}
		static TOraDataSetService()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		public TOraDataSetService(TMemDataSet AOwner) : base(AOwner)
		{
		}
		/// <summary>
		/// Metaclass factory for TOraDataSetService. Its parent is the generic
		/// DADataSetServiceFactory instance, and the static constructor creates the shared Factory
		/// instance.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class OraDataSetServiceFactory : Devart.Dac.TDADataSetService.DADataSetServiceFactory
		{
			public static new OraDataSetServiceFactory Factory;
			public OraDataSetServiceFactory()
			{
				FInstanceTypeHandle = typeof(TOraDataSetService).TypeHandle;
				FClassParent = Devart.Dac.TDADataSetService.DADataSetServiceFactory.Instance;
			}
			static OraDataSetServiceFactory()
			{
				Factory = new OraDataSetServiceFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraDataSetService).TypeHandle);
			}
		}
	}
	[global::Elrevia.Delphi.TUnitName("Devart.Odac.Ora")]
	public class TOraSQLGenerator : BaseSqlGenerator
	{
		/// <summary>
		/// Codes 18 and 16 count as modified whenever cached updates are on. Otherwise the field's
		/// own Modified flag decides, and a field missing from the dataset counts as unmodified.
		/// Code 116 compares the new value with the old one, and all other codes go to the base
		/// class.
		/// </summary>
		protected internal override bool FieldModified(TCRFieldDesc FieldDesc)
		{
			bool result;
			TField Field;
			if (FieldDesc.DataType == 18)
			{
				if ((FDataSet as TOraDataSet).CachedUpdates)
				{
					result = true;
				}
				else
				{
					Field = FDataSet.GetField(FieldDesc);
					result = Field != null && (Field as TOraDataSetField).Modified;
				}
			}
			else if (FieldDesc.DataType == 16)
			{
				if ((FDataSet as TOraDataSet).CachedUpdates)
				{
					result = true;
				}
				else
				{
					Field = FDataSet.GetField(FieldDesc);
					result = Field != null && (Field as TOraReferenceField).Modified;
				}
			}
			else if (FieldDesc.DataType == 116)
			{
				Field = FDataSet.FindField(FieldDesc.Name);
				result = Field != null && global::Devart.Dac.Units.MemUtils.VarEqual(Field.NewValue, Field.OldValue) == false;
			}
			else
			{
				result = base.FieldModified(FieldDesc);
			}
			return result;
		}
		static TOraSQLGenerator()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		public TOraSQLGenerator(TDADataSetService Owner) : base(Owner)
		{
		}
	}
	[global::Elrevia.Delphi.TUnitName("Devart.Odac.OraObjects")]
	public partial class TTableData : TMemData
	{
		/// <summary>
		/// Collection the dataset reads from and writes to. It is reference-counted through
		/// SetTable and released in Dispose.
		/// </summary>
		internal NestedTable FTable;
		/// <summary>
		/// Byte offset, from the start of a record's data, of the 32-bit collection index stored
		/// for each row.
		/// </summary>
		internal ushort FIndexOfs;
		internal bool FIncludeObjectField;
		/// <summary>
		/// Index of the last element fetched from the collection; InternalOpen resets it to -1 so
		/// fetching starts from the beginning.
		/// </summary>
		protected internal int LastIndex;
		/// <summary>
		/// Releases the previous table and adds a reference to the new one. Assigning the same
		/// table again does nothing, so its reference count stays unchanged.
		/// </summary>
		internal void SetTable(NestedTable Value)
		{
			if (object.Equals(FTable, Value) == false)
			{
				if (FTable != null)
				{
					FTable.Release();
				}
				FTable = Value;
				if (FTable != null)
				{
					FTable.AddRef();
				}
			}
		}
		protected internal void Check(int Status)
		{
			FTable.Check(Status);
		}
		protected internal override void InternalPrepare()
		{
		}
		protected internal override void InternalOpen([DefaultParameterValue(false)]bool DisableInitFields)
		{
			base.InternalOpen(DisableInitFields);
			FEOF = false;
			LastIndex = -1;
			if (DisableInitFields == false)
			{
				InitFields();
			}
		}
		/// <summary>
		/// For items with ItemType 15 a pointer-sized field descriptor (FieldNo 1) is added first.
		/// It is hidden unless IncludeObjectField is set, and InitObjectFields then adds the
		/// element type's attributes under it. Other item types build their fields from the table's
		/// own object type.
		/// </summary>
		protected internal override void InternalInitFields()
		{
			TFieldDesc F;
			TObjectType ObjType;
			if (FTable != null)
			{
				F = null;
				if (FTable.ItemType == 15)
				{
					ObjType = FTable.ObjectType[0].ObjectType;
					F = new TFieldDesc();
					F.Name = FTable.ObjectType[0].Name;
					F.DataType = ObjType.DataType;
					F.Size = Marshal.SizeOf(typeof(IntPtr));
					F.ObjectType = ObjType;
					F.HiddenObject = !FIncludeObjectField;
					F.FieldNo = 1;
					FFields.Add(F);
				}
				else
				{
					ObjType = FTable.ObjectType;
				}
				InitObjectFields(ObjType, F);
				// Resizes the single value field to fit its element type. String items reserve a
				// terminator: a Length of 10 gives 11 bytes for ANSI items and (10 + 1) * 2 = 22
				// bytes for wide items.
				switch (FTable.ItemType)
				{
					case 8:
						Fields[0].Size = Marshal.SizeOf(typeof(Elrevia.Delphi.TDateTime));
						break;
					case 5:
						Fields[0].Size = 8;
						break;
					case 4:
						Fields[0].Size = 4;
						break;
					case 11:
						Fields[0].Size = 8;
						break;
					case 1:
						Fields[0].Size = Fields[0].Length + 1;
						break;
					case 25:
						Fields[0].Size = (Fields[0].Length + 1) * 2;
						break;
				}
			}
		}
		/// <summary>
		/// Reserves four extra bytes, which InitFields then addresses through FIndexOfs as the last
		/// four bytes of the record.
		/// </summary>
		protected internal override ushort GetIndicatorSize()
		{
			ushort result;
			result = (ushort)(base.GetIndicatorSize() + 4);
			return result;
		}
		/// <summary>
		/// Deletes the collection element whose index was stored in the current item when it was
		/// fetched.
		/// </summary>
		protected internal override void InternalDelete()
		{
			int Index;
			Index = Marshal.ReadInt32((IntPtr)CurrentItem, Marshal.SizeOf(typeof(TItemHeader)) + FIndexOfs);
			FTable.DeleteItem(Index);
		}
		protected internal override void InternalUpdate(IntPtr RecBuf)
		{
		}
		/// <summary>
		/// Asks OCITableNext for the element after LastIndex, which advances LastIndex. An Index of
		/// 1 back from the call means another element exists. An unallocated or null table yields
		/// false.
		/// </summary>
		protected internal override bool Fetch([DefaultParameterValue(false)]bool FetchBack)
		{
			bool Result;
			int Index;
			Result = false;
			if (FTable != null)
			{
				FTable.CheckAlloc(false);
				if (!FTable.IsNull)
				{
					Index = 0;
					Check(Devart.Odac.Units.OraCall.OCITableNext.Invoke(FTable.FOCIEnv, Devart.Odac.Units.OraCall.hOCIError, LastIndex, FTable.Instance, ref LastIndex, ref Index));
					Result = Index == 1;
				}
			}
			// Each fetched element becomes a new item appended to the doubly linked list. Its
			// collection index is written at FIndexOfs, and its Order is one more than the
			// previous tail's, so the first item has Order 1 and the third has Order 3.
			PItemHeader I = default(PItemHeader);
			if (Result)
			{
				BlockMan.AllocItem(ref I);
				Marshal.WriteInt32((IntPtr)I, Marshal.SizeOf(typeof(TItemHeader)) + FIndexOfs, LastIndex);
				// Object and reference elements need live handles in the item's data, so
				// FetchComplexFields fills them for the element at LastIndex.
				switch (FTable.ItemType)
				{
					case 15:
					case 16:
						FetchComplexFields(Devart.Dac.Units.MemUtils.PtrOffset((IntPtr)I, Marshal.SizeOf(typeof(TItemHeader))), true);
						break;
				}
				if ((IntPtr)FirstItem == IntPtr.Zero)
				{
					FirstItem = I;
				}
				I.Prev = LastItem;
				I.Next = (PItemHeader)IntPtr.Zero;
				I.Flag = 0xEE;
				if ((IntPtr)LastItem != IntPtr.Zero)
				{
					LastItem.Next = I;
					I.Order = LastItem.Order + 1;
				}
				else
				{
					I.Order = 1;
				}
				LastItem = I;
				I.Rollback = (PItemHeader)IntPtr.Zero;
				I.Status = TItemStatus.isUnmodified;
				I.UpdateResult = TUpdateRecAction.urNone;
			}
			return Result;
		}
		/// <summary>
		/// Counts only what has been fetched so far. Right after InternalOpen LastIndex is -1,
		/// giving 0, and after fetching index 4 it gives 5.
		/// </summary>
		protected internal override int GetRecordCount()
		{
			int Result;
			Result = LastIndex + 1;
			return Result;
		}
		public TTableData()
		{
			FRequireEmptyStrToNull = true;
		}
		/// <summary>
		/// The Disposed_ flag keeps a second call from releasing the table twice.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				if (FTable != null)
				{
					FTable.Release();
				}
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Clears all fetched items and reopens with field initialization, so LastIndex returns to
		/// -1 and fetching restarts.
		/// </summary>
		public override void Reopen()
		{
			FreeData();
			InitData();
			InternalOpen(false);
		}
		/// <summary>
		/// Must follow field setup, because RecordSize is known only after base.InitFields has run.
		/// </summary>
		public override void InitFields()
		{
			base.InitFields();
			FIndexOfs = unchecked ((ushort)(RecordSize - 4));
		}
		/// <summary>
		/// Reads the element's null flag into field 1 and then writes its value at the start of the
		/// buffer in the layout its item type needs. Dates and floats are written as 64-bit double
		/// bits.
		/// </summary>
		public override void GetRecord(IntPtr RecBuf)
		{
			bool IsNull = default;
			int Index;
			int Size;
			Elrevia.Delphi.AnsiString S;
			string WS;
			base.GetRecord(RecBuf);
			if (!Eof && !Bof && (IntPtr)CurrentItem != IntPtr.Zero)
			{
				Index = Marshal.ReadInt32((IntPtr)CurrentItem, Marshal.SizeOf(typeof(TItemHeader)) + FIndexOfs);
				IsNull = FTable.get_ItemIsNull(Index);
				SetNull(1, RecBuf, IsNull);
				if (!IsNull)
				{
					switch (FTable.ItemType)
					{
						case 8:
							Marshal.WriteInt64(RecBuf, BitConverter.DoubleToInt64Bits((double)FTable.get_ItemAsDateTime(Index)));
							break;
						case 5:
							Marshal.WriteInt64(RecBuf, BitConverter.DoubleToInt64Bits(FTable.get_ItemAsFloat(Index)));
							break;
						case 4:
							Marshal.WriteInt32(RecBuf, FTable.get_ItemAsInteger(Index));
							break;
						case 11:
							Marshal.WriteInt64(RecBuf, FTable.get_ItemAsLargeInt(Index));
							break;
						case 1:
							// The copy is clamped to the element type's declared length plus one
							// terminator byte: a 12-character value with length 10 copies 11
							// bytes.
							S = FTable.get_ItemAsAnsiString(Index);
							Size = (S.Data != null) ? S.Data.Length : 0;
							if (Size > FTable.ObjectType[0].Length)
							{
								Size = FTable.ObjectType[0].Length;
							}
							Devart.Dac.Units.MemUtils.CopyBufferAnsi(S, RecBuf, Size + 1);
							break;
						case 25:
							WS = FTable.get_ItemAsWideString(Index);
							// Same clamping as the ANSI branch, counted in two-byte characters:
							// length 10 copies (10 + 1) * 2 = 22 bytes.
							Size = (WS != null) ? WS.Length : 0;
							if (Size > FTable.ObjectType[0].Length)
							{
								Size = FTable.ObjectType[0].Length;
							}
							Devart.Dac.Units.MemUtils.CopyBufferUni(WS, RecBuf, (Size + 1) * 2);
							break;
						case 15:
						case 16:
							// Object and reference rows pass on the handle stored at the start of
							// the item's data instead of a converted value.
							Marshal.WriteIntPtr(RecBuf, Marshal.ReadIntPtr((IntPtr)CurrentItem, Marshal.SizeOf(typeof(TItemHeader))));
							break;
						default:
							global::Elrevia.Delphi.Units.System.Assert(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 5125);
							break;
					}
				}
			}
		}
		/// <summary>
		/// At BOF the first item is fetched if none exists yet, and FEOF is set when the collection
		/// is empty. Later calls follow Next. At the end of the list one more element is fetched,
		/// and only when that fetch fails does the dataset reach EOF.
		/// </summary>
		public override void GetNextRecord(IntPtr RecBuf)
		{
			bool HaveMore;
			PItemHeader CurrItem;
			if (!Eof)
			{
				if (Bof)
				{
					if ((IntPtr)FirstItem == IntPtr.Zero)
					{
						HaveMore = Fetch(false);
						if (HaveMore)
						{
							FBOF = false;
						}
						else
						{
							FEOF = true;
						}
					}
					else
					{
						FBOF = false;
					}
					CurrentItem = FirstItem;
					if ((IntPtr)CurrentItem == IntPtr.Zero)
					{
						FEOF = true;
					}
					else
					{
						GetRecord(RecBuf);
					}
				}
				else
				{
					CurrItem = CurrentItem;
					CurrentItem = CurrentItem.Next;
					if ((IntPtr)CurrentItem == IntPtr.Zero)
					{
						HaveMore = Fetch(false);
						if (HaveMore)
						{
							// Fetch has linked the new item after the previous current item, so
							// CurrItem.Next is the just-fetched item.
							CurrentItem = CurrItem.Next;
							GetRecord(RecBuf);
						}
						else
						{
							FEOF = true;
						}
					}
					else
					{
						GetRecord(RecBuf);
					}
				}
			}
		}
		/// <summary>
		/// Writes the buffer's value back into the collection at the index stored in the record.
		/// Item type 15 never becomes null here; for it the buffer's object handle is stored back
		/// into the current item instead.
		/// </summary>
		public override void PutRecord(IntPtr RecBuf)
		{
			int Index;
			Elrevia.Delphi.AnsiString U;
			base.PutRecord(RecBuf);
			if (!Eof && !Bof && (IntPtr)CurrentItem != IntPtr.Zero)
			{
				Index = Marshal.ReadInt32(RecBuf, FIndexOfs);
				if (FTable.ItemType != 15 && GetNull(1, RecBuf))
				{
					FTable.set_ItemIsNull(Index, true);
				}
				else
				{
					switch (FTable.ItemType)
					{
						case 8:
							FTable.set_ItemAsDateTime(Index, (Elrevia.Delphi.TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(RecBuf)));
							break;
						case 5:
							FTable.set_ItemAsFloat(Index, BitConverter.Int64BitsToDouble(Marshal.ReadInt64(RecBuf)));
							break;
						case 4:
							FTable.set_ItemAsInteger(Index, Marshal.ReadInt32(RecBuf));
							break;
						case 11:
							FTable.set_ItemAsLargeInt(Index, Marshal.ReadInt64(RecBuf));
							break;
						case 1:
							U.Data = global::Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringAnsi(RecBuf));
							FTable.set_ItemAsAnsiString(Index, U);
							break;
						case 25:
							FTable.set_ItemAsWideString(Index, Marshal.PtrToStringUni(RecBuf));
							break;
						case 15:
							Marshal.WriteIntPtr((IntPtr)CurrentItem, Marshal.SizeOf(typeof(TItemHeader)), Marshal.ReadIntPtr(RecBuf));
							break;
						default:
							global::Elrevia.Delphi.Units.System.Assert(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 5160);
							break;
					}
				}
			}
		}
		/// <summary>
		/// For object elements, the object the current item's handle points to is put back into the
		/// collection at the item's index.
		/// </summary>
		public override void CancelRecord(IntPtr RecBuf)
		{
			base.CancelRecord(RecBuf);
			if (FTable.ItemType == 15)
			{
				int Index;
				OraDbObject O;
				Index = Marshal.ReadInt32((IntPtr)CurrentItem, Marshal.SizeOf(typeof(TItemHeader)) + FIndexOfs);
				O = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr((IntPtr)CurrentItem, Marshal.SizeOf(typeof(TItemHeader)))) as OraDbObject;
				FTable.set_ItemAsObject(Index, O);
			}
		}
		/// <summary>
		/// Calls the base CreateComplexFields rather than this class's override, so no fresh
		/// objects are allocated here. Top-level object and reference fields receive the
		/// collection's existing element at LastIndex, with its reference count raised.
		/// </summary>
		public void FetchComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			base.CreateComplexFields(RecBuf, WithBlob);
			int i;
			TFieldDesc TempField;
			IntPtr ItemBuf;
			OraDbObject SubObj;
			OraRef Ref;
			for (i = 0; i <= FieldCount - 1; i++)
			{
				TempField = Fields[i];
				if (!TempField.HasParent())
				{
					switch (TempField.DataType)
					{
						case 15:
							ItemBuf = Devart.Dac.Units.MemUtils.PtrOffset(RecBuf, TempField.Offset);
							SubObj = FTable.get_ItemAsObject(LastIndex);
							SubObj.AddRef();
							Marshal.WriteIntPtr(ItemBuf, SubObj.GCHandle);
							break;
						case 16:
							ItemBuf = Devart.Dac.Units.MemUtils.PtrOffset(RecBuf, TempField.Offset);
							Ref = FTable.get_ItemAsRef(LastIndex);
							Ref.AddRef();
							Marshal.WriteIntPtr(ItemBuf, Ref.GCHandle);
							break;
					}
				}
			}
		}
		/// <summary>
		/// Allocates a new object, reference or LOB value for each top-level field of those types.
		/// Because | binds tighter than &amp;&amp;, a field must have no parent and then be either
		/// a non-blob type or have WithBlob set.
		/// </summary>
		public override void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			base.CreateComplexFields(RecBuf, WithBlob);
			int i;
			TFieldDesc TempField;
			IntPtr ItemBuf;
			OraDbObject Obj;
			OraRef Ref;
			for (i = 0; i <= FieldCount - 1; i++)
			{
				TempField = Fields[i];
				if (!TempField.HasParent() && !(global::Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TTableData.IBlobFieldTypes).IsBlobFieldType(TempField.DataType) | WithBlob)
				{
					ItemBuf = Devart.Dac.Units.MemUtils.PtrOffset(RecBuf, TempField.Offset);
					switch (TempField.DataType)
					{
						case 15:
							Obj = new OraDbObject(TempField.ObjectType as OraObjectType);
							Obj.OCIError = FTable.OCIError;
							Obj.AllocObject(FTable.OCISvcCtx);
							Marshal.WriteIntPtr(ItemBuf, Obj.GCHandle);
							break;
						case 16:
							Ref = new OraRef(TempField.ObjectType as OraObjectType);
							Ref.OCIError = FTable.OCIError;
							Marshal.WriteIntPtr(ItemBuf, Ref.GCHandle);
							break;
						case 116:
							Obj = new OraLobValue(TempField.ObjectType as OraObjectType);
							Obj.OCIError = FTable.OCIError;
							Obj.AllocObject(FTable.OCISvcCtx);
							Marshal.WriteIntPtr(ItemBuf, Obj.GCHandle);
							break;
					}
				}
			}
		}
		/// <summary>
		/// Releases the object and reference handles under the same selection rule as
		/// CreateComplexFields, before the base frees the rest of the buffer.
		/// </summary>
		public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			int i;
			TFieldDesc TempField;
			for (i = 0; i <= FieldCount - 1; i++)
			{
				TempField = Fields[i];
				if (!TempField.HasParent() && !(global::Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TTableData.IBlobFieldTypes).IsBlobFieldType(TempField.DataType) | WithBlob)
				{
					switch (TempField.DataType)
					{
						case 15:
						case 16:
							(Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Devart.Dac.Units.MemUtils.PtrOffset(RecBuf, TempField.Offset))) as TSharedObject).Release();
							break;
					}
				}
			}
			base.FreeComplexFields(RecBuf, WithBlob);
		}
		/// <summary>
		/// Destination buffers must already hold handles, since values are assigned into the
		/// existing destination objects rather than replacing them.
		/// </summary>
		public override void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
		{
			base.CopyComplexFields(Source, Dest, WithBlob);
			int i;
			TFieldDesc TempField;
			OraDbObject Obj;
			OraDbObject ObjCopy;
			IntPtr SourceBuf;
			IntPtr DestBuf;
			for (i = 0; i <= FieldCount - 1; i++)
			{
				TempField = Fields[i];
				if (!TempField.HasParent() && !(global::Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TTableData.IBlobFieldTypes).IsBlobFieldType(TempField.DataType) | WithBlob)
				{
					SourceBuf = Marshal.ReadIntPtr(Devart.Dac.Units.MemUtils.PtrOffset(Source, TempField.Offset));
					DestBuf = Marshal.ReadIntPtr(Devart.Dac.Units.MemUtils.PtrOffset(Dest, TempField.Offset));
					switch (TempField.DataType)
					{
						case 15:
						case 16:
							Obj = Devart.Dac.Units.MemUtils.GetGCHandleTarget(SourceBuf) as OraDbObject;
							ObjCopy = Devart.Dac.Units.MemUtils.GetGCHandleTarget(DestBuf) as OraDbObject;
							ObjCopy.Assign(Obj);
							break;
					}
				}
			}
		}
		[Browsable(false)]
		public NestedTable Table
		{
			get
			{
				NestedTable Result;
				Result = FTable;
				return Result;
			}
			set
			{
				SetTable(value);
			}
		}
		[Browsable(false)]
		public bool IncludeObjectField
		{
			get
			{
				bool Result;
				Result = FIncludeObjectField;
				return Result;
			}
			set
			{
				FIncludeObjectField = value;
			}
		}
		static TTableData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.OraObjects).TypeHandle);
		}
		/// <summary>
		/// Metaclass factory for TTableData. GetMetaFromObject returns it so the complex-field
		/// methods can call IsBlobFieldType; its parent is the generic TData factory.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class IBlobFieldTypes : Devart.Dac.TData.DataFactory
		{
			public static new IBlobFieldTypes Instance;
			public IBlobFieldTypes()
			{
				FInstanceTypeHandle = typeof(TTableData).TypeHandle;
				FClassParent = Devart.Dac.TData.DataFactory.Instance;
			}
			static IBlobFieldTypes()
			{
				Instance = new IBlobFieldTypes();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTableData).TypeHandle);
			}
		}
	}
}
