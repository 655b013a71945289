using System;
using System.Globalization;

namespace PelviMexUtilities
{
    /// <summary>
    /// Writes and reads numbers in a form that does not depend on the user's culture.
    /// </summary>
    public static class CNumericGlobalization
    {
        public static IFormatProvider BritishFormat()
        {
            return CultureInfo.GetCultureInfo("en-GB");
        }

        public static string DecimalToInvariantString(decimal Value)
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        public static bool DecimalFromInvariantString(string Text, out decimal Value)
        {
            return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out Value);
        }

        public static string DoubleToBritishString(double Value)
        {
            return Value.ToString("R", BritishFormat());
        }
    }
}
