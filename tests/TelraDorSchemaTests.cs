/*
 * Checks how CDataAccess creates and upgrades its SQLite schema. Each test gets its own temporary
 * folder, and opening CDataAccess on the file there builds or upgrades the schema. The helpers
 * then inspect the result through a separate raw connection: table text, column names and types,
 * and row counts. Some tests alter the schema by hand between openings so the next opening must
 * repair it. The private validator is called through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using TelraDor;
using Xunit;

namespace Tests
{
    public class TelraDorSchemaTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder per test instance keeps database files apart.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "schema" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Table numbers, each prefixed with S, that a first opening is expected to create.
        /// </summary>
        private static readonly int[] CREATED = { 45897, 46342, 46495, 45594, 45575, 45745, 46462, 47125, 47166, 47209, 47250, 47287, 47334, 47379, 46321, 46043, 46516, 46559, 46595, 46626, 44503, 45953, 45920 };

        public TelraDorSchemaTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // Pooled connections would keep the database file open, and the folder could not be
            // deleted.
            SqliteConnection.ClearAllPools();
            Directory.Delete(m_folder, true);
        }

        private string DbPath
        {
            get { return Path.Combine(m_folder, "data.db"); }
        }

        private void Open()
        {
            // Constructing CDataAccess does the creating or upgrading. It is disposed straight
            // away so the file is free for the raw queries.
            new CDataAccess(DbPath).Dispose();
        }

        /// <summary>
        /// Opens its own connection on each call. It is also used for DDL and inserts, which simply
        /// return no rows.
        /// </summary>
        private List<object[]> Query(string sql)
        {
            List<object[]> rows = new List<object[]>();
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + DbPath + ";Version=3"))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        private string Schema()
        {
            return string.Join("\n", Query("SELECT sql FROM sqlite_master ORDER BY name").Select(r => r[0].ToString()));
        }

        // Name and declared type of each column.
        private List<string> Columns(string table)
        {
            // table_info rows carry the column name at index 1 and its declared type at index 2,
            // as in S1965 NVARCHAR(25).
            return Query("PRAGMA table_info(\"" + table + "\")").Select(r => r[1] + " " + r[2]).ToList();
        }

        private int Rows(string table)
        {
            return Convert.ToInt32(Query("SELECT COUNT(*) FROM \"" + table + "\"")[0][0]);
        }

        [Fact]
        public void ANewDatabaseGetsEveryTableAndColumnAndItsFirstRows()
        {
            Open();
            foreach (int table in CREATED)
                Assert.NotEmpty(Columns("S" + table));
            Assert.Contains("S2330 DECIMAL", Columns("S46187"));
            Assert.Contains("S1965 NVARCHAR(25)", Columns("S46187"));
            Assert.Contains("S46778 BIT", Columns("S46138"));
            Assert.Contains("S2595 BIT", Columns("S45953"));
            // Each of these three tables is seeded with a single row.
            Assert.Equal(1, Rows("S46043"));
            Assert.Equal(1, Rows("S45953"));
            Assert.Equal(1, Rows("S45920"));

            using (CDataAccess data = new CDataAccess(DbPath))
            {
                // The validator is private and static, and its second parameter is written back,
                // so the test reads it from the argument array after Invoke.
                MethodInfo validate = typeof(CDataAccess).GetMethod("ValidatePelviMexBioMetricDb", BindingFlags.NonPublic | BindingFlags.Static);
                object[] arguments = { data, true };
                Assert.True((bool)validate.Invoke(null, arguments));
                // Passed in as true, it is expected back as false on this freshly created
                // database.
                Assert.False((bool)arguments[1]);
                Assert.True(data.ConnectionIsOpen);
            }
        }

        [Fact]
        public void AMissingSourceTableFailsTheUpgradeAndReleasesTheFile()
        {
            using (CDataAccess data = new CDataAccess(DbPath))
            {
                // The tables are dropped through a separate connection while CDataAccess still
                // holds its own.
                Query("DROP TABLE \"S46429\"");
                Query("DROP TABLE \"S46462\"");
                MethodInfo validate = typeof(CDataAccess).GetMethod("ValidatePelviMexBioMetricDb", BindingFlags.NonPublic | BindingFlags.Static);
                object[] arguments = { data, false };
                Assert.False((bool)validate.Invoke(null, arguments));
                Assert.True(data.ConnectionIsOpen);
            }
            // A later opening recreates both tables with matching columns.
            Open();
            Assert.Equal(Columns("S46429"), Columns("S46462"));
        }

        [Fact]
        public void LaterOpeningsRunNoFollowUpAndTheThirdChangesNothing()
        {
            Open();
            Open();
            // Repeat openings must not seed the single rows again.
            Assert.Equal(1, Rows("S46043"));
            Assert.Equal(1, Rows("S45953"));
            Assert.Equal(1, Rows("S45920"));
            Assert.Equal(Columns("S46170").Count, Columns("S46516").Count);
            string schema = Schema();
            // The third opening must leave the schema text exactly as the second did.
            Open();
            Assert.Equal(schema, Schema());
        }

        [Fact]
        public void AShortTextColumnIsWidenedWithItsRowsKept()
        {
            Open();
            // A row is inserted before the reopening that widens S1965 from 25 to 40.
            Query("INSERT INTO \"S46187\" (\"S1965\", \"S2255\") VALUES ('kept', 1)");
            Open();
            Assert.Contains("S1965 NVARCHAR(40)", Columns("S46187"));
            object[] row = Query("SELECT \"S1965\", \"S2255\", \"S2330\" FROM \"S46187\"").Single();
            Assert.Equal("kept", row[0]);
            // The BIT column reads back as a boolean.
            Assert.Equal(true, row[1]);
        }

        [Fact]
        public void ACopiedTableHasItsSourcesColumnsAndTheArchiveItsRows()
        {
            // Deleting the file makes the first opening start from an empty database.
            File.Delete(DbPath);
            Open();
            Assert.Equal(Columns("S46170"), Columns("S46516"));
            Assert.Equal(Columns("S46429"), Columns("S46462"));

            // One row goes into the source table and its copy is dropped, so the next opening
            // rebuilds S46516 and carries that row over.
            Query("INSERT INTO \"S46170\" (\"S2292\") VALUES (NULL)");
            Query("DROP TABLE \"S46516\"");
            // S46138 is replaced by a table with only its S59 key and one default row, so the next
            // opening must add the missing columns.
            Query("ALTER TABLE \"S46138\" RENAME TO \"old\"");
            Query("CREATE TABLE \"S46138\" (\"S59\" INTEGER PRIMARY KEY)");
            Query("INSERT INTO \"S46138\" DEFAULT VALUES");
            Open();
            Assert.Equal(1, Rows("S46516"));
            // The added columns read back as false and 0 on the existing row.
            object[] flags = Query("SELECT \"S46778\", \"S47014\" FROM \"S46138\"").Single();
            Assert.Equal(false, flags[0]);
            Assert.Equal(0, Convert.ToInt32(flags[1]));
        }
    }
}
