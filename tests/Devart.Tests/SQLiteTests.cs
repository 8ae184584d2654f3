/*
 * Runs the SQLite provider through the shared UniTestSteps routines and through several
 * SQLite-specific checks on datasets and blobs. Each test gets a new instance of the class, so
 * FDatabase names a fresh file for that test and Dispose deletes it afterwards. NewConnection
 * points at that file unless a test supplies another path. The static constructor starts the
 * provider unit once, before any test.
 */
using System;
using System.IO;
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The data-access calls the reporting engine makes, against an SQLite database file in the
    /// temporary folder (the system's libsqlite3, reached through Devart.dll.config).
    /// </summary>
    public class SQLiteTests : IDisposable
    {
        const string Amount = "double";

        /// <summary>
        /// Guid format N gives 32 hex digits without hyphens, so repeated or parallel runs do not
        /// share a file.
        /// </summary>
        readonly string FDatabase = Path.Combine(Path.GetTempPath(), "devart_test_" + Guid.NewGuid().ToString("N") + ".db");

        static SQLiteTests()
        {
            UniTestSteps.StartUnits(typeof(Devart.UniDac.SQLite.Units.SQLiteUniProvider));
        }

        public void Dispose()
        {
            // File.Delete does not throw when the file is missing, so a test that never created
            // the database still disposes without error.
            File.Delete(FDatabase);
        }

        TUniConnection NewConnection(string Database = null)
        {
            return UniTestSteps.NewConnection("SQLite", Database ?? FDatabase);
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
        public void UnicodeTextLocatedAndSorted()
        {
            UniTestSteps.RowsWrittenWithParametersReadBack(NewConnection(), Amount, Query =>
            {
                Query.Open();
                // The names are un, deux and trois é: an exact Locate on deux lands on id 2, and
                // the partial key tro matches trois é, which is id 3.
                Assert.True(Query.Locate("name", "deux", 0));
                Assert.Equal(2, Query.FieldByName("id").AsInteger);
                Assert.True(Query.Locate("name", "tro", Elrevia.Vcl.TLocateOptions.loPartialKey));
                Assert.Equal(3, Query.FieldByName("id").AsInteger);
                // Setting IndexFieldNames sorts the dataset by name as deux, trois é, un, so First
                // gives deux and Last gives un.
                Query.IndexFieldNames = "name";
                Query.First();
                Assert.Equal("deux", Query.FieldByName("name").AsString);
                Query.Last();
                Assert.Equal("un", Query.FieldByName("name").AsString);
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
        public void EditWithoutAFullUniqueKeyChangesOneRow()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Open();
                UniTestSteps.Exec(Connection, "CREATE TABLE devart_pairs (a integer, b integer, v varchar(10))");
                UniTestSteps.Exec(Connection, "CREATE UNIQUE INDEX devart_pairs_ab ON devart_pairs (a, b)");
                // Both rows have b = 1, so an update identified only by b would match both of
                // them.
                UniTestSteps.Exec(Connection, "INSERT INTO devart_pairs VALUES (1, 1, 'x')");
                UniTestSteps.Exec(Connection, "INSERT INTO devart_pairs VALUES (2, 1, 'y')");
                // The unique index's column a is not selected, so b alone is no key.
                Query.Connection = Connection;
                Query.SQL.Text = "SELECT b, v FROM devart_pairs ORDER BY v";
                Query.Open();
                // The first row by v is (1, 1, x). After Post, reading in order of a must show z
                // for a = 1 and y unchanged for a = 2, which proves only one row changed.
                Query.Edit();
                Query.FieldByName("v").AsString = "z";
                Query.Post();
                Query.Close();
                Query.SQL.Text = "SELECT v FROM devart_pairs ORDER BY a";
                Query.Open();
                Assert.Equal("z", Query.Fields[0].AsString);
                Query.Next();
                Assert.Equal("y", Query.Fields[0].AsString);
            }
            finally
            {
                Query.Free();
                Connection.Free();
            }
        }

        [Fact]
        public void CancelledEditReturnsToItsSortedPlace()
        {
            UniTestSteps.RowsWrittenWithParametersReadBack(NewConnection(), Amount, Query =>
            {
                // With CachedUpdates the edit stays in the dataset until it is applied, so
                // CancelUpdates below can revert it.
                Query.CachedUpdates = true;
                Query.Open();
                Query.IndexFieldNames = "name";
                Query.First();
                Query.Edit();
                // Renaming deux, the first row by name, to zz moves it to the end of the sorted
                // order; after CancelUpdates it must be back first, giving deux;trois é;un.
                Query.FieldByName("name").AsString = "zz";
                Query.Post();
                Query.First();
                Query.CancelUpdates();
                string Names = "";
                for (Query.First(); !Query.Eof; Query.Next())
                    Names += Query.FieldByName("name").AsString + ";";
                Assert.Equal("deux;trois é;un;", Names);
            });
        }

        [Fact]
        public void UnicodeMemoEndingInALineFeedGetsItsCarriageReturn()
        {
            Devart.Dac.TBlob Blob = new Devart.Dac.TBlob(true);
            try
            {
                // Each line feed, including the final one, gets a carriage return before it.
                Blob.AsWideString = "un\ndeux\n";
                Blob.AddCR();
                Assert.Equal("un\r\ndeux\r\n", Blob.AsWideString);
            }
            finally
            {
                Blob.Free();
            }
        }

        [Fact]
        public void CancelledMemoEditDefragsBackToItsOldValue()
        {
            Devart.Dac.TBlob Blob = new Devart.Dac.TBlob(true);
            try
            {
                Blob.AsWideString = "un";
                // StringToHGlobalUni writes deux as UTF-16, which is 8 bytes; the first piece, un,
                // already takes bytes 0 to 3, so offset 4 appends it.
                IntPtr Text = System.Runtime.InteropServices.Marshal.StringToHGlobalUni("deux");
                try
                {
                    // Appended after the first piece, so the value is held in two pieces.
                    Blob.Write(4, 8, Text);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(Text);
                }
                // EnableRollback keeps the two-piece value so that Cancel can restore it after it
                // is replaced by trois; Defrag then joins the pieces, and the text must stay
                // undeux.
                Blob.EnableRollback();
                Blob.AsWideString = "trois";
                Blob.Cancel();
                Blob.Defrag();
                Assert.Equal("undeux", Blob.AsWideString);
            }
            finally
            {
                Blob.Free();
            }
        }

        [Fact]
        public void UnknownDatabaseFileGivesTheEngineError()
        {
            // The folder does not exist, so SQLite cannot create the file and the open fails with
            // SQLite's own message.
            UniTestSteps.OpenFails(NewConnection(Path.Combine(Path.GetTempPath(), "devart_no_such_folder", "missing.db")), "unable to open database file");
        }
    }
}
