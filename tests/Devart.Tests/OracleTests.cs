using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// No Oracle server or client library (oci.dll) can be had on these machines, so nothing here
    /// connects. The engine starts every provider unit when it starts, so the static
    /// initialisation of the Oracle units must run here without error and without loading a
    /// native library or calling Windows.
    /// </summary>
    public class OracleTests
    {
        private static readonly string[] OracleNamespaces = new string[] {
            "Devart.Odac", "OraNet", "OraNetUni", "Acme", "Devart.UniDac.Oracle"
        };

        private static readonly string[] OracleUnits = new string[] {
            "Devart.UniDac.Oracle.Units.OracleUniProvider",
            "Devart.Odac.Units.OraCall", "Devart.Odac.Units.OraCallUni",
            "Devart.Odac.Units.OraClasses", "Devart.Odac.Units.OraClassesUni",
            "Devart.Odac.Units.Ora", "Devart.Odac.Units.OraSmart", "Devart.Odac.Units.OraAlerter",
            "OraNet.Units.OraNet", "OraNetUni.Units.OraNetUni"
        };

        /// <summary>
        /// The units are named, not typed, so this file compiles while the Oracle folders are
        /// still pending in Devart.csproj.
        /// </summary>
        [Fact]
        public void OracleProviderUnitsStartWithoutError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);

            Assembly Lib = typeof(Devart.Dac.Units.DBAccess).Assembly;
            foreach (string Unit in OracleUnits)
                RuntimeHelpers.RunClassConstructor(Lib.GetType(Unit, true).TypeHandle);

            Type[] Types = Lib.GetTypes()
                .Where(T => T.Namespace != null && OracleNamespaces.Any(N => T.Namespace == N || T.Namespace.StartsWith(N + ".")))
                .Where(T => !T.ContainsGenericParameters)
                .ToArray();
            Assert.NotEmpty(Types);
            foreach (Type T in Types)
                RuntimeHelpers.RunClassConstructor(T.TypeHandle);

            // The client library is loaded on the first connection only.
            Type OraCallUni = Lib.GetType("Devart.Odac.Units.OraCallUni", true);
            Assert.False((bool)OraCallUni.GetField("OCIInited").GetValue(null));
            Assert.Equal("TOracleUniProvider", Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("Oracle").GetType().Name);
        }
    }
}
