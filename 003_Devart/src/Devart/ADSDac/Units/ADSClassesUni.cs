/*
 * Holds the ADS property constants and a resource key, and makes sure a fixed chain of Delphi
 * runtime, data-access and ODBC unit types is initialized before this class is used. The static
 * constructor forces those type initializers in a set order, then calls InitializeADSClasses.
 */
namespace Devart.ADSDac.Units
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac.Units;
    using Devart.ODBCDac.Units;
    using System.Runtime.CompilerServices;

    public sealed class ADSClassesUni
    {
        /// <summary>
        /// 0x7d0 is 2000; prADSServerTypes sits one above it at 2001.
        /// </summary>
        public const ushort prADSBase = 0x7d0;
        public const ushort prADSServerTypes = 0x7d1;
        /// <summary>
        /// The value is a lookup key built from the qualified unit name, a colon and the
        /// identifier, not the message text itself.
        /// </summary>
        [TResourceKeyString]
        public const string SInvalidServerTypes = "Devart.ADSDac.ADSClassesUni:SInvalidServerTypes";

        static ADSClassesUni()
        {
            // RunClassConstructor runs each listed type's static constructor only if it has not
            // already run, so these units are ready, in this order, before InitializeADSClasses.
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SyncObjs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FMTBcd).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCConstsUni).TypeHandle);
            InitializeADSClasses();
        }

        public static void InitializeADSClasses()
        {
        }

        /// <summary>
        /// Declares one private field for each ADS class type, each named after its own type.
        /// </summary>
        sealed class ADSObjectHolder
        {
            TADSServerType TADSServerType;
            TADSServerTypes TADSServerTypes;
            TADSConnection TADSConnection;
            TADSCommand TADSCommand;
            TADSRecordSet TADSRecordSet;
            TADSLoader TADSLoader;
        }
    }
}
