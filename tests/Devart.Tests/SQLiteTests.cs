using System;
using System.IO;
using System.Runtime.CompilerServices;
using Devart.Dac;
using Devart.UniDac;
using Elrevia.Vcl;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The data-access calls the reporting engine makes, against an SQLite database file in the
    /// temporary folder (the system's libsqlite3, reached through Devart.dll.config).
    /// </summary>
    public class SQLiteTests : IDisposable
    {
        readonly string FDatabase = Path.Combine(Path.GetTempPath(), "devart_test_" + Guid.NewGuid().ToString("N") + ".db");

        static SQLiteTests()
        {
            // The engine's connection unit starts the provider units the same way.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLite.Units.SQLiteUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
        }

        public void Dispose()
        {
            File.Delete(FDatabase);
        }

        TUniConnection NewConnection(string Database = null)
        {
            TUniConnection Connection = new TUniConnection(null);
            Connection.LoginPrompt = false;
            Connection.ProviderName = "SQLite";
            Connection.SpecificOptions["UseUnicode"] = "true";
            Connection.Database = Database ?? FDatabase;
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
            Exec(Connection, "CREATE TABLE " + Table + " (id integer PRIMARY KEY, name varchar(40), amount double)");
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
                while (!MetaData.Eof)
                {
                    if (MetaData.FieldByName("COLUMN_NAME").AsString == "name")
                        NameIndexed = MetaData.FieldByName("INDEX_NAME").AsString == "devart_indexed_name";
                    MetaData.Next();
                }
                MetaData.Close();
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
        public void UnknownDatabaseFileGivesTheEngineError()
        {
            TUniConnection Connection = NewConnection(Path.Combine(Path.GetTempPath(), "devart_no_such_folder", "missing.db"));
            try
            {
                Exception E = Assert.ThrowsAny<Exception>(() => Connection.Open());
                Assert.Contains("unable to open database file", E.Message);
                Assert.False(Connection.Connected);
            }
            finally
            {
                Connection.Free();
            }
        }
    }
}
