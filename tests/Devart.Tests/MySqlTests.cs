/*
 * Runs the MySQL provider through the shared UniTestSteps routines and a few MySQL-specific
 * checks, each test on a connection of its own built from the DEVART_MY settings. The static
 * constructor starts the provider unit before any test runs. Several tests pass a callback that
 * issues extra statements against the devart_rows table.
 */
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
        /// <summary>
        /// Passed as the second argument to every shared step in this class that takes one.
        /// </summary>
        const string Amount = "double";

        /// <summary>
        /// A static constructor runs once, before the first instance is made, so the provider unit
        /// is started before any test body uses a connection.
        /// </summary>
        static MySqlTests()
        {
            UniTestSteps.StartUnits(typeof(Devart.UniDac.MySQL.Units.MySQLUniProvider));
        }

        /// <summary>
        /// 3306 is the standard MySQL port; BadPasswordGivesTheServerError passes a non-null
        /// Password so that the login fails.
        /// </summary>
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
        public void PreparedTextWithoutUnicodeReadsBack()
        {
            TUniConnection Connection = NewConnection();
            // With UseUnicode off, the accented é in the callback below must still come back
            // unchanged through a prepared UPDATE and a SELECT.
            Connection.SpecificOptions["UseUnicode"] = "false";
            UniTestSteps.RowsWrittenWithParametersReadBack(Connection, Amount, Query =>
            {
                Query.SQL.Text = "UPDATE devart_rows SET name = :name WHERE id = 1";
                Query.ParamByName("name").AsString = "quatre \u00e9";
                // Prepare before ExecSQL sends the UPDATE as a prepared statement, so its string
                // parameter goes through the prepared path.
                Query.Prepare();
                Query.ExecSQL();
                Query.SQL.Text = "SELECT name FROM devart_rows WHERE id = 1";
                Query.Open();
                Assert.Equal("quatre \u00e9", Query.Fields[0].AsString);
                Query.Close();
            });
        }

        [Fact]
        public void TrueParameterIsWrittenAsOne()
        {
            UniTestSteps.RowsWrittenWithParametersReadBack(NewConnection(), Amount, Query =>
            {
                Query.SQL.Text = "UPDATE devart_rows SET amount = :flag WHERE id = 1";
                // A boolean true bound into the amount column must be stored as 1, which is read
                // back here as an integer.
                Query.ParamByName("flag").AsBoolean = true;
                Query.Prepare();
                Query.ExecSQL();
                Query.SQL.Text = "SELECT amount FROM devart_rows WHERE id = 1";
                Query.Open();
                Assert.Equal(1, Query.Fields[0].AsInteger);
                Query.Close();
            });
        }

        [Fact]
        public void TimestampWithFractionalSecondsReadsBack()
        {
            UniTestSteps.RowsWrittenWithParametersReadBack(NewConnection(), Amount, Query =>
            {
                // TIMESTAMP(3) keeps milliseconds; the literal has none, so the value read back
                // must equal the whole-second DateTime exactly.
                Query.SQL.Text = "ALTER TABLE devart_rows ADD stamp TIMESTAMP(3) NULL";
                Query.ExecSQL();
                Query.SQL.Text = "UPDATE devart_rows SET stamp = '2021-03-04 05:06:07' WHERE id = 1";
                Query.ExecSQL();
                Query.SQL.Text = "SELECT stamp FROM devart_rows WHERE id = 1";
                Query.Open();
                Assert.Equal(new System.DateTime(2021, 3, 4, 5, 6, 7), Query.Fields[0].AsDateTime);
                Query.Close();
            });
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
            // The connection is not opened here, so Query.Open must connect it, and the {fn
            // TOCHAR(12)} escape must be turned into SQL the server accepts, giving the text "12".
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
                // The query is freed before the connection it uses.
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
