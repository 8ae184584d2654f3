using System;
using System.Runtime.CompilerServices;
using Devart.Dac;
using Devart.UniDac;
using Elrevia.Vcl;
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
        static PostgreSqlTests()
        {
            // The engine's connection unit starts the provider units the same way.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.PostgreSQL.Units.PostgreSQLUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
        }

        static string Setting(string Name, string Default)
        {
            string Value = Environment.GetEnvironmentVariable(Name);
            return string.IsNullOrEmpty(Value) ? Default : Value;
        }

        static TUniConnection NewConnection(string Password = null)
        {
            TUniConnection Connection = new TUniConnection(null);
            Connection.LoginPrompt = false;
            Connection.ProviderName = "PostgreSQL";
            Connection.SpecificOptions["UseUnicode"] = "true";
            Connection.Server = Setting("DEVART_PG_HOST", "127.0.0.1");
            Connection.Port = int.Parse(Setting("DEVART_PG_PORT", "5432"));
            Connection.Database = Setting("DEVART_PG_DATABASE", "devart_test");
            Connection.Username = Setting("DEVART_PG_USER", "devart_test");
            Connection.Password = Password ?? Setting("DEVART_PG_PASSWORD", "devart_test");
            return Connection;
        }

        static void Exec(TUniConnection Connection, string SQL)
        {
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Query.Connection = Connection;
                Query.SQL.Text = SQL;
                Query.Prepare();
                Query.ExecSQL();
            }
            finally
            {
                Query.Free();
            }
        }

        static void CreateTable(TUniConnection Connection, string Table)
        {
            Exec(Connection, "DROP TABLE IF EXISTS " + Table);
            Exec(Connection, "CREATE TABLE " + Table + " (id integer PRIMARY KEY, name varchar(40), amount double precision)");
        }

        [Fact]
        public void ProvidersAreFoundWithoutRegardToCase()
        {
            Assert.NotNull(Devart.UniDac.Units.UniProvider.UniProviders.GetProvider("postgresql"));
            Assert.Equal("InterBase", Devart.UniDac.Units.UniProvider.UniProviders.GetProviderDesc("Interbase").ProviderName);
        }

        [Fact]
        public void ConnectionOpensAndCloses()
        {
            TUniConnection Connection = NewConnection();
            try
            {
                Connection.Open();
                Assert.True(Connection.Connected);
                Connection.Close();
                Assert.False(Connection.Connected);
            }
            finally
            {
                Connection.Free();
            }
        }

        [Fact]
        public void RowsWrittenWithParametersReadBack()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Open();
                CreateTable(Connection, "devart_rows");
                Query.Connection = Connection;
                Query.SQL.Text = "INSERT INTO devart_rows (id, name, amount) VALUES (:id, :name, :amount)";
                string[] Names = { "un", "deux", "trois é" };
                for (int i = 0; i < Names.Length; i++)
                {
                    Query.ParamByName("id").AsInteger = i + 1;
                    Query.ParamByName("name").AsString = Names[i];
                    Query.ParamByName("amount").AsFloat = (i + 1) * 1.5;
                    Query.ExecSQL();
                }

                Query.SQL.Text = "SELECT id, name, amount FROM devart_rows ORDER BY id";
                Query.Open();
                Query.First();
                int Count = 0;
                while (!Query.Eof)
                {
                    Assert.Equal(Count + 1, Query.Fields[0].AsInteger);
                    Assert.Equal(Names[Count], Query.Fields[1].AsString);
                    Assert.Equal((Count + 1) * 1.5, Query.Fields[2].AsFloat);
                    Assert.Equal(Names[Count], Query.FieldByName("name").AsString);
                    Count++;
                    Query.Next();
                }
                Query.Close();
                Assert.Equal(Names.Length, Count);

                // A long text column is read as a memo field.
                string Long = string.Concat(System.Linq.Enumerable.Repeat("long text é ", 400));
                Exec(Connection, "ALTER TABLE devart_rows ADD note text");
                Query.SQL.Text = "UPDATE devart_rows SET note = :note WHERE id = 1";
                Query.ParamByName("note").AsString = Long;
                Query.ExecSQL();
                Query.SQL.Text = "SELECT note FROM devart_rows WHERE id = 1";
                Query.Open();
                Assert.Equal(Long, Query.Fields[0].AsString);
                Query.Close();
            }
            finally
            {
                Query.Free();
                Connection.Free();
            }
        }

        [Fact]
        public void IndexColumnsOfATable()
        {
            TUniConnection Connection = NewConnection();
            TDAMetaData MetaData = new TDAMetaData(null);
            try
            {
                Connection.Open();
                CreateTable(Connection, "devart_indexed");
                Exec(Connection, "CREATE INDEX devart_indexed_name ON devart_indexed (name)");
                MetaData.Connection = Connection;
                MetaData.MetaDataKind = "IndexColumns";
                MetaData.Restrictions.set_Values("TABLE_NAME", "devart_indexed");
                MetaData.Open();
                bool NameIndexed = false;
                int Count = 0;
                while (!MetaData.Eof)
                {
                    if (MetaData.FieldByName("COLUMN_NAME").AsString == "name")
                        NameIndexed = MetaData.FieldByName("INDEX_NAME").AsString == "devart_indexed_name";
                    Count++;
                    MetaData.Next();
                }
                MetaData.Close();
                Assert.Equal(2, Count);
                Assert.True(NameIndexed);
            }
            finally
            {
                MetaData.Free();
                Connection.Free();
            }
        }

        [Fact]
        public void TableNamesIncludeANewTable()
        {
            TUniConnection Connection = NewConnection();
            TStringList Names = new TStringList();
            try
            {
                Connection.Open();
                CreateTable(Connection, "devart_listed");
                Connection.GetTableNames(Names, false);
                Assert.True(Names.IndexOf("devart_listed") >= 0, Names.Text);
            }
            finally
            {
                Names.Free();
                Connection.Free();
            }
        }

        [Fact]
        public void BadPasswordGivesTheServerError()
        {
            TUniConnection Connection = NewConnection("not the password");
            try
            {
                Exception E = Assert.ThrowsAny<Exception>(() => Connection.Open());
                Assert.Contains("password authentication failed", E.Message);
                Assert.False(Connection.Connected);
            }
            finally
            {
                Connection.Free();
            }
        }
    }
}
