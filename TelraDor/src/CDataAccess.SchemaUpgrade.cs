/*
 * Upgrades a VistaDB database file in place to the table and column layout the rest of CDataAccess
 * works with. It opens the file directly through the DDA API in exclusive read-write mode. Tables
 * and columns are named by ResourceStrings keys, and the comments below refer to them by those
 * keys. For each table it reads the live schema, stages every missing column (and widens some
 * short text columns) on that schema object, then commits all of them with one AlterTable call. A
 * table that is absent is either counted as a failure or created, in some cases by cloning another
 * table's updated schema. Local flags record which tables were created and which columns were
 * added; after the DDA handle is closed and LockDB is called, those flags choose which follow-up
 * routines run.
 */
using System;
using Localization;
using VistaDB;
using VistaDB.DDA;

namespace TelraDor
{
    public sealed partial class CDataAccess : IDisposable
    {
        /// <summary>
        /// Brings the database schema up to date: adds missing columns, widens short text columns and creates missing tables.
        /// </summary>
        /// <param name="RequiredUpdates">Set when an update was needed that requires follow-up work</param>
        /// <returns>false when a table could not be validated</returns>
        private static bool ValidatePelviMexBioMetricDb(CDataAccess dataAccess, ref bool RequiredUpdates)
        {
            // UnLockDB pairs with the LockDB call near the end. The exclusive DDA open, every
            // schema change and the DDA Close all happen between the two calls, and the follow-up
            // routines run only after LockDB.
            dataAccess.UnLockDB();

            // Each of these flags is raised only by the step that creates its table or adds its
            // column. Each is read only after the DDA handle is closed, where it decides whether
            // the matching follow-up routine runs. They all start false, so a database already at
            // the current layout triggers none of them.
            bool bKeyValueTableCreated = false;
            // Raised when table 45953 is created; selects InitializeSettingsTable.
            bool bSettingsTableCreated = false;
            // Raised when Bit column 46778 is staged on table 46138; selects UpdateFlagColumn.
            bool bFlagColumnAdded = false;
            // Raised when Int column 47014 is staged on table 46138; selects UpdateCounterColumn.
            bool bCounterColumnAdded = false;
            // Raised when table 46516 is cloned from table 46170's schema; selects
            // InitializeArchiveTable.
            bool bArchiveTableCreated = false;
            // Raised when any of the Decimal columns 2292, 2309 or 2330 is staged on table 46187,
            // 46170 or 46559; selects UpdateMeasurementColumns once, however many tables were
            // affected.
            bool bMeasurementColumnsAdded = false;

            // RequiredUpdates is reset before any work so a value passed in by the caller never
            // leaks through. It becomes true only when the three Decimal columns are staged or
            // table 46321 is created. Failures never touch it, so it says nothing about success.
            RequiredUpdates = false;

            // Opens a separate engine-level handle on the same file instead of using dataAccess's
            // connection. ExclusiveReadWrite means no other opener can share the file while tables
            // are altered or created. The handle is released by the Close call just before LockDB.
            IVistaDBDatabase _ddaIVistaDBDatabase = VistaDBEngine.Connections.OpenDDA().OpenDatabase(dataAccess.DataPath, VistaDBDatabaseOpenMode.ExclusiveReadWrite, null);

            // _bResult starts true and is only ever cleared, never set back. One failing table
            // therefore makes the final result false, while every later table is still processed.
            bool _bResult = true;

            // The tables checked from here through 46357 are required. Each is only altered, never
            // created. If ContainsTable reports one missing, its else branch marks the run as
            // failed and moves on.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46187)))
            {
                try
                {
                    // TableSchema yields an editable description of the table. AddColumn and
                    // AlterColumnType below change only this object; nothing reaches the file
                    // until AlterTable is called with it.
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46187));
                    // bTableUpdated tracks whether any change was staged, so a table that already
                    // matches is never passed to AlterTable.
                    bool bTableUpdated = false;

                    // Every column block follows one pattern. It tests the live schema for the
                    // column by name; if the column is absent, it marks the table dirty, adds the
                    // column with its type (and, for text, its length), then applies the same
                    // DefineColumnAttributes arguments used for every added column in this method.
                    // Because the test comes first, a second run on an upgraded database stages
                    // nothing.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2255)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2255), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2255), true, false, false, false, null, null);
                    }

                    // Bit column 2154 is checked on tables 46187, 46170, 46138 and 46559, each
                    // time with the same type.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2154)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2154), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2154), true, false, false, false, null, null);
                    }

