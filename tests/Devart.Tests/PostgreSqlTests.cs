/*
 * Each test builds a connection from the DEVART_PG_* variables, with 5432 as the default port, and
 * most pass it to shared steps in UniTestSteps along with Amount as a column type. The static
 * constructor starts the PostgreSQL provider unit once, before any test of the class runs, so the
 * provider is registered when a connection asks for it.
 */
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The data-access calls the reporting engine makes, against a PostgreSQL server on loopback.
    /// Server, port, user, password and database come from DEVART_PG_HOST, DEVART_PG_PORT,
    /// DEVART_PG_USER, DEVART_PG_PASSWORD and DEVART_PG_DATABASE.
    /// </summary>
    public class PostgreSqlTests
    {
        /// <summary>
        /// The SQL type passed to each shared step that creates a table.
        /// </summary>
        const string Amount = "double precision";

        static PostgreSqlTests()
        {
            UniTestSteps.StartUnits(typeof(Devart.UniDac.PostgreSQL.Units.PostgreSQLUniProvider));
        }

        /// <summary>
        /// A non-null Password is passed on in place of the default; the bad-password test uses
        /// this to force a refused log-in.
        /// </summary>
        static TUniConnection NewConnection(string Password = null)
        {
            return UniTestSteps.NewConnection("PostgreSQL", "DEVART_PG", 5432, Password);
        }

        [Fact]
        public void ProvidersAreFoundWithoutRegardToCase()
        {
            // Provider lookup ignores case: "postgresql" is found, and "Interbase" returns the
            // description named "InterBase".
            Assert.NotNull(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("postgresql"));
            Assert.Equal("InterBase", Devart.UniDac.Units.UniProvider.UniProviders.GetProviderDesc("Interbase").ProviderName);
        }

        [Fact]
        public void ConnectionOpensAndCloses()
        {
            UniTestSteps.OpensAndCloses(NewConnection());
        }

        [Fact]
        public void RowsWrittenWithParametersReadBack()
        {
            UniTestSteps.RowsWrittenWithParametersReadBack(NewConnection(), Amount, Query =>
            {
                // A long text column is read as a memo field.
                string Long = string.Concat(System.Linq.Enumerable.Repeat("long text é ", 400));
                // Adds the column to the table the shared step created, after the step's own rows
                // are written.
                UniTestSteps.Exec(Query.Connection, "ALTER TABLE devart_rows ADD note text");
                Query.SQL.Text = "UPDATE devart_rows SET note = :note WHERE id = 1";
                Query.ParamByName("note").AsString = Long;
                Query.ExecSQL();
                Query.SQL.Text = "SELECT note FROM devart_rows WHERE id = 1";
                Query.Open();
                Assert.Equal(Long, Query.Fields[0].AsString);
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
        public void TableNamesOfAMixedCaseSchema()
        {
            TUniConnection Connection = NewConnection();
            Elrevia.Vcl.TStringList Names = new Elrevia.Vcl.TStringList();
            try
            {
                Connection.Open();
                // Dropping first lets a schema left by an earlier failed run not make CREATE fail.
                // The quoted name keeps its mixed case in PostgreSQL.
                UniTestSteps.Exec(Connection, "DROP SCHEMA IF EXISTS \"DevartMixed\" CASCADE");
                UniTestSteps.Exec(Connection, "CREATE SCHEMA \"DevartMixed\"");
                // With the schema on the search path, the unqualified CREATE TABLE puts the table
                // there, and GetTableNames has to list it.
                UniTestSteps.Exec(Connection, "SET search_path TO \"DevartMixed\"");
                UniTestSteps.Exec(Connection, "CREATE TABLE devart_mixed (id integer)");
                Connection.GetTableNames(Names, false);
                // Names.Text is shown as the failure message, listing every name returned.
                Assert.True(Names.IndexOf("devart_mixed") >= 0, Names.Text);
                UniTestSteps.Exec(Connection, "DROP SCHEMA \"DevartMixed\" CASCADE");
            }
            finally
            {
                // Freed in finally, so both objects are released even when an assertion fails.
                Names.Free();
                Connection.Free();
            }
        }

        [Fact]
        public void BadPasswordGivesTheServerError()
        {
            UniTestSteps.OpenFails(NewConnection("not the password"), "password authentication failed");
        }
    }
}
