/*
 * Defines the DBF property constants. Its static constructor forces the same sequence of runtime,
 * data-access and ODBC unit initializers as the ADS unit, then calls InitializeDBFClasses.
 */
namespace Devart.DBFDac.Units
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac.Units;
    using Devart.ODBCDac.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBFClassesUni
    {
        /// <summary>
        /// 0x7d0 is 2000 and prCollatingSequence is 2001, the same two numbers the ADS unit uses
        /// for its own constants, so values from the two units cannot be told apart by number
        /// alone.
        /// </summary>
        public const ushort prDBFBase = 0x7d0;
        public const ushort prCollatingSequence = 0x7d1;

        static DBFClassesUni()
        {
            // Each call triggers that type's static constructor at most once, and the list order
            // fixes which unit initializes first when none has run yet.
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
            InitializeDBFClasses();
        }

        public static void InitializeDBFClasses()
        {
        }

        /// <summary>
        /// Declares one private field per DBF class type: connection, command, record set and
        /// loader.
        /// </summary>
        sealed class DBFObjectHolder
        {
            TDBFConnection TDBFConnection;
            TDBFCommand TDBFCommand;
            TDBFRecordSet TDBFRecordSet;
            TDBFLoader TDBFLoader;
        }
    }
}
