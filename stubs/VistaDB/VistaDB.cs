// Stand-in for the VistaDB engine's DDA (schema) API: only the members that the project calls.
// It works on the database file through SQLite: a table's schema is read from the file, changed
// in memory, and written back by CreateTable or AlterTable, which rebuilds the table with its rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Mono.Data.Sqlite;

namespace VistaDB
{
    public enum VistaDBType
    {
        Bit,
        NVarChar,
        Int,
        UniqueIdentifier,
        Decimal,
        DateTime,
        NText,
        Text
    }

    public enum VistaDBDatabaseOpenMode
    {
        ExclusiveReadWrite
    }
}

namespace VistaDB.DDA
{
    public interface IVistaDBColumnAttributes
    {
        string Name { get; }

        int MaxLength { get; }

        int CodePage { get; }
    }

    public interface IVistaDBTableSchema : IEnumerable<IVistaDBColumnAttributes>
    {
        string Name { get; set; }

        IVistaDBColumnAttributes this[string column] { get; }

        IVistaDBColumnAttributes AddColumn(string name, VistaDBType type);

        IVistaDBColumnAttributes AddColumn(string name, VistaDBType type, int maxLength);

        IVistaDBColumnAttributes DefineColumnAttributes(string name, bool allowNull, bool readOnly, bool encrypted, bool packed, string caption, string description);

        IVistaDBColumnAttributes AlterColumnType(string name, VistaDBType type, int maxLength, int codePage);

        void DefineIndex(string name, string keyExpression, bool primary, bool unique);

        void DefineIdentity(string column, string seedExpression, string stepExpression);
    }

    public interface IVistaDBTable
    {
        void Close();
    }

    public interface IVistaDBDatabase : IVistaDBTable
    {
        bool ContainsTable(string name);

        IVistaDBTableSchema TableSchema(string name);

        IVistaDBTableSchema NewTable(string name);

        IVistaDBTable CreateTable(IVistaDBTableSchema schema, bool exclusive, bool readOnly);

        void AlterTable(string oldName, IVistaDBTableSchema schema);
    }

    public interface IVistaDBDDA
    {
        IVistaDBDatabase OpenDatabase(string fileName, VistaDBDatabaseOpenMode mode, string encryptionKey);
    }

    public sealed class VistaDBEngine
    {
        public static readonly VistaDBEngine Connections = new VistaDBEngine();

        public IVistaDBDDA OpenDDA()
        {
            return new Dda();
        }

        private sealed class Dda : IVistaDBDDA
        {
            /// <summary>
            /// The mode and the encryption key are ignored here and the file is opened as a plain
            /// SQLite database, while VistaDB's OpenDatabase uses the key to open an encrypted
            /// database.
            /// </summary>
            public IVistaDBDatabase OpenDatabase(string fileName, VistaDBDatabaseOpenMode mode, string encryptionKey)
            {
                return new Database(fileName);
            }
        }
    }

    internal sealed class Column : IVistaDBColumnAttributes
    {
        public string Name { get; set; }
        public VistaDBType Type;
        public int MaxLength { get; set; }
        /// <summary>
        /// The code page is a fixed 0 in this stub, whereas VistaDB reports the code page set for
        /// the column.
        /// </summary>
        public int CodePage { get { return 0; } }
        public bool AllowNull = true;
        public bool Primary;
        public bool Existing;

        // The column's SQLite declaration; an identity key is SQLite's own numbered key.
        public string Declaration()
        {
            string Quoted = Database.Quote(Name);
            if (Primary)
                return Quoted + (Type == VistaDBType.Int ? " INTEGER" : " " + TypeName()) + " PRIMARY KEY";
            return Quoted + " " + TypeName() + (AllowNull ? "" : " NOT NULL");
        }

        private string TypeName()
        {
            string Name = Type.ToString().ToUpperInvariant();
            return Type == VistaDBType.NVarChar ? Name + "(" + MaxLength + ")" : Name;
        }

        public static Column FromDeclaration(string name, string declared, bool notNull, bool primary)
        {
            Column Result = new Column { Name = name, AllowNull = !notNull, Primary = primary, Existing = true };
            string TypeText = declared.ToUpperInvariant();
            int Open = TypeText.IndexOf('(');
            if (Open >= 0)
            {
                Result.MaxLength = int.Parse(TypeText.Substring(Open + 1, TypeText.IndexOf(')') - Open - 1), CultureInfo.InvariantCulture);
                TypeText = TypeText.Substring(0, Open);
            }
            Result.Type = TypeText.Trim() == "INTEGER" ? VistaDBType.Int : (VistaDBType)Enum.Parse(typeof(VistaDBType), TypeText.Trim(), true);
            return Result;
        }
    }

    internal sealed class TableSchema : IVistaDBTableSchema
    {
        public readonly List<Column> Columns = new List<Column>();

        public string Name { get; set; }

        public IVistaDBColumnAttributes this[string column]
        {
            get { return Find(column); }
        }

        public Column Find(string column)
        {
            return Columns.Find(delegate (Column C) { return string.Equals(C.Name, column, StringComparison.OrdinalIgnoreCase); });
        }

        public IVistaDBColumnAttributes AddColumn(string name, VistaDBType type)
        {
            return AddColumn(name, type, 0);
        }

