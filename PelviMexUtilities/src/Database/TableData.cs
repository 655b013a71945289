using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace PelviMexDatabaseUtilities
{
    /// <summary>
    /// The rows of one table as objects of type T. The key column is "id" unless the
    /// constructor names another; an ID of -1 means "not stored yet". Values are passed to the
    /// database as parameters; a where clause given by the caller is used as it is.
    /// </summary>
    public class TableData<T> where T : InterfaceData, new()
    {
        private readonly DbConnection m_Connection;
        private readonly string m_Table;
        private readonly string m_Key;
        private DbTransaction m_Transaction;

        public TableData(DbConnection Connection, string Table, string Key)
        {
            m_Connection = Connection;
            m_Table = Table;
            m_Key = string.IsNullOrEmpty(Key) ? "id" : Key;
        }

        private static string Quote(string Name)
        {
            return "\"" + Name.Replace("\"", "\"\"") + "\"";
        }

        private DbCommand Command(string Sql, params object[] Values)
        {
            DbCommand Cmd = m_Connection.CreateCommand();
            Cmd.CommandText = Sql;
            Cmd.Transaction = m_Transaction;
            for (int i = 0; i < Values.Length; i++)
            {
                DbParameter Parameter = Cmd.CreateParameter();
                Parameter.ParameterName = "@p" + i;
                Parameter.Value = Values[i] ?? DBNull.Value;
                Cmd.Parameters.Add(Parameter);
            }
            return Cmd;
        }

        private int Execute(string Sql, params object[] Values)
        {
            using (DbCommand Cmd = Command(Sql, Values))
                return Cmd.ExecuteNonQuery();
        }

        // The rows that the clause selects, every column typed as object.
        private DataTable Select(string Clause, params object[] Values)
        {
            DataTable Table = new DataTable(m_Table);
            using (DbCommand Cmd = Command("SELECT * FROM " + Quote(m_Table) + " " + Clause, Values))
            using (DbDataReader Reader = Cmd.ExecuteReader())
            {
                for (int i = 0; i < Reader.FieldCount; i++)
                    Table.Columns.Add(Reader.GetName(i), typeof(object));
                while (Reader.Read())
                {
                    object[] Row = new object[Reader.FieldCount];
                    Reader.GetValues(Row);
                    Table.Rows.Add(Row);
                }
            }
            return Table;
        }

        private void Fill(T Item, DataRow Row)
        {
            Item.GetFromRow(Row);
            Item.SetID(Convert.ToInt32(Row[m_Key]));
        }

        private List<T> Items(DataTable Table)
        {
            List<T> List = new List<T>();
            foreach (DataRow Row in Table.Rows)
            {
                T Item = new T();
                Fill(Item, Row);
                List.Add(Item);
            }
            return List;
        }

        // The item's columns, as AddToRow writes them on a row of this table.
        private Dictionary<string, object> Columns(T Item)
        {
            DataTable Table = Select("WHERE 0");
            DataRow Row = Table.NewRow();
            Item.AddToRow(Row);
            Dictionary<string, object> Values = new Dictionary<string, object>();
            foreach (DataColumn Column in Table.Columns)
            {
                if (Column.ColumnName != m_Key && !Row.IsNull(Column))
                    Values.Add(Column.ColumnName, Row[Column]);
            }
            return Values;
        }

        private void Insert(T Item)
        {
            Dictionary<string, object> Values = Columns(Item);
            List<string> Names = new List<string>(), Parameters = new List<string>();
            foreach (string Name in Values.Keys)
            {
                Parameters.Add("@p" + Names.Count);
                Names.Add(Quote(Name));
            }
            Execute(Names.Count == 0 ? "INSERT INTO " + Quote(m_Table) + " DEFAULT VALUES"
                : "INSERT INTO " + Quote(m_Table) + " (" + string.Join(", ", Names.ToArray()) + ") VALUES (" + string.Join(", ", Parameters.ToArray()) + ")",
                new List<object>(Values.Values).ToArray());
            using (DbCommand Cmd = Command("SELECT last_insert_rowid()"))
                Item.SetID(Convert.ToInt32(Cmd.ExecuteScalar()));
        }

        private void Update(T Item)
        {
            Dictionary<string, object> Values = Columns(Item);
            List<string> Sets = new List<string>();
            List<object> Parameters = new List<object>();
            foreach (KeyValuePair<string, object> Pair in Values)
            {
                Sets.Add(Quote(Pair.Key) + " = @p" + Parameters.Count);
                Parameters.Add(Pair.Value);
            }
            if (Sets.Count == 0)
                return;
            Parameters.Add(Item.GetID());
            Execute("UPDATE " + Quote(m_Table) + " SET " + string.Join(", ", Sets.ToArray()) + " WHERE " + Quote(m_Key) + " = @p" + (Parameters.Count - 1), Parameters.ToArray());
        }

        private void InTransaction(Action Work)
        {
            m_Transaction = m_Connection.BeginTransaction();
            try
            {
                Work();
                m_Transaction.Commit();
            }
            catch
            {
                m_Transaction.Rollback();
                throw;
            }
            finally
            {
                m_Transaction.Dispose();
                m_Transaction = null;
            }
        }

        /// <summary>
        /// Every row, in key order; an empty list when there are none.
        /// </summary>
        public List<T> GetItems()
        {
            if (m_Connection == null)
                return new List<T>();
            return Items(Select("ORDER BY " + Quote(m_Key)));
        }

        public List<T> GetItems(string Column, string Value)
        {
            return Items(Select("WHERE " + Quote(Column) + " = @p0 ORDER BY " + Quote(m_Key), Value));
        }

        /// <summary>
        /// Reads the stored row with the item's ID back into the item.
        /// </summary>
        public void GetItem(T Item)
        {
            DataTable Table = Select("WHERE " + Quote(m_Key) + " = @p0", Item.GetID());
            if (Table.Rows.Count > 0)
                Fill(Item, Table.Rows[0]);
        }

        /// <summary>
        /// Fills the item from the first row, when there is one.
        /// </summary>
        public void GetFirstItem(T Item)
        {
            DataTable Table = Select("ORDER BY " + Quote(m_Key) + " LIMIT 1");
            if (Table.Rows.Count > 0)
                Fill(Item, Table.Rows[0]);
        }

        /// <summary>
        /// Inserts an item whose ID is -1 and gives it the new ID; updates any other by its ID.
        /// </summary>
        public void SaveItem(T Item)
        {
            if (Item.GetID() == -1)
                Insert(Item);
            else
                Update(Item);
        }

        /// <summary>
        /// Writes the item over the first row, or as the first row of an empty table.
        /// </summary>
        public void SaveItemAsFirstEntry(T Item)
        {
            DataTable Table = Select("ORDER BY " + Quote(m_Key) + " LIMIT 1");
            if (Table.Rows.Count > 0)
            {
                Item.SetID(Convert.ToInt32(Table.Rows[0][m_Key]));
                Update(Item);
            }
            else
            {
                Insert(Item);
            }
        }

        public void AddItems(List<T> NewItems)
        {
            InTransaction(delegate
            {
                foreach (T Item in NewItems)
                    Insert(Item);
            });
        }

        public void DeleteItem(T Item)
        {
            Execute("DELETE FROM " + Quote(m_Table) + " WHERE " + Quote(m_Key) + " = @p0", Item.GetID());
        }

        public void DeleteItems(string WhereClause)
        {
            Execute("DELETE FROM " + Quote(m_Table) + " " + WhereClause);
        }

        public void DeleteAllItems()
        {
            Execute("DELETE FROM " + Quote(m_Table));
        }

        /// <summary>
        /// Deletes the rows that the clause selects and inserts the new items, in one transaction.
        /// </summary>
        public void Replace(List<T> NewItems, string WhereClause)
        {
            InTransaction(delegate
            {
                DeleteItems(WhereClause);
                foreach (T Item in NewItems)
                    Insert(Item);
            });
        }
    }
}
