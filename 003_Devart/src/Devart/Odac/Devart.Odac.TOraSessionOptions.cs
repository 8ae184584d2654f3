/*
 * Holds the per-session options of an Oracle connection and mirrors changes onto the live
 * connection object. Most setters store the value in a field and, when the owner (cast to
 * TOraSession) already has an FIConnection, forward it through SetProp under a numeric property
 * id; with no FIConnection the value just waits in the field. Setters that change how columns are
 * typed also clear FieldDefs.Updated on each dataset of the owner, and UseOCI7 and Direct
 * disconnect the owner first. AssignTo copies the options to another instance through its public
 * properties, so the target's own setters run as well. A nested factory creates instances for an
 * owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	[TUnitNameAttribute("Devart.Odac.Ora")]
	public partial class TOraSessionOptions : TDAConnectionOptions
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SessionOptionsFactory : TDAConnectionOptions.ConnectionOptionsClass
		{
			public static new SessionOptionsFactory Instance;
			public   SessionOptionsFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TOraSessionOptions).TypeHandle;
				FClassParent = TDAConnectionOptions.ConnectionOptionsClass.Instance;
			}
			
			static SessionOptionsFactory()
			{
				// Creating the shared instance also forces this options type's static constructor,
				// and through it the Ora unit's, to run first.
				Instance = new TOraSessionOptions.SessionOptionsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOraSessionOptions).TypeHandle);
			}
			
			public override object CreateInstance(TCustomDAConnection Owner)
			{
				object tempResult197 = null;
				tempResult197 = new TOraSessionOptions(Owner);
				return tempResult197;
			}
			
		}
		
		
		internal TCharLength GetCharLength()
		{
			TCharLength tempResult198;
			tempResult198 = FCharLength;
			return tempResult198;
		}
		
		/// <summary>
		/// Stores the value even when no connection exists yet; the value is narrowed to a byte
		/// before being passed to SetProp.
		/// </summary>
		internal void SetCharLength(TCharLength Value)
		{
			FCharLength = Value;
			if (((TOraSession) FOwner).FIConnection != null)
			{
				ushort __temp73 = 0;
				__temp73 = (byte) Value;
				((TOraSession) FOwner).FIConnection.SetProp(1009, __temp73);
			}
		}
		
		/// <summary>
		/// Surrounding whitespace is trimmed before the value is stored or sent.
		/// </summary>
		internal void SetCharset(string Value)
		{
			FCharset = SysUtils.Trim(Value);
			object TempV = null;
			if (((TOraSession) FOwner).FIConnection != null)
			{
				try
				{
					((TOraSession) FOwner).FIConnection.SetProp(1015, FCharset);
				}
				catch (System.Exception)
				{
					((TOraSession) FOwner).FIConnection.GetProp(1015, ref TempV);
					// If the connection rejects the charset, the field is reloaded from the
					// connection's current value before rethrowing, so Charset keeps matching what
					// the connection actually uses.
					FCharset = (string) TempV;
					throw;
				}
			}
		}
		
		internal void SetUseUnicode(bool Value)
		{
			FUseUnicode = Value;
			if (((TOraSession) FOwner).FIConnection != null)
			{
				((TOraSession) FOwner).FIConnection.SetProp(1023, Value);
			}
		}
		
		/// <summary>
		/// An empty or null value clears FIsDateLanguageStored, and AssignTo uses that flag to
		/// decide what to copy.
		/// </summary>
		internal void SetDateLanguage(string Value)
		{
			FDateLanguage = Value;
			FIsDateLanguageStored = !string.IsNullOrEmpty(Value);
			if (((TOraSession) FOwner).FIConnection != null)
			{
				((TOraSession) FOwner).FIConnection.SetProp(1016, Value);
			}
		}
		
		/// <summary>
		/// Same pattern as SetDateLanguage: a non-empty value marks the format as stored.
		/// </summary>
		internal void SetDateFormat(string Value)
		{
			FDateFormat = Value;
			FIsDateFormatStored = !string.IsNullOrEmpty(Value);
			if (((TOraSession) FOwner).FIConnection != null)
			{
				((TOraSession) FOwner).FIConnection.SetProp(1006, Value);
			}
		}
		
		/// <summary>
		/// Acts only on a real change, so assigning the current value leaves datasets untouched.
		/// </summary>
		internal void SetEnableIntegers(bool Value)
		{
			if (FEnableIntegers != Value)
			{
				FEnableIntegers = Value;
				if (((TOraSession) FOwner).FIConnection != null)
				{
					((TOraSession) FOwner).FIConnection.SetProp(1011, Value);
				}
				// Marks each dataset's field definitions as stale so they are rebuilt with the new
				// column typing; an owner with no datasets skips the loop.
				for (int i = 0; i <= FOwner.DataSetCount - 1; i++)
				{
					FOwner[i].FieldDefs.Updated = false;
				}
			}
		}
		
		internal void SetEnableLargeint(bool Value)
		{
			if (FEnableLargeint != Value)
			{
				FEnableLargeint = Value;
				if (((TOraSession) FOwner).FIConnection != null)
				{
					((TOraSession) FOwner).FIConnection.SetProp(1057, Value);
				}
				for (int i = 0; i <= FOwner.DataSetCount - 1; i++)
				{
					FOwner[i].FieldDefs.Updated = false;
				}
			}
		}
		
		internal void SetEnableNumbers(bool Value)
		{
			if (FEnableNumbers != Value)
			{
				FEnableNumbers = Value;
				if (((TOraSession) FOwner).FIConnection != null)
				{
					((TOraSession) FOwner).FIConnection.SetProp(1022, Value);
				}
				for (int i = 0; i <= FOwner.DataSetCount - 1; i++)
				{
					FOwner[i].FieldDefs.Updated = false;
				}
			}
		}
		
		/// <summary>
		/// Same pattern as SetEnableIntegers, except the connection receives the negated value:
		/// setting true sends false.
		/// </summary>
		internal void SetEnableOraTimestamp(bool Value)
		{
			if (FEnableOraTimestamp != Value)
			{
				FEnableOraTimestamp = Value;
				if (((TOraSession) FOwner).FIConnection != null)
				{
					((TOraSession) FOwner).FIConnection.SetProp(1048, !Value);
				}
				for (int i = 0; i <= FOwner.DataSetCount - 1; i++)
				{
					FOwner[i].FieldDefs.Updated = false;
				}
			}
		}
		
		internal bool GetConvertEOL()
		{
			bool tempResult199 = false;
			tempResult199 = FOwner.ConvertEOL;
			return tempResult199;
		}
		
		/// <summary>
		/// No field of its own: the value lives on the owner, so it is shared with any other code
		/// that reads FOwner.ConvertEOL.
		/// </summary>
		internal void SetConvertEOL(bool Value)
		{
			FOwner.ConvertEOL = Value;
		}
		
		/// <summary>
		/// NeverConnect is stored as the inverse of KeepDesignConnected; setting true sets
		/// KeepDesignConnected to false.
		/// </summary>
		internal void SetNeverConnect(bool Value)
		{
			KeepDesignConnected = !Value;
		}
		
		internal bool GetNeverConnect()
		{
			bool tempResult200 = false;
			tempResult200 = !KeepDesignConnected;
			return tempResult200;
		}
		
		/// <summary>
		/// The owner is disconnected before the flag changes. The OCI call style is switched only
		/// when Direct is off: true selects OCI73, false goes back to OraCall.OCICallStyle.
		/// </summary>
		internal void SetUseOCI7(bool Value)
		{
			if (Value != FUseOCI7)
			{
				FOwner.Disconnect();
				FUseOCI7 = Value;
				if (!FDirect)
				{
					if (FUseOCI7)
					{
						((TOraSession) FOwner).OCICallStyle = CallStyleKind.OCI73;
					}
					else
					{
						((TOraSession) FOwner).OCICallStyle = OraCall.OCICallStyle;
					}
				}
			}
		}
		
		/// <summary>
		/// Net is an alias of Direct and keeps no separate state.
		/// </summary>
		internal bool GetNet()
		{
			bool tempResult201 = false;
			tempResult201 = Direct;
			return tempResult201;
		}
		
		internal void SetNet(bool Value)
		{
			Direct = Value;
		}
		
		internal void SetDirect(bool Value)
		{
			// Besides a real change, the body also runs when Direct is already on while the
			// possible call styles are not exactly Oci80, or Direct is already off while they are
			// exactly Oci80. For example, with only Oci80 possible and FDirect false, assigning
			// false still disconnects and resends the value.
			if ((Value != FDirect) || ((OraCall.PossibleOCICallStyles != CallStyleFlags.Oci80) && FDirect) || ((OraCall.PossibleOCICallStyles == CallStyleFlags.Oci80) && !FDirect))
			{
				FOwner.Disconnect();
				if ((FOwner is TOraSession) && (((TOraSession) FOwner).FIConnection != null))
				{
					((TOraSession) FOwner).FIConnection.SetProp(1043, Value);
				}
				FDirect = Value;
			}
		}
		
		internal void SetOptimizerMode(OptimizerModeKind Value)
		{
			if (Value != FOptimizerMode)
			{
				FOptimizerMode = Value;
				if ((FOwner is TOraSession) && (((TOraSession) FOwner).FIConnection != null))
				{
					((TOraSession) FOwner).FIConnection.SetProp(1045, Value);
				}
			}
		}
		
		/// <summary>
		/// Unlike the date, charset and Enable setters, the timeout, statement-cache and cache-size
		/// setters store the field only after SetProp returns, so a throwing SetProp leaves the old
		/// value in place.
		/// </summary>
		internal void SetConnectionTimeout(int Value)
		{
			if (Value != FConnectionTimeout)
			{
				if ((FOwner is TOraSession) && (((TOraSession) FOwner).FIConnection != null))
				{
					((TOraSession) FOwner).FIConnection.SetProp(1031, Value);
				}
				FConnectionTimeout = Value;
			}
		}
		
		internal void SetStatementCache(bool Value)
		{
			if (Value != FStatementCache)
			{
				if ((FOwner is TOraSession) && (((TOraSession) FOwner).FIConnection != null))
				{
					((TOraSession) FOwner).FIConnection.SetProp(1033, Value);
				}
				FStatementCache = Value;
			}
		}
		
		internal void SetStatementCacheSize(int Value)
		{
			if (Value != FStatementCacheSize)
			{
				if ((FOwner is TOraSession) && (((TOraSession) FOwner).FIConnection != null))
				{
					((TOraSession) FOwner).FIConnection.SetProp(1034, Value);
				}
				FStatementCacheSize = Value;
			}
		}
		
		internal void SetClientIdentifier(string Value)
		{
			// Null and "" count as equal, so switching between them sends nothing to the
			// connection.
			if ((Value ?? "") != (FClientIdentifier ?? ""))
			{
				FClientIdentifier = Value;
				if ((FOwner is TOraSession) && (((TOraSession) FOwner).FIConnection != null))
				{
					((TOraSession) FOwner).FIConnection.SetProp(1044, Value);
				}
			}
		}
		
		/// <summary>
		/// Copies each option through the target's public setters, so the target's side effects
		/// apply, such as disconnects, SetProp calls and FieldDefs resets; the base class then
		/// copies its own options.
		/// </summary>
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TOraSessionOptions)
			{
				((TOraSessionOptions) Dest).CharLength = CharLength;
				((TOraSessionOptions) Dest).Charset = Charset;
				((TOraSessionOptions) Dest).UseUnicode = UseUnicode;
				((TOraSessionOptions) Dest).ConvertEOL = ConvertEOL;
				// Copies the raw field only when it was explicitly set; otherwise it assigns "",
				// which also leaves the target's stored flag false.
				if (FIsDateFormatStored)
				{
					((TOraSessionOptions) Dest).DateFormat = FDateFormat;
				}
				else
				{
					((TOraSessionOptions) Dest).DateFormat = "";
				}
				if (FIsDateLanguageStored)
				{
					((TOraSessionOptions) Dest).DateLanguage = FDateLanguage;
				}
				else
				{
					((TOraSessionOptions) Dest).DateLanguage = "";
				}
				((TOraSessionOptions) Dest).EnableIntegers = EnableIntegers;
				((TOraSessionOptions) Dest).EnableLargeint = EnableLargeint;
				((TOraSessionOptions) Dest).EnableNumbers = EnableNumbers;
				((TOraSessionOptions) Dest).EnableOraTimestamp = EnableOraTimestamp;
				((TOraSessionOptions) Dest).NeverConnect = NeverConnect;
				((TOraSessionOptions) Dest).UseOCI7 = UseOCI7;
				((TOraSessionOptions) Dest).OptimizerMode = OptimizerMode;
				((TOraSessionOptions) Dest).ConnectionTimeout = ConnectionTimeout;
				((TOraSessionOptions) Dest).StatementCache = StatementCache;
				((TOraSessionOptions) Dest).StatementCacheSize = StatementCacheSize;
				((TOraSessionOptions) Dest).OptimizerMode = OptimizerMode;
				((TOraSessionOptions) Dest).ClientIdentifier = ClientIdentifier;
				((TOraSessionOptions) Dest).Direct = Direct;
			}
			// Runs for any destination type, after the Oracle-specific copy above.
			base.AssignTo(Dest);
		}
		
		/// <summary>
		/// Starting values: binary sort, minimum char length, integer and timestamp handling on,
		/// default optimizer mode and a statement cache size of 20.
		/// </summary>
		public   TOraSessionOptions(TCustomDAConnection Owner) : base(Owner)
		{
			this.DefaultSortType = TSortType.stBinary;
			this.FCharLength = TCharLength.MinValue;
			this.FEnableIntegers = true;
			this.FEnableOraTimestamp = true;
			this.FOptimizerMode = OptimizerModeKind.omDefault;
			this.FStatementCacheSize = 20;
		}
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public TCharLength CharLength
		{
			get
			{
				TCharLength tempResult202;
				TCharLength a = GetCharLength();
				tempResult202 = a;
				return tempResult202;
			}
			set
			{
				SetCharLength(value);
			}
		}
		
		
		[Browsable(true)]
		public string Charset
		{
			get
			{
				string tempResult203 = null;
				string a = FCharset;
				tempResult203 = a;
				return tempResult203;
			}
			set
			{
				SetCharset(value);
			}
		}
		
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public bool UseUnicode
		{
			get
			{
				bool tempResult204 = false;
				bool a = FUseUnicode;
				tempResult204 = a;
				return tempResult204;
			}
			set
			{
				SetUseUnicode(value);
			}
		}
		
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public bool ConvertEOL
		{
			get
			{
				bool tempResult205 = false;
				bool a = GetConvertEOL();
				tempResult205 = a;
				return tempResult205;
			}
			set
			{
				SetConvertEOL(value);
			}
		}
		
		public string DateFormat
		{
			get
			{
				string tempResult206 = null;
				string a = GetDateFormat();
				tempResult206 = a;
				return tempResult206;
			}
			set
			{
				SetDateFormat(value);
			}
		}
		
		/// <summary>
		/// Reports whether DateFormat was given a non-empty value, going by the flag set in
		/// SetDateFormat.
		/// </summary>
		public bool stored_DateFormat()
		{
			bool tempResult207 = false;
			bool a = FIsDateFormatStored;
			tempResult207 = a;
			return tempResult207;
		}
		
		public string DateLanguage
		{
			get
			{
				string tempResult208 = null;
				string a = GetDateLanguage();
				tempResult208 = a;
				return tempResult208;
			}
			set
			{
				SetDateLanguage(value);
			}
		}
		
		public bool stored_DateLanguage()
		{
			bool tempResult209 = false;
			bool a = FIsDateLanguageStored;
			tempResult209 = a;
			return tempResult209;
		}
		
		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool EnableIntegers
		{
			get
			{
				bool tempResult210 = false;
				bool a = FEnableIntegers;
				tempResult210 = a;
				return tempResult210;
			}
			set
			{
				SetEnableIntegers(value);
			}
		}
		
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public bool EnableLargeint
		{
			get
			{
				bool tempResult211 = false;
				bool a = FEnableLargeint;
				tempResult211 = a;
				return tempResult211;
			}
			set
			{
				SetEnableLargeint(value);
			}
		}
		
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public bool EnableNumbers
		{
			get
			{
				bool tempResult212 = false;
				bool a = FEnableNumbers;
				tempResult212 = a;
				return tempResult212;
			}
			set
			{
				SetEnableNumbers(value);
			}
		}
		
		
		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool EnableOraTimestamp
		{
			get
			{
				bool tempResult213 = false;
				bool a = FEnableOraTimestamp;
				tempResult213 = a;
				return tempResult213;
			}
			set
			{
				SetEnableOraTimestamp(value);
			}
		}
		
		public bool NeverConnect
		{
			get
			{
				bool tempResult214 = false;
				bool a = GetNeverConnect();
				tempResult214 = a;
				return tempResult214;
			}
			set
			{
				SetNeverConnect(value);
			}
		}
		
		/// <summary>
		/// Always returns false; the setting is held by KeepDesignConnected.
		/// </summary>
		public bool stored_NeverConnect()
		{
			bool tempResult215 = false;
			bool a = false;
			tempResult215 = a;
			return tempResult215;
		}
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public bool UseOCI7
		{
			get
			{
				bool tempResult216 = false;
				bool a = FUseOCI7;
				tempResult216 = a;
				return tempResult216;
			}
			set
			{
				SetUseOCI7(value);
			}
		}
		
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public OptimizerModeKind OptimizerMode
		{
			get
			{
				OptimizerModeKind tempResult217;
				OptimizerModeKind a = FOptimizerMode;
				tempResult217 = a;
				return tempResult217;
			}
			set
			{
				SetOptimizerMode(value);
			}
		}
		
		
		[DefaultValue(0)]
		[Browsable(true)]
		public int ConnectionTimeout
		{
			get
			{
				int tempResult218 = 0;
				int a = FConnectionTimeout;
				tempResult218 = a;
				return tempResult218;
			}
			set
			{
				SetConnectionTimeout(value);
			}
		}
		
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public bool StatementCache
		{
			get
			{
				bool tempResult219 = false;
				bool a = FStatementCache;
				tempResult219 = a;
				return tempResult219;
			}
			set
			{
				SetStatementCache(value);
			}
		}
		
		
		[DefaultValue(20)]
		[Browsable(true)]
		public int StatementCacheSize
		{
			get
			{
				int tempResult220 = 0;
				int a = FStatementCacheSize;
				tempResult220 = a;
				return tempResult220;
			}
			set
			{
				SetStatementCacheSize(value);
			}
		}
		
		
		[Browsable(true)]
		public string ClientIdentifier
		{
			get
			{
				string tempResult221 = null;
				string a = FClientIdentifier;
				tempResult221 = a;
				return tempResult221;
			}
			set
			{
				SetClientIdentifier(value);
			}
		}
		
		public bool Net
		{
			get
			{
				bool tempResult222 = false;
				bool a = GetNet();
				tempResult222 = a;
				return tempResult222;
			}
			set
			{
				SetNet(value);
			}
		}
		
		/// <summary>
		/// Always returns false; the setting is held by Direct.
		/// </summary>
		public bool stored_Net()
		{
			bool tempResult223 = false;
			bool a = false;
			tempResult223 = a;
			return tempResult223;
		}
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public bool Direct
		{
			get
			{
				bool tempResult224 = false;
				bool a = FDirect;
				tempResult224 = a;
				return tempResult224;
			}
			set
			{
				SetDirect(value);
			}
		}
		
		/// <summary>
		/// Re-exposes the inherited options as browsable properties with their own default values;
		/// get and set go straight to the base.
		/// </summary>
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public new bool DisconnectedMode
		{
			get
			{
				bool tempResult225 = false;
				bool a = base.DisconnectedMode;
				tempResult225 = a;
				return tempResult225;
			}
			set
			{
				base.DisconnectedMode = value;
			}
		}
		
		
		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public new bool KeepDesignConnected
		{
			get
			{
				bool tempResult226 = false;
				bool a = base.KeepDesignConnected;
				tempResult226 = a;
				return tempResult226;
			}
			set
			{
				base.KeepDesignConnected = value;
			}
		}
		
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public new bool LocalFailover
		{
			get
			{
				bool tempResult227 = false;
				bool a = base.LocalFailover;
				tempResult227 = a;
				return tempResult227;
			}
			set
			{
				base.LocalFailover = value;
			}
		}
		
		
		[DefaultValue((short) (2))]
		[Browsable(true)]
		public new TSortType DefaultSortType
		{
			get
			{
				TSortType tempResult228;
				TSortType a = base.DefaultSortType;
				tempResult228 = a;
				return tempResult228;
			}
			set
			{
				base.DefaultSortType = value;
			}
		}
		
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public new bool EnableBCD
		{
			get
			{
				bool tempResult229 = false;
				bool a = base.EnableBCD;
				tempResult229 = a;
				return tempResult229;
			}
			set
			{
				base.EnableBCD = value;
			}
		}
		
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public new bool EnableFMTBCD
		{
			get
			{
				bool tempResult230 = false;
				bool a = base.EnableFMTBCD;
				tempResult230 = a;
				return tempResult230;
			}
			set
			{
				base.EnableFMTBCD = value;
			}
		}
		
		/// <summary>
		/// Makes sure the Ora unit's static constructor runs before this type is used.
		/// </summary>
		static TOraSessionOptions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
	}
}
