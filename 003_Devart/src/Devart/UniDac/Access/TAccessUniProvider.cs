/*
 * Plugs Access into the universal provider layer on top of ODBC. It reports which features Access
 * supports, returns the factories for Access connections, commands, record sets, loaders, connect
 * dialogs and SQL formatting, and publishes the option lists that users can set. Each option list
 * is built on its first request and cached in a field of the provider instance, so later calls on
 * that instance return the same list. The nested factory names the provider "Access" and creates
 * instances with or without an owner component.
 */
namespace Devart.UniDac.Access
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Devart.UniDac;
	using Devart.Dac;
	using Devart.AccessDac;
	using Devart.UniDac.ODBC;

	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Access.AccessUniProvider")]
	public partial class TAccessUniProvider : TODBCUniProvider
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
		/// Pooling is off. In line with this, the parameters and pooling-manager getters below
		/// return the generic base factories, unlike the Advantage provider.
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
			// Returns a factory object, not a connection; callers create connections through it.
			result = TAccessConnection.ConnectionFactory.Instance;
			return result;
		}

		public override TCRCommand.CommandFactory GetCommandClass()
		{
			TCRCommand.CommandFactory result;
			result = TAccessCommand.CommandFactory.Instance;
			return result;
		}

		public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
		{
			TCRRecordSet.CRRecordSetFactory result;
			result = TAccessRecordSet.RecordSetFactory.Instance;
			return result;
		}

		public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
		{
			TDADataSetService.DADataSetServiceFactory result;
			result = TCustomAccessDataSetService.DataSetServiceFactory.Instance;
			return result;
		}

		public override TCRLoader.LoaderClassFactory GetLoaderClass()
		{
			TCRLoader.LoaderClassFactory result;
			result = TAccessLoader.LoaderFactory.Instance;
			return result;
		}

		public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
		{
			TConnectDialogService.ConnectDialogServiceFactory result;
			result = TAccessConnectDialogService.ConnectDialogServiceFactory.Instance;
			return result;
		}
		public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
		{
			TUniSqlFormatter.FormatterClassType result;
			result = TAccessFormatter.FormatterFactory.Instance;
			return result;
		}

		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList result;
			if (FConnectionOptions == null)
			{
				// The list is labelled with the provider name, reached by casting this instance's
				// class reference to the Access factory. Each option gives a name, a numeric ID,
				// the classes that receive it and a default value.
				FConnectionOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as AccessUniProviderFactory).GetProviderName());
				// ConnectionTimeout defaults to 15 and uses ID 1002, the same ID the Advantage and
				// DBF providers give it.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new ClassReference[]{TAccessConnection.ConnectionFactory.Instance}, (sbyte) 15));
				FConnectionOptions.Add(new TBooleanOption("ExclusiveLock", 2003, new ClassReference[]{TAccessConnection.ConnectionFactory.Instance}, false));
				FConnectionOptions.Add(new TBooleanOption("ExtendedAnsiSQL", 2002, new ClassReference[]{TAccessConnection.ConnectionFactory.Instance}, false));
				// Here ID 2001 carries SystemDatabase, while the DBF provider uses 2001 for
				// CollatingSequence and Advantage uses it for ServerTypes. The same ID therefore
				// names a different setting depending on the class that receives it.
				FConnectionOptions.Add(new TStringOption("SystemDatabase", 2001, new ClassReference[]{TAccessConnection.ConnectionFactory.Instance}, ""));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new ClassReference[]{TAccessConnection.ConnectionFactory.Instance}, false));
			}

			result = FConnectionOptions;
			return result;
		}

		public override TOptionsList GetSQLOptions()
		{
			TOptionsList result;
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as AccessUniProviderFactory).GetProviderName());
				// CommandTimeout defaults to 0 and goes to the command class; the dataset list
				// below registers the same ID 1003 for the record set class.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new ClassReference[]{TAccessCommand.CommandFactory.Instance}, (sbyte) 0));
			}

			result = FSQLOptions;
			return result;
		}

		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList result;
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as AccessUniProviderFactory).GetProviderName());
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new ClassReference[]{TAccessRecordSet.RecordSetFactory.Instance}, (sbyte) 0));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new ClassReference[]{TAccessRecordSet.RecordSetFactory.Instance}, true));
				// FetchAll defaults to true here, while the Advantage provider defaults it to
				// false.
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new ClassReference[]{TAccessRecordSet.RecordSetFactory.Instance}, true));
			}

			result = FDataSetOptions;
			return result;
		}

		static TAccessUniProvider()
		{
			// Runs the provider unit's class constructor before this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.Units.AccessUniProvider).TypeHandle);
		}

		public TAccessUniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public TAccessUniProvider()
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class AccessUniProviderFactory : TODBCUniProvider.ODBCProviderFactory
		{
                public static new AccessUniProviderFactory Instance;
                public AccessUniProviderFactory()
                {
		FInstanceTypeHandle = typeof(TAccessUniProvider).TypeHandle;
		FClassParent = TODBCUniProvider.ODBCProviderFactory.Instance;
                }

				static AccessUniProviderFactory()
				{
					// Instance is assigned before TAccessUniProvider's class constructor is forced
					// to run.
					Instance = new TAccessUniProvider.AccessUniProviderFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessUniProvider).TypeHandle);
				}

				public override string GetProviderName()
				{
					string result;
					// This name also labels every option list built above.
					result = "Access";
					return result;
				}

				public override object CreateInstance(System.ComponentModel.Component AOwner)
				{
					object result;
					// Both overloads create a new provider; this one passes the owner on to the
					// base constructor.
					result = new TAccessUniProvider(AOwner);
					return result;
				}

				public override object CreateInstance()
				{
					object result;
					result = new TAccessUniProvider();
					return result;
				}

		}

	}
}
