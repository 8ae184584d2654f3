/*
 * Wraps the inherited InterBase SQL monitor so that its OnSQL event and its TraceFlags and Enabled
 * properties show as browsable members, with each accessor handing straight through to the base
 * class. The nested factory records the monitor's type handle and parent class and builds monitors
 * for a given owner. Touching the factory first creates its single instance and then runs the
 * monitor's class constructor, which in turn runs the IBSQLMonitor unit's class constructor.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.IBSQLMonitor")]
	public class TIBSQLMonitor : TIBCustomSQLMonitor
	{
		#region SqlMonitorFactory
		[ComVisible(false), CLSCompliant(false)]
		public class SqlMonitorFactory : TIBCustomSQLMonitor.TClassHack
		{
			/// <summary>
			/// Set once by the static constructor below.
			/// </summary>
			private static SqlMonitorFactory instance;
			// Methods
			public SqlMonitorFactory()
			{
				// The handle names the type this factory produces, and the parent link points at
				// the base monitor's class record.
				this.FInstanceTypeHandle = typeof(TIBSQLMonitor).TypeHandle;
				this.FClassParent = TIBCustomSQLMonitor.TClassHack.FClass;
			}
			static SqlMonitorFactory()
			{
				instance = new SqlMonitorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBSQLMonitor).TypeHandle);
			}
			public override object CreateInstance(Component AOwner)
			{
				return new TIBSQLMonitor(AOwner);
			}
		}
		#endregion SqlMonitorFactory
		#region Events
		/// <summary>
		/// Re-declaring the event with new only changes how it is exposed; handlers are still
		/// stored by the base class. Synchronized accessors lock on the instance during add and
		/// remove.
		/// </summary>
		public new event TSQLEvent OnSQL
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnSQL += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnSQL -= value;
			}
		}
		#endregion Events
		#region Properties
		[Browsable(true)]
		public new TTraceFlags TraceFlags
		{
			get
			{
				TTraceFlags tTraceFlags = base.TraceFlags;
				return tTraceFlags;
			}
			set
			{
				base.TraceFlags = value;
			}
		}
		/// <summary>
		/// The new re-declaration only adds attributes; the value itself lives in the base class.
		/// </summary>
		[DefaultValue((short)-1), Browsable(true)]
		public new bool Enabled
		{
			get
			{
				bool enabled = base.Enabled;
				return enabled;
			}
			[param: In]
			set
			{
				base.Enabled = value;
			}
		}
		#endregion Properties
		// Methods
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TSQLEvent get_OnSQL()
		{
			TSQLEvent result = base.get_OnSQL();
			return result;
		}
		/// <summary>
		/// This explicit accessor pair mirrors the event and is synchronized in the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnSQL(TSQLEvent Value)
		{
			base.set_OnSQL(Value);
		}
		/// <summary>
		/// Running the unit's class constructor here means the unit is initialised before any
		/// monitor is used.
		/// </summary>
		static TIBSQLMonitor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IBSQLMonitor).TypeHandle);
		}
		public TIBSQLMonitor(Component AOwner) : base(AOwner)
		{
		}
	}
}
