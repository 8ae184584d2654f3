/*
 * Plugs Advantage into the universal provider layer on top of ODBC. Unlike the Access and DBF
 * providers, it turns pooling on and supplies its own connection parameters, pool manager and
 * script processor, alongside the Advantage connection, command, record set, loader, dialog and
 * formatter factories. The option lists are built on their first request and cached per provider
 * instance. The nested factory names the provider "Advantage" and creates instances with or
 * without an owner.
 */
namespace Devart.UniDac.Advantage
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Devart.UniDac;
	using Devart.Dac;
	using Devart.ADSDac;
	using Devart.UniDac.ODBC;

	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Advantage.AdvantageUniProvider")]
	public partial class TAdvantageUniProvider : TODBCUniProvider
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
		/// Pooling is on. To go with it, the next two getters return Advantage-specific factories
		/// instead of the generic ones the Access and DBF providers use.
		/// </summary>
		public override bool IsPoolingSupported()
		{
			bool result;
			result = true;
			return result;
		}

		public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass()
		{
			TCRConnectionParameters.ConnectionParametersMetaclass result;
			// The factory returned here creates TADSConnectionParameters, whose SetProp, Equals
			// and AssignTo handle Database, ConnectionTimeout and ServerTypes.
			result = TADSConnectionParameters.AdsConnectionParametersFactory.Instance;
			return result;
		}

		public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.ConnectionPoolManagerFactory result;
			result = TADSConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
			return result;
		}

		public override TCRConnection.ClassSelf GetConnectionClass()
		{
			TCRConnection.ClassSelf result;
			result = TADSConnection.ConnectionFactory.Instance;
			return result;
		}

		public override TCRCommand.CommandFactory GetCommandClass()
		{
			TCRCommand.CommandFactory result;
			result = TADSCommand.CommandFactory.Instance;
			return result;
		}

		public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
		{
			TCRRecordSet.CRRecordSetFactory result;
			result = TADSRecordSet.RecordSetFactory.Instance;
			return result;
		}

		public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
		{
			TDADataSetService.DADataSetServiceFactory result;
			result = TCustomADSDataSetService.DataSetServiceFactory.Instance;
			return result;
		}

		/// <summary>
		/// Only this provider overrides the script processor factory; Access and DBF keep whatever
		/// the ODBC base provides.
		/// </summary>
		public override TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass()
		{
			TDAScriptProcessor.ScriptProcessorFactory result;
			result = TADSScriptProcessor.ScriptProcessorFactory.Instance;
			return result;
		}

		public override TCRLoader.LoaderClassFactory GetLoaderClass()
		{
			TCRLoader.LoaderClassFactory result;
			result = TADSLoader.LoaderFactory.Instance;
			return result;
		}

		public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
		{
			TConnectDialogService.ConnectDialogServiceFactory result;
			result = TADSConnectDialogService.ConnectDialogServiceFactory.Instance;
			return result;
		}

		public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
		{
			TUniSqlFormatter.FormatterClassType result;
			result = TADSFormatter.FormatterFactory.Instance;
			return result;
		}

		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList result;
			if (FConnectionOptions == null)
			{
				// The list is labelled with the provider name, reached by casting this instance's
				// class reference to the Advantage factory.
				FConnectionOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as AdvantageUniProviderFactory).GetProviderName());
				// ConnectionTimeout and ServerTypes name the parameters factory as a second
				// receiver, using IDs 1002 and 2001, which TADSConnectionParameters.SetProp
				// handles. UseUnicode goes only to the connection class.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new ClassReference[]{TADSConnection.ConnectionFactory.Instance, TADSConnectionParameters.AdsConnectionParametersFactory.Instance}, (sbyte) 15));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new ClassReference[]{TADSConnection.ConnectionFactory.Instance}, false));
				// The default "ADS,AIS" is one comma-separated string, and
				// TADSConnectionParameters.Equals compares it without regard to case.
				FConnectionOptions.Add(new TStringOption("ServerTypes", 2001, new ClassReference[]{TADSConnection.ConnectionFactory.Instance, TADSConnectionParameters.AdsConnectionParametersFactory.Instance}, "ADS,AIS"));
			}

			result = FConnectionOptions;
			return result;
		}

		public override TOptionsList GetSQLOptions()
		{
			TOptionsList result;
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as AdvantageUniProviderFactory).GetProviderName());
				// CommandTimeout defaults to 0 for commands; the dataset list registers the same
				// ID 1003 for record sets.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new ClassReference[]{TADSCommand.CommandFactory.Instance}, (sbyte) 0));
			}

			result = FSQLOptions;
			return result;
		}

		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList result;
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as AdvantageUniProviderFactory).GetProviderName());
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new ClassReference[]{TADSRecordSet.RecordSetFactory.Instance}, (sbyte) 0));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new ClassReference[]{TADSRecordSet.RecordSetFactory.Instance}, true));
				// FetchAll defaults to false here, unlike Access and DBF, which default it to
				// true.
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new ClassReference[]{TADSRecordSet.RecordSetFactory.Instance}, false));
			}

			result = FDataSetOptions;
			return result;
		}

		static TAdvantageUniProvider()
		{
			// Runs the provider unit's class constructor before this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Advantage.Units.AdvantageUniProvider).TypeHandle);
		}

		public TAdvantageUniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public TAdvantageUniProvider()
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AdvantageUniProviderFactory : TODBCUniProvider.ODBCProviderFactory
		{
                public static new AdvantageUniProviderFactory Instance;
                public AdvantageUniProviderFactory()
                {
		FInstanceTypeHandle = typeof(TAdvantageUniProvider).TypeHandle;
		FClassParent = TODBCUniProvider.ODBCProviderFactory.Instance;
                }

				static AdvantageUniProviderFactory()
				{
					// Instance is assigned before TAdvantageUniProvider's class constructor is
					// forced to run.
					Instance = new TAdvantageUniProvider.AdvantageUniProviderFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAdvantageUniProvider).TypeHandle);
				}

				public override string GetProviderName()
				{
					string result;
					// This name also labels the option lists built above.
					result = "Advantage";
					return result;
				}

				public override object CreateInstance(System.ComponentModel.Component AOwner)
				{
					object result;
					// Passes the owner on to the base constructor; the overload below creates a
					// provider without one.
					result = new TAdvantageUniProvider(AOwner);
					return result;
				}

				public override object CreateInstance()
				{
					object result;
					result = new TAdvantageUniProvider();
					return result;
				}

		}

	}
}
