using System;

namespace PelviMexUtilities
{
    /// <summary>
    /// The rounding that the program's totals use: half up (away from zero) or half to even.
    /// </summary>
    public static class NumericConversions
    {
        private static MidpointRounding m_Rounding = MidpointRounding.AwayFromZero;

        public static MidpointRounding Rounding
        {
            get { return m_Rounding; }
        }

        public static void SetRoundUp()
        {
            m_Rounding = MidpointRounding.AwayFromZero;
        }

        public static void SetRoundEven()
        {
            m_Rounding = MidpointRounding.ToEven;
        }
    }
}
