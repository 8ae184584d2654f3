/*
 * Class references for the MySQL versions of the generic data-access classes: connection, command,
 * table info, field description, parser, error, record set and transaction. Each factory keeps one
 * shared Instance made in its static constructor, links itself to the factory of the generic base
 * class and runs the MySQL class's static initialization. The command factory also names the MySQL
 * table-info, SQL-info and parser factories, so code holding only a command reference reaches the
 * rest of the MySQL set. Each CreateInstance overrides the base factory's, so callers using the
 * base type still get MySQL objects.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Devart.Dac;
	using System.Data.Common;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Devart.MyDac;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLConnection : Devart.Dac.TCRConnection
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ConnectionFactory : Devart.Dac.TCRConnection.ClassSelf
		{
			public static new ConnectionFactory Instance;
			public ConnectionFactory() : base()
			{
				// Records the class built here; paired with FClassParent below, this is how each
				// factory in this file describes its class and its base.
				this.FInstanceTypeHandle = typeof(TMySQLConnection).TypeHandle;
				// Links to the generic connection's reference, so the MySQL connection reference
				// sits under it in the chain.
				this.FClassParent = Devart.Dac.TCRConnection.ClassSelf.Instance;
			}
			
			static ConnectionFactory()
			{
				ConnectionFactory.Instance = new Devart.MyDac.TMySQLConnection.ConnectionFactory();
				// Runs TMySQLConnection's static constructor once the factory exists, so the class
				// is set up before the first connection is made through this reference.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySQLConnection).TypeHandle);
			}
			
			/// <summary>
			/// A caller holding this factory as a TCRConnection.ClassSelf still gets a
			/// TMySQLConnection, since this overrides the base method.
			/// </summary>
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySQLConnection();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLCommand : Devart.Dac.TCRCommand
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class CommandFactory : Devart.Dac.TCRCommand.CommandFactory
		{
			/// <summary>
			/// Hides the generic command factory's Instance; TCRCommand.CommandFactory.Instance
			/// still names the generic one, which this factory uses as its parent.
			/// </summary>
			public static new CommandFactory Instance;
			public CommandFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySQLCommand).TypeHandle;
				this.FClassParent = Devart.Dac.TCRCommand.CommandFactory.Instance;
			}
			
			static CommandFactory()
			{
				CommandFactory.Instance = new Devart.MyDac.TMySQLCommand.CommandFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySQLCommand).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySQLCommand();
				return Result;
			}
			
			/// <summary>
			/// Returns the shared MySQL table-info factory rather than a new one, so each MySQL
			/// command works with the same reference object.
			/// </summary>
			public override Devart.Dac.TCRTableInfo.TableInfoFactory GetTableInfoClass()
			{
				Devart.Dac.TCRTableInfo.TableInfoFactory Result;
				Result = Devart.MyDac.TMyTableInfo.TableInfoFactory.Instance;
				return Result;
			}
			
			/// <summary>
			/// Same pattern for SQL information: the shared TMySQLInfo factory.
			/// </summary>
			public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
			{
				Devart.Dac.TSQLInfo.SqlInfoClass Result;
				Result = Devart.MyDac.TMySQLInfo.MySQLInfoFactory.Instance;
				return Result;
			}
			
			/// <summary>
			/// And for parsing: the shared TMyParser factory, whose CreateInstance builds TMyParser
			/// objects.
			/// </summary>
			public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
			{
				Devart.Dac.TSQLParser.SqlParserClass Result;
				Result = Devart.MyDac.TMyParser.ParserFactory.Instance;
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
	public partial class TMyTableInfo : Devart.Dac.TCRTableInfo
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class TableInfoFactory : Devart.Dac.TCRTableInfo.TableInfoFactory
		{
			public static new TableInfoFactory Instance;
			public TableInfoFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMyTableInfo).TypeHandle;
				this.FClassParent = Devart.Dac.TCRTableInfo.TableInfoFactory.Instance;
			}
			
			static TableInfoFactory()
			{
				TableInfoFactory.Instance = new Devart.MyDac.TMyTableInfo.TableInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMyTableInfo).TypeHandle);
			}
			
			/// <summary>
			/// Table info is built for an owner collection, passed straight to the TMyTableInfo
			/// constructor.
			/// </summary>
			public override System.Object CreateInstance(Devart.Dac.TCRTablesInfo Owner)
			{
				System.Object Result;
				Result = new TMyTableInfo(Owner);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLFieldDesc : Devart.Dac.TCRFieldDesc
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class FieldDescFactory : Devart.Dac.TCRFieldDesc.CRFieldDescFactory
		{
			public static new FieldDescFactory Instance;
			public FieldDescFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySQLFieldDesc).TypeHandle;
				// Parent is the generic field-description factory.
				this.FClassParent = Devart.Dac.TCRFieldDesc.CRFieldDescFactory.Instance;
			}
			
			static FieldDescFactory()
			{
				FieldDescFactory.Instance = new Devart.MyDac.TMySQLFieldDesc.FieldDescFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySQLFieldDesc).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySQLFieldDesc();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyParserUni")]
	public partial class TMyParser : Devart.Dac.TSQLParser
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class ParserFactory : Devart.Dac.TSQLParser.SqlParserClass
		{
			public static new ParserFactory Instance;
			/// <summary>
			/// Another name for the same shared factory; it reads Instance on each call rather than
			/// keeping its own copy.
			/// </summary>
			public static ParserFactory Prototype => Instance;
			public ParserFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMyParser).TypeHandle;
				this.FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
			}
			
			static ParserFactory()
			{
				ParserFactory.Instance = new Devart.MyDac.TMyParser.ParserFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMyParser).TypeHandle);
			}
			
			/// <summary>
			/// Parses SQL held in a string.
			/// </summary>
			public override System.Object CreateInstance([In]string Text)
			{
				System.Object Result;
				Result = new TMyParser(Text);
				return Result;
			}
			
			/// <summary>
			/// The stream is read with AEncoding; when the caller passes none, null goes on to the
			/// TMyParser constructor unchanged.
			/// </summary>
			public override System.Object CreateInstance([In]Elrevia.Vcl.TStream Stream, System.Text.Encoding AEncoding = null)
			{
				System.Object Result;
				Result = new TMyParser(Stream, AEncoding);
				return Result;
			}
			
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMyParser();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
	public partial class EMyError : Devart.Dac.EDAError
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ErrorFactory : Devart.Dac.EDAError.EDAErrorFactory
		{
			public static new ErrorFactory Instance;
			public ErrorFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(EMyError).TypeHandle;
				// Linked under the generic error factory, matching EMyError's base EDAError.
				this.FClassParent = Devart.Dac.EDAError.EDAErrorFactory.Instance;
			}
			
			static ErrorFactory()
			{
				ErrorFactory.Instance = new Devart.MyDac.EMyError.ErrorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.EMyError).TypeHandle);
			}
			
			/// <summary>
			/// EMyError is built from an error code and message only; this overrides the generic
			/// error factory's method of the same shape, so code raising errors through the base
			/// factory type gets MySQL errors.
			/// </summary>
			public override System.Object CreateInstance(int ErrorCode, string Msg)
			{
				System.Object Result;
				Result = new EMyError(ErrorCode, Msg);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLRecordset : Devart.Dac.TCRRecordSet
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class RecordsetFactory : Devart.Dac.TCRRecordSet.CRRecordSetFactory
		{
			public static new RecordsetFactory Instance;
			public RecordsetFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySQLRecordset).TypeHandle;
				this.FClassParent = Devart.Dac.TCRRecordSet.CRRecordSetFactory.Instance;
			}
			
			static RecordsetFactory()
			{
				RecordsetFactory.Instance = new Devart.MyDac.TMySQLRecordset.RecordsetFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySQLRecordset).TypeHandle);
			}
			
			/// <summary>
			/// No arguments: a TMySQLRecordset starts from its parameterless constructor.
			/// </summary>
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySQLRecordset();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLTransaction : Devart.Dac.TCRTransaction
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class TransactionFactory : Devart.Dac.TCRTransaction.CrTransactionClassRef
		{
			public static new TransactionFactory Instance;
			public TransactionFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySQLTransaction).TypeHandle;
				// Parent is the generic transaction reference.
				this.FClassParent = Devart.Dac.TCRTransaction.CrTransactionClassRef.Instance;
			}
			
			static TransactionFactory()
			{
				TransactionFactory.Instance = new Devart.MyDac.TMySQLTransaction.TransactionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySQLTransaction).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySQLTransaction();
				return Result;
			}
		}
	}
}
