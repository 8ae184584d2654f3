/*
 * Connects to dBase files through the Microsoft dBase ODBC driver, deriving the connection string
 * from a database path and an optional collating sequence. The command, record-set, loader and
 * data-set service classes plug DBF types into the generic ODBC layer, and the updater reads new
 * identity values with SELECT @@IDENTITY. Each static constructor forces the unit class's static
 * initialization to run first.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac.Units;
using Devart.DBFDac.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Devart.DBFDac
{

[TUnitName("Devart.DBFDac.DBFClassesUni")]
public partial class TDBFConnection : Devart.ODBCDac.TODBCConnection
{
	internal string FDatabase;
	internal string FCollatingSequence;
	protected internal override string GetConnectionString()
	{
		string result;
		string _driver;
		string _dir;
		_driver = "Microsoft dBase Driver (*.dbf)";
		// DefaultDir is the path up to and including the last separator, and DBQ is the full
		// value. For C:\data\sales this gives DefaultDir=C:\data\ and DBQ=C:\data\sales.
		_dir = SysUtils.ExtractFilePath(FDatabase);
		result = CRFunctions._Format("DRIVER={" + _driver + "};DefaultDir=%s;DBQ=%s;UID=%s;PWD=%s", new object[] { _dir, FDatabase, FUsername, FPassword });


		// CollatingSequence is added only when it is set to a non-empty value.
		if(DelphiSystem.CompareStrings(FCollatingSequence, "") != 0)
			result = result + ";CollatingSequence=" + FCollatingSequence;
		return result;
	}
	public override TCRCommand.CommandFactory GetCommandClass()
	{
		TCRCommand.CommandFactory result;
		result = TDBFCommand.DBFCommandFactory.Instance;
		return result;
	}
	public override bool SetProp(int Prop,[In][Variant] object Value)
	{
		bool result = true;
		switch(Prop)
		{
			// Property 38 only stores the path. No statement is run, so the change takes effect
			// the next time a connection string is built.
			case 38:
				FDatabase = VariantHelper.op_Implicit(Value);
				break;
			case 2001:
				FCollatingSequence = VariantHelper.op_Implicit(Value);
				break;
			default:
				result = base.SetProp(Prop, Value);
				break;
		}
		return result;
	}
	public override bool GetProp(int Prop,[Variant] ref object Value)
	{
		bool result = true;
		switch(Prop)
		{
			case 38:
				Value = VariantHelper.op_Implicit(FDatabase);
				break;
			case 40:
				// Property 40 is answered with a fixed value instead of the base one.
				Value = VariantHelper.op_Implicit((byte)254);
				break;
			case 2001:
				Value = VariantHelper.op_Implicit(FCollatingSequence);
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
		// The casts require Source to be a TDBFConnection.
		FDatabase = ((TDBFConnection)Source).FDatabase;
		FCollatingSequence = ((TDBFConnection)Source).FCollatingSequence;
	}
	static TDBFConnection()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBFClassesUni).TypeHandle);
	}
}

[TUnitName("Devart.DBFDac.DBFClassesUni")]
public partial class TDBFCommand : Devart.ODBCDac.TODBCCommand
{
static TDBFCommand()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBFClassesUni).TypeHandle);
}
}

[TUnitName("Devart.DBFDac.DBFClassesUni")]
public partial class TDBFRecordSet : Devart.ODBCDac.TODBCRecordSet
{

protected internal override void CreateCommand()
{
	SetCommand(new TDBFCommand());
}
static TDBFRecordSet()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBFClassesUni).TypeHandle);
}
}

[TUnitName("Devart.DBFDac.DBFServicesUni")]
public partial class TCustomDBFDataSetService : Devart.ODBCDac.TCustomODBCDataSetService
{

protected internal override void CreateDataSetUpdater()
{
	SetDataSetUpdater(new TCustomDBFDataSetUpdater(this));
}
protected internal override TCRFieldDesc DetectIdentityField()
{
	int field;
	TCRFieldDesc fieldDesc;
	TCRFieldDesc result;

	TCRRecordSet vRecordSet = GetIRecordSet();
	for(field = 0; field <= vRecordSet.FieldCount - 1; field++)
	{
		fieldDesc = vRecordSet.Fields[field] as TCRFieldDesc;
		// Returns the first auto-increment field of the table being updated, or null if there is
		// none.
		if(fieldDesc.IsAutoIncrement && object.Equals(fieldDesc.TableInfo, UpdatingTableInfo))
		{
			result = fieldDesc;
			return result;
		}
	}
	result = null;
	return result;
}
protected internal override bool IdentityFieldIsData()
{
	bool result;
	result = true;
	return result;
}
static TCustomDBFDataSetService()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBFServicesUni).TypeHandle);
}
public TCustomDBFDataSetService(TMemDataSet AOwner)
 : base(AOwner)
{
}
}

[TUnitName("Devart.DBFDac.DBFServicesUni")]
public partial class TCustomDBFDataSetUpdater : Devart.ODBCDac.TCustomODBCDataSetUpdater
{

protected internal override bool GetIdentityFieldValue([Variant] ref object Value)
{
	bool result;
	// Always returns true. Value is whatever SelectDbValue yields for @@IDENTITY.
	Value = SelectDbValue("Get identity value", "SELECT @@IDENTITY");
	result = true;
	return result;
}
static TCustomDBFDataSetUpdater()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBFServicesUni).TypeHandle);
}
public TCustomDBFDataSetUpdater(TDataSetService AOwner)
 : base(AOwner)
{
}
}

[TUnitName("Devart.DBFDac.DBFClassesUni")]
public partial class TDBFLoader : Devart.ODBCDac.TODBCLoader
{

protected internal override void CreateCommand()
{
	// Bulk loads use the same DBF command class that TDBFRecordSet creates.
	FCommand = new TDBFCommand();
}
static TDBFLoader()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBFClassesUni).TypeHandle);
}
public TDBFLoader()
 : base()
{
}
}
}
