/*
 * Controls server-side SQL and PL/SQL tracing for one attached TOraSession by issuing ALTER
 * SESSION statements and dbms_trace calls through short-lived TOraSQL objects. Property setters
 * store new settings, and they push each setting to the server at once only while the matching
 * trace is active. SqlTraceStart applies the trace file identifier, the maximum file size and the
 * trace mode in that order, then marks SQL tracing active; PlSqlTraceStart turns the PL/SQL mode
 * flags into a numeric level. Two flags, FSqlTraceActive and FPlSqlTraceActive, record what has
 * been switched on and decide which later calls run. The rest of the class forwards the standard
 * component and persistence members to shared helper classes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac;
using Devart.Odac.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraTrace : Component, IDisposable, IComponentHost, IPersistentObject
	{
		/// <summary>
		/// Builds a flag set from the two active flags, so the result can be empty, either flag
		/// alone, or both.
		/// </summary>
		internal TTraceState GetState()
		{
			TTraceState result;
			// Starts from zero so the PL/SQL flag below can be OR-ed in whether or not SQL tracing
			// is on.
			if (FSqlTraceActive)
				result = TTraceState.tsSqlTrace;
			else
				result = 0;
			if (FPlSqlTraceActive)
				result = result | TTraceState.tsPlSqlTrace;
			return result;
		}
		
		/// <summary>
		/// Keeps the link two-way: the old session's Trace is cleared before the new session's
		/// Trace is pointed at this component.
		/// </summary>
		internal void SetSession(TOraSession Value)
		{
			// Assigning the session that is already set does nothing, so its Trace link is not
			// cleared and set again.
			if (!object.Equals(FSession,Value))
			{
				if (FSession!=null)
					FSession.Trace = null;
				FSession = Value;
				if (FSession!=null)
					FSession.Trace = this;
			}
		}
		
		/// <summary>
		/// Starts or stops tracing at once only when a connected session is attached; otherwise it
		/// just records the value.
		/// </summary>
		internal void SetEnabled(Boolean Value)
		{
			if (Value!=FEnabled)
			{
				if (FSession!=null && FSession.Connected)
				{
					if (Value)
						StartTrace();
					else
						StopTrace();
				}
				// The field is written after StartTrace or StopTrace, so if either throws, Enabled
				// keeps its old value.
				FEnabled = Value;
			}
		}
		
		/// <summary>
		/// Null and empty are treated as equal here, so switching between them sends nothing to the
		/// server.
		/// </summary>
		internal void SetTraceFileIdentifier([In] String Value)
		{
			if ((Value ?? "") != (FTraceFileIdentifier ?? ""))
			{
				FTraceFileIdentifier = Value;
				// While SQL tracing is off the new identifier is only stored; SqlTraceStart
				// applies it later.
				if (FSqlTraceActive)
					InternalSetTraceFileIdentifier();
			}
		}
		
		internal void SetMaxTraceFileSize(Int32 Value)
		{
			if (Value!=FMaxTraceFileSize)
			{
				FMaxTraceFileSize = Value;
				// Resent to the server only while SQL tracing is active; otherwise SqlTraceStart
				// applies the stored value.
				if (FSqlTraceActive)
					InternalSetMaxTraceFileSize();
			}
		}
		
		/// <summary>
		/// Setting the mode to zero while SQL tracing is active stops the trace, because
		/// SqlTraceStart will not start a trace for a zero mode.
		/// </summary>
		internal void SetSqlTraceMode(TSqlTraceMode Value)
		{
			if (Value!=FSqlTraceMode)
			{
				FSqlTraceMode = Value;
				if (FSqlTraceActive)
				{
					// SqlTraceStop throws if the session is no longer connected, so clearing the
					// mode can fail after the field has already changed.
					if (Value==0)
						SqlTraceStop();
					else
						InternalSetSqlTraceMode();
				}
			}
		}
		
		/// <summary>
		/// Clears the design-time creation marker that the constructor set, once the component has
		/// finished loading from its stream.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			FDesignCreate = false;
		}
		
		/// <summary>
		/// The streaming framework calls this explicit interface member, and it forwards to the
		/// overridable Loaded.
		/// </summary>
		void IComponentHost.Loaded()
		{
			this.Loaded();
		}
		
		/// <summary>
		/// Sends nothing when the identifier is null or empty, so the server keeps its current
		/// setting.
		/// </summary>
		protected internal void InternalSetTraceFileIdentifier()
		{
			if (!string.IsNullOrEmpty(FTraceFileIdentifier))
			{
				TOraSQL SQL = new TOraSQL(null);
				try 
				{
					SQL.Session = FSession;
					// Each single quote in the identifier is doubled, so a value like O'Brien
					// becomes 'O''Brien' inside the SQL string literal.
					SQL.SQL.Text = "ALTER SESSION SET tracefile_identifier = \'" + FTraceFileIdentifier.Replace("\'", "\'\'") + "\'";
					SQL.Execute();
				}
				finally
				{
					SQL.Free();
				}
			}
		}
		
		/// <summary>
		/// A size of zero means no setting is sent, and -1 is written as UNLIMITED; any other value
		/// is sent as a plain number, so 1000 gives "max_dump_file_size = 1000".
		/// </summary>
		protected internal void InternalSetMaxTraceFileSize()
		{
			if (FMaxTraceFileSize!=0)
			{
				String MFSize;
				if (FMaxTraceFileSize==(-1))
					MFSize = "UNLIMITED";
				else
					MFSize = SysUtils.IntToStr(FMaxTraceFileSize);
				TOraSQL SQL = new TOraSQL(null);
				try 
				{
					SQL.Session = FSession;
					SQL.SQL.Text = "ALTER SESSION SET max_dump_file_size = " + MFSize;
					SQL.Execute();
				}
				finally
				{
					SQL.Free();
				}
			}
		}
		
		/// <summary>
		/// Sends up to three statements on one TOraSQL: statistics level, timed statistics, and the
		/// trace event with its level.
		/// </summary>
		protected internal void InternalSetSqlTraceMode()
		{
			TOraSQL SQL = new TOraSQL(null);
			try 
			{
				SQL.Session = FSession;
				// The statistics_level statement is sent only when GetOracleVersion reports at
				// least 9200.
				if (FSession.FIConnection.GetOracleVersion() >= 9200)
				{
					String StatLvl;
					// When several statistics flags are set, the highest one wins: all beats
					// typical, and typical beats basic.
					if ((FSqlTraceMode & TSqlTraceMode.smAllStatistics)!=0)
						StatLvl = "ALL";
					else if ((FSqlTraceMode & TSqlTraceMode.smTypicalStatistics)!=0)
						StatLvl = "TYPICAL";
					else
						StatLvl = "BASIC";
					SQL.SQL.Text = "ALTER SESSION SET statistics_level = " + StatLvl;
					SQL.Execute();
				}
				String Tsd;
				if ((FSqlTraceMode & TSqlTraceMode.smTimedStatistics)!=0)
					Tsd = "TRUE";
				else
					Tsd = "FALSE";
				SQL.SQL.Text = "ALTER SESSION SET timed_statistics = " + Tsd;
				SQL.Execute();
				// Bind variables add 4 and wait events add 8, so both together give 12; with
				// neither set the level falls back to 1, never 0.
				Int32 EventLvl = 0;
				if ((FSqlTraceMode & TSqlTraceMode.smBindVariables)!=0)
					EventLvl = EventLvl | 4;
				if ((FSqlTraceMode & TSqlTraceMode.smWaitEvents)!=0)
					EventLvl = EventLvl | 8;
				if (EventLvl==0)
					EventLvl = 1;
				SQL.SQL.Text = "ALTER SESSION SET EVENTS \'10046 trace name context forever, level " + SysUtils.IntToStr(EventLvl) + "\'";
				SQL.Execute();
			}
			finally
			{
				SQL.Free();
			}
		}
		
		/// <summary>
		/// SQL tracing is started before PL/SQL tracing, and StopTrace undoes them in reverse
		/// order.
		/// </summary>
		protected internal void StartTrace()
		{
			SqlTraceStart();
			PlSqlTraceStart();
		}
		
		protected internal void StopTrace()
		{
			PlSqlTraceStop();
			SqlTraceStop();
		}
		
		/// <summary>
		/// Starts enabled and with typical plus timed statistics, while PL/SQL mode, file size and
		/// identifier keep their zero or null defaults.
		/// </summary>
		public TOraTrace(Component AOwner)
		{
			// Bit mask for the designing flag in the component state, used to tell whether the
			// instance was created inside a designer.
			const int csDesigning = 16;
			TComponentHelper.Create(this, AOwner);
			FEnabled = true;
			FSqlTraceMode = TSqlTraceMode.smTypicalStatistics | TSqlTraceMode.smTimedStatistics;
			// This marker stays true until Loaded clears it.
			FDesignCreate = ((int)TComponentHelper.get_ComponentState(this) & csDesigning)!=0;
		}
		
		/// <summary>
		/// Detaches from the session before base disposal, so the session is not left holding a
		/// Trace reference to a disposed component; the Disposed_ flag makes a second call do
		/// nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FSession!=null)
					FSession.Trace = null;
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Requires a connected session, and does nothing if PL/SQL tracing is already active or
		/// the PL/SQL mode is empty.
		/// </summary>
		public void PlSqlTraceStart()
		{
			if (FSession==null)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotDefined"));
			if (!FSession.Connected)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotConnected"));
			if (!FPlSqlTraceActive && FPlSqlTraceMode!=0)
			{
				TOraSQL SQL = new TOraSQL(null);
				try 
				{
					SQL.Session = FSession;
					SQL.SQL.Text = "BEGIN\r\n" + "  dbms_trace.set_plsql_trace(:level);\r\n" + "END;";
					// Each mode flag adds its own bit, so pmAllCalls with pmAllExceptions gives 1
					// | 4 = 5, and pmAllLines alone gives 128.
					Int32 Level = 0;
					if ((FPlSqlTraceMode & TPlSqlTraceMode.pmAllCalls)!=0)
						Level = Level | 1;
					if ((FPlSqlTraceMode & TPlSqlTraceMode.pmEnabledCalls)!=0)
						Level = Level | 2;
					if ((FPlSqlTraceMode & TPlSqlTraceMode.pmAllExceptions)!=0)
						Level = Level | 4;
					if ((FPlSqlTraceMode & TPlSqlTraceMode.pmEnabledExceptions)!=0)
						Level = Level | 8;
					if ((FPlSqlTraceMode & TPlSqlTraceMode.pmAllSql)!=0)
						Level = Level | 32;
					if ((FPlSqlTraceMode & TPlSqlTraceMode.pmEnabledSql)!=0)
						Level = Level | 64;
					if ((FPlSqlTraceMode & TPlSqlTraceMode.pmAllLines)!=0)
						Level = Level | 128;
					if ((FPlSqlTraceMode & TPlSqlTraceMode.pmEnabledLines)!=0)
						Level = Level | 256;
					SQL.ParamByName("LEVEL").AsInteger = Level;
					SQL.Execute();
				}
				finally
				{
					SQL.Free();
				}
				// Set only after Execute succeeds, so a failed call leaves the component marked as
				// not tracing.
				FPlSqlTraceActive = true;
			}
		}
		
		/// <summary>
		/// Does nothing when PL/SQL tracing is not active, but still throws first if no connected
		/// session is attached.
		/// </summary>
		public void PlSqlTraceStop()
		{
			if (FSession==null)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotDefined"));
			if (!FSession.Connected)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotConnected"));
			if (FPlSqlTraceActive)
			{
				TOraSQL SQL = new TOraSQL(null);
				try 
				{
					SQL.Session = FSession;
					SQL.SQL.Text = "BEGIN\r\n" + "  dbms_trace.clear_plsql_trace;\r\nEND;";
					SQL.Execute();
				}
				finally
				{
					SQL.Free();
				}
				FPlSqlTraceActive = false;
			}
		}
		
		/// <summary>
		/// Unlike start and stop, this checks only the active flag and not the session; it throws
		/// if PL/SQL tracing has not been started.
		/// </summary>
		public void PlSqlTracePause()
		{
			if (!FPlSqlTraceActive)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SPlSqlTraceNotSet"));
			TOraSQL SQL = new TOraSQL(null);
			try 
			{
				SQL.Session = FSession;
				SQL.SQL.Text = "BEGIN\r\n" + "  dbms_trace.pause_plsql_trace;\r\nEND;";
				SQL.Execute();
			}
			finally
			{
				SQL.Free();
			}
		}
		
		/// <summary>
		/// Needs PL/SQL tracing to be active, like PlSqlTracePause, and leaves the active flag
		/// unchanged.
		/// </summary>
		public void PlSqlTraceResume()
		{
			if (!FPlSqlTraceActive)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SPlSqlTraceNotSet"));
			TOraSQL SQL = new TOraSQL(null);
			try 
			{
				SQL.Session = FSession;
				SQL.SQL.Text = "BEGIN\r\n" + "  dbms_trace.resume_plsql_trace;\r\nEND;";
				SQL.Execute();
			}
			finally
			{
				SQL.Free();
			}
		}
		
		/// <summary>
		/// The comment goes in as a bound string parameter and is not spliced into the SQL text.
		/// </summary>
		public void PlSqlTraceComment([In] String Comment)
		{
			if (!FPlSqlTraceActive)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SPlSqlTraceNotSet"));
			TOraSQL SQL = new TOraSQL(null);
			try 
			{
				SQL.Session = FSession;
				SQL.SQL.Text = "BEGIN\r\n" + "  dbms_trace.comment_plsql_trace(:comment);\r\nEND;";
				// The parameter is reached by position, which relies on :comment being the only
				// parameter in the block above.
				SQL.Params[0].DataType = TFieldType.ftString;
				SQL.Params[0].Value = Comment;
				SQL.Execute();
			}
			finally
			{
				SQL.Free();
			}
		}
		
		/// <summary>
		/// Does not require PL/SQL tracing to be active, only a connected session; the limit
		/// defaults to 8192 when no value is given.
		/// </summary>
		public void PlSqlTraceLimit(Int32 Limit = 8192)
		{
			if (FSession==null)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotDefined"));
			if (!FSession.Connected)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotConnected"));
			TOraSQL SQL = new TOraSQL(null);
			try 
			{
				SQL.Session = FSession;
				SQL.SQL.Text = "BEGIN\r\n" + "  dbms_trace.limit_plsql_trace(:limit);\r\nEND;";
				SQL.ParamByName("LIMIT").AsInteger = Limit;
				SQL.Execute();
			}
			finally
			{
				SQL.Free();
			}
		}
		
		/// <summary>
		/// Reads the run number through an output parameter, which must be typed as an integer
		/// output before Execute.
		/// </summary>
		public Int32 PlSqlTraceRunNumber()
		{
			if (!FPlSqlTraceActive)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SPlSqlTraceNotSet"));
			TOraSQL SQL = new TOraSQL(null);
			try 
			{
				SQL.Session = FSession;
				SQL.SQL.Text = "BEGIN\r\n" + "  :n := dbms_trace.get_plsql_trace_runnumber;\r\nEND;";
				TOraParam Param = SQL.ParamByName("N");
				Param.ParamType = TParamType.ptOutput;
				Param.DataType = TFieldType.ftInteger;
				SQL.Execute();
				// The value is read inside the try, so the query object is freed only after the
				// result has been taken.
				return SQL.ParamByName("N").AsInteger;
			}
			finally
			{
				SQL.Free();
			}
		}
		
		/// <summary>
		/// Does nothing when SQL tracing is already active or the SQL mode is zero, so calling it
		/// twice sends no statements the second time.
		/// </summary>
		public void SqlTraceStart()
		{
			if (FSession==null)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotDefined"));
			if (!FSession.Connected)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotConnected"));
			if (!FSqlTraceActive && FSqlTraceMode!=0)
			{
				// The identifier and the size are set before the trace event is switched on by
				// InternalSetSqlTraceMode.
				InternalSetTraceFileIdentifier();
				InternalSetMaxTraceFileSize();
				InternalSetSqlTraceMode();
				// If any of the three calls above throws, the flag stays false, though settings
				// already sent remain on the session.
				FSqlTraceActive = true;
			}
		}
		
		/// <summary>
		/// Turns the trace event off with a single statement and clears the active flag only after
		/// it succeeds.
		/// </summary>
		public void SqlTraceStop()
		{
			if (FSession==null)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotDefined"));
			if (!FSession.Connected)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotConnected"));
			if (FSqlTraceActive)
			{
				TOraSQL SQL = new TOraSQL(null);
				try 
				{
					SQL.Session = FSession;
					SQL.SQL.Text = "ALTER SESSION SET EVENTS \'10046 trace name context off\'";
					SQL.Execute();
				}
				finally
				{
					SQL.Free();
				}
				FSqlTraceActive = false;
			}
		}
		
		/// <summary>
		/// Puts the file path together from server parameters and the server process id, and does
		/// not check that the file exists.
		/// </summary>
		public String GetTraceFileName()
		{
			// GetSessionPID makes the session-defined and connected checks, so this method needs
			// no checks of its own.
			Int32 SPID = GetSessionPID();
			TOraQuery Query = new TOraQuery(null);
			try 
			{
				Query.Session = FSession;
				UInt16 OraVer = FSession.FIConnection.GetOracleVersion();
				String DbName = null;
				// The database name is queried only when GetOracleVersion reports at least 9000,
				// because only that name format uses it.
				if (OraVer >= 9000)
				{
					Query.SQL.Text = "SELECT value FROM v$parameter WHERE name = \'db_name\'";
					Query.Open();
					if (Query.RecordCount!=1)
						DelphiSystem.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\Ora.pas", 3739);
					DbName = CRFunctions._VarToStr(Query.FieldByName("VALUE").Value);
				}
				Query.SQL.Text = "SELECT value FROM v$parameter WHERE name = \'user_dump_dest\'";
				Query.Open();
				if (Query.RecordCount!=1)
					DelphiSystem.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\Ora.pas", 3744);
				String TraceDir = CRFunctions._VarToStr(Query.FieldByName("VALUE").Value);
				String TraceFile;
				// With SPID 1234, directory C:\trace, database name DB1 and identifier run1, this
				// gives C:\trace\DB1_ora_1234_run1.trc; below 9000, SPID 42 gives
				// C:\trace\ora00042.trc.
				if (OraVer >= 9000)
					TraceFile = TraceDir + "\\" + DbName + "_ora_" + SysUtils.IntToStr(SPID);
				else
					TraceFile = TraceDir + "\\ora" + SysUtils.FormatFloat("00000", SPID);
				if (!string.IsNullOrEmpty(FTraceFileIdentifier))
					TraceFile = TraceFile + "_" + FTraceFileIdentifier;
				TraceFile = TraceFile + ".trc";
				return TraceFile;
			}
			finally
			{
				Query.Free();
			}
		}
		
		/// <summary>
		/// Finds the server process of this session by joining the process and session views on the
		/// process address, matching the current session id.
		/// </summary>
		public Int32 GetSessionPID()
		{
			if (FSession==null)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotDefined"));
			if (!FSession.Connected)
				throw new Exception(DelphiSystem.ResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSessionNotConnected"));
			TOraQuery Query = new TOraQuery(null);
			try 
			{
				Query.Session = FSession;
				Query.SQL.Text = "SELECT a.spid FROM v$process a, v$session b WHERE a.addr = b.paddr AND b.audsid = sys_context(\'userenv\', \'sessionid\')";
				Query.Open();
				if (Query.RecordCount!=1)
					DelphiSystem.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\Ora.pas", 3773);
				// The process id column is read as an integer.
				return Query.FieldByName("SPID").AsInteger;
			}
			finally
			{
				Query.Free();
			}
		}
		
		/// <summary>
		/// Hidden from the object inspector because it is worked out from the active flags and
		/// cannot be set.
		/// </summary>
		[Browsable(false)]
		public TTraceState State
		{
			get
			{
				TTraceState Result;
				Result = GetState();
				return Result;
			}
		}
		
		/// <summary>
		/// Assigning a session goes through SetSession, which also updates the Trace property on
		/// both the old and the new session.
		/// </summary>
		[Browsable(true)]
		public TOraSession Session
		{
			get
			{
				TOraSession Result;
				Result = FSession;
				return Result;
			}
			set
			{
				SetSession(value);
			}
		}
		
		/// <summary>
		/// Changing this while a connected session is attached starts or stops both traces at once.
		/// </summary>
		[Browsable(true), DefaultValue((Int16) (-1))]
		public Boolean Enabled
		{
			get
			{
				Boolean Result;
				Result = FEnabled;
				return Result;
			}
			set
			{
				SetEnabled(value);
			}
		}
		
		[Browsable(true), DefaultValue((Int16) (34))]
		public TSqlTraceMode SqlTraceMode
		{
			get
			{
				TSqlTraceMode Result;
				Result = FSqlTraceMode;
				return Result;
			}
			set
			{
				SetSqlTraceMode(value);
			}
		}
		
		/// <summary>
		/// The setter only stores the value and never calls the server; PlSqlTraceStart reads it
		/// the next time it builds the trace level.
		/// </summary>
		[Browsable(true), DefaultValue((Int16) (0))]
		public TPlSqlTraceMode PlSqlTraceMode
		{
			get
			{
				TPlSqlTraceMode Result;
				Result = FPlSqlTraceMode;
				return Result;
			}
			set
			{
				FPlSqlTraceMode = value;
			}
		}
		
		/// <summary>
		/// The identifier is also added to the path that GetTraceFileName returns.
		/// </summary>
		[Browsable(true)]
		public String TraceFileIdentifier
		{
			get
			{
				String Result;
				Result = FTraceFileIdentifier;
				return Result;
			}
			[param: In]
			set
			{
				SetTraceFileIdentifier(value);
			}
		}
		
		/// <summary>
		/// Zero leaves the server setting untouched, and -1 asks for an unlimited size.
		/// </summary>
		[Browsable(true), DefaultValue(0)]
		public Int32 MaxTraceFileSize
		{
			get
			{
				Int32 Result;
				Result = FMaxTraceFileSize;
				return Result;
			}
			set
			{
				SetMaxTraceFileSize(value);
			}
		}
		
		/// <summary>
		/// From here on, each member forwards to TComponentHelper, TPersistentHelper or
		/// TObjectHelper, passing this instance.
		/// </summary>
		[return: TComponentName]
		protected internal String GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		public String Name
		{
			[return: TComponentName]
			get
			{
				String Result;
				Result = GetName();
				return Result;
			}
			[param: In, TComponentName]
			set
			{
				SetName(value);
			}
		}
		
		/// <summary>
		/// Virtual so that subclasses can step into renaming; the interface member below forwards
		/// to it.
		/// </summary>
		protected internal virtual void SetName([In] [TComponentName] String NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		/// <summary>
		/// Explicit interface members such as this one let the framework reach the overridable
		/// protected methods.
		/// </summary>
		void IComponentHost.SetName(String NewName)
		{
			this.SetName(NewName);
		}
		
		/// <summary>
		/// Reports whether the Name property should be written when the component is streamed.
		/// </summary>
		public Boolean stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Variant]
		protected internal Object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		
		[Variant, Browsable(true)]
		public Object Tag
		{
			[return: Variant]
			get
			{
				Object Result;
				Result = GetTag();
				return Result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant] Object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In] [TComponentName] String NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// Overridable hook for extra streamed properties; the IPersistentObject member below
		/// forwards here.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		
		Component IComponentHost.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		
		Component IComponentHost.GetChildParent()
		{
			return this.GetChildParent();
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		/// <summary>
		/// Matches the standard EventArgs handler shape, so it can be hooked to a Disposed event.
		/// </summary>
		protected internal void HandleDisposed(Object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		
		void IComponentHost.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentHost.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentHost.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		
		protected internal void SetAncestor(Boolean Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren defaults to true, so the designing state goes down to child components
		/// unless the caller asks otherwise.
		/// </summary>
		protected internal void SetDesigning(Boolean Value, Boolean SetChildren = true)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(Boolean Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(Boolean Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void SetChildOrder(Component Child, Int32 Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void IComponentHost.SetChildOrder(Component Child, Int32 Order)
		{
			this.SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentHost.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentHost.Updated()
		{
			this.Updated();
		}
		
		protected internal virtual void ValidateRename(Component AComponent, [In] String CurName, [In] String NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentHost.ValidateRename(Component AComponent, String CurName, String NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentHost.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentHost.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentHost.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		/// <summary>
		/// Frees the components owned by this one, through the shared helper.
		/// </summary>
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		
		public virtual Boolean ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public Component FindComponent([In] String AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual String GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual Boolean HasParent()
		{
			return TComponentHelper.HasParent(this);
		}
		
		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(Boolean IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual Boolean UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public Boolean IsImplementorOf([In] [IInterface] Object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public Boolean ReferenceInterface([In] [IInterface] Object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		public static void ChangeComponentName(Component Instance, [In] String NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		/// <summary>
		/// AssignTo and Assign below go through TPersistentHelper rather than TComponentHelper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentObject.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		/// <summary>
		/// Frees through TObjectHelper; the methods in this class call Free on each TOraSQL and
		/// TOraQuery they create.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// The class-level methods take a TraceClass reference as Self and not an instance.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(TraceClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static Boolean ClassNameIs(TraceClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TraceClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TraceClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static Boolean InheritsFrom(TraceClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TraceClass Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static String MethodName(TraceClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Makes sure the type constructor of the Ora unit runs before this class is first used.
		/// </summary>
		static TOraTrace()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class TraceClass : ClassReference
		{
			/// <summary>
			/// Single shared class reference, created in the static constructor below.
			/// </summary>
			public static TraceClass impl;
			public TraceClass()
			{
				// Ties this class reference to the TOraTrace runtime type.
				FInstanceTypeHandle = typeof(TOraTrace).TypeHandle;
			}
			
			/// <summary>
			/// Creates the shared reference, then forces the TOraTrace type constructor to run,
			/// which in turn runs the Ora unit's.
			/// </summary>
			static TraceClass()
			{
				impl = new TOraTrace.TraceClass();
				RuntimeHelpers.RunClassConstructor(typeof(TOraTrace).TypeHandle);
			}
			
			/// <summary>
			/// Lets callers holding only the class reference build a new trace component for the
			/// given owner.
			/// </summary>
			public virtual Object CreateInstance(Component AOwner)
			{
				Object Result = new TOraTrace(AOwner);
				return Result;
			}
			
			protected internal virtual void UpdateRegistry(Boolean Register, [In] String ClassID, [In] String ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
