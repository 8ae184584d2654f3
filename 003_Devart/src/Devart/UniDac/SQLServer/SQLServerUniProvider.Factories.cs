/*
 * Supplies TMSConnectDialogService and TMSSqlFormatter with class-reference factories, each linked
 * to its base class's factory through FClassParent. Each static constructor assigns Instance and
 * then runs the built class's static constructor. Each CreateInstance override returns a new
 * derived object as System.Object, so code holding only the base factory gets the SQL-Server-side
 * classes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Devart.UniDac;
using Devart.UniDac.SQLServer;
namespace Devart.UniDac.SQLServer
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.SQLServer.SQLServerUniProvider")]
	public partial class TMSConnectDialogService : TConnectDialogService
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class ConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceFactory
		{
			public static new ConnectDialogServiceFactory Instance;
			
			public ConnectDialogServiceFactory() : base()
			{
				FInstanceTypeHandle = typeof(TMSConnectDialogService).TypeHandle;
				// Reading the base Instance runs the base factory's static constructor first if it
				// has not run.
				FClassParent = TConnectDialogService.ConnectDialogServiceFactory.Instance;
			}
			
			static ConnectDialogServiceFactory()
			{
				Instance = new ConnectDialogServiceFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMSConnectDialogService).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new TMSConnectDialogService();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.SQLServer.SQLServerUniProvider")]
	public partial class TMSSqlFormatter : TUniSqlFormatter
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class SqlFormatterFactory : TUniSqlFormatter.FormatterClassType
		{
			/// <summary>
			/// Hides the base Instance, so TUniSqlFormatter.FormatterClassType.Instance still
			/// builds the base formatter.
			/// </summary>
			public static new SqlFormatterFactory Instance;
			
			public SqlFormatterFactory() : base()
			{
				FInstanceTypeHandle = typeof(TMSSqlFormatter).TypeHandle;
				FClassParent = TUniSqlFormatter.FormatterClassType.Instance;
			}
			
			static SqlFormatterFactory()
			{
				Instance = new SqlFormatterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMSSqlFormatter).TypeHandle);
			}
			
			/// <summary>
			/// A new formatter is created on each call; no instance is cached.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new /* constructor */ TMSSqlFormatter();
				return Result;
			}
		}
	}
}
