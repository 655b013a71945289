using System;

namespace NorreLix
{
    /// <summary>
    /// A row of a report: gives its value for a column's DataName, or null.
    /// </summary>
    public interface InterfaceReportColumnData
    {
        object DataForName(string DataName);
    }

    public enum T_HORIZONTAL_ALIGNMENT
    {
        LEFT,
        CENTRE,
        RIGHT
    }
}
