/*
 * Gives TMySQLAPI and TMySQLAPIClient each a class-reference object that creates an instance at
 * run time. Each factory records the type it builds, and the client factory also links to the base
 * factory as its parent. A factory's static constructor publishes its singleton Instance and then
 * forces the built class's own static constructor to run, so both are initialised before the first
 * CreateInstance call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Devart.MyDac;
namespace Devart.MyDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPIClient : TMySQLAPI, System.IDisposable
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class LibraryNameProvider : TMySQLAPI.MySQLAPIFactory
		{
			/// <summary>
			/// Declared new, so it hides the base factory's Instance: each level keeps its own
			/// singleton, and MySQLAPIFactory.Instance still builds plain TMySQLAPI objects.
			/// </summary>
			public static new LibraryNameProvider Instance;
			
			public LibraryNameProvider() : base()
			{
				FInstanceTypeHandle = typeof(TMySQLAPIClient).TypeHandle;
				// Reading the base Instance runs MySQLAPIFactory's static constructor first if it
				// has not run, so the parent link points at an initialised factory.
				FClassParent = TMySQLAPI.MySQLAPIFactory.Instance;
			}
			
			static LibraryNameProvider()
			{
				Instance = new LibraryNameProvider();
				RuntimeHelpers.RunClassConstructor(typeof(TMySQLAPIClient).TypeHandle);
			}
			
			protected internal virtual string GetLibraryName()
			{
				string Result = "libmysql.dll";
				return Result;
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				// A caller holding this object through a MySQLAPIFactory reference gets a
				// TMySQLAPIClient back.
				object Result = new /* constructor */ TMySQLAPIClient();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPI
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class MySQLAPIFactory : ClassReference
		{
			public static MySQLAPIFactory Instance;
			
			public MySQLAPIFactory() : base()
			{
				// The root of this chain: no parent is set here.
				FInstanceTypeHandle = typeof(TMySQLAPI).TypeHandle;
			}
			
			static MySQLAPIFactory()
			{
				Instance = new MySQLAPIFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySQLAPI).TypeHandle);
			}
			
			public virtual /* constructor */ System.Object CreateInstance()
			{
				object Result = new TMySQLAPI();
				return Result;
			}
		}
	}
}
