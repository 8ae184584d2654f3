/*
 * Builds and manages ASE connections over ODBC. TASEConnection turns its server, port, database
 * and application settings into an ODBC connection string and records which driver it chose. After
 * each connect it re-applies the ansinull setting. It can also open a second connection, copied
 * from itself through Assign, for work that must not share its session. The command, parameter,
 * parser and transaction classes plug ASE behaviour into the generic ODBC layer, and each static
 * constructor forces the unit class's static initialization to run first.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac;
using Devart.ODBCDac.Units;
using Devart.ASEDac.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Devart.ASEDac
{

[TUnitName("Devart.ASEDac.ASEClassesUni")]
public partial class TASEConnection : Devart.ODBCDac.TODBCConnection
{
	/// <summary>
	/// Database name. It is appended to the connection string only when it is non-blank after
	/// trimming, and GetCachedCatalog uses it before falling back to a query.
	/// </summary>
	internal string FDatabase;
	/// <summary>
	/// Zero means the connection string uses port 5000.
	/// </summary>
	internal int FPort;
	/// <summary>
	/// GetConnectionString sets this to the driver it picked, and IsReturnValueAllowed reads it, so
	/// it reflects a driver only once a connection string has been built.
	/// </summary>
	internal TASEDriverType FDriverType;
	/// <summary>
	/// The constructor starts this at true. It is kept even while disconnected, and Connect sends
	/// it to the server after every base connect.
	/// </summary>
	internal bool FAnsiNull;
	/// <summary>
	/// GetServiceConnection creates this on first use. It is disconnected together with this
	/// connection and freed in Dispose.
	/// </summary>
	internal TASEConnection FServiceConnection;
	internal string FApplicationName;

internal void SetAnsiNull([In] bool Value)
{
	// Only a change is sent to the server. While disconnected, the value is just stored and
	// Connect applies it later.
	if(FAnsiNull != Value)
	{
		FAnsiNull = Value;
		if(FConnected)
			InternalSetAnsiNull(FAnsiNull);
	}
}

protected internal override string GetConnectionString()
{
	int i;
	string result;
	string S;
	string vStrTemp;

	// A blank or whitespace-only server falls back to localhost. With FServer blank and FPort 0,
	// the first form gives server=localhost;port=5000 and the second gives NA=localhost,5000.
	S = SysUtils.Trim(FServer);
	if (DelphiSystem.CompareStrings(S, "") == 0)
		S = "localhost";

	i = FPort;
	if (i == 0)
		i = 5000;
	string database = SysUtils.Trim(FDatabase);
	string application = SysUtils.Trim(FApplicationName);
	
	if (IsDriverPresent("Adaptive Server Enterprise")) {
		vStrTemp = "DRIVER={Adaptive Server Enterprise};UID=%s;PWD=%s;server=%s;port=%d";
		result = CRFunctions._Format(vStrTemp, new object[] { FUsername, FPassword, S, i });
		if (DelphiSystem.CompareStrings(database, "") != 0)
			result = result + ";database= " + database;
		if (DelphiSystem.CompareStrings(application, "") != 0)
			result = result + ";App= " + application;
		FDriverType = TASEDriverType.ad15;
	} else { // "Sybase ASE ODBC Driver"
		vStrTemp = "DRIVER={Sybase ASE ODBC Driver};UID=%s;PWD=%s;NA=%s,%d";
		result = CRFunctions._Format(vStrTemp, new object[] { FUsername, FPassword, S, i });
		if (DelphiSystem.CompareStrings(database, "") != 0)
			result = result + ";DB= " + database;
		if (DelphiSystem.CompareStrings(application, "") != 0)
			result = result + ";App= " + application;
		FDriverType = TASEDriverType.ad12;
	}

	return result;
}

protected internal override bool IsReturnValueAllowed()
{
	bool result;
	// True unless the connection string was last built for the ad15 driver.
	result =Convert.ToBoolean(!(FDriverType == TASEDriverType.ad15));
	return result;
}

protected internal override bool OutParamIsInOut()
{
	bool result;
	result = true;
	return result;
}
protected internal void SetDatabase([In] string Value)
{
	// Requires an open connection and a non-empty name. The name is normalized before it goes into
	// the USE statement.
	if(!FConnected)
		throw new Exception(DelphiSystem.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
	if(DelphiSystem.CompareStrings(Value, "") == 0)
		throw new Exception(DelphiSystem.LoadResourceString(typeof(ODBCConstsUni), "Devart.ODBCDac.ODBCConstsUni:SWrongDatabaseName"));
	ExecSQL("USE " + FRecordSet.GetCommand().SQLInfo.NormalizeName(Value, false, false));
	// FDatabase is stored only after USE succeeds. Clearing the cache makes GetCachedCatalog
	// recompute from the new name.
	FDatabase = Value;
	FCachedCatalog = "";
}
protected internal void InternalSetAnsiNull([In] bool Value)
{
	if(Value)
		ExecSQL("set ansinull on");
	else
		ExecSQL("set ansinull off");
}

public TASEConnection()
 : base()
{
	FAnsiNull = true;
}
public override void Dispose()
{
	if (!Disposed_)
	{
		FServiceConnection.Free();
		FServiceConnection = null;
		base.Dispose();
		Disposed_ = true;
	}
}
public override TCRCommand.CommandFactory GetCommandClass()
{
	TCRCommand.CommandFactory result;
	result = TASECommand.ASECommandFactory.Instance;
	return result;
}
public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
{
	TCRTransaction.CrTransactionClassRef result;
	result = TASETransaction.ASETransactionFactory.Instance;
	return result;
}
public override void Connect([In] string ConnectString)
{
	base.Connect(ConnectString);
	// Runs after the base connect so that a value set while disconnected reaches the new session.
	InternalSetAnsiNull(FAnsiNull);
}
public override void Disconnect()
{
	// The service connection is closed together with this one, but the object is kept for reuse.
	if(FServiceConnection != null)
		FServiceConnection.Disconnect();
	base.Disconnect();
}
public TASEConnection GetServiceConnection()
{
	TASEConnection result;
	// Created on first use and reconnected whenever it is found closed. Assign copies the current
	// settings on each reconnect, so later changes to this connection reach it only after it has
	// been disconnected.
	if(FServiceConnection == null)
		FServiceConnection = new TASEConnection();
	if(!FServiceConnection.FConnected)
	{
		FServiceConnection.Assign(this);
		FServiceConnection.Connect("");
	}
	result = FServiceConnection;
	return result;
}
public override bool SetProp(int Prop,[In][Variant] object Value)
{
	bool result;
	result = true;
	switch(Prop)
	{
		case 38:
			// Property 38 is the database. When connected, SetDatabase issues USE and throws on an
			// empty name, leaving FDatabase unchanged. When disconnected, the name is only stored
			// for the next connection string.
			if(DelphiSystem.CompareStrings(VariantHelper.op_Implicit(Value), FDatabase) != 0)
			{
				if(GetConnected())
					SetDatabase(VariantHelper.op_Implicit(Value));
				FDatabase = VariantHelper.op_Implicit(Value);
			}
			break;
		case 39:
			FPort = VariantHelper.op_Implicit(Value);
			break;
		case 2001:
			SetAnsiNull(VariantHelper.op_Implicit(Value));
			break;
		case 2002:
			FApplicationName = VariantHelper.op_Implicit(Value);
			break;
		default:
			result = base.SetProp(Prop, Value);
			break;
	}
	return result;
}
public override bool GetProp(int Prop,[Variant] ref object Value)
{
	bool result;
	result = true;
	switch(Prop)
	{
		case 38:
			Value = VariantHelper.op_Implicit(FDatabase);
			break;
		case 39:
			Value = VariantHelper.op_Implicit(FPort);
			break;
		case 40:
			Value = VariantHelper.op_Implicit((short)1960);
			break;
		case 2001:
			Value = VariantHelper.op_Implicit(FAnsiNull);
			break;
		case 2002:
			Value = VariantHelper.op_Implicit(FApplicationName);
			break;
		default:
			result = base.GetProp(Prop, ref Value);
			break;
	}
	return result;
}
public override void Assign(TCRConnection Source)
{
	base.Assign(Source);
	// The casts require Source to be a TASEConnection; any other type raises InvalidCastException.
	FDatabase = ((TASEConnection)Source).FDatabase;
	FPort = ((TASEConnection)Source).FPort;
	FAnsiNull = ((TASEConnection)Source).FAnsiNull;
	FApplicationName = ((TASEConnection)Source).FApplicationName;
}
public override bool CanChangeDatabase()
{
	bool result;
	result = true;
	return result;
}
public override string GetCurrentCatalog()
{
	nint vBuf = default;
	object vVal = default;
	string result;
	if(!FConnected)
		throw new Exception(DelphiSystem.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
	CheckRecordSet();
	FRecordSet.SetSQL("SELECT db_name()");
	FRecordSet.Open();
	// The record buffer is unmanaged memory and is released in the finally block whether or not a
	// row is read. When the query returns no row, the method returns an empty string.
	FRecordSet.AllocRecBuf(ref vBuf);
	try
	{
		FRecordSet.GetNextRecord(vBuf);
		if(FRecordSet.Eof)
			return "";
		FRecordSet.GetFieldAsVariant(1, vBuf, ref vVal);
		result = SysUtils.Trim(CRFunctions._VarToStr(vVal));
		FRecordSet.Close();
	}
	finally
	{
		System.Runtime.InteropServices.Marshal.FreeHGlobal(vBuf);
	}
	return result;
}
public override string GetCachedCatalog()
{
	string result;
	// An empty cache is refilled. A set FDatabase is normalized without a round trip; otherwise
	// db_name() is queried. SetDatabase clears the cache to force this.
	if(DelphiSystem.CompareStrings(FCachedCatalog, "") == 0)
	{
		if(DelphiSystem.CompareStrings(FDatabase, "") != 0)
			FCachedCatalog = FRecordSet.GetCommand().SQLInfo.NormalizeName(FDatabase, false, true);
		else
			FCachedCatalog = GetCurrentCatalog();
	}
	result = FCachedCatalog;
	return result;
}
public override string GetCurrentSchema()
{
	nint vBuf = default;
	object vVal = default;
	string result;
	if(!FConnected)
		throw new Exception(DelphiSystem.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
	CheckRecordSet();
	FRecordSet.SetSQL("SELECT USER");
	FRecordSet.Open();
	FRecordSet.AllocRecBuf(ref vBuf);
	try
	{
		FRecordSet.GetNextRecord(vBuf);
		if(FRecordSet.Eof)
			return "";
		FRecordSet.GetFieldAsVariant(1, vBuf, ref vVal);
		result = SysUtils.Trim(CRFunctions._VarToStr(vVal));
		FRecordSet.Close();
	}
	finally
	{
		System.Runtime.InteropServices.Marshal.FreeHGlobal(vBuf);
	}
	return result;
}
static TASEConnection()
{
	// Forces the unit class's static initialization before this type is used.
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
}
}

[TUnitName("Devart.ASEDac.ASEClassesUni")]
public partial class TASECommand : Devart.ODBCDac.TODBCCommand
{

protected internal override void SetSpecificParamPrec(TODBCParamDesc Param,ref int Prec,ref int Scale)
{
	ushort dt;
  dt = Param.GetDataType();
  {
    // Parameters with data type code 8 get precision 19. Other types, and Scale, keep the values
    // passed in.
    if(dt == 8)
      Prec = 19;
  }
}
public override TParamDesc.ParamDescFactory GetParamDescType()
{
	TParamDesc.ParamDescFactory result;
	result = TASEParamDesc.ASEParamDescFactory.Instance;
	return result;
}
static TASECommand()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
}
}

[TUnitName("Devart.ASEDac.ASEParserUni")]
public partial class TASEParser : Devart.Dac.TSQLParser
{
protected internal override void InitParser()
{
	base.InitParser();
	// Assigned after the base initialization so that the ASE keyword table is the one left in
	// place.
	FKeywordLexems = ASEParserUni.ASEKeywordLexems;
}

static TASEParser()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEParserUni).TypeHandle);
}

public TASEParser([In] string Text)
 : base(Text)
{
}

public TASEParser([In] TStream Stream, System.Text.Encoding AEncoding = null)
 : base(Stream, AEncoding)
{
}

public TASEParser()
 : base()
{
}
}

[TUnitName("Devart.ASEDac.ASEClassesUni")]
public partial class TASEParamDesc : Devart.ODBCDac.TODBCParamDesc
{
public TASEParamDesc()
 : base()
{
	FEnableMSec = false;
}
static TASEParamDesc()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
}
}

[TUnitName("Devart.ASEDac.ASEClassesUni")]
public partial class TASETransaction : Devart.ODBCDac.TODBCTransaction
{
public override void Savepoint([In] string Name)
{
	CheckActive();
	// Savepoints act on the first connection attached to the transaction. CheckActive runs first,
	// so no statement is sent outside an active transaction.
	TODBCConnection Connection = FConnections[0] as TODBCConnection;
	Connection.ExecSQL("SAVE TRANSACTION " + Name);
}
public override void ReleaseSavepoint([In] string Name)
{
	// Releasing a savepoint always throws.
	throw new Exception(DelphiSystem.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SOperationNotSupported"));
}
public override void RollbackToSavepoint([In] string Name)
{
	CheckActive();
	TODBCConnection Connection = FConnections[0] as TODBCConnection;
	// ROLLBACK followed by the name rolls back to that savepoint. The name is inserted exactly as
	// given.
	Connection.ExecSQL("ROLLBACK " + Name);
}

static TASETransaction()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
}
}
}
