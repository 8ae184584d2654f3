/*
 * Builds the ODBC connection string for the ADS driver from a data directory, the credentials and
 * a server-type list. SetProp and GetProp route property code 38 to FDatabase and code 2001 to
 * FServerTypes, and pass every other code to the ODBC base. GetConnectionString parses
 * FServerTypes into flags and sums them into the numeric ServerTypes value. Assign copies both
 * fields after the base copy, and GetCommandClass makes this connection's commands TADSCommand
 * instances.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using Devart.Dac;
using Devart.ADSDac.Units;
using Devart.Dac.Units;
using Devart.ODBCDac;
namespace Devart.ADSDac
{
    [TUnitName("Devart.ADSDac.ADSClassesUni")]
    public partial class TADSConnection : TODBCConnection
    {
        /// <summary>
        /// Data directory written into the connection string; it is set through property code 38.
        /// </summary>
        internal String FDatabase;
        /// <summary>
        /// Raw server-type text that is searched for the substrings ALS, ADS and AIS; it is set
        /// through property code 2001.
        /// </summary>
        internal String FServerTypes;
        /// <summary>
        /// Blank or whitespace-only text yields remote plus internet. Otherwise each substring
        /// found adds its flag, so "ALS,AIS" gives stLocal|stInternet. Text that contains none of
        /// the three substrings gives zero.
        /// </summary>
        internal TADSServerTypes ParseServerTypes([In] String ServerTypes)
        {
            TADSServerTypes Result;
            String Types;
            Types = SysUtils.Trim(ServerTypes);
            if (String.IsNullOrEmpty(Types)) {
                Result = TADSServerTypes.stRemote | TADSServerTypes.stInternet;
            }
            else {
                Result = (TADSServerTypes)0;
                if (Elrevia.Delphi.Units.System.Pos("ALS", Types) > 0) {
                    Result |= TADSServerTypes.stLocal;
                }
                if (Elrevia.Delphi.Units.System.Pos("ADS", Types) > 0) {
                    Result |= TADSServerTypes.stRemote;
                }
                if (Elrevia.Delphi.Units.System.Pos("AIS", Types) > 0) {
                    Result |= TADSServerTypes.stInternet;
                }
            }
            return Result;
        }
        protected internal override System.String GetConnectionString()
        {
            System.String Result;
            TADSServerTypes ServerType;
            Int32 ServerTypes;
            ServerType = ParseServerTypes(FServerTypes);
            // Zero means non-empty text named no known type, so the connection string is refused
            // with a resource message instead of being sent with ServerTypes=0.
            if (ServerType == 0) {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.ADSDac.Units.ADSClassesUni), "Devart.ADSDac.ADSClassesUni:SInvalidServerTypes"));
            }
            // Local counts 1, remote 2 and internet 4, and the values are summed. The blank
            // default of remote plus internet gives 6, and "ALS ADS" gives 3.
            ServerTypes = 0;
            if ((ServerType & TADSServerTypes.stLocal) != 0) {
                ServerTypes = 1;
            }
            if ((ServerType & TADSServerTypes.stRemote) != 0) {
                ServerTypes += 2;
            }
            if ((ServerType & TADSServerTypes.stInternet) != 0) {
                ServerTypes += 4;
            }
            Result = CRFunctions._Format("DRIVER={Advantage StreamlineSQL ODBC};DataDirectory=%s;UID=%s;PWD=%s;ServerTypes=%d", new object[] {FDatabase, FUsername, FPassword, ServerTypes});
            return Result;
        }
        protected internal override bool IsBlockFetchAllowed()
        {
            bool Result = false;
            return Result;
        }
        public override TCRCommand.CommandFactory GetCommandClass()
        {
            TCRCommand.CommandFactory Result = TADSCommand.CommandFactory.Instance;
            return Result;
        }
        /// <summary>
        /// Returns true for the two codes handled here; for any other code the result comes from
        /// the base.
        /// </summary>
        public override bool SetProp(int Prop, [In] [Variant] object Value)
        {
            bool Result = true;
            switch (Prop) {
                case 38 : FDatabase = Convert.ToString(Value); break;
                case 2001 : FServerTypes = Convert.ToString(Value); break;
                default: Result = base.SetProp(Prop, Value); break;
            }
            return Result;
        }
        public override bool GetProp(int Prop, [Variant] ref object Value)
        {
            bool Result = true;
            switch (Prop) {
                case 38 : Value = FDatabase; break;
                case 2001 : Value = FServerTypes; break;
                default: Result = base.GetProp(Prop, ref Value); break;
            }
            return Result;
        }
        public override void Assign(TCRConnection Source)
        {
            base.Assign(Source);
            FDatabase = ((Source as TADSConnection).FDatabase);
            FServerTypes = ((Source as TADSConnection).FServerTypes);
        }
        static TADSConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSClassesUni).TypeHandle);
        }
        public TADSConnection()
        {
        }
    } // TADSConnection
}
