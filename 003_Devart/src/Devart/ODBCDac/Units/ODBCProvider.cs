/*
 * Holds ODBC provider constants and process-wide state, each set up by a static constructor.
 * Property identifiers are numbered upward from a shared base, and the decimal separator is cached
 * as a single char from the current locale setting. The connection pool state pairs a manager
 * reference, which starts null, with a critical section. The static constructor registers
 * Finalization before creating the lock, and Finalization frees the manager, clears its field and
 * then frees the lock.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.UniDac.Units;

namespace Devart.ODBCDac.Units {
    public sealed class ODBCClassesUni {
        public const byte dtBlobLocator = 100;

        public const byte dtClobLocator = 101;

        public const byte dtDBClobLocator = 102;

        public const ushort prODBCBase = 1000;

        /// <summary>
        /// Each property id is the base plus an offset, so prUseUnicode is 1001 and
        /// prDetectFieldsOnPrepare is 1005; new ids must keep distinct offsets from the same base.
        /// </summary>
        public const ushort prUseUnicode = prODBCBase + 1;

        public const ushort prConnectionTimeout = prODBCBase + 2;

        public const ushort prCommandTimeout = prODBCBase + 3;

        public const ushort prDSNType = prODBCBase + 4;

        public const ushort prDetectFieldsOnPrepare = prODBCBase + 5;

        public const ushort dsMaxStringSize = 8192;

        public const ushort DefaultStringFieldLength = 4095;

        public const ushort DefaultParamSize = 8000;

        internal static char LocaleDecSeparator;
        static ODBCClassesUni() {
            InitializeLocaleSeparator();
        }

        public static void InitializeLocaleSeparator() {
            // Only the first character of the separator string is kept, and calling this method
            // again re-reads the current setting into the cached field.
            LocaleDecSeparator = SysUtils.DecimalSeparator[0];
        }
    }

    public sealed class ODBCConstsUni {
        [TResourceKeyString]
        public const string SWrongDatabaseName = @"Devart.ODBCDac.ODBCConstsUni:SWrongDatabaseName";

        static ODBCConstsUni() {
            InitializeConsts();
        }

        public static void InitializeConsts() {
        }
    }

    public sealed class ODBCServicesUni {

        static ODBCServicesUni() {
            InitializeServices();
        }

        public static void InitializeServices() {
        }
    }

    public sealed class ODBCParserUni {

        static ODBCParserUni() {
            InitializeParser();
        }

        public static void InitializeParser() {
        }
    }

    public sealed class ODBCConnectionPoolUni {

        internal static TODBCConnectionPoolManager ConnectionPoolManager;

        internal static Elrevia.Vcl.TCriticalSection LockPoolManagerCreate;

        static ODBCConnectionPoolUni() {
            // The handler is registered before the fields are initialized, so freeing both fields
            // is tied to the runtime's finalization step.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            InitializePoolManager();
        }

        public static void Finalization() {
            try {
                ConnectionPoolManager.Free();
                ConnectionPoolManager = null;
                LockPoolManagerCreate.Free();
            } finally {
            }
        }

        public static void InitializePoolManager() {
            ConnectionPoolManager = null;
            LockPoolManagerCreate = new Elrevia.Vcl.TCriticalSection();
        }
    }
}
