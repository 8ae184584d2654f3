/*
 * Runs free-form SQL held in a string list. Every change to the list closes the dataset and
 * unprepares it. When parameter checking or design mode is on, the change also re-parses the text
 * into parameters before storing it as the command text. PrepareStatement turns that command text
 * into a prepared native command and counts SELECT statements on the connection. A nested factory
 * creates instances for an owner.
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
	public class TSQLQuery : TCustomSQLDataSet
	{
/// <summary>
/// Hooked to the SQL list's OnChange in the constructor. While the component is being read, only
/// the parameter markers are parsed out, with no close or notification. Otherwise the dataset is
/// closed and unprepared first so a stale statement is not reused, and observers then get a
/// property-change event.
/// </summary>
internal void QueryChanged(object Sender)
{
	if(!(ComponentState.csReading).In(ComponentState))
	{
		Close();
		SetPrepared(false);
		if(ParamCheck||ComponentState.csDesigning.In(ComponentState))
		{
			FCommandText=SQL.Text;
			FText=FCommandText;
			SetParamsFromSQL(null,false);
		}
		else
		{
			FText=SQL.Text;
		}
		DataEvent(TDataEvent.dePropertyChange,null);
	}
	else
	{
		FText=FParams.ParseSQL(SQL.Text,false);
	}
	// Every branch ends here, so the command text always follows the latest FText.
	SetFCommandText(FText);
}
internal void SetSQL(TStrings Value)
{
	// Identical text is a no-op, so assigning the same SQL does not close an open dataset.
	if(!string.Compare(SQL.Text,Value.Text).Eq(0))
	{
		Close();
		// BeginUpdate and EndUpdate bracket the copy so OnChange, and with it QueryChanged, runs
		// once after the whole assignment. The finally block keeps the list from staying in update
		// mode if Assign throws.
		SQL.BeginUpdate();
		try
		{
			SQL.Assign(Value);
		}
		finally
		{
			SQL.EndUpdate();
		}
	}
}
public TSQLQuery(Component AOwner):base(AOwner)
{
	FCommandType=TSQLCommandType.ctQuery;
	FSQL=new TStringList();
	FGetMetadata=false;
	((TStringList)SQL).OnChange=QueryChanged;
}
public override void Dispose()
{
	if(!Disposed_)
	{
		// FreeAndNil takes an object reference, so the field goes through a local and is written
		// back as null.
		System.Object sqlRef=FSQL;
		SysUtils.FreeAndNil(ref sqlRef);
		FSQL=sqlRef as TStrings;
		base.Dispose();
		Disposed_=true;
	}
}
public int ExecSQL([DefaultParameterValue(false)] bool ExecDirect)
{
	int temp;
	temp=InternalExecSQL(ExecDirect);
	return temp;
}
public override void PrepareStatement()
{
	if(string.Compare(FCommandText,"").Eq(0))
	{
		SetSQL(SQL);
	}
	TSQLToken QueryToken=default(TSQLToken);
	int ParsePos;
	string s;
	// A null or empty command text raises a database error before any parsing.
	if(CommandText?.Length.Eq(0)??true)
	{
		Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(SqlConst),"Elrevia.Vcl.SqlConst:SEmptySQLStatement"),this);
	}
	// Only the first token is read, starting at position 1. If that token is SELECT, the
	// connection's select counter goes up by one.
	ParsePos=1;
	QueryToken=DBCommon.NextSQLToken(CommandText,ref ParsePos,out s,QueryToken);
	if(QueryToken.Eq(TSQLToken.stSelect))
	{
		FSQLConnection.FSelectStatements++;
	}
	CheckStatement(false);
	// The native statement is prepared with the current parameter count, and a failure is reported
	// as a command exception. On success the command is recorded in the shared resource list.
	Check(DBXpress.ISQLCommand_prepare(FSQLCommand,FNativeCommand,(ushort)ParamCount),TSQLExceptionType.exceptCommand);
	SqlExpr.SQLResources.AddCommand(FSQLCommand);
}
[Browsable(false)]
public int RowsAffected
{
	get
	{
		int temp;
		temp=base.RowsAffected;
		return temp;
	}
}
[Browsable(false)]
public string Text
{
	get
	{
		string temp;
		temp=FText;
		return temp;
	}
}
[Browsable(true)]
public TDataSource DataSource
{
	get
	{
		TDataSource temp;
		temp=base.DataSource;
		return temp;
	}
	set
	{
		base.DataSource=value;
	}
}
[Browsable(true)]
[DefaultValue((short)0)]
public bool GetMetadata
{
	get
	{
		bool temp;
		temp=base.GetMetadata;
		return temp;
	}
	set
	{
		base.GetMetadata=value;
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
[DefaultValue((short)(-1))]
public bool ParamCheck
{
	get
	{
		bool temp;
		temp=base.ParamCheck;
		return temp;
	}
	set
	{
		base.ParamCheck=value;
	}
}
[Browsable(true)]
public TParams Params
{
	get
	{
		TParams temp;
		temp=base.Params;
		return temp;
	}
	[param: In]
	set
	{
		base.Params=value;
	}
}
[Browsable(true)]
public TStrings SQL
{
	get
	{
		TStrings temp;
		temp=FSQL;
		return temp;
	}
	set
	{
		SetSQL(value);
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
static TSQLQuery()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
}

		 [CLSCompliant(false)]
		 [ComVisible(false)]
		 public class SQLQueryFactory : CustomSQLDataSetFactory
		 {
			 public static new SQLQueryFactory Instance;
			 public SQLQueryFactory()
			 {
				FInstanceTypeHandle=typeof(TSQLQuery).TypeHandle;
				FClassParent=CustomSQLDataSetFactory.Instance;
			 }
			 static SQLQueryFactory()
			 {
				Instance=new SQLQueryFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLQuery).TypeHandle);
			 }
			 public override object CreateInstance(Component AOwner) 
			 {
				object temp__result;
				temp__result=new TSQLQuery(AOwner);
				return temp__result;
			 }
		 }
	}
}
