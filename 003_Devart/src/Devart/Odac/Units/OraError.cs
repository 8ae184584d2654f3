/*
 * Holds the same error codes and throwing helpers as OraErrorUni, but its static constructor first
 * forces the class constructors of seven other types, in the listed order, and only then calls the
 * empty InitializeErrors. RaiseOraError throws OraError2 rather than EOraError.
 */
using System;
using System.Runtime.CompilerServices;

namespace Devart.Odac.Units
{
    public sealed class OraError
    {
        public const byte erKeyViol = 0;
        public const byte erRequiredFieldMissing = 1;
        public const byte erCheck = 2;

        public const sbyte erLockRecord = -54;
        public const short erParentKeyNotFound = -2291;
        public const short erChildRecordCount = -2292;

        static OraError() {
            // RunClassConstructor runs a type's static initializer if it has not run yet, so the
            // static state of these types is ready before anything in OraError executes.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraCall).TypeHandle);
            InitializeErrors();
        }

        public static void RaiseError(string Msg) {
            throw new System.Exception(Msg);
        }

        public static void RaiseOraError(int ErrorCode, string Msg) {
            {
                throw new OraError2(ErrorCode, Msg, null);
            }
        }

        public static void InitializeErrors() {
        }

        private static class ErrorHolder {
            private static OraError2 EOraError;
        }
    }
}
