/*
 * Supplies ASE service classes on top of the ODBC layer. A server enumerator reads server entries
 * from the local client configuration, while the record-set, data-set, script, loader and metadata
 * classes plug in the ASE command, parser and updater. During an active transaction, the data-set
 * service sends metadata reads to the connection's service connection, and the updater reads new
 * identity values with SELECT @@IDENTITY. The script processor remembers the previous lexem across
 * CheckLexem calls and resets it in ExecuteNext for each statement.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac.Units;
using Devart.ASEDac.Units;

namespace Devart.ASEDac
{

[TUnitName("Devart.ASEDac.ASEServicesUni")]
public partial class TASEServerEnumerator : Devart.Dac.TCRServerEnumerator
{
public override void GetServerList(TStrings List)
{
	TStringList _section;
	int i;
	TStringList _values;
	TStringList servers = new TStringList();
	// Cleared up front, so a missing registry key or ini file leaves the list empty rather than
	// stale.
	List.Clear();
	TRegistry Registry = new TRegistry();
	try
	{
		// HKEY_LOCAL_MACHINE
		Registry.RootKey = 0x80000002u;
		if(Registry.OpenKeyReadOnly("SOFTWARE\\SYBASE\\Setup"))
		{
			string val1 = Registry.ReadString("SYBASE");
			// The ini path is the SYBASE registry value followed by ini\sql.ini.
			if(SysUtils.FileExists(val1 + "\\ini\\sql.ini"))
			{
				TIniFile SQLIni = new TIniFile(val1 + "\\ini\\sql.ini");
				_section = new TStringList();
				try
				{
					SQLIni.ReadSections(_section);
					for(i = 0; i <= _section.Count - 1; i++)
					{
						string val2;
						// A section's master entry wins over its query entry, and sections with
						// neither are skipped.
						if(SQLIni.ValueExists(_section[i], "master"))
							val2 = "master";
						else
							if(SQLIni.ValueExists(_section[i], "query"))
								val2 = "query";
							else
								continue;
						_values = new TStringList();
						try
						{
							_values.Delimiter = ',';
							string val3 = SQLIni.ReadString(_section[i], val2, "");
							_values.DelimitedText = val3;
							// The entry is split on commas, keeping the second item as the name
							// and the third, parsed as an integer, as its object. For x,host1,5000
							// this adds host1 with 5000.
							servers.AddObject(_values[1], SysUtils.StrToInt(_values[2]));
						}
						finally
						{
							_values.Free();
						}
					}
					// Copied into List only after every section is read, so an exception while
					// parsing leaves List empty.
					CRFunctions.AssignStrings(servers, List);
				}
				finally
				{
					_section.Free();
					SQLIni.Free();
				}
			}
		}
	}
	finally
	{
		Registry.Free();
		servers.Free();
	}
}
static TASEServerEnumerator()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEServicesUni).TypeHandle);
}
public TASEServerEnumerator()
 : base()
{
}
}

[TUnitName("Devart.ASEDac.ASEClassesUni")]
public partial class TASERecordSet : Devart.ODBCDac.TODBCRecordSet
{

protected internal override void CreateCommand()
{
	SetCommand(new TASECommand());
}
static TASERecordSet()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
}
}

[TUnitName("Devart.ASEDac.ASEServicesUni")]
public partial class TCustomASEDataSetService : Devart.ODBCDac.TCustomODBCDataSetService
{

protected internal override void CreateDataSetUpdater()
{
	SetDataSetUpdater(new TCustomASEDataSetUpdater(this));
}
protected internal override bool KeysFromSpecialColumns()
{
	bool result;
	result = true;
	return result;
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
		// Returns the first auto-increment field that belongs to the table being updated, or null
		// when there is none.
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
protected internal override TCRRecordSet GetMetaDataRecordSet()
{
	TCRRecordSet result;
	result = base.GetMetaDataRecordSet();
	// Inside an active transaction, metadata queries move to the service connection, a separate
	// session copied from this connection.
	if(GetICommand() != null && GetICommand().GetTransaction() != null && GetICommand().GetTransaction().GetInTransaction())
		result.SetConnection(((TASEConnection)GetIConnection()).GetServiceConnection());
	return result;
}
static TCustomASEDataSetService()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEServicesUni).TypeHandle);
}
public TCustomASEDataSetService(TMemDataSet AOwner)
 : base(AOwner)
{
}
}

[TUnitName("Devart.ASEDac.ASEServicesUni")]
public partial class TCustomASEDataSetUpdater : Devart.ODBCDac.TCustomODBCDataSetUpdater
{

protected internal override bool GetIdentityFieldValue([Variant] ref object Value)
{
	bool result;
	// Always reports success. The value is whatever @@IDENTITY holds for the connection after its
	// last insert.
	Value = SelectDbValue("Get identity value", "SELECT @@IDENTITY");
	result = true;
	return result;
}
static TCustomASEDataSetUpdater()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEServicesUni).TypeHandle);
}
public TCustomASEDataSetUpdater(TDataSetService AOwner)
 : base(AOwner)
{
}
}

[TUnitName("Devart.ASEDac.ASEServicesUni")]
public partial class TASEScriptProcessor : Devart.ODBCDac.TODBCScriptProcessor
{
internal int FPrevLexem;

protected internal override bool ExecuteNext()
{
	// Reset before each statement so that its first lexem is not paired with the last lexem of the
	// previous statement.
	FPrevLexem = 0;
	bool result = base.ExecuteNext();
	return result;
}
protected internal override TSQLParser.SqlParserClass GetParserClass()
{
	TSQLParser.SqlParserClass result;
	result = TASEParser.ASEParserFactory.Instance;
	return result;
}
protected internal override void CheckLexem(int Code,ref int StatementType,ref bool Omit)
{
	// A lexem with code 103 followed by any code other than 141 marks the statement type as 32768.
	// FPrevLexem is updated for every lexem.
	if(FPrevLexem == 103 && Code != 141)
		StatementType = 32768;
	FPrevLexem = Code;
}
protected internal override bool GetReady(int Code)
{
	bool result;
	// Only lexem code 1000 signals a ready statement.
	result = Code == 1000;
	return result;
}
static TASEScriptProcessor()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEServicesUni).TypeHandle);
}
public TASEScriptProcessor(TDAScript Owner)
 : base(Owner)
{
}
}

[TUnitName("Devart.ASEDac.ASEClassesUni")]
public partial class TASELoader : Devart.ODBCDac.TODBCLoader
{

protected internal override void CreateCommand()
{
	FCommand = new TASECommand();
}
static TASELoader()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
}
public TASELoader()
 : base()
{
}
}

[TUnitName("Devart.ASEDac.ASEClassesUni")]
public partial class TASEMetaData : Devart.ODBCDac.TODBCMetaData
{
protected internal TASERecordSet FRecordSet2;


protected internal override void InternalGetMetaDataKindsList(TStringList List)
{
	base.InternalGetMetaDataKindsList(List);
	// Sorted again after the addition so that Databases sits in order among the base kinds.
	List.Add("Databases");
	List.Sort();
}
protected internal override TData GetDatabases(TStrings Restrictions)
{
	// FRecordSet2 runs on the same connection as the main record set and is itself returned, so it
	// stays owned by this object and is freed in Dispose.
	FRecordSet2.SetConnection(FRecordSet.GetCommand().GetConnection());
	FRecordSet2.SetSQL("SELECT name AS DATABASE_NAME FROM master.dbo.sysdatabases");
	FRecordSet2.Open();
	TData result = FRecordSet2;
	return result;
}
public TASEMetaData()
 : base()
{
	FRecordSet2 = new TASERecordSet();
	FRecordSet2.SetProp(22, VariantHelper.op_Implicit(true));
	FRecordSet2.SetProp(27, VariantHelper.op_Implicit(false));
}
public override void Dispose()
{
	if (!Disposed_)
	{
		FRecordSet2.Free();
		base.Dispose();
		Disposed_ = true;
	}
}
static TASEMetaData()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
}
}
}
