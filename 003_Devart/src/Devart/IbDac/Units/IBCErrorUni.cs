/*
 * Gives fixed names to numeric error codes and offers two helpers that raise errors. One raises a
 * plain exception and the other raises an EIBCError. The static constructor runs the type
 * initializers of the units this code depends on, then calls Initialize.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.IbDac.Units {
    public sealed class IBCErrorUni {
        /// <summary>
        /// These are const uint values, so the compiler copies them into any code that uses them;
        /// changing one means recompiling that code too.
        /// </summary>
        public const uint isc_integ_fail = 335544342u;
        public const uint isc_no_dup = 335544349u;
        public const uint isc_unique_key_violation = 335544665u;
        public const uint isc_deadlock = 335544336u;
        public const uint isc_lock_conflict = 335544345u;
        public const uint isc_segment = 335544366u;
        public const uint isc_field_not_defined = 335544396u;
        public const uint isc_network_error = 335544721u;
        public const uint isc_lost_db_connection = 335544741u;
        public const uint isc_conn_lost = 335544648u;
        public const uint isc_invalid_user_password = 335544472u;

        static IBCErrorUni() {
            // Runs the dependent units' static constructors in this fixed order, before
            // Initialize; RunClassConstructor does nothing for a type already initialized.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IBCCallUni).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// Throws a plain System.Exception that carries only the message and no error code.
        /// </summary>
        public static void RaiseError(string Msg) {
            throw new Exception(Msg);
        }

        /// <summary>
        /// Never returns normally; it wraps both numbers and both messages in one EIBCError.
        /// </summary>
        public static void RaiseIBCError(int ErrorCode, int ErrorNumber, string ErrorMsg, string SQLErrorMsg) {
            throw new EIBCError(ErrorCode, ErrorNumber, ErrorMsg, SQLErrorMsg);
        }

        public static void Initialize() {
        }
    }
}
