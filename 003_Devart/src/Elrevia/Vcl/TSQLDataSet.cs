/*
 * Publishes the general-purpose SQL dataset. It starts as a query command with metadata retrieval
 * on. Its properties only forward to the inherited ones, so they appear in designers. ExecSQL runs
 * the command through the inherited execution routine. A nested factory creates instances for an
 * owner and points at its parent factory, so the factory chain follows the class hierarchy.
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
	public class TSQLDataSet : TCustomSQLDataSet
	{
public TSQLDataSet(Component AOwner):base(AOwner)
{
	// Unlike the query component, this dataset starts with metadata retrieval enabled.
	FCommandType=TSQLCommandType.ctQuery;
	FGetMetadata=true;
}
/// <summary>
/// The result comes straight from InternalExecSQL. ExecDirect is passed through unchanged and
/// defaults to false.
/// </summary>
public int ExecSQL([DefaultParameterValue(false)] bool ExecDirect)
{
	int temp;
	temp=InternalExecSQL(ExecDirect);
	return temp;
}
[Browsable(true)]
public string CommandText
{
	get
	{
		string temp;
		temp=base.CommandText;
		return temp;
	}
	[param: In]
	set
	{
		base.CommandText=value;
	}
}
[Browsable(true)]
[DefaultValue((short)0)]
public TSQLCommandType CommandType
{
	get
	{
		TSQLCommandType temp;
		temp=base.CommandType;
		return temp;
	}
	[param: In]
	set
	{
		base.CommandType=value;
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
public string SortFieldNames
{
	get
	{
		string temp;
		temp=base.SortFieldNames;
		return temp;
	}
	set
	{
		base.SortFieldNames=value;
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
/// <summary>
/// Runs the shared SQL unit's static setup before this type is first used.
/// </summary>
static TSQLDataSet()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
}

		 [ComVisible(false)]
		 [CLSCompliant(false)]
		 public class SQLDataSetFactory : CustomSQLDataSetFactory
		 {
			 public static new SQLDataSetFactory Instance;
			 public SQLDataSetFactory()
			 {
				FInstanceTypeHandle=typeof(TSQLDataSet).TypeHandle;
				FClassParent=CustomSQLDataSetFactory.Instance;
			 }
			 static SQLDataSetFactory()
			 {
				// The singleton is assigned before the dataset type's static constructor is
				// forced, so Instance is already set once that setup has run.
				Instance=new SQLDataSetFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLDataSet).TypeHandle);
			 }
			 public override object CreateInstance(Component AOwner) 
			 {
				object temp__result;
				temp__result=new TSQLDataSet(AOwner);
				return temp__result;
			 }
		 }
	}
}
