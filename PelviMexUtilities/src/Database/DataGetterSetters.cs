/*
 * Reads typed values from one column of a DataRow. Each getter asks Value first, which folds a
 * null row, an absent column and a database null into null, so a getter only picks its fallback:
 * 0, "", false, DateTime.MinValue or the caller's default. Present values are converted with the
 * invariant culture.
 */
using System;
using System.Data;
using System.Globalization;

namespace PelviMexDatabaseUtilities
{
    /// <summary>
    /// Reads a row's column as a type; a missing column or a null value gives the type's empty
    /// value or the given default.
    /// </summary>
    public static class DataGetterSetters
    {
        private static object Value(string Column, DataRow Row)
        {
            // The column check comes before IsNull, which throws for a column the table lacks.
            if (Row == null || !Row.Table.Columns.Contains(Column) || Row.IsNull(Column))
                return null;
            return Row[Column];
        }

        public static int GetInt32(string Column, DataRow Row)
        {
            object O = Value(Column, Row);
            return O == null ? 0 : Convert.ToInt32(O, CultureInfo.InvariantCulture);
        }

        public static string GetString(string Column, DataRow Row)
        {
            object O = Value(Column, Row);
            return O == null ? "" : Convert.ToString(O, CultureInfo.InvariantCulture);
        }

        public static bool GetBool(string Column, DataRow Row)
        {
            return GetBool(Column, Row, false);
        }

        public static bool GetBool(string Column, DataRow Row, bool Default)
        {
            object O = Value(Column, Row);
            if (O == null)
                return Default;
            // Strings are matched by hand, so "1" or "true" in any case give true and any other
            // string, such as "yes" or "0", gives false without throwing.
            if (O is string)
                return (string)O == "1" || string.Equals((string)O, "true", StringComparison.OrdinalIgnoreCase);
            return Convert.ToBoolean(O, CultureInfo.InvariantCulture);
        }

        public static DateTime GetDateTime(string Column, DataRow Row)
        {
            object O = Value(Column, Row);
            return O == null ? DateTime.MinValue : Convert.ToDateTime(O, CultureInfo.InvariantCulture);
        }

        public static decimal GetDecimal(string Column, DataRow Row, decimal Default)
        {
            object O = Value(Column, Row);
            return O == null ? Default : Convert.ToDecimal(O, CultureInfo.InvariantCulture);
        }
    }
}
