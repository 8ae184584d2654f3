/*
 * Holds four settings, a host string, a port and two timeouts, in an object that follows the
 * Delphi-style persistent and class-reflection protocol. The constructor seeds the numeric
 * settings with the same values their DefaultValue attributes declare. Most persistence and
 * reflection members forward to TPersistentHelper or TObjectHelper, passing either this instance
 * or, for the static class methods, the metaclass. AssignTo copies all four settings into another
 * TDBMonitorOptions and does nothing for any other destination.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DASQLMonitor")]
	public partial class TDBMonitorOptions : MarshalByRefObject, IPersistent
	{
		/// <summary>
		/// Starts as an empty string rather than null, so Host returns null only if null is
		/// assigned to it.
		/// </summary>
		protected internal string FHost = "";
		protected internal int FPort;
		protected internal int FReconnectTimeout;
		protected internal int FSendTimeout;
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MetaTDBMonitorOptions : TClass
		{
			public static MetaTDBMonitorOptions metaClass;
			public MetaTDBMonitorOptions() { FInstanceTypeHandle = typeof(TDBMonitorOptions).TypeHandle; }

			/// <summary>
			/// Creates the single shared metaclass and then forces the outer type's static
			/// constructor to run, so DASQLMonitor is initialised before the metaclass is used.
			/// </summary>
			static MetaTDBMonitorOptions()
			{
				metaClass = new MetaTDBMonitorOptions();
				RuntimeHelpers.RunClassConstructor(typeof(TDBMonitorOptions).TypeHandle);
			}

			/// <summary>
			/// Goes through the parameterless constructor, so every instance built here gets the
			/// default port and timeouts.
			/// </summary>
			public virtual object CreateInstance()
			{
				object Result = new TDBMonitorOptions();
				return Result;
			}
		};

		static MetaTDBMonitorOptions metaClass;

		#region Constructors

		/// <summary>
		/// Runs DASQLMonitor's static constructor before the first instance or static member of
		/// this type is used.
		/// </summary>
		static TDBMonitorOptions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DASQLMonitor).TypeHandle);
		}

		public TDBMonitorOptions(): base()
		{
			// The helper runs first, then the defaults are set: Port 1000, ReconnectTimeout 5000
			// and SendTimeout 1000, matching the DefaultValue attributes below.
			TPersistentHelper.Create(this);
			FPort = 1000;
			FReconnectTimeout = 5000;
			FSendTimeout = 1000;
		}

		#endregion

		#region Properties

		[Browsable(true)]
		public String Host
		{
			get
			{
				System.String Result = FHost;
				return Result;
			}
			set
			{
				FHost = value;
			}
		}

		[DefaultValue(1000)]
		[Browsable(true)]
		public int Port
		{
			get
			{
				int Result = FPort;
				return Result;
			}
			// No range check is done, so zero, negative or out-of-range port numbers are stored as
			// given; the same holds for both timeout setters.
			set
			{
				FPort = value;
			}
		}
		
		[DefaultValue(5000)]
		[Browsable(true)]
		public int ReconnectTimeout
		{
			get
			{
				int Result = FReconnectTimeout;
				return Result;
			}
			set
			{
				FReconnectTimeout = value;
			}
		}
		
		[DefaultValue(1000)]
		[Browsable(true)]
		public int SendTimeout
		{
			get
			{
				int Result = FSendTimeout;
				return Result;
			}
			set
			{
				FSendTimeout = value;
			}
		}

		#endregion

		#region Methods

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			// The as-cast gives null for a null Dest or any other type, and then nothing is
			// copied; otherwise each value is written through the destination's property setters.
			if ((Dest as TDBMonitorOptions) != null)
			{
				(Dest as TDBMonitorOptions).Host = Host;
				(Dest as TDBMonitorOptions).Port = Port;
				(Dest as TDBMonitorOptions).ReconnectTimeout = ReconnectTimeout;
				(Dest as TDBMonitorOptions).SendTimeout = SendTimeout;
			}
		}
		
		/// <summary>
		/// Each explicit interface member forwards to a protected virtual method, so a subclass
		/// override is reached through IPersistent as well.
		/// </summary>
		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void IPersistent.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistent.GetOwner()
		{
			return GetOwner();
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual String GetNamePath()
		{
			String Result = TPersistentHelper.GetNamePath(this);
			return Result;
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
			return Result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			TClass Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		/// <summary>
		/// Class-level methods take the metaclass as Self in place of an instance and pass it
		/// straight to TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(MetaTDBMonitorOptions Self)
		{
			String Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(MetaTDBMonitorOptions Self, [In]String Name)
		{
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(MetaTDBMonitorOptions Self)
		{
			TClass Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(MetaTDBMonitorOptions Self)
		{
			Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}

		[TMethod(4u)]
		public static bool InheritsFrom(MetaTDBMonitorOptions Self, TClass AClass)
		{
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(MetaTDBMonitorOptions Self, [In]String AName)
		{
			MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		[TMethod(4u)]
		public static String MethodName(MetaTDBMonitorOptions Self, MemberInfo ACode)
		{
			String Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		public Object FieldAddress([In]String AName)
		{
			Object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		#endregion
	}
}
