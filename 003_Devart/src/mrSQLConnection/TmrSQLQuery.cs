/*
 * Wraps a SQL query component behind the base query type. Text given to SetSQL passes through the
 * inherited TraiterTexteSQL before it reaches the inner query. DataSet returns the inner query,
 * and Executer runs it without direct execution. The inner query is created with this object as
 * its owner and is freed in Liberer before the base cleanup. A nested factory creates instances
 * with or without an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia;
using Elrevia.Vcl;
using mrConnection;
using mrSQLConnection;
namespace mrSQLConnection
{
	[Elrevia.Delphi.TUnitName("mrSQLConnection")]
	public class TmrSQLQuery : TmrQuery
	{
		private TSQLQuery FSQLQuery;

public TmrSQLQuery(Component aOwner):base(aOwner)
{
	FSQLQuery=new TSQLQuery(this);
}
public override void Liberer()
{
	FSQLQuery.Free();
	base.Liberer();
}
public override void SetSQL(string aTexte)
{
	// Setting Text triggers the inner query's change handler, which closes the query and re-parses
	// its parameters.
	FSQLQuery.SQL.Text=TraiterTexteSQL(aTexte);
}
public override TDataSet DataSet()
{
	TDataSet temp;
	temp=FSQLQuery;
	return temp;
}
public override void Executer()
{
	// The affected-row count returned by ExecSQL is discarded.
	FSQLQuery.ExecSQL(false);
}
[Browsable(true)]
public TSQLQuery SQLQuery
{
	get
	{
		TSQLQuery temp;
		temp=FSQLQuery;
		return temp;
	}
}
static TmrSQLQuery()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrSQLConnection.Units.mrSQLConnection).TypeHandle);
}
/// <summary>
/// This constructor creates the inner query without an outer owner.
/// </summary>
public TmrSQLQuery():base()
{
	FSQLQuery=new TSQLQuery(this);
}

		 [ComVisible(false)]
		 [CLSCompliant(false)]
		 public class MrSQLQueryFactory : QueryFactory
		 {
			 public static new MrSQLQueryFactory Instance;
			 public MrSQLQueryFactory()
			 {
				FInstanceTypeHandle=typeof(TmrSQLQuery).TypeHandle;
				FClassParent=QueryFactory.Instance;
			 }
			 static MrSQLQueryFactory()
			 {
				Instance=new MrSQLQueryFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrSQLQuery).TypeHandle);
			 }
			 public override object Create(Component aOwner) 
			 {
				object temp__result;
				temp__result=new TmrSQLQuery(aOwner);
				return temp__result;
			 }
			 public override object Create() 
			 {
				object temp__result;
				temp__result=new TmrSQLQuery();
				return temp__result;
			 }
		 }
	}
}