                    // Bit column 40994 is checked only on this table. Table 46170 and the tables
                    // cloned from it do not receive it from this method.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(40994)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(40994), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(40994), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1622)))
                    {
                        bTableUpdated = true;
                        // For NVarChar the third AddColumn argument is the maximum length in
                        // characters; 1622 gets 50 here and in every other table that checks it.
                        _TableSchema.AddColumn(ResourceStrings.Get(1622), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1622), true, false, false, false, null, null);
                    }

                    // Column 2206 is added as NVarChar(255) in each table that checks it: 46187,
                    // 46170, 46138, 45236, 46559 and 44503.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2206)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2206), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2206), true, false, false, false, null, null);
                    }

                    // Column 1965 is the only text column in this table that is also checked for
                    // width. When missing it is added at 25; when present it is widened to 40 if
                    // shorter.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1965)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1965), VistaDBType.NVarChar, 25);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1965), true, false, false, false, null, null);
                    }
                    else
                    {
                        // Indexing the schema by name gives the column's current attributes. Only
                        // MaxLength and CodePage are read from them.
                        IVistaDBColumnAttributes _Column = _TableSchema[ResourceStrings.Get(1965)];

                        // Worked example: a column stored at 25 characters gives 25 < 40, so it is
                        // retyped to NVarChar(40). At 40 or more nothing changes, so the width
                        // only grows. Because of this order, a column added at 25 in one run is
                        // found at 25 on the next run and widened to 40 then.
                        if (_Column.MaxLength < 40)
                        {
                            // Passing the column's existing CodePage keeps its text encoding as it
                            // was; only the type and length are restated.
                            _TableSchema.AlterColumnType(ResourceStrings.Get(1965), VistaDBType.NVarChar, 40, _Column.CodePage);
                            // Widening counts as a change too, so AlterTable runs even when no
                            // column was added.
                            bTableUpdated = true;
                        }
                    }

                    // Column 1867 is NVarChar(70), and it gets that width in tables 46170 and
                    // 46559 as well.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1867)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1867), VistaDBType.NVarChar, 70);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1867), true, false, false, false, null, null);
                    }

                    // Int column 2441 belongs to a group of keys, along with 2503, 1189, 1216 and
                    // 1243, that this method adds to tables 46187, 46170, 45236, 46559 and 44503.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2441)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2441), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2441), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2503)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2503), VistaDBType.NVarChar, 51);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2503), true, false, false, false, null, null);
                    }

                    // UniqueIdentifier columns such as 1690 hold GUID values and take no length
                    // argument.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1690)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1690), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1690), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1753)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1753), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1753), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1652)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1652), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1652), true, false, false, false, null, null);
                    }

                    // NVarChar(40) columns 1189 and 1216 are added together in six tables,
                    // including 46357, always at 40.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1189)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1189), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1189), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1216)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1216), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1216), true, false, false, false, null, null);
                    }

                    // UniqueIdentifier column 1715 is also checked on tables 46170 and 46559. It
                    // is the only column checked on an existing table 46516.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1715)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1715), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1715), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1243)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1243), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1243), true, false, false, false, null, null);
                    }

                    // Int column 1740 is added at this point in tables 46187, 46170 and 46559.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1740)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1740), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1740), true, false, false, false, null, null);
                    }

                    // Column 1669 matters beyond this table: on table 46559, its presence decides
                    // whether Bit column 47416 is added.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1669)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1669), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1669), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2077)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2077), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2077), true, false, false, false, null, null);
                    }

                    // Column 1804 is NVarChar(50); it is the last plain column before the three
                    // Decimal columns that drive follow-up work.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1804)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1804), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1804), true, false, false, false, null, null);
                    }

                    // The three Decimal columns 2292, 2309 and 2330 are the only additions in this
                    // table that also raise bMeasurementColumnsAdded and RequiredUpdates. Staging
                    // any one of the three is enough to schedule UpdateMeasurementColumns after
                    // the lock is retaken.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2292)))
                    {
                        bTableUpdated = true;
                        // Both flags are raised as soon as the column is staged, before AlterTable
                        // commits the table.
                        bMeasurementColumnsAdded = true;
                        RequiredUpdates = true;
                        // Decimal is added with no length, precision or scale argument, so
                        // AddColumn applies its own Decimal defaults.
                        _TableSchema.AddColumn(ResourceStrings.Get(2292), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2292), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2309)))
                    {
                        bTableUpdated = true;
                        bMeasurementColumnsAdded = true;
                        RequiredUpdates = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2309), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2309), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2330)))
                    {
                        bTableUpdated = true;
                        bMeasurementColumnsAdded = true;
                        RequiredUpdates = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2330), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2330), true, false, false, false, null, null);
                    }

                    // One AlterTable commits every staged addition and widening for this table
                    // together. When nothing changed, the call is skipped, so an up-to-date table
                    // is left untouched.
                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46187), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    // Any exception while reading, staging or committing this table's schema is
                    // swallowed. It is recorded only as a false result, and the method moves on to
                    // the next table. Flags raised before the exception stay raised.
                    _bResult = false;
                }
            }
            else
            {
                // A missing required table is reported the same way as a failed alteration; no
                // attempt is made to create it.
                _bResult = false;
            }

            // Table 46170 receives the same columns as table 46187 except 40994, with 1715 checked
            // last. Its schema later serves as the template for tables 46516 and 46559, so columns
            // committed here also appear in those clones when they are created.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46170)))
            {
                try
                {
                    // The schema is read fresh for this table, so changes committed to table 46187
                    // above do not carry over to it.
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46170));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2255)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2255), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2255), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2154)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2154), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2154), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1622)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1622), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1622), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2206)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2206), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2206), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2441)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2441), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2441), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2503)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2503), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2503), true, false, false, false, null, null);
                    }

                    // Column 1965 gets the same add-at-25, widen-to-40 treatment here as on table
                    // 46187.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1965)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1965), VistaDBType.NVarChar, 25);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1965), true, false, false, false, null, null);
                    }
                    else
                    {
                        IVistaDBColumnAttributes _Column = _TableSchema[ResourceStrings.Get(1965)];

                        if (_Column.MaxLength < 40)
                        {
                            _TableSchema.AlterColumnType(ResourceStrings.Get(1965), VistaDBType.NVarChar, 40, _Column.CodePage);
                            bTableUpdated = true;
                        }
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1867)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1867), VistaDBType.NVarChar, 70);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1867), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1690)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1690), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1690), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1753)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1753), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1753), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1652)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1652), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1652), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1189)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1189), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1189), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1216)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1216), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1216), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1243)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1243), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1243), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1740)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1740), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1740), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1669)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1669), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1669), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2077)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2077), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2077), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1804)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1804), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1804), true, false, false, false, null, null);
                    }

                    // On this table too, staging any of the three Decimal columns raises both
                    // bMeasurementColumnsAdded and RequiredUpdates.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2292)))
                    {
                        bTableUpdated = true;
                        bMeasurementColumnsAdded = true;
                        RequiredUpdates = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2292), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2292), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2309)))
                    {
                        bTableUpdated = true;
                        bMeasurementColumnsAdded = true;
                        RequiredUpdates = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2309), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2309), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2330)))
                    {
                        bTableUpdated = true;
                        bMeasurementColumnsAdded = true;
                        RequiredUpdates = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2330), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2330), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1715)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1715), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1715), true, false, false, false, null, null);
                    }

                    // This commit happens before tables 46516 and 46559 are cloned from table
                    // 46170's schema further down. A clone made in the same run therefore already
                    // includes the columns committed here.
                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46170), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    // A failure here leaves table 46170 partly or wholly unaltered. The clones
                    // made later read whatever schema the table then has.
                    _bResult = false;
                }
            }
            else
            {
                _bResult = false;
            }

            // Table 46138 is required. Two of its additions drive follow-ups: column 46778 raises
            // bFlagColumnAdded and column 47014 raises bCounterColumnAdded.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46138)))
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46138));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2154)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2154), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2154), true, false, false, false, null, null);
                    }

                    // Bit column 46747 is added without any flag.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46747)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46747), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46747), true, false, false, false, null, null);
                    }

                    // Of the Bit columns on table 46138, only 46778 raises a flag. The others are
                    // added without any later data step.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46778)))
                    {
                        bTableUpdated = true;
                        bFlagColumnAdded = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46778), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46778), true, false, false, false, null, null);
                    }

                    // Bit columns 44336, 44028 and 44293 are staged independently of each other,
                    // so any subset can be added in one run.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(44336)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(44336), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(44336), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(44028)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(44028), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(44028), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(44293)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(44293), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(44293), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2255)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2255), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2255), true, false, false, false, null, null);
                    }

                    // Column 576 is NVarChar(50) on this table, while tables 45236, 44503 and
                    // 45594 use 75 for the same key. Each table's width is set separately, and no
                    // block in this method widens 576.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(576)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(576), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(576), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(44427)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(44427), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(44427), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(44400)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(44400), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(44400), true, false, false, false, null, null);
                    }

                    // Column 44371 is NVarChar(60); the neighbouring keys 44427 and 44400 are 50.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(44371)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(44371), VistaDBType.NVarChar, 60);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(44371), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2206)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2206), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2206), true, false, false, false, null, null);
                    }

                    // NVarChar(255) column 41119 is also added to tables 45236 and 44503 at the
                    // same width; 41266 is added only here.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41119)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41119), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41119), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41266)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41266), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41266), true, false, false, false, null, null);
                    }

                    // Int column 46791 and NVarChar(100) column 46812 are added only to table
                    // 46138.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46791)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46791), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46791), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46812)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46812), VistaDBType.NVarChar, 100);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46812), true, false, false, false, null, null);
                    }

                    // Columns 46833 and 46858 are both NVarChar(50), each checked on its own.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46833)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46833), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46833), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46858)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46858), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46858), true, false, false, false, null, null);
                    }

                    // Int columns 46883 and 44264 are added without any flag.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46883)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46883), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46883), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(44264)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(44264), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(44264), true, false, false, false, null, null);
                    }

                    // Column 46900 is one of four NVarChar(255) keys this table can gain.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46900)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46900), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46900), true, false, false, false, null, null);
                    }

                    // Bit columns 46941 and 46956 are added without any flag.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46941)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46941), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46941), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46956)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46956), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46956), true, false, false, false, null, null);
                    }

                    // Int column 46977 is added without any flag, unlike 47014 just below it.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(46977)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(46977), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(46977), true, false, false, false, null, null);
                    }

                    // bCounterColumnAdded is raised after the attribute call rather than before
                    // AddColumn. Either way it is set before AlterTable commits the table.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(47014)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(47014), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(47014), true, false, false, false, null, null);
                        bCounterColumnAdded = true;
                    }

                    // All of table 46138's additions, including the two flagged ones, are
                    // committed here in a single call.
                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46138), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                _bResult = false;
            }

            // Table 45236 is required. Its schema goes through PrepareTableSchema before any
            // column is tested, and after this block's commit it serves as the source for table
            // 44503.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(45236)))
            {
                try
                {
                    bool bTableUpdated = false;
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(45236));

                    // PrepareTableSchema receives the open database and this schema object. It
                    // runs before the FieldNameExists checks, so those checks see whatever it
                    // leaves on the schema.
                    PrepareTableSchema(_ddaIVistaDBDatabase, _TableSchema);

                    // Column 43500 is NVarChar(40); table 44503 receives it at the same width.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43500)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43500), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43500), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2503)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2503), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2503), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2441)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2441), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2441), true, false, false, false, null, null);
                    }

                    // Int column 43687 and Bit column 43710 are added to this table and to table
                    // 44503.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43687)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43687), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43687), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43710)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43710), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43710), true, false, false, false, null, null);
                    }

                    // Decimal column 43739 is added with no precision or scale argument, the same
                    // way as the other Decimal columns in this method.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43739)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43739), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43739), true, false, false, false, null, null);
                    }

                    // Columns 626 at 50 and 637 at 255 have the same widths that table 45594 gives
                    // them on creation.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(626)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(626), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(626), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(637)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(637), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(637), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43542)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43542), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43542), true, false, false, false, null, null);
                    }

                    // Column 576 is NVarChar(75) on this table and on its clone 44503.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(576)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(576), VistaDBType.NVarChar, 75);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(576), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2206)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2206), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2206), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41119)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41119), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41119), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1189)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1189), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1189), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1216)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1216), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1216), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1243)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1243), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1243), true, false, false, false, null, null);
                    }

                    // Columns 43629 and 43660 are NVarChar(70), and 43604 and 43569 are 40 and 50.
                    // Table 44503 gets all four at the same widths.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43629)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43629), VistaDBType.NVarChar, 70);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43629), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43604)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43604), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43604), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43569)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43569), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43569), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43660)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43660), VistaDBType.NVarChar, 70);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43660), true, false, false, false, null, null);
                    }

                    // Table 44503 is cloned from this schema further down, after this commit, so a
                    // clone made in this run includes these columns.
                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(45236), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                _bResult = false;
            }

            // Table 46572 is required and only gains Int and Bit columns. None of them drive a
            // follow-up.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46572)))
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46572));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(257)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(257), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(257), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(435)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(435), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(435), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(466)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(466), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(466), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(475)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(475), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(475), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(484)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(484), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(484), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46572), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                _bResult = false;
            }

            // Table 46280 is required; its only possible addition is Int column 1580.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46280)))
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46280));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1580)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1580), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1580), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46280), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                _bResult = false;
            }

            // Table 46236 is required; its only possible addition is column 10 as NVarChar(20).
            // The same key has different widths in other tables (40 in 46342 and 46495, 30 in
            // 45575) because each table defines its columns on its own.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46236)))
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46236));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(10)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(10), VistaDBType.NVarChar, 20);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(10), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46236), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                _bResult = false;
            }

            // Table 2045 is required; its only possible addition is NVarChar(50) column 7080.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(2045)))
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(2045));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7080)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7080), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7080), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(2045), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                _bResult = false;
            }

            // Table 44830 is required and can gain NVarChar(40) column 925 and DateTime column
            // 1643.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(44830)))
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(44830));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(925)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(925), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(925), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1643)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1643), VistaDBType.DateTime);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1643), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(44830), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                _bResult = false;
            }

            // Table 46357 is the last required table. Its additions mix Decimal, NVarChar and
            // UniqueIdentifier columns, and none is tied to a flag.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46357)))
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46357));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(976)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(976), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(976), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(997)))
                    {
                        // Decimal columns 976, 997 and 1032 are staged one by one, so an older
                        // table missing only some of them gains just those.
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(997), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(997), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1032)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1032), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1032), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1069)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1069), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1069), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1189)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1189), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1189), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1216)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1216), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1216), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1243)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1243), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1243), true, false, false, false, null, null);
                    }

                    // Column 925 is NVarChar(40) here, the same width it gets on table 44830.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(925)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(925), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(925), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1139)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1139), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1139), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46357), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                _bResult = false;
            }

            // From here the test is inverted: a missing table is created instead of counted as a
            // failure. In creation blocks that have no else branch, an existing table is neither
            // checked nor altered.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(45897)))
            {
                try
                {
                    // NewTable starts an empty schema under the given name. Nothing exists in the
                    // file until CreateTable is called with it.
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(45897));

                    // Every table built from NewTable in this method starts with Int column 59. It
                    // is given an index named after itself and keyed on itself, and it is made an
                    // identity. The seed and step expressions both come from resource 251, so they
                    // are equal.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    // The index name and the key expression are both column 59, and both boolean
                    // flags are true.
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(936), VistaDBType.NVarChar, 50);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(936), true, false, false, false, null, null);

                    // Column 47057 is created as NVarChar(256); the rest of this table is
                    // NVarChar(50) column 936 and Bit column 47074.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(47057), VistaDBType.NVarChar, 256);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(47057), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(47074), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(47074), true, false, false, false, null, null);

                    // CreateTable returns the opened new table. It is closed at once because only
                    // the table's existence is needed here; data work happens after LockDB.
                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    // A null return is ignored: it neither raises an error nor clears _bResult.
                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    // A failed creation clears _bResult. With no else branch, an existing table
                    // 45897 is never checked for columns.
                    _bResult = false;
                }
            }

            // Table 46342 is created if missing, and the next block then checks it again as an
            // existing table. A table created in this run therefore immediately receives the
            // columns that appear only in that block's list.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46342)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(46342));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(41698), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(41698), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(43013), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(43013), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(41872), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(41872), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(41962), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(41962), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(41917), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(41917), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(41823), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(41823), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(41776), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(41776), true, false, false, false, null, null);

                    // The NVarChar(60) columns 42162, 42215, 42248, 42285 and 42318 are created at
                    // 60. The next block widens them to 60 only on tables where they are shorter,
                    // so a table created here needs no widening.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(42113), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42113), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42162), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42162), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42215), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42215), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42248), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42248), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42285), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42285), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42318), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42318), true, false, false, false, null, null);

                    // Bit columns 42886 and 42933 are in this creation list and also in the
                    // alteration list below, where they are skipped for a table just created.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(42886), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42886), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42933), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42933), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42357), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42357), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42386), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42386), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42425), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42425), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42462), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42462), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42518), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42518), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(42485), VistaDBType.NVarChar, 60);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(42485), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(41717), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(41717), true, false, false, false, null, null);

                    // The new table is closed immediately. The second ContainsTable test below
                    // then finds it and reopens its schema for the extra columns.
                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    // A failed creation here is followed by the else branch of the next block,
                    // which clears _bResult again if the table is still missing.
                    _bResult = false;
                }
            }

            // This test runs after the creation attempt, so it covers both a table that already
            // existed and one just created. Trace for a fresh table: 43219, 43250 and the other
            // keys absent from the creation list are missing, so they are staged and then
            // committed by this block's AlterTable. Keys from the creation list, such as 41698,
            // 43013 and 41776, are found and skipped.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46342)))
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46342));
                    bool bTableUpdated = false;

                    // Most additions on table 46342 are Bit columns, each staged only if absent.
                    // Any mix of them can be added in one AlterTable.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43219)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43219), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43219), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43250)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43250), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43250), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41742)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41742), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41742), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41759)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41759), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41759), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42810)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42810), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42810), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43040)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43040), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43040), true, false, false, false, null, null);
                    }

                    // Bit column 47085 is checked only on this table.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(47085)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(47085), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(47085), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43154)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43154), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43154), true, false, false, false, null, null);
                    }

                    // Columns 41776, 42933, 41717 and 42886 are also in the creation list. These
                    // checks are skipped for a table created above and add the column only to an
                    // existing table that lacks it.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41776)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41776), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41776), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42933)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42933), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42933), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41717)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41717), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41717), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42886)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42886), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42886), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42845)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42845), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42845), true, false, false, false, null, null);
                    }

                    // Bit columns 42598, 41917, 41962, 42017, 42064 and 42549 are staged
                    // independently, with no flag and no follow-up.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42598)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42598), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42598), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41917)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41917), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41917), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41962)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41962), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41962), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42017)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42017), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42017), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42064)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42064), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42064), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42549)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42549), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42549), true, false, false, false, null, null);
                    }

                    // Int columns 41698 and 43013 are also created with the table, so on a fresh
                    // table these checks find them. Int column 42763 is added only here.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41698)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41698), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41698), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42763)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42763), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42763), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43013)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43013), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43013), true, false, false, false, null, null);
                    }

                    // Here the width checks stand apart from the additions. Each of 42162, 42215,
                    // 42248, 42285 and 42318 is widened only if it exists, and this block never
                    // adds a missing one.
                    if (FieldNameExists(_TableSchema, ResourceStrings.Get(42162)))
                    {
                        IVistaDBColumnAttributes _Column = _TableSchema[ResourceStrings.Get(42162)];

                        // Worked example: a column stored at 50 characters gives 50 < 60, so it is
                        // retyped to NVarChar(60) with its code page kept. At 60 or more it is
                        // left as is.
                        if (_Column.MaxLength < 60)
                        {
                            _TableSchema.AlterColumnType(ResourceStrings.Get(42162), VistaDBType.NVarChar, 60, _Column.CodePage);
                            bTableUpdated = true;
                        }
                    }

                    if (FieldNameExists(_TableSchema, ResourceStrings.Get(42215)))
                    {
                        IVistaDBColumnAttributes _Column = _TableSchema[ResourceStrings.Get(42215)];

                        if (_Column.MaxLength < 60)
                        {
                            _TableSchema.AlterColumnType(ResourceStrings.Get(42215), VistaDBType.NVarChar, 60, _Column.CodePage);
                            bTableUpdated = true;
                        }
                    }

                    if (FieldNameExists(_TableSchema, ResourceStrings.Get(42248)))
                    {
                        IVistaDBColumnAttributes _Column = _TableSchema[ResourceStrings.Get(42248)];

                        if (_Column.MaxLength < 60)
                        {
                            _TableSchema.AlterColumnType(ResourceStrings.Get(42248), VistaDBType.NVarChar, 60, _Column.CodePage);
                            bTableUpdated = true;
                        }
                    }

                    if (FieldNameExists(_TableSchema, ResourceStrings.Get(42285)))
                    {
                        IVistaDBColumnAttributes _Column = _TableSchema[ResourceStrings.Get(42285)];

                        if (_Column.MaxLength < 60)
                        {
                            _TableSchema.AlterColumnType(ResourceStrings.Get(42285), VistaDBType.NVarChar, 60, _Column.CodePage);
                            bTableUpdated = true;
                        }
                    }

                    if (FieldNameExists(_TableSchema, ResourceStrings.Get(42318)))
                    {
                        IVistaDBColumnAttributes _Column = _TableSchema[ResourceStrings.Get(42318)];

                        if (_Column.MaxLength < 60)
                        {
                            _TableSchema.AlterColumnType(ResourceStrings.Get(42318), VistaDBType.NVarChar, 60, _Column.CodePage);
                            bTableUpdated = true;
                        }
                    }

                    // DateTime column 42655 and Bit columns 42706 and 42976 are added only on this
                    // table.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42655)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42655), VistaDBType.DateTime);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42655), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42706)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42706), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42706), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42976)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42976), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42976), true, false, false, false, null, null);
                    }

                    // NVarChar(60) columns 42357 through 42485 are added at the width they receive
                    // on creation, so an upgraded table and a fresh one end up alike for them.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42357)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42357), VistaDBType.NVarChar, 60);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42357), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42386)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42386), VistaDBType.NVarChar, 60);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42386), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42425)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42425), VistaDBType.NVarChar, 60);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42425), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42462)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42462), VistaDBType.NVarChar, 60);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42462), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42518)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42518), VistaDBType.NVarChar, 60);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42518), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(42485)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(42485), VistaDBType.NVarChar, 60);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(42485), true, false, false, false, null, null);
                    }

                    // Int columns 7232, 7249 and 7286 and Decimal columns 7268 and 7273 are also
                    // part of table 46495, which creates or adds them at the same types further
                    // down.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7232)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7232), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7232), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7249)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7249), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7249), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7286)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7286), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7286), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7268)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7268), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7268), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7273)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7273), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7273), true, false, false, false, null, null);
                    }

                    // Column 10 is NVarChar(40) here, matching its width in table 46495.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(10)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(10), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(10), true, false, false, false, null, null);
                    }

                    // NText column 953 takes no length argument; table 46495 defines it the same
                    // way.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(953)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(953), VistaDBType.NText);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(953), true, false, false, false, null, null);
                    }

                    // Int column 43894 and Decimal column 7048 also match their definitions in
                    // table 46495.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43894)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43894), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43894), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7048)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7048), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7048), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43093)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43093), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43093), true, false, false, false, null, null);
                    }

                    // Every addition and widening for table 46342, including those for a table
                    // just created, is committed here in one call.
                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46342), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                // Reached only if table 46342 is still missing after the creation attempt above.
                // This also covers a CreateTable that returned without throwing yet left no table.
                _bResult = false;
            }

            // Table 46495 is handled in one if/else: it is created with its full column set when
            // missing, otherwise it is checked for five numeric columns.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46495)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(46495));

                    // The same identity column 59 used by every table created from NewTable is set
                    // up here.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(10), VistaDBType.NVarChar, 40);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(10), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(953), VistaDBType.NText);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(953), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(43894), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(43894), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(7048), VistaDBType.Decimal);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(7048), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(7232), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(7232), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(7249), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(7249), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(7286), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(7286), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(7268), VistaDBType.Decimal);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(7268), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(7273), VistaDBType.Decimal);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(7273), true, false, false, false, null, null);

                    // Creation here raises no flag, so no follow-up routine depends on this table.
                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                // On an existing table, only 7232, 7249, 7286, 7268 and 7273 are checked. Columns
                // 10, 953, 43894 and 7048 from the creation list are not added if missing.
                try
                {
                    bool bTableUpdated = false;
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46495));

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7232)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7232), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7232), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7249)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7249), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7249), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7286)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7286), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7286), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7268)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7268), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7268), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(7273)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(7273), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(7273), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        // Committed only when at least one of the five numeric columns was
                        // missing.
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46495), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 45594 is created only. Its columns include text of widths 50, 75 and 255 plus
            // Int and Bit columns; an existing table is left as it is.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(45594)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(45594));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(690), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(690), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(36), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(36), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(673), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(673), true, false, false, false, null, null);

                    // Columns 626 and 637 use the widths that table 45236 and its clone give them,
                    // 50 and 255.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(626), VistaDBType.NVarChar, 50);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(626), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(637), VistaDBType.NVarChar, 255);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(637), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(656), VistaDBType.NVarChar, 255);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(656), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(553), VistaDBType.NVarChar, 75);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(553), true, false, false, false, null, null);

                    // Column 576 is NVarChar(75), as in tables 45236 and 44503.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(576), VistaDBType.NVarChar, 75);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(576), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(601), VistaDBType.NVarChar, 255);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(601), true, false, false, false, null, null);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 45575 is created only, with Int column 36 and NVarChar(30) columns 10 and 19.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(45575)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(45575));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(36), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(36), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(10), VistaDBType.NVarChar, 30);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(10), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(19), VistaDBType.NVarChar, 30);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(19), true, false, false, false, null, null);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 45745 is created only. Its column 2969 is Text, while table 46043 below
            // creates the same key as NVarChar(100).
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(45745)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(45745));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(690), VistaDBType.Int);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(690), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(673), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(673), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(47116), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(47116), true, false, false, false, null, null);

                    // Bit column 4028 shares its key with the Bit columns checked on tables 46429
                    // and 46462.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(4028), VistaDBType.Bit);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(4028), true, false, false, false, null, null);

                    _NewTableSchema.AddColumn(ResourceStrings.Get(2969), VistaDBType.Text);
                    _NewTableSchema.DefineColumnAttributes(ResourceStrings.Get(2969), true, false, false, false, null, null);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 46429 is required, not created, and can gain Bit columns 4028, 4043 and 4068.
            // Table 46462 is cloned from it next, so this block must come first for the clone to
            // include them.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46429)))
            {
                try
                {
                    bool bTableUpdated = false;
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46429));

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(4028)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(4028), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(4028), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(4043)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(4043), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(4043), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(4068)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(4068), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(4068), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        // Committed before the clone below reads table 46429's schema.
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46429), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                // When table 46429 is missing, the clone attempt for 46462 that follows also fails
                // in its own try.
                _bResult = false;
            }

            // A missing table 46462 is built by reading table 46429's current schema, renaming the
            // schema object and creating a table from it under the new name.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46462)))
            {
                try
                {
                    // If table 46429 is absent, reading or renaming its schema fails inside this
                    // try, and the catch clears _bResult.
                    IVistaDBTableSchema _CopyTableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46429));
                    _CopyTableSchema.Name = ResourceStrings.Get(46462);
                    // Tables built from NewTable pass true as CreateTable's first flag; clones
                    // pass false. Both pass false as the second flag.
                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_CopyTableSchema, false, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                // An existing table 46462 gets the same three Bit columns as its source, so the
                // two tables stay aligned on these fields.
                try
                {
                    bool bTableUpdated = false;
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46462));

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(4028)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(4028), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(4028), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(4043)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(4043), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(4043), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(4068)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(4068), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(4068), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46462), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Tables 47125, 47166, 47209, 47250, 47287, 47334 and 47379 share one layout. It is
            // identity column 59, NVarChar(85) columns 6812, 6817 and 6873, Text columns 6824 and
            // 6833, Bit column 6850, and NVarChar(255) column 6888.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(47125)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(47125));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    // On creation these columns are added without a DefineColumnAttributes call,
                    // whereas the same columns added to an existing table below get the method's
                    // usual attribute call.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6812), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6873), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6824), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                // An existing table of this layout is checked only for 6888, 6817, 6833 and 6850.
                // Columns 6812, 6873 and 6824 are not checked here.
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(47125));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6888)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6888), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6817)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6817), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6833)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6833), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6850)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6850), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        // One commit covers any of the four columns that were missing.
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(47125), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 47166 follows the same layout and the same four-column check as 47125.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(47166)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(47166));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(6812), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6873), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6824), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                try
                {
                    // Each table of this layout is read and altered on its own, so a failure on
                    // one does not stop the next.
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(47166));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6888)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6888), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6817)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6817), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6833)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6833), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6850)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6850), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(47166), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 47209 has the same layout again. Its check order differs (6817 comes last),
            // which changes only the order in which columns are staged.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(47209)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(47209));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(6812), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6873), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6824), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(47209));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6888)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6888), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6833)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6833), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6850)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6850), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6817)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6817), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(47209), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 47250 repeats the shared layout and the four-column check.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(47250)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(47250));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(6812), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6873), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6824), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(47250));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6888)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6888), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6817)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6817), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6833)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6833), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6850)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6850), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(47250), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 47287 repeats the shared layout and the four-column check.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(47287)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(47287));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(6812), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6873), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6824), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(47287));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6888)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6888), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6817)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6817), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6833)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6833), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6850)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6850), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(47287), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 47334 repeats the shared layout and the four-column check.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(47334)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(47334));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(6812), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6873), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6824), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(47334));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6888)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6888), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6817)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6817), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6833)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6833), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6850)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6850), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(47334), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 47379 is the last table of the shared layout.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(47379)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(47379));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(6812), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6873), VistaDBType.NVarChar, 85);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6824), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                try
                {
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(47379));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6888)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6888), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6888), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6817)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6817), VistaDBType.NVarChar, 85);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6817), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6833)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6833), VistaDBType.Text);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6833), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(6850)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(6850), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(6850), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(47379), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 46321 is the only created table that also sets RequiredUpdates, and it does so
            // only on creation. Adding its columns to an existing table does not.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46321)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(46321));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    // DateTime column 3161 appears only in this creation list; the alteration
                    // branch never adds it. The other text columns are NVarChar(30), except 3950
                    // at 50.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3161), VistaDBType.DateTime);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3186), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3237), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3288), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3335), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3388), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3441), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3627), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3680), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3733), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3490), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3537), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3584), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3782), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3833), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3884), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3950), VistaDBType.NVarChar, 50);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3931), VistaDBType.NVarChar, 30);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(19), VistaDBType.NVarChar, 30);
                    // The trailing Bit and Int columns 43320, 43295, 43351, 43391, 43364 and 3987
                    // are also checked individually in the alteration branch.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(43320), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(43295), VistaDBType.Int);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(43351), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(43391), VistaDBType.Int);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(43364), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3987), VistaDBType.Bit);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }

                    // Raised only after CreateTable has returned, so a failed creation leaves
                    // RequiredUpdates as it was.
                    RequiredUpdates = true;
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                try
                {
                    // For an existing table, every creation column except 59 and 3161 is checked,
                    // at the same widths as the creation list.
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46321));
                    bool bTableUpdated = false;

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3186)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3186), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3186), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3237)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3237), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3237), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3288)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3288), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3288), true, false, false, false, null, null);
                    }

                    // Column 3950 is NVarChar(50), the one text column here wider than 30.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3950)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3950), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3950), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3335)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3335), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3335), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3388)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3388), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3388), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3441)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3441), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3441), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3627)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3627), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3627), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3680)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3680), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3680), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3733)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3733), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3733), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3782)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3782), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3782), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3833)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3833), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3833), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3884)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3884), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3884), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3490)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3490), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3490), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3537)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3537), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3537), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3584)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3584), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3584), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3931)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3931), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3931), true, false, false, false, null, null);
                    }

                    // Column 19 is NVarChar(30), the same width table 45575 gives it.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(19)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(19), VistaDBType.NVarChar, 30);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(19), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43320)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43320), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43320), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(3987)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(3987), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(3987), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43295)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43295), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43295), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43351)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43351), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43351), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43391)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43391), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43391), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43364)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43364), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43364), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        // All of table 46321's missing columns are committed together.
                        // RequiredUpdates stays as it was on this path.
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46321), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 46043 is created only. Its flag is set after CreateTable returns, and
            // InitializeKeyValueTable then runs once the lock is retaken. An existing table gets
            // neither alteration nor initialization.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46043)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(46043));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    // Two text columns: 2924 at 50 characters and 2969 at 100.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2924), VistaDBType.NVarChar, 50);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2969), VistaDBType.NVarChar, 100);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }

                    // Set after the new table is closed, so a creation that threw never schedules
                    // InitializeKeyValueTable.
                    bKeyValueTableCreated = true;
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // A missing table 46516 is cloned from table 46170's schema as it stands after that
            // table's commit earlier in this call. Creating it raises bArchiveTableCreated, which
            // schedules InitializeArchiveTable at the end.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46516)))
            {
                try
                {
                    // If table 46170 is absent, reading or renaming its schema fails inside this
                    // try and clears _bResult.
                    IVistaDBTableSchema _CopyTableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46170));
                    _CopyTableSchema.Name = ResourceStrings.Get(46516);
                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_CopyTableSchema, false, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }

                    // Raised only after CreateTable returns without an exception.
                    bArchiveTableCreated = true;
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                // An existing table 46516 is checked only for UniqueIdentifier column 1715.
                try
                {
                    bool bTableUpdated = false;
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46516));

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1715)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1715), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1715), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46516), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 46559 is also cloned from table 46170. Unlike 46516, it raises no flag when
            // created; when it already exists, it gets the full column list of table 46170 plus
            // column 47416.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46559)))
            {
                try
                {
                    IVistaDBTableSchema _CopyTableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46170));
                    _CopyTableSchema.Name = ResourceStrings.Get(46559);
                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_CopyTableSchema, false, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                try
                {
                    bool bTableUpdated = false;
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(46559));

                    // Column 47416 is added only when 1669 is present and 47416 is not; in that
                    // case PrepareTableSchema runs first. Trace: for a table lacking 1669, this
                    // test is false and 1669 is added further down. 47416 is then added on a later
                    // run, once 1669 is found.
                    if (FieldNameExists(_TableSchema, ResourceStrings.Get(1669)) && !FieldNameExists(_TableSchema, ResourceStrings.Get(47416)))
                    {
                        // PrepareTableSchema is applied here only on the path that adds 47416,
                        // unlike table 45236, where it runs every time.
                        PrepareTableSchema(_ddaIVistaDBDatabase, _TableSchema);

                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(47416), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(47416), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2255)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2255), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2255), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2154)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2154), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2154), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1622)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1622), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1622), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2206)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2206), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2206), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2441)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2441), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2441), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2503)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2503), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2503), true, false, false, false, null, null);
                    }

                    // Column 1965 is widened to 40 on this table by the same rule as on tables
                    // 46187 and 46170.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1965)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1965), VistaDBType.NVarChar, 25);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1965), true, false, false, false, null, null);
                    }
                    else
                    {
                        IVistaDBColumnAttributes _Column = _TableSchema[ResourceStrings.Get(1965)];

                        if (_Column.MaxLength < 40)
                        {
                            _TableSchema.AlterColumnType(ResourceStrings.Get(1965), VistaDBType.NVarChar, 40, _Column.CodePage);
                            bTableUpdated = true;
                        }
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1867)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1867), VistaDBType.NVarChar, 70);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1867), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1690)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1690), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1690), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1753)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1753), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1753), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1652)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1652), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1652), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1189)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1189), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1189), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1216)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1216), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1216), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1243)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1243), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1243), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1740)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1740), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1740), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1669)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1669), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1669), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2077)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2077), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2077), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1804)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1804), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1804), true, false, false, false, null, null);
                    }

                    // An existing table 46559 that lacks any of the three Decimal columns also
                    // schedules UpdateMeasurementColumns and sets RequiredUpdates.
                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2292)))
                    {
                        bTableUpdated = true;
                        bMeasurementColumnsAdded = true;
                        RequiredUpdates = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2292), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2292), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2309)))
                    {
                        bTableUpdated = true;
                        bMeasurementColumnsAdded = true;
                        RequiredUpdates = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2309), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2309), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2330)))
                    {
                        bTableUpdated = true;
                        bMeasurementColumnsAdded = true;
                        RequiredUpdates = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2330), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2330), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1715)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1715), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1715), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        // Commits 47416 together with the other additions, so a single AlterTable
                        // carries them all.
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(46559), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Tables 46595 and 46626 are created only. Each has Int column 106 and Text column 121
            // after the identity column.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46595)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(46595));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(106), VistaDBType.Int);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(121), VistaDBType.Text);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 46626 has the same layout as 46595 and, like it, is never altered once it
            // exists.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(46626)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(46626));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(106), VistaDBType.Int);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(121), VistaDBType.Text);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // A missing table 44503 is cloned from table 45236 after that table's commit, so it
            // starts with 45236's current columns.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(44503)))
            {
                try
                {
                    IVistaDBTableSchema _CopyTableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(45236));
                    _CopyTableSchema.Name = ResourceStrings.Get(44503);
                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_CopyTableSchema, false, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                // An existing table 44503 receives the same column additions as table 45236, at
                // the same types and widths. PrepareTableSchema is not called for it.
                try
                {
                    bool bTableUpdated = false;
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(44503));

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43500)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43500), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43500), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2441)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2441), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2441), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2503)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2503), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2503), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43687)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43687), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43687), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(626)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(626), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(626), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(637)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(637), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(637), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43542)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43542), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43542), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43710)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43710), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43710), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43739)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43739), VistaDBType.Decimal);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43739), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(576)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(576), VistaDBType.NVarChar, 75);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(576), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2206)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2206), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2206), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(41119)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(41119), VistaDBType.NVarChar, 255);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(41119), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1189)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1189), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1189), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1216)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1216), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1216), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(1243)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(1243), VistaDBType.UniqueIdentifier);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(1243), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43629)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43629), VistaDBType.NVarChar, 70);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43629), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43604)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43604), VistaDBType.NVarChar, 40);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43604), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43569)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43569), VistaDBType.NVarChar, 50);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43569), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(43660)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(43660), VistaDBType.NVarChar, 70);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(43660), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        // Commits any of table 44503's missing columns in one call.
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(44503), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Table 45953 is created if missing. Here 2628 is NVarChar(15), while table 45920
            // defines the same key at 45.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(45953)))
            {
                try
                {
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(45953));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    // Columns are added here without attribute calls; the alteration block below
                    // adds column 2595, which this list leaves out.
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2562), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2628), VistaDBType.NVarChar, 15);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2641), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2664), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2689), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2714), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2749), VistaDBType.Int);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2780), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2815), VistaDBType.NVarChar, 100);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2856), VistaDBType.Int);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2887), VistaDBType.Int);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }

                    // Set only once the table exists, so InitializeSettingsTable never runs on a
                    // table whose creation threw.
                    bSettingsTableCreated = true;
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Tested again after the creation attempt, so a fresh table 45953 immediately gains
            // Bit column 2595. Columns 2856 and 2887 are in the creation list and are skipped for
            // a fresh table.
            if (_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(45953)))
            {
                try
                {
                    bool bTableUpdated = false;
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(45953));

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2595)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2595), VistaDBType.Bit);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2595), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2856)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2856), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2856), true, false, false, false, null, null);
                    }

                    if (!FieldNameExists(_TableSchema, ResourceStrings.Get(2887)))
                    {
                        bTableUpdated = true;
                        _TableSchema.AddColumn(ResourceStrings.Get(2887), VistaDBType.Int);
                        _TableSchema.DefineColumnAttributes(ResourceStrings.Get(2887), true, false, false, false, null, null);
                    }

                    if (bTableUpdated)
                    {
                        // Commits only when at least one of 2595, 2856 or 2887 was missing.
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(45953), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            bool bProfilesTableCreated = false;

            // Table 45920 is created when missing, with the identity column, Bit and Int columns,
            // and NVarChar(45) column 2628.
            if (!_ddaIVistaDBDatabase.ContainsTable(ResourceStrings.Get(45920)))
            {
                try
                {
                    // bProfilesTableCreated stays false when this creation throws, so
                    // InitializeProfilesTable is skipped.
                    IVistaDBTableSchema _NewTableSchema = _ddaIVistaDBDatabase.NewTable(ResourceStrings.Get(45920));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(59), VistaDBType.Int);
                    _NewTableSchema.DefineIndex(ResourceStrings.Get(59), ResourceStrings.Get(59), true, true);
                    _NewTableSchema.DefineIdentity(ResourceStrings.Get(59), ResourceStrings.Get(251), ResourceStrings.Get(251));

                    _NewTableSchema.AddColumn(ResourceStrings.Get(2983), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3004), VistaDBType.Int);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(2628), VistaDBType.NVarChar, 45);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3021), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3058), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(3097), VistaDBType.Bit);
                    _NewTableSchema.AddColumn(ResourceStrings.Get(47421), VistaDBType.Bit);

                    IVistaDBTable _Table = _ddaIVistaDBDatabase.CreateTable(_NewTableSchema, true, false);

                    if (_Table != null)
                    {
                        _Table.Close();
                    }

                    // Declared here rather than with the other flags. Like the settings flag, it is
                    // set only once the table exists.
                    bProfilesTableCreated = true;
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }
            else
            {
                try
                {
                    bool bTableUpdated = false;
                    IVistaDBTableSchema _TableSchema = _ddaIVistaDBDatabase.TableSchema(ResourceStrings.Get(45920));
                    // Column 2628 is read without a prior FieldNameExists test. Any exception from
                    // the lookup or the retyping lands in the catch below.
                    IVistaDBColumnAttributes _Column = _TableSchema[ResourceStrings.Get(2628)];

                    // Worked example: a column stored at 15 characters gives 15 < 45, so it
                    // becomes NVarChar(45) with its code page kept. At 45 or more it is left as
                    // is.
                    if (_Column.MaxLength < 45)
                    {
                        _TableSchema.AlterColumnType(ResourceStrings.Get(2628), VistaDBType.NVarChar, 45, _Column.CodePage);
                        bTableUpdated = true;
                    }

                    if (bTableUpdated)
                    {
                        _ddaIVistaDBDatabase.AlterTable(ResourceStrings.Get(45920), _TableSchema);
                    }
                }
                catch (Exception)
                {
                    _bResult = false;
                }
            }

            // Closing the DDA handle ends the exclusive open before LockDB and the follow-up
            // steps. Every CreateTable and AlterTable above has been applied by this point.
            _ddaIVistaDBDatabase.Close();

            // LockDB is called whether or not any table step failed.
            dataAccess.LockDB();

            // Every follow-up step needs an open connection on dataAccess. If the connection is
            // not open, none of them run and the flags gathered above are dropped, while the
            // committed schema changes stay in the file.
            if (dataAccess.ConnectionIsOpen)
            {
                // Runs on every call that reaches an open connection, before and independent of
                // the flags.
                If_namespaces_Exists_Remove_It(dataAccess);

                // The follow-ups run in a fixed order: the three created-table setups first, then
                // the flag, counter and measurement column updates, then the archive table.
                if (bKeyValueTableCreated)
                {
                    InitializeKeyValueTable(dataAccess);
                }

                if (bSettingsTableCreated)
                {
                    InitializeSettingsTable(dataAccess);
                }

                if (bProfilesTableCreated)
                {
                    InitializeProfilesTable(dataAccess);
                }

                // Runs only if column 46778 was staged on table 46138 in this call.
                if (bFlagColumnAdded)
                {
                    UpdateFlagColumn(dataAccess);
                }

                // Runs only if column 47014 was staged on table 46138 in this call.
                if (bCounterColumnAdded)
                {
                    UpdateCounterColumn(dataAccess);
                }

                // Runs once even when the Decimal columns were staged on several tables in this
                // call.
                if (bMeasurementColumnsAdded)
                {
                    UpdateMeasurementColumns(dataAccess);
                }

                // InitializeArchiveTable runs last, after UpdateMeasurementColumns, and only for a
                // table 46516 cloned in this call.
                if (bArchiveTableCreated)
                {
                    InitializeArchiveTable(dataAccess);
                }
            }

            // The result reflects only the table checks, alterations and creations above; the
            // follow-up calls do not assign it. RequiredUpdates reports separately whether
            // follow-up work was needed.
            return _bResult;
        }
    }
}
