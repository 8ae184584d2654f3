/*
 * Plugs DBF tables into the universal provider layer on top of ODBC. It reports supported
 * features, returns the DBF connection, command, record set, loader, dialog and formatter
 * factories, and publishes the user-settable option lists. Like the Access provider, it leaves
 * pooling off and uses the generic connection-parameters and pool-manager factories. Option lists
 * are built on their first request and cached per instance, and the nested factory names the
 * provider "DBF".
 */
namespace Devart.UniDac.DBF
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Devart.UniDac;
	using Devart.Dac;
	using Devart.DBFDac;
	using Devart.UniDac.ODBC;

	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.DBF.DBFUniProvider")]
	public partial class TDBFUniProvider : TODBCUniProvider
	{
		/// <summary>
		/// A database name is accepted, but a port and in/out parameters are not.
		/// </summary>
		public override bool IsDatabaseSupported()
		{
			bool result;
			result = true;
			return result;
		}

		public override bool IsPortSupported()
		{
			bool result;
			result = false;
			return result;
		}

		public override bool IsInOutParamSupported()
		{
			bool result;
			result = false;
			return result;
		}

		/// <summary>
		/// Pooling is off, matching the generic parameters and pool-manager factories returned by
		/// the next two getters.
		/// </summary>
		public override bool IsPoolingSupported()
		{
			bool result;
			result = false;
			return result;
		}

		public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass()
		{
			TCRConnectionParameters.ConnectionParametersMetaclass result;
			result = TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
			return result;
		}

		public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.ConnectionPoolManagerFactory result;
			result = TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
			return result;
		}

		public override TCRConnection.ClassSelf GetConnectionClass()
		{
			TCRConnection.ClassSelf result;
			result = TDBFConnection.DBFConnectionFactory.Instance;
			return result;
		}

		public override TCRCommand.CommandFactory GetCommandClass()
		{
			TCRCommand.CommandFactory result;
			result = TDBFCommand.DBFCommandFactory.Instance;
			return result;
		}

		public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
		{
			TCRRecordSet.CRRecordSetFactory result;
			result = TDBFRecordSet.DBFRecordSetFactory.Instance;
			return result;
		}

		public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
		{
			TDADataSetService.DADataSetServiceFactory result;
			result = TCustomDBFDataSetService.CustomDBFDataSetServiceFactory.Instance;
			return result;
		}

		public override TCRLoader.LoaderClassFactory GetLoaderClass()
		{
			TCRLoader.LoaderClassFactory result;
			result = TDBFLoader.DBFLoaderFactory.Instance;
			return result;
		}

		public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
		{
			TConnectDialogService.ConnectDialogServiceFactory result;
			result = TDBFConnectDialogService.DBFConnectDialogServiceFactory.Instance;
			return result;
		}

		public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
		{
			TUniSqlFormatter.FormatterClassType result;
			result = TDBFFormatter.DbfFormatterFactory.Instance;
			return result;
		}

		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList result;
			if (FConnectionOptions == null)
			{
				// The list is labelled with the provider name, reached by casting this instance's
				// class reference to the DBF factory. Each option gives a name, a numeric ID, the
				// receiving classes and a default.
				FConnectionOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as DbfUniProviderFactory).GetProviderName());
				// Here ID 2001 carries CollatingSequence, which starts empty; the Access and
				// Advantage providers use the same ID for other settings.
				FConnectionOptions.Add(new TStringOption("CollatingSequence", 2001, new ClassReference[]{TDBFConnection.DBFConnectionFactory.Instance}, ""));
				// ConnectionTimeout defaults to 15 with ID 1002, as in the other two providers.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new ClassReference[]{TDBFConnection.DBFConnectionFactory.Instance}, (sbyte) 15));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new ClassReference[]{TDBFConnection.DBFConnectionFactory.Instance}, false));
			}

			result = FConnectionOptions;
			return result;
		}

		public override TOptionsList GetSQLOptions()
		{
			TOptionsList result;
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as DbfUniProviderFactory).GetProviderName());
				// CommandTimeout defaults to 0 for commands; the dataset list registers the same
				// ID 1003 for record sets.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new ClassReference[]{TDBFCommand.DBFCommandFactory.Instance}, (sbyte) 0));
			}

			result = FSQLOptions;
			return result;
		}

		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList result;
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as DbfUniProviderFactory).GetProviderName());
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new ClassReference[]{TDBFRecordSet.DBFRecordSetFactory.Instance}, (sbyte) 0));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new ClassReference[]{TDBFRecordSet.DBFRecordSetFactory.Instance}, true));
				// FetchAll defaults to true, as for Access; Advantage defaults it to false.
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new ClassReference[]{TDBFRecordSet.DBFRecordSetFactory.Instance}, true));
			}

			result = FDataSetOptions;
			return result;
		}

		static TDBFUniProvider()
		{
			// Runs the provider unit's class constructor before this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DBF.Units.DBFUniProvider).TypeHandle);
		}

		public TDBFUniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public TDBFUniProvider()
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DbfUniProviderFactory : TODBCUniProvider.ODBCProviderFactory
		{
                public static new DbfUniProviderFactory Instance;
                public DbfUniProviderFactory()
                {
		FInstanceTypeHandle = typeof(TDBFUniProvider).TypeHandle;
		FClassParent = TODBCUniProvider.ODBCProviderFactory.Instance;
                }

				static DbfUniProviderFactory()
				{
					// Instance is assigned before TDBFUniProvider's class constructor is forced to
					// run.
					Instance = new TDBFUniProvider.DbfUniProviderFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBFUniProvider).TypeHandle);
				}

				public override string GetProviderName()
				{
					string result;
					// This name also labels the option lists built above.
					result = "DBF";
					return result;
				}

				public override object CreateInstance(System.ComponentModel.Component AOwner)
				{
					object result;
					// Passes the owner on to the base constructor; the overload below creates a
					// provider without one.
					result = new TDBFUniProvider(AOwner);
					return result;
				}

				public override object CreateInstance()
				{
					object result;
					result = new TDBFUniProvider();
					return result;
				}

		}

	}
}
