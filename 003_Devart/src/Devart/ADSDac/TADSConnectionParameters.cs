/*
 * Holds the Advantage-specific connection settings (database, connection timeout and server types)
 * on top of the common parameter set. Values arrive by numeric property ID through SetProp, are
 * copied to another parameter object by AssignTo and compared by Equals. The nested factory
 * creates instances and is what the Advantage provider returns as its connection-parameters class.
 */
namespace Devart.ADSDac
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Devart.Dac;

	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSConnectionPoolUni")]
	public partial class TADSConnectionParameters : TCRConnectionParameters
	{
		/// <summary>
		/// Starts empty and is filled through SetProp with ID 38.
		/// </summary>
		public string Database = "";
		public int ConnectionTimeout;
		public string ServerTypes = "";

		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			// The three extra fields are copied only when the target is also an Advantage
			// parameter object; any other target gets only what the base copy sets.
			if ((Dest) is TADSConnectionParameters)
			{
				(Dest as TADSConnectionParameters).Database = Database;
				(Dest as TADSConnectionParameters).ConnectionTimeout = ConnectionTimeout;
				(Dest as TADSConnectionParameters).ServerTypes = ServerTypes;
			}
		}

		protected internal override string ConnectParamsToString()
		{
			string result;
			// Only Database is added to the base text; for example, Database "data" appends
			// "Database=data\r".
			result = base.ConnectParamsToString() + Devart.Dac.Units.CRFunctions._Format("Database=%s\r", new object[]{Database});
			return result;
		}

		public override bool Equals(Devart.Dac.TCRConnectionParameters Obj)
		{
			bool result;
			result = base.Equals(Obj);
			if (result && (Obj) is TADSConnectionParameters)
			{
				TADSConnectionParameters Param = Obj as TADSConnectionParameters;
				// Database is compared ordinally, so "Data" and "data" differ, while ServerTypes
				// uses SameText, so "ADS,AIS" matches "ads,ais". If Obj is not an Advantage
				// parameter object, the base result is returned unchanged.
				result = (System.String.CompareOrdinal(Database, Param.Database) == 0)
					&& (ConnectionTimeout == Param.ConnectionTimeout)
					&& Elrevia.Vcl.Units.SysUtils.SameText(ServerTypes, Param.ServerTypes);
			}

			return result;
		}

		public override bool SetProp(int Prop, [Variant] object Value)
		{
			bool result;
			result = true;
			switch (Prop)
			{
				// IDs 1002 and 2001 are the same IDs the Advantage provider gives its
				// ConnectionTimeout and ServerTypes options for this class. Any other ID goes to
				// the base, and its result is returned.
				case 38: Database = System.Convert.ToString(Value); break;
				// Convert.ToInt32 turns a null value into 0 and throws on a string that is not a
				// number.
				case 1002: ConnectionTimeout = System.Convert.ToInt32(Value); break;
				case 2001: ServerTypes = System.Convert.ToString(Value); break;
				default: result = base.SetProp(Prop, Value); break;
			}

			return result;
		}

		static TADSConnectionParameters()
		{
			// Forces the unit's class constructor to run before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSConnectionPoolUni).TypeHandle);
		}

		public TADSConnectionParameters()
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AdsConnectionParametersFactory : Devart.Dac.TCRConnectionParameters.ConnectionParametersMetaclass
		{
                public static AdsConnectionParametersFactory Instance;
                public AdsConnectionParametersFactory()
                {
		FInstanceTypeHandle = typeof(TADSConnectionParameters).TypeHandle;
		FClassParent = Devart.Dac.TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
                }

				static AdsConnectionParametersFactory()
				{
					// Instance is assigned before the parameters type's class constructor is
					// forced to run.
					Instance = new TADSConnectionParameters.AdsConnectionParametersFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSConnectionParameters).TypeHandle);
				}

				public override object CreateInstance()
				{
					object result;
					result = new TADSConnectionParameters();
					return result;
				}

		}

	}
}
