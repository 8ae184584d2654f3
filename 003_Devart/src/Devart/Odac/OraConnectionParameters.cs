/*
 * Holds the connection settings for this provider's connection pool code and lets other code copy,
 * compare and set them by numeric property code. AssignTo copies the provider-specific values
 * first, then lets the base class copy the shared ones. Equals reports whether two parameter sets
 * match on pool, server, login and session settings. SetProp sends a numeric code to one property
 * and hands any unknown code to the base class. A nested factory creates instances for code that
 * works through the base class's factory.
 */
namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraConnectionPool")]
	public partial class OraConnectionParameters : Devart.Dac.TCRConnectionParameters
	{
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			// Provider-specific values are copied only when Dest is this type. Any other Dest
			// still gets the shared values from the base call below.
			if (Dest is Devart.Odac.OraConnectionParameters)
			{
				(Dest as Devart.Odac.OraConnectionParameters).Direct = Direct;
				(Dest as Devart.Odac.OraConnectionParameters).HomeName = HomeName;
				(Dest as Devart.Odac.OraConnectionParameters).UseUnicode = UseUnicode;
				(Dest as Devart.Odac.OraConnectionParameters).ConnectMode = ConnectMode;
				(Dest as Devart.Odac.OraConnectionParameters).UseOCI7 = UseOCI7;
				(Dest as Devart.Odac.OraConnectionParameters).PoolingType = PoolingType;
				(Dest as Devart.Odac.OraConnectionParameters).StatementCache = StatementCache;
				(Dest as Devart.Odac.OraConnectionParameters).StatementCacheSize = StatementCacheSize;
				(Dest as Devart.Odac.OraConnectionParameters).ConnectionTimeout = ConnectionTimeout;
				(Dest as Devart.Odac.OraConnectionParameters).OptimizerMode = OptimizerMode;
				(Dest as Devart.Odac.OraConnectionParameters).ClientIdentifier = ClientIdentifier;
				(Dest as Devart.Odac.OraConnectionParameters).Schema = Schema;
			}
			base.AssignTo(Dest);
		}
		
		public override bool Equals(Devart.Dac.TCRConnectionParameters Obj)
		{
			bool _Local_result = false;
			if (Obj != null)
			{
				Devart.Odac.OraConnectionParameters AObj = (Obj as Devart.Odac.OraConnectionParameters);
				// Server, Username and Schema are compared case-insensitively, while
				// ClientIdentifier and Password are compared case-sensitively. With PoolingType
				// optOCI the Username and Password pair is ignored, so two sets that differ only
				// in login still match. Direct and HomeName take no part in the comparison.
				if ((MinPoolSize == AObj.MinPoolSize) && (MaxPoolSize == AObj.MaxPoolSize) && (ConnectionLifeTime == AObj.ConnectionLifeTime) && (Validate == AObj.Validate) && (Devart.Dac.Units.CRFunctions._SameText(Server, AObj.Server)) && (ConnectMode == AObj.ConnectMode) && (UseOCI7 == AObj.UseOCI7) && (PoolingType == AObj.PoolingType) && (StatementCache == AObj.StatementCache) && (StatementCacheSize == AObj.StatementCacheSize) && (ConnectionTimeout == AObj.ConnectionTimeout) && (OptimizerMode == AObj.OptimizerMode) && (Elrevia.Delphi.Units.System.CompareStrings(ClientIdentifier, AObj.ClientIdentifier) == 0) && (Devart.Dac.Units.CRFunctions._SameText(Schema, AObj.Schema)) && ((((Devart.Dac.Units.CRFunctions._SameText(Username, AObj.Username)) && (Elrevia.Delphi.Units.System.CompareStrings(Password, AObj.Password) == 0)) || (PoolingType == Devart.Odac.PoolingKind.optOCI)) && (UseUnicode == AObj.UseUnicode)))
					_Local_result = true;
				else
					_Local_result = false;
			}
			return _Local_result;
		}
		
		/// <summary>
		/// Returns true when Prop names one of this class's properties, otherwise whatever the base
		/// SetProp returns. The enum properties unbox Value directly, so it must hold that enum or
		/// its underlying integer type. The other properties go through Convert or VarToStr.
		/// </summary>
		public override bool SetProp(int Prop, [System.Runtime.InteropServices.In][Elrevia.Vcl.Variant]object Value)
		{
			bool _Local_result = true;
			switch (Prop)
			{
				case 101:
				{
					PoolingType = ((Devart.Odac.PoolingKind) Value);
					break;
				}
				case 1008:
				{
					ConnectMode = ((Devart.Odac.ConnectionModeKind) Value);
					break;
				}
				default:
				{
					// Codes from 1023 on are matched by their offset from 1023. So 1023 is
					// UseUnicode, 1031 ConnectionTimeout, 1033 StatementCache and 1034
					// StatementCacheSize. Codes 1042 to 1047 are HomeName, Direct,
					// ClientIdentifier, OptimizerMode, UseOCI7 and Schema.
					switch (Prop - 1023)
					{
						case 0:
						{
							UseUnicode = System.Convert.ToBoolean(Value);
							break;
						}
						case 8:
						{
							ConnectionTimeout = System.Convert.ToInt32(Value);
							break;
						}
						case 10:
						{
							StatementCache = System.Convert.ToBoolean(Value);
							break;
						}
						case 11:
						{
							StatementCacheSize = System.Convert.ToInt32(Value);
							break;
						}
						case 19:
						{
							HomeName = Elrevia.Vcl.Units.Variants.VarToStr(Value);
							break;
						}
						case 20:
						{
							Direct = System.Convert.ToBoolean(Value);
							break;
						}
						case 21:
						{
							ClientIdentifier = Elrevia.Vcl.Units.Variants.VarToStr(Value);
							break;
						}
						case 22:
						{
							OptimizerMode = ((Devart.Odac.OptimizerModeKind) Value);
							break;
						}
						case 23:
						{
							UseOCI7 = System.Convert.ToBoolean(Value);
							break;
						}
						case 24:
						{
							Schema = Elrevia.Vcl.Units.Variants.VarToStr(Value);
							break;
						}
						default:
						{
							_Local_result = base.SetProp(Prop, Value);
							break;
						}
					}
					break;
				}
			}
			return _Local_result;
		}
		
		/// <summary>
		/// Runs the static initialization of the OraConnectionPool unit type before this class is
		/// first used.
		/// </summary>
		static OraConnectionParameters()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraConnectionPool).TypeHandle);
		}
		
		public OraConnectionParameters()
		{
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class OraConnectionParametersFactory : Devart.Dac.TCRConnectionParameters.ConnectionParametersMetaclass
		{
			/// <summary>
			/// Single shared factory, assigned once in the static constructor below.
			/// </summary>
			public static new OraConnectionParametersFactory Prototype;
			public OraConnectionParametersFactory()
			{
				FInstanceTypeHandle = typeof(OraConnectionParameters).TypeHandle;
				// FClassParent points at the base factory's Prototype, which links this factory to
				// its parent.
				FClassParent = Devart.Dac.TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
			}
			
			static OraConnectionParametersFactory()
			{
				Prototype = new OraConnectionParameters.OraConnectionParametersFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraConnectionParameters).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object _Local_result = new OraConnectionParameters();
				return _Local_result;
			}
			
		}
	}
}
