/*
 * Links a SQL dataset to a master data source. The dataset refreshes its parameters when the
 * master opens or moves to another row, and the link hands that dataset to the base link as its
 * detail. A nested factory builds links from a dataset by casting it to the SQL dataset type.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.SqlExpr")]
	public class TSQLDataLink : TDetailDataLink
	{
internal TCustomSQLDataSet FSQLDataSet;
/// <summary>
/// Parameters are refreshed only while the detail dataset is open. A closed dataset is left alone.
/// </summary>
protected internal override void ActiveChanged()
{
	if(FSQLDataSet.Active)
	{
		FSQLDataSet.RefreshParams();
	}
}
protected internal override void CheckBrowseMode()
{
	if(FSQLDataSet.Active)
	FSQLDataSet.CheckBrowseMode();
}
protected internal override TDataSet GetDetailDataSet()
{
	TDataSet temp;
	temp=FSQLDataSet;
	return temp;
}
/// <summary>
/// A null field means the whole record changed rather than one field being edited. Only then, and
/// only while the dataset is open, are parameters refreshed.
/// </summary>
protected internal override void RecordChanged(TField Field)
{
	if((Field==null)&&FSQLDataSet.Active)
	{
		FSQLDataSet.RefreshParams();
	}
}
public TSQLDataLink(TCustomSQLDataSet ADataSet)
{
	FSQLDataSet=ADataSet;
}
static TSQLDataLink()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
}

		 [CLSCompliant(false)]
		 [ComVisible(false)]
		 public class SQLDataLinkFactory : DetailDataLinkClassBase
		 {
			 public static new SQLDataLinkFactory Instance;
			 public SQLDataLinkFactory()
			 {
				FInstanceTypeHandle=typeof(TSQLDataLink).TypeHandle;
				FClassParent=DetailDataLinkClassBase.Instance;
			 }
			 static SQLDataLinkFactory()
			 {
				Instance=new SQLDataLinkFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLDataLink).TypeHandle);
			 }
			 public override object CreateInstance(TDataSet ADataSet) 
			 {
				object temp__result;
				temp__result=new TSQLDataLink((TCustomSQLDataSet)ADataSet);
				return temp__result;
			 }
		 }
	}
}
