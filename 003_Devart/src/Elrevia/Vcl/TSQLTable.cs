/*
 * Reads a whole table by building its own SELECT text. PrepareStatement quotes the table name,
 * optionally schema-qualified, and adds an ORDER BY from IndexFieldNames or from the columns of
 * the named index. When a master source and master fields are set, it instead builds a WHERE
 * clause that links each master field to a detail column through a named parameter. The built text
 * is cached in FNativeCommand. The setters for table name, index name, index fields and master
 * fields clear that cache and unprepare, so the next prepare rebuilds it. Index field lookups use
 * FIndexFieldCount, where -1 means not yet computed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.SqlExpr")]
	public class TSQLTable : TCustomSQLDataSet
	{
internal string FTableName="";
internal TMasterDataLink FMasterLink;
internal TList FIndexFields;
/// <summary>
/// -1 marks the index field list as stale. GetIndexFieldCount and GetIndexField rebuild it on
/// demand, and SetIndexName resets it to -1.
/// </summary>
internal int FIndexFieldCount=-1;
internal string FIndexFieldNames="";
internal string FIndexName="";
/// <summary>
/// PrepareStatement sets this when it builds the master-detail query. OpenCursor then skips loading
/// index definitions.
/// </summary>
internal bool FIsDetail;
/// <summary>
/// Acts only when the native command has no '?' marker yet. Each parameter adds a condition, joined
/// by where for the first and by and for the rest. A null value becomes 'is NULL' and any other
/// value '= ?'. Example: parameters A (null) and B append ' where (A is NULL) and (B = ?)'.
/// </summary>
internal void AddParamsToQuery()
{
	Int32 i;
	string s;
	if(Elrevia.Delphi.Units.System.Pos("?",NativeCommand).Eq(0))
	{
		{
			
			// Count-1+1 equals Count, so the loop visits indices 0 to Count-1 and does nothing
			// when there are no parameters.
			int ForLimit=Params.Count-1+1;
			
			for(i=0 ; i!=ForLimit ; i++)
			{
				if(Params[i].IsNull)
				{
					s="is NULL";
				}
				else
				{
					s="= ?";
				}
				if(i.Eq(0))
				{
					NativeCommand=$"{NativeCommand}{" where "}({Params[i].Name} {s})";
				}
				else
				{
					NativeCommand=$"{NativeCommand}{" and "}({Params[i].Name} {s})";
				}
			};
		}
	}
}
internal string GetMasterFields()
{
	string temp;
	temp=FMasterLink.FieldNames;
	return temp;
}
/// <summary>
/// Returns null when no index name is set. Otherwise it rebuilds the list if the count is still -1
/// and reads the entry at Index.
/// </summary>
internal TField GetIndexField(int Index)
{
	TField temp;
	if(string.Compare(IndexName,"").Eq(0))
	{
		temp=null;
	}
	else
	{
		if(FIndexFieldCount.Eq(-1))
		RefreshIndexFields();
		temp=FIndexFields[Index] as TField;
	}
	return temp;
}
/// <summary>
/// Gives zero without an index name, the cached count when it is valid, and otherwise the count
/// from a fresh rebuild.
/// </summary>
internal int GetIndexFieldCount()
{
	int temp;
	if(string.Compare(IndexName,"").Eq(0))
	{
		temp=0;
	}
	else
	if(FIndexFieldCount>-1)
	{
		temp=FIndexFieldCount;
	}
	else
	{
		temp=RefreshIndexFields();
	}
	return temp;
}
/// <summary>
/// Loads index definitions first if they are missing. It then finds the definition whose name
/// matches IndexName, ignoring case, and resolves its field list into dataset fields in order.
/// Resolution stops at the first name with no matching field, so the result counts only the leading
/// fields found. When no definition matches, the result is 0.
/// </summary>
internal int RefreshIndexFields()
{
	int Result=0;
	TField Field;
	int i;
	int IndexList;
	if(!FIndexDefsLoaded)
	{
		AddIndexDefs(this,"");
	}
	FIndexFields.Clear();
	IndexList=0;
	while(IndexList<IndexDefs.Count)
	{
		if(string.Compare(IndexDefs[IndexList].Name,IndexName,true).Eq(0))
		{
			string Fields=IndexDefs[IndexList].Fields;
			i=1;
			// ExtractFieldName moves i past each name, so the loop ends once i passes the string
			// length. A null field string skips the loop.
			while(i<=Fields?.Length)
			{
				Field=FindField(Db.ExtractFieldName(Fields,ref i));
				if(Field==null)
				break;
				FIndexFields.Add(Field);
				Result++;
			}
			break;
		}
		IndexList++;
	}
	return Result;
}
/// <summary>
/// At design time, outside loading, a non-empty value with no table name is an error. A non-empty
/// field list clears IndexName, because the two are alternatives. The cached command is dropped and
/// the statement unprepared so the ORDER BY is rebuilt.
/// </summary>
internal void SetIndexFieldNames(string Value)
{
	if(FIndexFieldNames.Neq(Value))
	{
		if((ComponentState.csDesigning).In(ComponentState)&&
		!(ComponentState.csLoading).In(ComponentState)&&
		string.Compare(TableName,"").Eq(0)&&
		string.Compare(Value,"").Neq(0))
		Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(SqlConst),"Elrevia.Vcl.SqlConst:SNoTableName"),this);
		FIndexFieldNames=Value;
		if(string.Compare(FIndexFieldNames,"").Neq(0))
		SetIndexName("");
		FNativeCommand="";
		SetPrepared(false);
	}
}
/// <summary>
/// At design time, outside loading, a non-empty name with no table name is an error. With a
/// connection, a non-empty name clears IndexFieldNames and, at design time, loads that index's
/// definitions. FIndexFieldCount returns to -1 even when the name is unchanged.
/// </summary>
internal void SetIndexName(string Value)
{
	if((ComponentState.csDesigning).In(ComponentState)&&
	!(ComponentState.csLoading).In(ComponentState)&&
	string.Compare(TableName,"").Eq(0)&&
	string.Compare(Value,"").Neq(0))
	Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(SqlConst),"Elrevia.Vcl.SqlConst:SNoTableName"),this);
	if(string.Compare(FIndexName,Value).Neq(0))
	{
		FIndexName=Value;
		FNativeCommand="";
		if(!object.ReferenceEquals(FSQLConnection,null)&&
		string.Compare(Value,"").Neq(0))
		{
			// This cannot loop back into clearing IndexName, because SetIndexFieldNames clears it
			// only for a non-empty value.
			SetIndexFieldNames("");
			if((ComponentState.csDesigning).In(ComponentState)&&
			!(ComponentState.csLoading).In(ComponentState))
			{
				AddIndexDefs(this,Value);
			}
		}
		SetPrepared(false);
	}
	FIndexFieldCount=-1;
}
/// <summary>
/// During loading, only the field names are stored. Otherwise the dataset is closed, its statement
/// freed, the cached command dropped and the parameters cleared.
/// </summary>
internal void SetMasterFields(string Value)
{
	FMasterLink.FieldNames=Value;
	if(!(ComponentState.csLoading).In(ComponentState))
	{
		Close();
		FreeStatement();
		FNativeCommand="";
		FParams.Clear();
	}
}
/// <summary>
/// The same name does nothing. A new name drops the cached command and becomes the command text.
/// </summary>
internal void SetTableName(string Value)
{
	if(FTableName.Neq(Value))
	{
		FNativeCommand="";
		FTableName=Value;
		SetCommandText(Value);
	}
}
/// <summary>
/// A cached built command takes priority. Without one, the inherited query for the command type is
/// used.
/// </summary>
internal override string GetQueryFromType()
{
	string temp;
	if(string.Compare(FNativeCommand,"").Neq(0))
	{
		temp=FNativeCommand;
	}
	else
	{
		temp=base.GetQueryFromType();
	}
	return temp;
}
internal void SetDataSource(TDataSource Value)
{
	base.SetDataSource(Value);
}
/// <summary>
/// Index definitions are loaded after the cursor opens, except for a detail table.
/// </summary>
protected internal override void OpenCursor(bool InfoQuery)
{
	base.OpenCursor(InfoQuery);
	if(!FIsDetail&&!FIndexDefsLoaded)
	{
		AddIndexDefs(this,"");
	}
}
protected internal void SetIndexField(int Index, TField Value)
{
	GetIndexField(Index).Assign(Value);
}
protected internal TMasterDataLink MasterLink
{
	get
	{
		TMasterDataLink temp;
		temp=FMasterLink;
		return temp;
	}
}
public TSQLTable(Component AOwner):base(AOwner)
{
	FCommandType=TSQLCommandType.ctTable;
	FGetMetadata=true;
	// Starts as a table command with metadata on and the index field cache marked stale.
	FIndexFieldCount=-1;
	FMasterLink=new TMasterDataLink(this);
	FIndexFields=new TList();
}
public override void Dispose()
{
	if(!Disposed_)
	{
		System.Object masterLinkRef=FMasterLink;
		SysUtils.FreeAndNil(ref masterLinkRef);
		FMasterLink=masterLinkRef as TMasterDataLink;
		System.Object indexFieldsRef=FIndexFields;
		SysUtils.FreeAndNil(ref indexFieldsRef);
		FIndexFields=indexFieldsRef as TList;
		base.Dispose();
		Disposed_=true;
	}
}
/// <summary>
/// Sends 'delete from ' plus the table name, as given, directly through the connection without
/// opening the dataset.
/// </summary>
public void DeleteRecords()
{
	SQLConnection.ExecuteDirect($"{"delete from "}{TableName}");
}
public void GetIndexNames(TStrings List)
{
	FSQLConnection.GetIndexNames(FTableName,List);
}
/// <summary>
/// The SELECT is built only when no command is cached. When a command is cached and has parameters,
/// AddParamsToQuery appends its conditions instead. In both cases the select counter is raised and
/// the statement is checked and prepared. Afterwards the command type and text are set back to
/// table mode, so callers still see the table name.
/// </summary>
public override void PrepareStatement()
{
	System.Text.StringBuilder QueryBuilder;
	Int32 IndexFieldPosition;
	Int32 MasterPosition;
	int ParamNumber;
	string FieldName;
	string MasterField;
	string MasterFieldList;
	string IndexFieldList;
	string s;
	if((TableName?.Length.Eq(0)??true))
	{
		Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(SqlConst),"Elrevia.Vcl.SqlConst:SEmptySQLStatement"),this);
	}
	if(string.Compare(FNativeCommand,"").Eq(0))
	{
		QueryBuilder=new System.Text.StringBuilder(" select * from ",512);
		// This branch needs both a master source and master fields. Each master field is paired by
		// position with an entry of IndexFieldNames to form 'column = :masterfield'. When the
		// index list runs out, the master field name is used as the column. Example: MasterFields
		// 'ID' with IndexFieldNames 'CUST_ID' adds ' where CUST_ID = :ID'.
		if(!object.ReferenceEquals(FDataLink.DataSource,null)&&
		string.Compare(MasterFields,"").Neq(0))
		{
			QueryBuilder.Append(SqlExpr.AddQuoteCharToObjectName(this,TableName));
			FIsDetail=true;
			MasterPosition=1;
			IndexFieldPosition=1;
			ParamNumber=1;
			MasterFieldList=MasterFields;
			IndexFieldList=IndexFieldNames;
			while(MasterPosition<=(MasterFieldList?.Length??0))
			{
				FieldName=Db.ExtractFieldName(MasterFieldList,ref MasterPosition);
				MasterField=Db.ExtractFieldName(IndexFieldList,ref IndexFieldPosition);
				// An empty extracted master name ends the loop early.
				if(string.Compare(FieldName,"").Eq(0))
				{
					break;
				}
				if(ParamNumber.Eq(1))
				{
					QueryBuilder.Append(" where ");
				}
				else
				{
					QueryBuilder.Append(" and ");
				}
				if(string.Compare(MasterField,"").Neq(0))
				{
					QueryBuilder.Append(MasterField);
				}
				else
				QueryBuilder.Append(FieldName);
				QueryBuilder.Append(" = :");
				QueryBuilder.Append(FieldName);
				ParamNumber++;
			}
			// The built text goes to SetCommandText as a query command, not into FNativeCommand.
			FCommandType=TSQLCommandType.ctQuery;
			SetCommandText(QueryBuilder.ToString());

		}
		else
		{
			FIsDetail=false;
			// Order columns come from IndexFieldNames if set, otherwise from the named index's
			// columns. Their ';' separators become commas, so 'A;B' gives ' order by A,B'.
			s=GetOrderFields(this,IndexFieldNames,IndexName);
			if(string.Compare(FSchemaName,"").Neq(0))
			{
				string vs1=$"{FSchemaName}{"."}{FTableName}";
				QueryBuilder.Append(SqlExpr.AddQuoteCharToObjectName(this,vs1));
			}
			else
			{
				QueryBuilder.Append(SqlExpr.AddQuoteCharToObjectName(this,FTableName));
			}
			if(string.Compare(s,"").Neq(0))
			{
				QueryBuilder.Append(" order by ");
				QueryBuilder.Append(s.Replace(";",","));
			}
			FNativeCommand=QueryBuilder.ToString();
		}
	}
	else
	if(Params.Count>0)
	{
		AddParamsToQuery();
	}
	FSQLConnection.FSelectStatements++;
	CheckStatement(false);
	Check(DBXpress.ISQLCommand_prepare(FSQLCommand,FNativeCommand,
	(ushort)ParamCount),TSQLExceptionType.exceptCommand);
	SqlExpr.SQLResources.AddCommand(FSQLCommand);
	FCommandType=TSQLCommandType.ctTable;
	FCommandText=FTableName;
}
[System.Runtime.CompilerServices.IndexerName("IndexFields")]
[Browsable(false)]
public TField this[Int32 Index] 
{
	get
	{
		TField temp;
		temp=GetIndexField(Index);
		return temp;
	}
	set
	{
		SetIndexField(Index,value);
	}
}
[Browsable(false)]
public int IndexFieldCount
{
	get
	{
		int temp;
		temp=GetIndexFieldCount();
		return temp;
	}
}
[Browsable(true)]
[DefaultValue((short)0)]
public bool Active
{
	get
	{
		bool temp;
		temp=base.Active;
		return temp;
	}
	set
	{
		base.Active=value;
	}
}
[Browsable(true)]
public string IndexFieldNames
{
	get
	{
		string temp;
		temp=FIndexFieldNames;
		return temp;
	}
	set
	{
		SetIndexFieldNames(value);
	}
}
[Browsable(true)]
public string IndexName
{
	get
	{
		string temp;
		temp=FIndexName;
		return temp;
	}
	set
	{
		SetIndexName(value);
	}
}
[Browsable(true)]
public string MasterFields
{
	get
	{
		string temp;
		temp=GetMasterFields();
		return temp;
	}
	set
	{
		SetMasterFields(value);
	}
}
[Browsable(true)]
public TDataSource MasterSource
{
	get
	{
		TDataSource temp;
		temp=base.GetDataSource();
		return temp;
	}
	set
	{
		SetDataSource(value);
	}
}
[Browsable(true)]
[DefaultValue(0)]
public int MaxBlobSize
{
	get
	{
		int temp;
		temp=base.MaxBlobSize;
		return temp;
	}
	set
	{
		base.MaxBlobSize=value;
	}
}
[Browsable(true)]
public TSQLConnection SQLConnection
{
	get
	{
		TSQLConnection temp;
		temp=base.SQLConnection;
		return temp;
	}
	[param: In]
	set
	{
		base.SQLConnection=value;
	}
}
[Browsable(true)]
public string TableName
{
	get
	{
		string temp;
		temp=FTableName;
		return temp;
	}
	set
	{
		SetTableName(value);
	}
}
static TSQLTable()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
}
/// <summary>
/// Opens the connection's index schema table for this table. It collects COLUMN_NAME from every row
/// whose INDEX_NAME matches exactly (case-sensitive) and joins the names with ';'. A null schema
/// table is reported through SQLError, and the finally block frees the schema table once it has
/// been read.
/// </summary>
private static string GetIndexColumns([In] TSQLTable Self, string IndexName)
{
	string result;
	TCustomSQLDataSet ds;
	System.Text.StringBuilder indexCols;
	ds=Self.FSQLConnection.OpenSchemaTable(TSchemaType.stIndexes,
	Self.TableName,"","","");
	if(object.ReferenceEquals(ds,null))
	{
		Self.FSQLConnection.SQLError(65535,
		TSQLExceptionType.exceptMetaData,IntPtr.Zero);
	}
	try
	{
		indexCols=new System.Text.StringBuilder(256);
		while(!ds.Eof)
		{
			if(string.Compare(ds.FieldByName("INDEX_NAME").AsString,IndexName
			).Eq(0))
			{
				if(indexCols.Length>0)
				indexCols.Append(';');
				indexCols.Append(ds.FieldByName("COLUMN_NAME").AsString);
			}
			ds.Next();
		}
		result=indexCols.ToString();
	}
	finally
	{
		Self.FSQLConnection.FreeSchemaTable(ds);
	}
	return result;
}
/// <summary>
/// FieldNames takes priority over IndexName. When both are empty the result is an empty string, so
/// no ORDER BY is added.
/// </summary>
private static string GetOrderFields([In] TSQLTable Self, string FieldNames,
string IndexName)
{
	string result=null;
	if(string.Compare(FieldNames,"").Eq(0)&&
	string.Compare(IndexName,"").Eq(0))
	{
		result="";
	}
	else
	if(string.Compare(FieldNames,"").Neq(0))
	{
		result=FieldNames;
	}
	else
	result=GetIndexColumns(Self,IndexName);
	return result;
}

		 [CLSCompliant(false)]
		 [ComVisible(false)]
		 public class SQLTableFactory : CustomSQLDataSetFactory
		 {
			 public static new SQLTableFactory Instance;
			 public SQLTableFactory()
			 {
				FInstanceTypeHandle=typeof(TSQLTable).TypeHandle;
				FClassParent=CustomSQLDataSetFactory.Instance;
			 }
			 static SQLTableFactory()
			 {
				Instance=new SQLTableFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLTable).TypeHandle);
			 }
			 public override object CreateInstance(Component AOwner) 
			 {
				object temp__result;
				temp__result=new TSQLTable(AOwner);
				return temp__result;
			 }
		 }
	}
}
