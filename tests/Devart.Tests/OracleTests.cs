using System;
using System.Linq;
using System.Reflection;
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
        private static readonly string[] OracleUnits = new string[] {
            "Devart.UniDac.Oracle.Units.OracleUniProvider",
            "Devart.Odac.Units.OraCall", "Devart.Odac.Units.OraCallUni",
            "Devart.Odac.Units.OraClasses", "Devart.Odac.Units.OraClassesUni",
            "Devart.Odac.Units.Ora", "Devart.Odac.Units.OraSmart", "Devart.Odac.Units.OraAlerter",
            "OraNet.Units.OraNet", "OraNetUni.Units.OraNetUni"
        };

        [Fact]
        public void OracleProviderUnitsStartWithoutError()
        {
            Assembly Lib = typeof(Devart.Dac.Units.DBAccess).Assembly;
            UniTestSteps.StartUnits(OracleUnits.Select(Unit => Lib.GetType(Unit, true)).ToArray());
            UniTestSteps.StartEveryClass("Devart.Odac", "OraNet", "OraNetUni", "Acme", "Devart.UniDac.Oracle");

            // The client library is loaded on the first connection only.
            Assert.False(Devart.Odac.Units.OraCallUni.OCIInited);
            Assert.Equal("TOracleUniProvider", Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("Oracle").GetType().Name);
        }

        [Fact]
        public void PaddedAesRoundTripsWholeBlocks()
        {
            // CBC, 128-bit key, padded mode: 32 bytes of data take a whole block of padding.
            OraNet.AesCipher Cipher = new OraNet.AesCipher(1, 1, 2, 0);
            Cipher.Init(Enumerable.Range(1, 16).Select(i => (byte)i).ToArray());
            byte[] Data = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
            Assert.Equal(Data, Cipher.Decrypt(Cipher.Encrypt(Data)));
        }
    }
}
