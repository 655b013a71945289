using System;
using System.Collections.Generic;

namespace NorreLix
{
    /// <summary>
    /// Turns the groups of a report into the lines that DataPrinter prints: a title for each
    /// group, its rows, its totals, and the overall totals at the end.
    /// </summary>
    public sealed class ReportRenderer
    {
        private ReportGroups mReport;
        private ColumnRenderers mColRenderers;

        public ReportRenderer(DataPrinter Printer, ReportGroups Report)
        {
            mReport = Report;
            mColRenderers = new ColumnRenderers(Report.Definition);
        }

        public PrintOptions Options
        {
            get { return mReport.Definition.Options; }
        }

        public ColumnRenderers ColRenderers
        {
            get { return mColRenderers; }
        }

        internal string[] ColumnTitles()
        {
            return mColRenderers.Columns.ConvertAll(delegate (ColumnRenderers.ColumnRenderer C) { return C.Column.Title; }).ToArray();
        }

        internal string Title
        {
            get { return mReport.Definition.Title; }
        }

        // The title and the filter of each visible column that has a filter.
        internal List<string[]> FilterRows()
        {
            List<string[]> Rows = new List<string[]>();
            foreach (ReportColumn Column in mReport.Definition.Columns.Columns)
            {
                if (Column.Visible && Column.FilterCriterion != null)
                    Rows.Add(new string[] { Column.Title, Column.FilterCriterion.ToDisplayableString() });
            }
            return Rows;
        }

        internal List<DataPrinter.PrintLine> Lines()
        {
            List<DataPrinter.PrintLine> Lines = new List<DataPrinter.PrintLine>();
            ReportDefinition Definition = mReport.Definition;
            ReportColumn GroupColumn = Definition.Columns.GroupColumn;
            List<decimal?> Overall = new List<decimal?>();
            foreach (ReportGroup Group in mReport.Groups)
            {
                // Unless groups are collapsed, the group-by value is the group's title instead of
                // a column.
                if (GroupColumn != null && !Definition.CollapseGroupIndicated && Group.GroupData.Count > 0)
                {
                    object Value = Group.GroupData[0].DataForName(GroupColumn.DataName);
                    Lines.Add(new DataPrinter.PrintLine(DataPrinter.T_LINE_STYLE.GROUP_TITLE, GroupColumn.Title + ": " + Format(GroupColumn, Value), null));
                }
                for (int Row = 0; Row < Group.GroupData.Count; Row++)
                {
                    InterfaceReportColumnData Data = Group.GroupData[Row];
                    DataPrinter.PrintLine Line = new DataPrinter.PrintLine(DataPrinter.T_LINE_STYLE.DATA, null,
                        mColRenderers.Columns.ConvertAll(delegate (ColumnRenderers.ColumnRenderer C) { return Format(C.Column, Data.DataForName(C.Column.DataName)); }).ToArray());
                    Line.Shaded = Row % 2 == 1;
                    Lines.Add(Line);
                }
                AddTotals(Lines, DataPrinter.T_LINE_STYLE.GROUP_TOTALS, Group.Totals);
                for (int k = 0; k < Group.Totals.Count; k++)
                {
                    if (k == Overall.Count)
                        Overall.Add(null);
                    if (Group.Totals[k].HasValue)
                        Overall[k] = (Overall[k] ?? 0m) + Group.Totals[k].Value;
                }
            }
            AddTotals(Lines, DataPrinter.T_LINE_STYLE.OVERALL_TOTALS, Overall);
            return Lines;
        }

        // The totals are in the slots of the printed columns; a slot past the list's end has none.
        private void AddTotals(List<DataPrinter.PrintLine> Lines, DataPrinter.T_LINE_STYLE Style, List<decimal?> Totals)
        {
            if (!Totals.Exists(delegate (decimal? T) { return T.HasValue; }))
                return;
            string[] Cells = new string[mColRenderers.Columns.Count];
            for (int k = 0; k < Cells.Length; k++)
            {
                Cells[k] = k < Totals.Count ? Format(mColRenderers.Columns[k].Column, Totals[k]) : "";
            }
            Lines.Add(new DataPrinter.PrintLine(Style, null, Cells));
        }

        private static string Format(ReportColumn Column, object Value)
        {
            if (Value == null)
                return "";
            if (Value is DateTime && Column.DataKind == ReportColumn.T_DATA_KIND.DATE)
                return ((DateTime)Value).ToShortDateString();
            if (Value is decimal && Column.DataKind == ReportColumn.T_DATA_KIND.FINANCIAL)
                return ((decimal)Value).ToString("C2");
            if (Value is decimal && Column.DataKind == ReportColumn.T_DATA_KIND.DECIMAL)
                return ((decimal)Value).ToString("N2");
            return Value.ToString();
        }
    }

    /// <summary>
    /// The printed columns of a report and their places across the page.
    /// </summary>
    public sealed class ColumnRenderers
    {
        public sealed class ColumnRenderer
        {
            public ReportColumn Column;
            public float Left;
            public float Width;
        }

        private List<ColumnRenderer> mColumns = new List<ColumnRenderer>();

        // The visible columns; the group-by column takes no place unless groups are collapsed,
        // as in ReportGroup's totals.
        internal ColumnRenderers(ReportDefinition Definition)
        {
            foreach (ReportColumn Column in Definition.Columns.Columns)
            {
                if (Column.Visible && (Definition.CollapseGroupIndicated || !Column.GroupBy))
                {
                    ColumnRenderer Renderer = new ColumnRenderer();
                    Renderer.Column = Column;
                    mColumns.Add(Renderer);
                }
            }
        }

        public List<ColumnRenderer> Columns
        {
            get { return mColumns; }
        }

        /// <summary>
        /// Gives each column its share of the margin width by its preferred proportion; shares
        /// that add up to less than the whole are stretched to fill it. Returns the width that
        /// the columns need, more than the margin width when the shares add up to more than one.
        /// </summary>
        public float SetColWidths(DataPrinter.DeviceContext dc)
        {
            float Total = 0;
            foreach (ColumnRenderer Renderer in mColumns)
            {
                Total += Renderer.Column.PreferredProportionalWidth;
            }
            float Width = dc.MarginBounds.Width;
            float Unit = Total > 1 ? Width : Width / Math.Max(Total, float.Epsilon);
            float Left = 0;
            foreach (ColumnRenderer Renderer in mColumns)
            {
                Renderer.Left = Left;
                Renderer.Width = Renderer.Column.PreferredProportionalWidth * Unit;
                Left += Renderer.Width;
            }
            return Math.Max(Width, Left);
        }
    }
}
