using System.Data;

namespace PelviMexDatabaseUtilities
{
    /// <summary>
    /// An object stored as one row of a table: it reads and writes its own columns and keeps the
    /// row's ID, -1 while it is not stored yet.
    /// </summary>
    public interface InterfaceData
    {
        bool GetFromRow(DataRow Row);

        bool AddToRow(DataRow Row);

        void SetID(int TheID);

        int GetID();
    }
}
