/*
 * Specializes the ODBC driver layer for DB2. TDB2Connection builds a DB2 ODBC connection string,
 * keeps database, port, schema and function path as numbered properties, and sends schema and path
 * to the server with SET statements. Its nested factories hand out singleton instances, so the
 * connection produces TDB2Command, TDB2Transaction and TDB2RecordSet objects. A schema or path set
 * while disconnected is only stored, and ApplyConnectProps sends it after the base connect steps;
 * one set while connected is sent at once. The schema cache is filled lazily and is emptied
 * whenever SetCurrentSchema runs.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.ODBCDac;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.ODBCDac.Units;
using Devart.DB2Dac;
using Devart.DB2Dac.Units;
using System.Runtime.InteropServices;

namespace Devart.DB2Dac
{
	[TUnitNameAttribute("Devart.DB2Dac.DB2ClassesUni")]
	public class TDB2Connection : TODBCConnection
	{
		internal string FDatabase;
		/// <summary>
		/// Port 0 means unset, and GetConnectionString substitutes 50000 for it.
		/// </summary>
		internal int FPort;
		internal string FSchema;
		internal string FFunctionPath;
		
		/// <summary>
		/// Example: database " SAMPLE ", server host1, port 0, user u and password p give
		/// database=SAMPLE;hostname=host1;port=50000;protocol=TCPIP; uid=u; pwd=p. The database is
		/// trimmed, but the server and credentials go in as they are.
		/// </summary>
		protected internal override string GetConnectionString()
		{
			string Result;
			int Port;
			Port = FPort;
			if (Port == 0)
				Port = 50000;
			Result = CRFunctions._Format("driver={IBM DB2 ODBC DRIVER};database=%s;hostname=%s;port=%d;protocol=TCPIP; uid=%s; pwd=%s", new object[]{SysUtils.Trim(FDatabase), FServer, Port, FUsername, FPassword});
			return Result;
		}
		
		protected internal override TODBCCli GetCli()
		{
			TODBCCli Result;
			Result = ODBCCallUni.GetODBCCli();
			return Result;
		}
		
		/// <summary>
		/// Runs after the base connect properties. An empty schema or path is skipped here, which
		/// leaves the server default in place rather than the fallbacks that SetCurrentSchema and
		/// SetCurrentPath would use.
		/// </summary>
		protected internal override void ApplyConnectProps()
		{
			base.ApplyConnectProps();
			if (!System.String.IsNullOrEmpty(FSchema)) {
				SetCurrentSchema(FSchema);
			}
			if (!System.String.IsNullOrEmpty(FFunctionPath)) {
				SetCurrentPath(FFunctionPath);
			}
		}
		
		public override TCRCommand.CommandFactory GetCommandClass()
		{
			TCRCommand.CommandFactory Result;
			Result = TDB2Command.DB2CommandFactory.Instance;
			return Result;
		}
		
		public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
		{
			TCRTransaction.CrTransactionClassRef Result;
			Result = TDB2Transaction.DB2TransactionFactory.Instance;
			return Result;
		}
		
		public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
		{
			TCRRecordSet.CRRecordSetFactory Result;
			Result = TDB2RecordSet.DB2RecordSetFactory.Instance;
			return Result;
		}
		
		/// <summary>
		/// Schema and path values are compared ordinally, so setting the same value again issues no
		/// SQL. When connected, the SET statement runs before the field is updated, so a statement
		/// that throws leaves the old value stored. Any other property number goes to the ODBC
		/// base, and its result is returned.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Variant] object Value)
		{
			bool Result;
			Result = true;
			switch (Prop)
			{
				case 38 /* prDatabase */: {
					FDatabase = VariantHelper.op_Implicit(Value);
					break;
				}
				case 39 /* prPort */: {
					FPort = VariantHelper.op_Implicit(Value);
					break;
				}
				case 2001 /* prSchema */: {
					if (System.String.CompareOrdinal(VariantHelper.op_Implicit(Value), FSchema) != 0) {
						if (GetConnected())
							SetCurrentSchema(VariantHelper.op_Implicit(Value));
						FSchema = VariantHelper.op_Implicit(Value);
					}
					break;
				}
				case 2002 /* prFunctionPath */: {
					if (System.String.CompareOrdinal(VariantHelper.op_Implicit(Value), FFunctionPath) != 0) {
						if (GetConnected())
							SetCurrentPath(VariantHelper.op_Implicit(Value));
						FFunctionPath = VariantHelper.op_Implicit(Value);
					}
					break;
				}
				default: {
					Result = base.SetProp(Prop, Value);
					break;
				}
			}
			return Result;
		}
		
		public override bool GetProp(int Prop, [Variant] ref object Value)
		{
			bool Result;
			Result = true;
			switch (Prop)
			{
				case 38 /* prDatabase */: {
					Value = VariantHelper.op_Implicit(FDatabase);
					break;
				}
				case 39 /* prPort */: {
					Value = VariantHelper.op_Implicit(FPort);
					break;
				}
				case 2001 /* prSchema */: {
					Value = VariantHelper.op_Implicit(FSchema);
					break;
				}
				case 2002 /* prFunctionPath */: {
					Value = VariantHelper.op_Implicit(FFunctionPath);
					break;
				}
				default: {
					Result = base.GetProp(Prop, ref Value);
					break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Copies the DB2 settings after the base copy, reading them through a cast of Source to
		/// TDB2Connection.
		/// </summary>
		public override void Assign(TCRConnection Source)
		{
			base.Assign(Source);
			FDatabase = (Source as TDB2Connection).FDatabase;
			FPort = (Source as TDB2Connection).FPort;
			FSchema = (Source as TDB2Connection).FSchema;
			FFunctionPath = (Source as TDB2Connection).FFunctionPath;
		}
		
		/// <summary>
		/// Asks the server rather than returning FSchema. It runs VALUES (CURRENT SCHEMA) on the
		/// connection's record set and reads column 1 of the first row, trimmed. An empty result
		/// set yields an empty string, and the record buffer is freed in the finally on both paths.
		/// </summary>
		public override string GetCurrentSchema()
		{
			string Result;
			IntPtr Buffer = new IntPtr();
			System.Object Value = null;
			if (!FConnected)
				throw new System.Exception(DAConsts.SConnectionIsClosed);
			CheckRecordSet();
			FRecordSet.SetSQL("VALUES (CURRENT SCHEMA)");
			FRecordSet.Open();
			FRecordSet.AllocRecBuf(ref Buffer);
			try {
				FRecordSet.GetNextRecord(Buffer);
				if (FRecordSet.Eof) {
					Result = "";
					return Result;
				}
				FRecordSet.GetFieldAsVariant(1, Buffer, ref Value);
				Result = SysUtils.Trim(CRFunctions._VarToStr(Value));
				FRecordSet.Close();
			}
			finally {
				Marshal.FreeHGlobal(Buffer);
			}
			return Result;
		}
		
		/// <summary>
		/// An empty value falls back to the user name, so SetCurrentSchema("") targets the login's
		/// own schema. The cache is cleared so that the next GetCachedSchema recomputes it from the
		/// new FSchema.
		/// </summary>
		public void SetCurrentSchema(string Value)
		{
			if (!FConnected)
				throw new System.Exception(DAConsts.SConnectionIsClosed);
			if (System.String.IsNullOrEmpty(Value)) {
				Value = FUsername;
			}
			ExecSQL("SET SCHEMA " + Value);
			FSchema = Value;
			FCachedSchema = "";
		}
		
		/// <summary>
		/// When FSchema is set, the cache holds that name normalized by the command's SQL info,
		/// with no server round trip; otherwise the server is queried once. The cached value is
		/// reused until SetCurrentSchema clears it.
		/// </summary>
		public override string GetCachedSchema()
		{
			string Result;
			if (System.String.IsNullOrEmpty(FCachedSchema)) {
				if (!System.String.IsNullOrEmpty(FSchema)) {
					FCachedSchema = FRecordSet.GetCommand().SQLInfo.NormalizeName(FSchema, false, true);
				}
				else {
					FCachedSchema = GetCurrentSchema();
				}
			}
			Result = FCachedSchema;
			return Result;
		}
		
		/// <summary>
		/// An empty value resets the path to SYSTEM PATH, USER. The statement runs through the
		/// record set's ExecCommand, not ExecSQL as in SetCurrentSchema.
		/// </summary>
		public void SetCurrentPath(string Value)
		{
			if (!FConnected)
				throw new System.Exception(DAConsts.SConnectionIsClosed);
			if (System.String.IsNullOrEmpty(Value)) {
				Value = "SYSTEM PATH, USER";
			}
			CheckRecordSet();
			FRecordSet.SetSQL("SET PATH " + Value);
			FRecordSet.ExecCommand();
			FFunctionPath = Value;
		}
		
		public TDB2Connection()
		{
		}
		
		static TDB2Connection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ClassesUni).TypeHandle);
		}
		/// <summary>
		/// Creates TDB2Connection instances. FClassParent links it to the ODBC connection factory,
		/// and the static constructor fills Prototype once.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class DB2ConnectionFactory : TODBCConnection.ODBCConnectionFactory
		{
			public static new DB2ConnectionFactory Prototype;
			public DB2ConnectionFactory()
			{
				FInstanceTypeHandle = typeof(TDB2Connection).TypeHandle;
				FClassParent = TODBCConnection.ODBCConnectionFactory.Instance;
			}
			static DB2ConnectionFactory()
			{
				Prototype = new DB2ConnectionFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDB2Connection).TypeHandle);
			}
		}
	}
	
	[TUnitNameAttribute("Devart.DB2Dac.DB2ClassesUni")]
	public class TDB2Command : TODBCCommand
	{
		/// <summary>
		/// Returns the ODBC base mapping unchanged, as does GetSQLDataType.
		/// </summary>
		protected internal override short GetCDataType(ushort DataType, ushort SubDataType)
		{
			short Result;
			Result = base.GetCDataType(DataType, SubDataType);
			return Result;
		}
		
		protected internal override short GetSQLDataType(ushort DataType, ushort SubDataType)
		{
			short Result;
			Result = base.GetSQLDataType(DataType, SubDataType);
			return Result;
		}
		
		static TDB2Command()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ClassesUni).TypeHandle);
		}
		
		public TDB2Command()
		{
		}
		/// <summary>
		/// Singleton returned by TDB2Connection.GetCommandClass. Instance is created in the static
		/// constructor, and Prototype returns that same object.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class DB2CommandFactory : TODBCCommand.IParserProvider
		{
			public static new DB2CommandFactory Instance;
			public static new DB2CommandFactory Prototype => Instance;
			public DB2CommandFactory()
			{
				FInstanceTypeHandle = typeof(TDB2Command).TypeHandle;
				FClassParent = TODBCCommand.IParserProvider.Instance;
			}
			static DB2CommandFactory()
			{
				Instance = new DB2CommandFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDB2Command).TypeHandle);
			}
		}
	}
	
	[TUnitNameAttribute("Devart.DB2Dac.DB2ClassesUni")]
	public class TDB2Transaction : TODBCTransaction
	{
		/// <summary>
		/// CheckActive runs first, then the savepoint is issued on the transaction's first
		/// connection. ON ROLLBACK RETAIN CURSORS keeps open cursors open when the transaction
		/// rolls back to this savepoint.
		/// </summary>
		public override void Savepoint([In] string Name)
		{
			TDB2Connection Conn;
			CheckActive();
			Conn = FConnections[0] as TDB2Connection;
			Conn.ExecSQL("SAVEPOINT " + Name + " ON ROLLBACK RETAIN CURSORS");
		}
		
		static TDB2Transaction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ClassesUni).TypeHandle);
		}
		
		public TDB2Transaction()
		{
		}
		/// <summary>
		/// Singleton returned by GetTransactionClass, built the same way as the command factory.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class DB2TransactionFactory : TODBCTransaction.ODBCTransactionFactory
		{
			public static new DB2TransactionFactory Instance;
			public static new DB2TransactionFactory Prototype => Instance;
			public DB2TransactionFactory()
			{
				FInstanceTypeHandle = typeof(TDB2Transaction).TypeHandle;
				FClassParent = TODBCTransaction.ODBCTransactionFactory.Instance;
			}
			static DB2TransactionFactory()
			{
				Instance = new DB2TransactionFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDB2Transaction).TypeHandle);
			}
		}
	}
	
	[TUnitNameAttribute("Devart.DB2Dac.DB2ClassesUni")]
	public partial class TDB2RecordSet : TODBCRecordSet
	{
		/// <summary>
		/// Record sets for DB2 connections run their SQL through a TDB2Command.
		/// </summary>
		protected internal override void CreateCommand()
		{
			SetCommand(new TDB2Command());
		}
		
		protected internal override int GetFieldFetchBlockSize(TFieldDesc Field)
		{
			int Result;
			Result = base.GetFieldFetchBlockSize(Field);
			return Result;
		}
		
		protected internal override int GetFieldBindSize(TFieldDesc Field)
		{
			int Result;
			Result = base.GetFieldBindSize(Field);
			return Result;
		}
		
		protected internal override bool ReadFetchBlockField(TFieldDesc Field, IntPtr Source, IntPtr Dest, int Len, ref PPieceHeader SharedPiece)
		{
			bool Result;
			Result = base.ReadFetchBlockField(Field, Source, Dest, Len, ref SharedPiece);
			return Result;
		}
		
		public override void CreateComplexField(IntPtr RecBuf, int FieldIndex, bool WithBlob)
		{
			base.CreateComplexField(RecBuf, FieldIndex, WithBlob);
		}
		
		static TDB2RecordSet()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ClassesUni).TypeHandle);
		}
		
		public TDB2RecordSet()
		{
		}
	}
}
