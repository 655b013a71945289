using System;
using System.Globalization;

namespace PelviMexUtilities
{
    /// <summary>
    /// Writes a date in the company's date format: 0 day/month/year, 1 month/day/year,
    /// 2 year-month-day.
    /// </summary>
    public static class CDateFormatter
    {
        private static readonly string[] FORMATS = { "dd/MM/yyyy", "MM/dd/yyyy", "yyyy-MM-dd" };

        public static string DateToString(int DateFormat, DateTime Date)
        {
            string Format = DateFormat >= 0 && DateFormat < FORMATS.Length ? FORMATS[DateFormat] : FORMATS[0];
            return Date.ToString(Format, CultureInfo.InvariantCulture);
        }
    }
}
