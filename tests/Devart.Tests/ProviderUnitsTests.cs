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
        [Fact]
        public void OdbcProviderUnitsStartWithoutError()
        {
            UniTestSteps.StartUnits(
                typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider),
                typeof(Devart.UniDac.Advantage.Units.AdvantageUniProvider),
                typeof(Devart.UniDac.Access.Units.AccessUniProvider),
                typeof(Devart.UniDac.DBF.Units.DBFUniProvider),
                typeof(Devart.UniDac.ASE.Units.ASEUniProvider),
                typeof(Devart.UniDac.DB2.Units.DB2UniProvider));

            // The shared driver-manager client is created on first use only.
            Assert.NotNull(Devart.ODBCDac.Units.ODBCCallUni.LockODBCCli);
            Assert.Null(Devart.ODBCDac.Units.ODBCCallUni.ODBCCli);

            // Each unit registers its provider under its name.
            Assert.IsType<Devart.UniDac.ODBC.TODBCUniProvider>(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("ODBC"));
            Assert.IsType<Devart.UniDac.Advantage.TAdvantageUniProvider>(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("Advantage"));
            Assert.IsType<Devart.UniDac.Access.TAccessUniProvider>(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("Access"));
            Assert.IsType<Devart.UniDac.DBF.TDBFUniProvider>(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("DBF"));
            Assert.IsType<Devart.UniDac.ASE.TASEUniProvider>(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("ASE"));
            Assert.IsType<Devart.UniDac.DB2.TDB2UniProvider>(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("DB2"));
        }

        [Fact]
        public void AssignedDbfConnectionKeepsItsCollatingSequence()
        {
            Devart.DBFDac.TDBFConnection Source = new Devart.DBFDac.TDBFConnection();
            Devart.DBFDac.TDBFConnection Copy = new Devart.DBFDac.TDBFConnection();
            try
            {
                Source.SetProp(Devart.Dac.Units.CRAccess.prDatabase, "/tmp/data/cust.dbf");
                Source.SetProp(Devart.DBFDac.Units.DBFClassesUni.prCollatingSequence, "Machine");
                Copy.Assign(Source);
                Assert.EndsWith(";CollatingSequence=Machine", Copy.GetConnectionString());
            }
            finally
            {
                Copy.Free();
                Source.Free();
            }
        }

        [Fact]
        public void InterBaseProviderUnitsStartWithoutError()
        {
            UniTestSteps.StartUnits(typeof(Devart.UniDac.InterBase.Units.InterBaseUniProvider));
            UniTestSteps.StartEveryClass("Devart.IbDac", "Devart.UniDac.InterBase");
            Assert.NotNull(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("InterBase"));
        }
    }
}
