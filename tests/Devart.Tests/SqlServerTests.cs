/*
 * Checks the SQL Server provider without a server: the static initialisation of its units, its
 * registration and class factories, its managed numeric and type conversions, and the SQL its
 * generator builds. xUnit gives no fixed order between tests, so the tests that look up the
 * provider run its class constructor themselves. They then build a UniDAC connection and query
 * bound to "SQL Server" and reach into the query's data-set service to call the SQL generator
 * directly.
 */
using System.Runtime.CompilerServices;
using Devart.Sdac;
using Devart.UniDac;
using Devart.UniDac.SQLServer;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// SQL Server goes through OLE DB (COM, Windows only), so nothing here connects. The engine
    /// starts every provider unit when it starts, so the static initialisation of the SQL Server
    /// units must run here without error; the managed conversions are checked as well.
    /// </summary>
    public class SqlServerTests
    {
        [Fact]
        public void ProviderUnitsStartWithoutError()
        {
            // The units the engine's connection unit starts, then the SQL Server ones.
            UniTestSteps.StartUnits(
                typeof(Devart.UniDac.SQLServer.Units.SQLServerUniProvider),
                typeof(Devart.Sdac.Units.OLEDBAccessUni), typeof(Devart.Sdac.Units.OLEDBIntfUni),
                typeof(Devart.Sdac.Units.CRThreadUni), typeof(Devart.Sdac.Units.MSParserUni),
                typeof(Devart.Sdac.Units.OleDbConstants), typeof(Devart.Sdac.Units.MSServicesUni),
                typeof(Devart.Sdac.Units.MSConnectionPoolUni), typeof(Devart.Sdac.Units.MSScriptProcessorUni));

            // These asserts check that the class constructors filled these shared statics.
            Assert.NotNull(Devart.Sdac.Units.OLEDBAccessUni.OLEDBSQLInfo);
            Assert.NotNull(Devart.Sdac.Units.MSParserUni.MSKeywordLexems);
            Assert.NotNull(Devart.Sdac.Units.CRThreadUni.ThreadList);
        }

        [Fact]
        public void ProviderIsRegisteredAndNamesItsClasses()
        {
            // Runs the provider's class constructor, which registers it under "SQL Server", so the
            // lookup works even when this test runs first.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLServer.Units.SQLServerUniProvider).TypeHandle);
            TUniProvider Provider = Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("SQL Server");
            Assert.IsType<TSQLServerUniProvider>(Provider);
            // Assert.Same requires the provider to hand out these shared instances rather than new
            // objects.
            Assert.Same(TOLEDBConnection.ConnectionSelfType.Instance, Provider.GetConnectionClass());
            Assert.Same(TOLEDBCommand.OLEDBCommandClassInfo.prototype, Provider.GetCommandClass());
            Assert.Same(TOLEDBRecordSet.OleDbRecordSetFactory.Instance, Provider.GetRecordSetClass());
            Assert.Same(TOLEDBTransaction.TransactionFactory.Instance, Provider.GetTransactionClass());
            Assert.NotNull(Provider.GetSQLOptions());
            Assert.NotNull(Provider.GetDataSetOptions());
        }

        [Fact]
        public void NumericValuesConvert()
        {
            // 12345 with scale 2, little-endian magnitude 0x3039.
            DB_NUMERIC Numeric = default(DB_NUMERIC);
            // __Initialize__ is called on the default struct before val is indexed.
            Numeric.__Initialize__();
            Numeric.precision = 10;
            Numeric.scale = 2;
            // In an OLE DB DB_NUMERIC, sign 0 means negative and 1 means positive. The magnitude
            // bytes 0x39 and 0x30, read little-endian, give 0x3039 = 12345, and scale 2 puts two
            // digits after the point, giving -123.45.
            Numeric.sign = 0;
            Numeric.val[0] = 0x39;
            Numeric.val[1] = 0x30;
            Assert.Equal("-123.45", Devart.Sdac.Units.OLEDBAccessUni.DBNumericToStr(Numeric));
            // The double is compared to 10 decimal places.
            Assert.Equal(-123.45, Devart.Sdac.Units.OLEDBAccessUni.DBNumericToDouble(Numeric), 10);
            Numeric.sign = 1;
            // Scale 6 with the same 12345 needs a leading zero, giving 0.012345, and the value is
            // now positive.
            Numeric.scale = 6;
            Assert.Equal("0.012345", Devart.Sdac.Units.OLEDBAccessUni.DBNumericToStr(Numeric));
        }

        [Fact]
        public void OLEDBTypesMapToInternalTypes()
        {
            ushort InternalType = 0;
            // A wide-string OLE DB type maps to dtWideString, and the call returns true.
            Assert.True(Devart.Sdac.Units.OLEDBAccessUni.ConvertOLEDBTypeToInternalFormat(Devart.Sdac.Units.OleDbConstants.DBTYPE_WSTR, false, false, false, false, 0, 0, true, false, false, ref InternalType, 10));
            Assert.Equal(Devart.Dac.Units.MemData.dtWideString, InternalType);
            // NUMERIC with precision 18 and scale 4, with the fourth flag set, maps to dtFMTBCD.
            Assert.True(Devart.Sdac.Units.OLEDBAccessUni.ConvertOLEDBTypeToInternalFormat(Devart.Sdac.Units.OleDbConstants.DBTYPE_NUMERIC, false, false, true, false, 18, 4, true, false, false, ref InternalType, 10));
            Assert.Equal(Devart.Dac.Units.MemData.dtFMTBCD, InternalType);
            // A chapter handle maps to no internal type, so the call returns false.
            Assert.False(Devart.Sdac.Units.OLEDBAccessUni.ConvertOLEDBTypeToInternalFormat(Devart.Sdac.Units.OleDbConstants.DBTYPE_HCHAPTER, false, false, false, false, 0, 0, true, false, false, ref InternalType, 10));
        }

        [Fact]
        public void LockSelectNamesTheTableAsTheOtherStatementsDo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLServer.Units.SQLServerUniProvider).TypeHandle);
            TUniConnection Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.ProviderName = "SQL Server";
                Query.Connection = Connection;
                // CheckIRecordSet makes the query build its record set and data-set service for
                // the provider, which the cast below takes as the SQL Server service.
                Query.CheckIRecordSet();
                TCustomMSDataSetService Service = (TCustomMSDataSetService)Query.FDataSetService;
                // The lock is by table, and the table name's second part holds a space: the
                // generated lock SELECT must keep sales bare and bracket [order lines].
                Service.FLockObject = _TMSLockObject._loTable;
                TOLEDBTableInfo Table = new TOLEDBTableInfo(null);
                Table.TableName = "sales.order lines";
                // Default key-and-data fields give no key columns, and only the start of the
                // statement is checked.
                string SQL = Service.FSQLGenerator.GenerateSQLforUpdTable(Table, default(Devart.Dac.TKeyAndDataFields), Devart.Dac.TStatementType.stLock, false, null, -1);
                Assert.StartsWith("SELECT * FROM sales.[order lines]", SQL);
            }
            finally
            {
                Query.Free();
                Connection.Free();
            }
        }

        [Fact]
        public void UpdateOfOnlyABlobColumnAddsNoEmptyRefreshSelect()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLServer.Units.SQLServerUniProvider).TypeHandle);
            TUniConnection Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.ProviderName = "SQL Server";
                Query.Connection = Connection;
                Query.CheckIRecordSet();
                // DMLRefresh is on, yet with only the blob Photo as a data field, the generated
                // UPDATE must contain no SELECT.
                Query.DMLRefresh = true;
                TOLEDBFieldDesc Id = new TOLEDBFieldDesc();
                Id.Name = Id.ActualName = "ID";
                Id.DataType = Devart.Dac.Units.MemData.dtInteger;
                TOLEDBFieldDesc Photo = new TOLEDBFieldDesc();
                Photo.Name = Photo.ActualName = "Photo";
                Photo.DataType = Devart.Dac.Units.MemData.dtBlob;
                // Only Photo joins the record set's fields and gets a TBlobField on the query; ID
                // serves only as the key.
                Query.FIRecordSet.Fields.Add(Photo);
                Elrevia.Vcl.TBlobField Field = new Elrevia.Vcl.TBlobField(null);
                Field.FieldName = "Photo";
                Field.FieldNo = 1;
                Field.DataSet = Query;
                Devart.Dac.TKeyAndDataFields KeyAndDataFields;
                KeyAndDataFields.KeyFieldDescs = new Devart.Dac.TCRFieldDesc[] { Id };
                KeyAndDataFields.DataFieldDescs = new Devart.Dac.TCRFieldDesc[] { Photo };
                TOLEDBTableInfo Table = new TOLEDBTableInfo(null);
                Table.TableName = "photos";
                string SQL = ((TCustomMSDataSetService)Query.FDataSetService).FSQLGenerator.GenerateSQLforUpdTable(Table, KeyAndDataFields, Devart.Dac.TStatementType.stUpdate, false, null, -1);
                Assert.StartsWith("UPDATE photos", SQL);
                Assert.DoesNotContain("SELECT", SQL);
            }
            finally
            {
                Query.Free();
                Connection.Free();
            }
        }
    }
}
