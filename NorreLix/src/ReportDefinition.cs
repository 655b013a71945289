using System;
using System.Collections.Generic;

namespace NorreLix
{
    /// <summary>
    /// What a report shows: its title, its columns, whether groups are collapsed, and its print
    /// options.
    /// </summary>
    public sealed class ReportDefinition
    {
        private string mTitle = "";
        private ListColumns mColumns = new ListColumns();
        private PrintOptions mOptions = new PrintOptions();
        private bool mCollapseGroupIndicated;

        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        public ListColumns Columns
        {
            get { return mColumns; }
            set { mColumns = value; }
        }

        /// <summary>
        /// True when the group-by column is shown as a normal column instead of as group titles.
        /// </summary>
        public bool CollapseGroupIndicated
        {
            get { return mCollapseGroupIndicated; }
            set { mCollapseGroupIndicated = value; }
        }

        public PrintOptions Options
        {
            get { return mOptions; }
            set { mOptions = value; }
        }
    }

    /// <summary>
    /// The groups of a definition over rows sorted by its group column. Rows that fail a
    /// column's filter are left out.
    /// </summary>
    public sealed class ReportGroups
    {
        private ReportDefinition mDefinition;
        private List<ReportGroup> mGroups = new List<ReportGroup>();

        public ReportGroups(ReportDefinition Definition, List<InterfaceReportColumnData> Data)
        {
            mDefinition = Definition;
            List<InterfaceReportColumnData> Rows = Data.FindAll(delegate (InterfaceReportColumnData Row)
            {
                return Definition.Columns.Columns.TrueForAll(delegate (ReportColumn C)
                {
                    return C.FilterCriterion == null || C.FilterCriterion.DataMatches(Row, C.DataName);
                });
            });
            int i = 0;
            while (i < Rows.Count)
            {
                ReportGroup Group = new ReportGroup(Definition);
                i = Group.AddData(Rows, i);
                mGroups.Add(Group);
            }
        }

        public ReportDefinition Definition
        {
            get { return mDefinition; }
        }

        public List<ReportGroup> Groups
        {
            get { return mGroups; }
        }
    }
}
