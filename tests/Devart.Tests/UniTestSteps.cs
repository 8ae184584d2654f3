using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Devart.Dac;
using Devart.UniDac;
using Elrevia.Vcl;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The steps the provider tests share: the units the engine starts, a connection of one
    /// provider, and the data-access calls the reporting engine makes through it. Each step that
    /// takes a connection frees it.
    /// </summary>
    static class UniTestSteps
    {
        /// <summary>
        /// Starts the units the engine's connection unit starts, then the given provider units.
        /// </summary>
        public static void StartUnits(params Type[] Units)
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            foreach (Type Unit in Units)
                RuntimeHelpers.RunClassConstructor(Unit.TypeHandle);
        }

        /// <summary>
        /// Runs the static initialisation of every class of the data-access library in the given
        /// namespaces and those under them.
        /// </summary>
        public static void StartEveryClass(params string[] Namespaces)
        {
            Type[] Types = typeof(Devart.Dac.Units.DBAccess).Assembly.GetTypes()
                .Where(T => T.Namespace != null && Namespaces.Any(N => T.Namespace == N || T.Namespace.StartsWith(N + ".")))
                .Where(T => !T.ContainsGenericParameters)
                .ToArray();
            Assert.NotEmpty(Types);
            foreach (Type T in Types)
                RuntimeHelpers.RunClassConstructor(T.TypeHandle);
        }

        static string Setting(string Name, string Default)
        {
            string Value = Environment.GetEnvironmentVariable(Name);
            return string.IsNullOrEmpty(Value) ? Default : Value;
        }

        /// <summary>A connection of the provider to a database file.</summary>
        public static TUniConnection NewConnection(string Provider, string Database)
        {
            TUniConnection Connection = new TUniConnection(null);
            Connection.LoginPrompt = false;
            Connection.ProviderName = Provider;
            Connection.SpecificOptions["UseUnicode"] = "true";
            Connection.Database = Database;
            return Connection;
        }

        /// <summary>
        /// A connection of the provider to a server. Server, port, database, user and password
        /// come from the variables Settings_HOST, _PORT, _DATABASE, _USER and _PASSWORD; by
        /// default the database and user devart_test on 127.0.0.1.
        /// </summary>
        public static TUniConnection NewConnection(string Provider, string Settings, int Port, string Password = null)
        {
            TUniConnection Connection = NewConnection(Provider, Setting(Settings + "_DATABASE", "devart_test"));
            Connection.Server = Setting(Settings + "_HOST", "127.0.0.1");
            Connection.Port = int.Parse(Setting(Settings + "_PORT", Port.ToString()));
            Connection.Username = Setting(Settings + "_USER", "devart_test");
            Connection.Password = Password ?? Setting(Settings + "_PASSWORD", "devart_test");
            return Connection;
        }

        public static void Exec(TUniConnection Connection, string SQL)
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

        /// <summary>Opens the connection and (re)creates the table (id, name, amount), amount of the SQL type Amount.</summary>
        static void OpenWithTable(TUniConnection Connection, string Table, string Amount)
        {
            Connection.Open();
            Exec(Connection, "DROP TABLE IF EXISTS " + Table);
            Exec(Connection, "CREATE TABLE " + Table + " (id integer PRIMARY KEY, name varchar(40), amount " + Amount + ")");
        }

        public static void OpensAndCloses(TUniConnection Connection)
        {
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

        /// <summary>
        /// Writes three rows into devart_rows with a parameterised INSERT and reads them back by
        /// position and by name; Then goes on with the same query while the connection is open.
        /// </summary>
        public static void RowsWrittenWithParametersReadBack(TUniConnection Connection, string Amount, Action<TUniQuery> Then = null)
        {
            TUniQuery Query = new TUniQuery(null);
            try
            {
                OpenWithTable(Connection, "devart_rows", Amount);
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
                Then?.Invoke(Query);
            }
            finally
            {
                Query.Free();
                Connection.Free();
            }
        }

        /// <summary>
        /// Indexes the column name of devart_indexed, checks that the metadata of kind
        /// IndexColumns names that index for it, and answers the number of rows it gave.
        /// </summary>
        public static int IndexColumnsOfATable(TUniConnection Connection, string Amount)
        {
            TDAMetaData MetaData = new TDAMetaData(null);
            try
            {
                OpenWithTable(Connection, "devart_indexed", Amount);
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
                Assert.True(NameIndexed);
                return Count;
            }
            finally
            {
                MetaData.Free();
                Connection.Free();
            }
        }

        public static void TableNamesIncludeANewTable(TUniConnection Connection, string Amount)
        {
            TStringList Names = new TStringList();
            try
            {
                OpenWithTable(Connection, "devart_listed", Amount);
                Connection.GetTableNames(Names, false);
                Assert.True(Names.IndexOf("devart_listed") >= 0, Names.Text);
            }
            finally
            {
                Names.Free();
                Connection.Free();
            }
        }

        /// <summary>Opening fails with an error whose message holds Message; the connection stays closed.</summary>
        public static void OpenFails(TUniConnection Connection, string Message)
        {
            try
            {
                Exception E = Assert.ThrowsAny<Exception>(() => Connection.Open());
                Assert.Contains(Message, E.Message);
                Assert.False(Connection.Connected);
            }
            finally
            {
                Connection.Free();
            }
        }
    }
}
