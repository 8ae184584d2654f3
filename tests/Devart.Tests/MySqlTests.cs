using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The data-access calls the reporting engine makes, against a MySQL/MariaDB server on
    /// loopback through the provider's own protocol. Server, port, user, password and database
    /// come from DEVART_MY_HOST, DEVART_MY_PORT, DEVART_MY_USER, DEVART_MY_PASSWORD and
    /// DEVART_MY_DATABASE.
    /// </summary>
    public class MySqlTests
    {
        const string Amount = "double";

        static MySqlTests()
        {
            UniTestSteps.StartUnits(typeof(Devart.UniDac.MySQL.Units.MySQLUniProvider));
        }

        static TUniConnection NewConnection(string Password = null)
        {
            return UniTestSteps.NewConnection("MySQL", "DEVART_MY", 3306, Password);
        }

        [Fact]
        public void ConnectionOpensAndCloses()
        {
            UniTestSteps.OpensAndCloses(NewConnection());
        }

        [Fact]
        public void RowsWrittenWithParametersReadBack()
        {
            UniTestSteps.RowsWrittenWithParametersReadBack(NewConnection(), Amount);
        }

        [Fact]
        public void IndexColumnsOfATable()
        {
            Assert.Equal(2, UniTestSteps.IndexColumnsOfATable(NewConnection(), Amount));
        }

        [Fact]
        public void TableNamesIncludeANewTable()
        {
            UniTestSteps.TableNamesIncludeANewTable(NewConnection(), Amount);
        }

        [Fact]
        public void ToCharFunctionRuns()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Query.Connection = Connection;
                Query.SQL.Text = "SELECT {fn TOCHAR(12)}";
                Query.Open();
                Assert.Equal("12", Query.Fields[0].AsString);
            }
            finally
            {
                Query.Free();
                Connection.Free();
            }
        }

        [Fact]
        public void BadPasswordGivesTheServerError()
        {
            UniTestSteps.OpenFails(NewConnection("not the password"), "Access denied");
        }
    }
}
