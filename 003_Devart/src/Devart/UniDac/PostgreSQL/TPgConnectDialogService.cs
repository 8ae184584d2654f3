/*
 * Connect-dialog service for PostgreSQL whose only override makes template1 the default database,
 * a database PostgreSQL creates in every cluster. The class constructor first initializes
 * PostgreSQLUniProvider.
 */
using System.Data.Common;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
namespace Devart.UniDac.PostgreSQL
{
	/* PostgreSQLUniProvider.pas' */
	[Elrevia.Delphi.TUnitName("Devart.UniDac.PostgreSQL.PostgreSQLUniProvider")]
	public  partial class TPgConnectDialogService : TConnectDialogService
	{
		public override string GetDefaultDatabase()
		{
			string Result = default;
			Result = "template1";
			return Result;
		}
		static TPgConnectDialogService()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.PostgreSQL.Units.PostgreSQLUniProvider).TypeHandle);
		}
	}
}
