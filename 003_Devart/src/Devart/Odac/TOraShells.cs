/*
 * Each class here is paired with a nested class reference whose CreateInstance builds that class,
 * and whose constructor records the instance type handle and the parent reference, so the
 * references form the same chain as the classes. A static constructor on each reference builds the
 * shared Instance and forces the owning class's static constructor, which in turn forces the
 * matching unit type to initialize. The pool manager reference also keeps one lazily created
 * manager in OraConnectionPoolUni and draws every connection from it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// Driver-layer classes of the UniDac Oracle provider that its callers name (field
	// descriptions, transactions, alerter, server list, pool manager), written from those
	// callers in the shape of the other providers' classes.

	[TUnitName("Devart.Odac.OraClassesUni")]
	public partial class TOCIFieldDesc : TCRFieldDesc
	{
		static TOCIFieldDesc()
		{
			// Forces the OraClassesUni unit type to initialize before TOCIFieldDesc is first used.
			RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public new class FieldDescFactory : TCRFieldDesc.CRFieldDescFactory
		{
			/// <summary>
			/// Declared new, so code naming TCRFieldDesc.CRFieldDescFactory.Instance still gets the
			/// base reference, and only code naming FieldDescFactory gets this one.
			/// </summary>
			public static new FieldDescFactory Instance;

			public FieldDescFactory()
			{
				FInstanceTypeHandle = typeof(TOCIFieldDesc).TypeHandle;
				// The parent is the base field-description reference, matching TOCIFieldDesc :
				// TCRFieldDesc.
				FClassParent = TCRFieldDesc.CRFieldDescFactory.Instance;
			}

			static FieldDescFactory()
			{
				Instance = new FieldDescFactory();
				// Instance is already set when TOCIFieldDesc's class constructor is forced, so if
				// that constructor reads FieldDescFactory.Instance while this one is still running
				// on the same thread, it finds the reference and not null.
				RuntimeHelpers.RunClassConstructor(typeof(TOCIFieldDesc).TypeHandle);
			}

			public override object CreateInstance()
			{
				// A new description on every call; the reference caches nothing.
				return new TOCIFieldDesc();
			}
		}
	}

	[TUnitName("Devart.Odac.OraClassesUni")]
	public partial class TOCITransaction : TCRTransaction
	{
		static TOCITransaction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class TransactionFactory : TCRTransaction.CrTransactionClassRef
		{
			public static new TransactionFactory Instance;

			public TransactionFactory()
			{
				FInstanceTypeHandle = typeof(TOCITransaction).TypeHandle;
				FClassParent = TCRTransaction.CrTransactionClassRef.Instance;
			}

			static TransactionFactory()
			{
				Instance = new TransactionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOCITransaction).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new TOCITransaction();
			}
		}
	}

	[TUnitName("Devart.Odac.OraClassesUni")]
	public partial class TOCIAlerter : TCRAlerter
	{
		static TOCIAlerter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public new class AlerterFactory : TCRAlerter.AlerterFactory
		{
			public static new AlerterFactory Instance;

			public AlerterFactory()
			{
				FInstanceTypeHandle = typeof(TOCIAlerter).TypeHandle;
				FClassParent = TCRAlerter.AlerterFactory.Instance;
			}

			static AlerterFactory()
			{
				Instance = new AlerterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOCIAlerter).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new TOCIAlerter();
			}
		}
	}

	[TUnitName("Devart.Odac.OraServicesUni")]
	public partial class TOraServerEnumerator : TCRServerEnumerator
	{
		static TOraServerEnumerator()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraServicesUni).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public new class ServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
		{
			public static new ServerEnumeratorFactory Instance;

			public ServerEnumeratorFactory()
			{
				FInstanceTypeHandle = typeof(TOraServerEnumerator).TypeHandle;
				FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Instance;
			}

			static ServerEnumeratorFactory()
			{
				Instance = new ServerEnumeratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOraServerEnumerator).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new TOraServerEnumerator();
			}
		}
	}

	[TUnitName("Devart.Odac.OraConnectionPoolUni")]
	public partial class TOraConnectionPoolManager : TCRConnectionPoolManager
	{
		static TOraConnectionPoolManager()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraConnectionPoolUni).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerFactory
		{
			public static new PoolManagerFactory Instance;

			public PoolManagerFactory()
			{
				FInstanceTypeHandle = typeof(TOraConnectionPoolManager).TypeHandle;
				FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
			}

			static PoolManagerFactory()
			{
				Instance = new PoolManagerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOraConnectionPoolManager).TypeHandle);
			}

			public override object CreateInstance()
			{
				// Builds a separate manager on each call, apart from the shared one that
				// GetConnection below uses.
				return new TOraConnectionPoolManager();
			}

			/// <summary>Creates the process-wide manager on first use (under the unit's lock) and takes a connection from it.</summary>
			public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
			{
				// Only the creation step is under LockPoolManagerCreate; the connection itself is
				// fetched after the lock is left.
				OraConnectionPoolUni.LockPoolManagerCreate.Enter();
				try
				{
					// Tested inside the lock, so a caller that waited on Enter sees the manager
					// the first caller built and does not build another.
					if (OraConnectionPoolUni.ConnectionPoolManager == null)
					{
						OraConnectionPoolUni.ConnectionPoolManager = new TOraConnectionPoolManager();
						// The monitor class is applied only by the call that creates the manager;
						// later callers' monitor classes are not used.
						OraConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
					// Leaving in finally frees the lock even if the constructor throws, in which
					// case the field stays null and the next call tries again.
					OraConnectionPoolUni.LockPoolManagerCreate.Leave();
				}
				// Read outside the lock, which relies on the field staying set once a manager has
				// been stored.
				return OraConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
			}
		}
	}

	[TUnitName("Devart.Odac.OraObjectsUni")]
	public partial class TOraType : TObjectType
	{
		static TOraType()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraObjectsUni).TypeHandle);
		}

		/// <summary>
		/// Unlike the other references in this file, it does not override CreateInstance.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class OraTypeFactory : TObjectType.ObjectTypeFactory
		{
			public static new OraTypeFactory Instance;

			public OraTypeFactory()
			{
				FInstanceTypeHandle = typeof(TOraType).TypeHandle;
				FClassParent = TObjectType.ObjectTypeFactory.Instance;
			}

			static OraTypeFactory()
			{
				Instance = new OraTypeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOraType).TypeHandle);
			}
		}
	}

	[TUnitName("Devart.Odac.OraObjectsUni")]
	public partial class TOraXML : TOraObject
	{
		/// <summary>
		/// TOraXML gets no class reference of its own here, only the forced initialization of the
		/// OraObjectsUni unit type.
		/// </summary>
		static TOraXML()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraObjectsUni).TypeHandle);
		}
	}
}
