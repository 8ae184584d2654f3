/*
 * Holds the InterBase-specific connection settings (database, protocol, extra parameter list,
 * charset, SQL dialect, Unicode flag and role) on top of the shared connection parameters. SetProp
 * fills the fields from numeric option IDs, AssignTo copies them to another instance, Equals
 * decides whether two parameter sets match, and ConnectParamsToString renders them as text. The
 * nested metaclass exposes one shared factory so other code can create instances without naming
 * the type. Each instance owns its DBParams list: the constructor creates it and Dispose frees it.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.IbDac
{
    [TUnitNameAttribute("Devart.IbDac.IBCConnectionPoolUni")]
    public class TIBCConnectionParameters : TCRConnectionParameters
    {
        public string Database = "";
        public _TIBCProtocol Protocol;
        /// <summary>
        /// AssignTo copies the lines into the target's own list rather than sharing this object.
        /// </summary>
        public TStringList DBParams;
        public string Charset = "";
        public int SQLDialect;
        public bool UseUnicode;
        public string Role = "";

        /// <summary>
        /// The fields are copied only when Dest is of this type; for any other target, only the
        /// base call's fields are copied.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TIBCConnectionParameters)
            {
                ((Dest as TIBCConnectionParameters)).Database = Database;
                ((Dest as TIBCConnectionParameters)).Protocol = Protocol;
                (Dest as TIBCConnectionParameters).DBParams.Assign(DBParams);
                ((Dest as TIBCConnectionParameters)).Charset = Charset;
                ((Dest as TIBCConnectionParameters)).SQLDialect = SQLDialect;
                ((Dest as TIBCConnectionParameters)).UseUnicode = UseUnicode;
                ((Dest as TIBCConnectionParameters)).Role = Role;
            }
            base.AssignTo(Dest);
        }

        protected internal override string ConnectParamsToString()
        {
            string result;
            // Example: Database "employee.fdb" with SQLDialect 3 adds
            // "Database=employee.fdb\rSQLDialect=3\r" after the protocol line, with lines
            // separated only by carriage returns.
            object[] tmpArray3 = new object[] { Database, SQLDialect };

            // The protocol is written by its enum name from GetEnumName and is placed into the
            // format string directly rather than passed as an argument.
            result = base.ConnectParamsToString() + Devart.Dac.Units.CRFunctions._Format("Protocol=" + Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(_TIBCProtocol), (int)Protocol) + "\r" + "Database=%s\rSQLDialect=%d\r", tmpArray3);
            return result;
        }

        public TIBCConnectionParameters()
            : base()
        {
            DBParams = new TStringList();
        }

        public override void Dispose()
        {
            // The flag stops a second call from freeing DBParams twice; it is set only after the
            // base dispose has run.
            if (!Disposed_)
            {
                DBParams.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override bool Equals(TCRConnectionParameters Obj)
        {
            TIBCConnectionParameters optParams;
            bool allEqual;

            // The subclass checks run only when the base fields already match; if Obj is not of
            // this type, the base result stands.
            allEqual = base.Equals(Obj);
            if (allEqual && (Obj is TIBCConnectionParameters))
            {
                optParams = (Obj as TIBCConnectionParameters);
                // Database and Charset are compared with AnsiCompareText, so letter case is
                // ignored; Role uses WStrCmp, and the extra parameter lists go through
                // CompareParamLists.
                allEqual = (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Database, optParams.Database) == 0) && (Protocol == optParams.Protocol) && (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Charset, optParams.Charset) == 0) && ((SQLDialect == optParams.SQLDialect)) && ((UseUnicode == optParams.UseUnicode)) && ((Elrevia.Delphi.Units.System.WStrCmp(Role, optParams.Role) == 0)) && Devart.IbDac.Units.IBCConnectionPoolUni.CompareParamLists(DBParams, optParams.DBParams);
            }
            return allEqual;
        }

        public override bool SetProp(int Prop, [In] [Elrevia.Vcl.Variant] object Value)
        {
            bool Result = true;
            // IDs 1001, 1002, 1003, 1005 and 1024 are the ones the InterBase provider registers
            // for Charset, UseUnicode, Role, SQLDialect and Protocol; any other ID goes to the
            // base class, whose result is returned.
            switch (Prop)
            {
                case 38:
                    Database = Convert.ToString(Value);
                    break;
                case 1001:
                    Charset = Convert.ToString(Value);
                    break;
                case 1002:
                    UseUnicode = Convert.ToBoolean(Value);
                    break;
                case 1003:
                    Role = Convert.ToString(Value);
                    break;
                case 1005:
                    SQLDialect = Convert.ToInt32(Value);
                    break;
                case 1024:
                    // This is a direct cast, so Value must already hold a _TIBCProtocol.
                    Protocol = (_TIBCProtocol)Value;
                    break;
                default:
                    Result = base.SetProp(Prop, Value);
                    break;
            }
            return Result;
        }

        #region Class meta info

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ConnectionParametersClass : TCRConnectionParameters.ConnectionParametersMetaclass
        {
            /// <summary>
            /// The static constructor builds this once; the provider returns it from
            /// GetConnectionParametersClass and lists it as a target of its connection options.
            /// </summary>
            public static readonly ConnectionParametersClass Instance;

            public ConnectionParametersClass()
            {
                FInstanceTypeHandle = typeof(TIBCConnectionParameters).TypeHandle;
                FClassParent = TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
            }

            static ConnectionParametersClass()
            {
                Instance = new ConnectionParametersClass();
            }

            public override object CreateInstance()
            {
                return new TIBCConnectionParameters();
            }
        }

        #endregion
    }

}
