using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// InterBase and the ODBC families (ODBC, Advantage, Access, DBF, ASE, DB2) need client
    /// libraries, drivers or servers these machines lack, so nothing here connects. The engine
    /// starts every provider unit when it starts, so their static initialisation must run here
    /// without error and without loading a native library.
    /// </summary>
    public class ProviderUnitsTests
    {
        private static readonly string[] OdbcNamespaces = new string[] {
            "Devart.ODBCDac", "Devart.ADSDac", "Devart.AccessDac", "Devart.DBFDac", "Devart.ASEDac", "Devart.DB2Dac",
            "Devart.UniDac.ODBC", "Devart.UniDac.Advantage", "Devart.UniDac.Access", "Devart.UniDac.DBF",
            "Devart.UniDac.ASE", "Devart.UniDac.DB2", "Devart.UniDac.UniGUI"
        };

        private static void StartEngineUnits()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
        }

        [Fact]
        public void OdbcProviderUnitsStartWithoutError()
        {
            StartEngineUnits();
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Advantage.Units.AdvantageUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.Units.AccessUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DBF.Units.DBFUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ASE.Units.ASEUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DB2.Units.DB2UniProvider).TypeHandle);

            // The shared driver-manager client is created on first use only.
            Assert.NotNull(Devart.ODBCDac.Units.ODBCCallUni.LockODBCCli);
            Assert.Null(Devart.ODBCDac.Units.ODBCCallUni.ODBCCli);
        }

        [Fact]
        public void EveryClassOfTheOdbcUnitsStartsWithoutError()
        {
            StartEngineUnits();
            Type[] Types = typeof(Devart.ODBCDac.TODBCConnection).Assembly.GetTypes()
                .Where(T => T.Namespace != null && OdbcNamespaces.Any(N => T.Namespace == N || T.Namespace.StartsWith(N + ".")))
                .Where(T => !T.ContainsGenericParameters)
                .ToArray();
            Assert.NotEmpty(Types);
            foreach (Type T in Types)
                RuntimeHelpers.RunClassConstructor(T.TypeHandle);
        }

        [Theory]
        [InlineData("ODBC", typeof(Devart.UniDac.ODBC.TODBCUniProvider))]
        [InlineData("Advantage", typeof(Devart.UniDac.Advantage.TAdvantageUniProvider))]
        [InlineData("Access", typeof(Devart.UniDac.Access.TAccessUniProvider))]
        [InlineData("DBF", typeof(Devart.UniDac.DBF.TDBFUniProvider))]
        [InlineData("ASE", typeof(Devart.UniDac.ASE.TASEUniProvider))]
        [InlineData("DB2", typeof(Devart.UniDac.DB2.TDB2UniProvider))]
        public void OdbcProvidersAreRegistered(string Name, Type ProviderType)
        {
            StartEngineUnits();
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Advantage.Units.AdvantageUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.Units.AccessUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DBF.Units.DBFUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ASE.Units.ASEUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DB2.Units.DB2UniProvider).TypeHandle);

            TUniProvider Provider = Devart.UniDac.Units.UniProvider.UniProviders.GetProvider(Name);
            Assert.IsType(ProviderType, Provider);
        }

        /// <summary>
        /// By name, so this file compiles while the InterBase folders are still pending in
        /// Devart.csproj.
        /// </summary>
        [Fact]
        public void InterBaseProviderUnitsStartWithoutError()
        {
            StartEngineUnits();
            System.Reflection.Assembly Lib = typeof(Devart.ODBCDac.TODBCConnection).Assembly;
            Type Unit = Lib.GetType("Devart.UniDac.InterBase.Units.InterBaseUniProvider", true);
            RuntimeHelpers.RunClassConstructor(Unit.TypeHandle);
            Type[] Types = Lib.GetTypes()
                .Where(T => T.Namespace != null && (T.Namespace.StartsWith("Devart.IbDac") || T.Namespace.StartsWith("Devart.UniDac.InterBase")))
                .Where(T => !T.ContainsGenericParameters)
                .ToArray();
            Assert.NotEmpty(Types);
            foreach (Type T in Types)
                RuntimeHelpers.RunClassConstructor(T.TypeHandle);
            Assert.NotNull(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("InterBase"));
        }
    }
}