        public IVistaDBColumnAttributes AddColumn(string name, VistaDBType type, int maxLength)
        {
            Column Added = new Column { Name = name, Type = type, MaxLength = maxLength };
            Columns.Add(Added);
            return Added;
        }

        /// <summary>
        /// Only allowNull is kept here; VistaDB also records the read-only, encrypted and packed
        /// flags, the caption and the description.
        /// </summary>
        public IVistaDBColumnAttributes DefineColumnAttributes(string name, bool allowNull, bool readOnly, bool encrypted, bool packed, string caption, string description)
        {
            Column Defined = Find(name);
            Defined.AllowNull = allowNull;
            return Defined;
        }

        public IVistaDBColumnAttributes AlterColumnType(string name, VistaDBType type, int maxLength, int codePage)
        {
            Column Altered = Find(name);
            Altered.Type = type;
            Altered.MaxLength = maxLength;
            return Altered;
        }

        /// <summary>
        /// Only a primary index is kept, by marking its column as the key. This stub creates no
        /// other index, while VistaDB builds each index defined.
        /// </summary>
        public void DefineIndex(string name, string keyExpression, bool primary, bool unique)
        {
            if (primary)
                Find(keyExpression).Primary = true;
        }

        // SQLite numbers an INTEGER PRIMARY KEY itself, from 1 in steps of 1.
        public void DefineIdentity(string column, string seedExpression, string stepExpression)
        {
        }

        public IEnumerator<IVistaDBColumnAttributes> GetEnumerator()
        {
            return Columns.ConvertAll(delegate (Column C) { return (IVistaDBColumnAttributes)C; }).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal sealed class Database : IVistaDBDatabase
    {
        private sealed class Table : IVistaDBTable
        {
            /// <summary>
            /// Closing a table does nothing here, while VistaDB's Close releases the open table.
            /// </summary>
            public void Close()
            {
            }
        }

        private SqliteConnection m_Connection;

        // Opened in SQLite's exclusive locking mode, which keeps other connections off the file.
        public Database(string fileName)
        {
            m_Connection = new SqliteConnection("Data Source=" + fileName + ";Version=3");
            m_Connection.Open();
            Execute("PRAGMA locking_mode = EXCLUSIVE");
        }

        public static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private void Execute(string sql, params object[] values)
        {
            using (SqliteCommand Command = new SqliteCommand(sql, m_Connection))
            {
                for (int i = 0; i < values.Length; i++)
                    Command.Parameters.AddWithValue("@p" + i, values[i]);
                Command.ExecuteNonQuery();
            }
        }

        public bool ContainsTable(string name)
        {
            using (SqliteCommand Command = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @p0 COLLATE NOCASE", m_Connection))
            {
                Command.Parameters.AddWithValue("@p0", name);
                return Convert.ToInt32(Command.ExecuteScalar()) > 0;
            }
        }

        public IVistaDBTableSchema TableSchema(string name)
        {
            TableSchema Schema = new TableSchema { Name = name };
            using (SqliteCommand Command = new SqliteCommand("PRAGMA table_info(" + Quote(name) + ")", m_Connection))
            using (SqliteDataReader Reader = Command.ExecuteReader())
            {
                while (Reader.Read())
                    Schema.Columns.Add(Column.FromDeclaration(Reader.GetString(1), Reader.GetString(2), Convert.ToInt32(Reader[3]) != 0, Convert.ToInt32(Reader[5]) != 0));
            }
            return Schema;
        }

        public IVistaDBTableSchema NewTable(string name)
        {
            return new TableSchema { Name = name };
        }

        public IVistaDBTable CreateTable(IVistaDBTableSchema schema, bool exclusive, bool readOnly)
        {
            TableSchema Schema = (TableSchema)schema;
            Execute("CREATE TABLE " + Quote(Schema.Name) + " (" + string.Join(", ", Schema.Columns.ConvertAll(delegate (Column C) { return C.Declaration(); }).ToArray()) + ")");
            return new Table();
        }

        /// <summary>
        /// Rebuilds the table with the schema's columns (the staged ones added, the altered
        /// ones with their new type and length) and its rows, under the schema's name.
        /// </summary>
        public void AlterTable(string oldName, IVistaDBTableSchema schema)
        {
            TableSchema Schema = (TableSchema)schema;
            List<string> Kept = new List<string>();
            foreach (Column C in Schema.Columns)
            {
                if (C.Existing)
                    Kept.Add(Quote(C.Name));
            }
            string NewName = Schema.Name;
            string Temporary = NewName + "_altered";
            using (SqliteTransaction Transaction = m_Connection.BeginTransaction())
            {
                Schema.Name = Temporary;
                CreateTable(Schema, false, false);
                Schema.Name = NewName;
                string Names = string.Join(", ", Kept.ToArray());
                Execute("INSERT INTO " + Quote(Temporary) + " (" + Names + ") SELECT " + Names + " FROM " + Quote(oldName));
                Execute("DROP TABLE " + Quote(oldName));
                Execute("ALTER TABLE " + Quote(Temporary) + " RENAME TO " + Quote(NewName));
                Transaction.Commit();
            }
        }

        public void Close()
        {
            if (m_Connection != null)
            {
                m_Connection.Dispose();
                m_Connection = null;
            }
        }
    }
}
