/*
 * Gathers a run of consecutive report rows that share one group-by value and keeps per-column
 * running totals for them. AddData finds where the run ends, appends each row to GroupData and
 * feeds it to AddDataToGroup. It returns the index where the next run starts, so repeated calls
 * step through the list group by group. AddDataToGroup gives each displayed column a slot and sums
 * numeric data into Totals, with ExpandTotalsToAccommodate growing Totals and TotalsDataNames in
 * step.
 */
using System;
using System.Collections.Generic;

namespace NorreLix
{
    public sealed class ReportGroup
    {
        private List<InterfaceReportColumnData> _GroupData;
        /// <summary>
        /// One slot per counted column; null means nothing has been summed into that slot.
        /// </summary>
        private List<decimal?> _Totals;
        /// <summary>
        /// Parallel to Totals by index, holding the column's DataName, or "" for padding slots.
        /// </summary>
        private List<string> _TotalsDataNames;
        private ReportDefinition _Definition;

        public ReportGroup(ReportDefinition TheDefinition)
        {
            Definition = TheDefinition;
            GroupData = new List<InterfaceReportColumnData>();
            Totals = new List<decimal?>();
            TotalsDataNames = new List<string>();
        }

        public List<InterfaceReportColumnData> GroupData
        {
            set { _GroupData = value; }
            get { return _GroupData; }
        }

        public List<decimal?> Totals
        {
            set { _Totals = value; }
            get { return _Totals; }
        }

        public List<string> TotalsDataNames
        {
            set { _TotalsDataNames = value; }
            get { return _TotalsDataNames; }
        }

        public ReportDefinition Definition
        {
            set { _Definition = value; }
            get { return _Definition; }
        }

        /// <summary>
        /// For example, if Totals holds 2 entries and Index is 4, the loop adds 4 + 1 - 2 = 3
        /// nulls, so Totals[4] exists. Both lists grow by the same amount, so they stay parallel.
        /// </summary>
        private void ExpandTotalsToAccommodate(int Index)
        {
            if (Index > (Totals.Count - 1))
            {
                for (int i = Index + 1 - Totals.Count, j = 0; j < i; j++)
                {
                    Totals.Add(null);
                    TotalsDataNames.Add("");
                }
            }
        }

        /// <summary>
        /// Counter numbers the visible columns that are not skipped, and slot Counter - 1 belongs
        /// to that column. With visible columns Name and Amount (FINANCIAL), Name takes slot 0 with
        /// no total and Amount is summed into slot 1.
        /// </summary>
        private void AddDataToGroup(InterfaceReportColumnData TheData)
        {
            int Counter = 0;
            for (int i = Definition.Columns.Columns.Count - 1, j = 0; j <= i; j++)
            {
                ReportColumn Column = Definition.Columns.Columns[j];
                if (Column.Visible)
                {
                    // If we are NOT collapsing the group, just include column if it is not a group by
                    if (!Definition.CollapseGroupIndicated)
                    {
                        // When the group is not collapsed, a group-by column takes no slot because
                        // Counter is not advanced.
                        if (Column.GroupBy)
                            continue;
                    }

                    // Financial columns and columns flagged ShowTotal are summed.
                    if ((Column.DataKind == ReportColumn.T_DATA_KIND.FINANCIAL) || (Column.ShowTotal))
                    {
                        Counter++;

                        // Gettings totals for data!!!!
                        Object O = TheData.DataForName(Column.DataName);
                        // A null datum adds nothing and does not create the slot.
                        if (O != null)
                        {
                            // An Int32 is widened so it can be summed with decimals; other numeric
                            // types are ignored.
                            if (O is Int32)
                                O = (decimal)(Int32)O;
                            if (O is decimal)
                            {
                                decimal Dec = (decimal)O;
                                // The slot must exist before it is read below.
                                ExpandTotalsToAccommodate(Counter - 1);
                                decimal? V = Totals[Counter - 1];
                                // An existing total is added to, and an empty slot starts from
                                // this row's value.
                                if (V != null)
                                {
                                    if (V.HasValue)
                                        Dec += V.Value;
                                }
                                Totals[Counter - 1] = Dec;
                                TotalsDataNames[Counter - 1] = Column.DataName;
                            }
                        }
                    }
                    else
                    {
                        // Columns without totals still take a slot, so later totals keep their
                        // column positions.
                        Counter++;
                    }
                }
            }
        }

        public int AddData(List<InterfaceReportColumnData> Data, int FromIndex)
        {
            // An out-of-range FromIndex adds nothing and returns Data.Count.
            if ((FromIndex >= 0) && (FromIndex < Data.Count))
            {
                ReportColumn GroupByColumn = Definition.Columns.GroupColumn;
                int ToIndex = 0;

                // No group by column so include everything int he group!
                if (GroupByColumn == null)
                    ToIndex = Data.Count - 1;
                else
                {
                    // Scans forward from FromIndex while each row's group-by value equals the
                    // first row's.
                    int i = FromIndex;
                    Object InitialData = Data[i].DataForName(GroupByColumn.DataName);
                    Object TestData = InitialData;
                    while (i < (Data.Count - 1))
                    {
                        i++;
                        TestData = Data[i].DataForName(GroupByColumn.DataName);
                        bool TheTest = false;
                        // Two nulls count as equal and a null against a value does not. Equals on
                        // boxed values also treats an Int32 1 and a decimal 1 as different.
                        if ((InitialData == null) && (TestData == null))
                            TheTest = true;
                        else if ((InitialData != null) && (TestData != null))
                        {
                            TheTest = TestData.Equals(InitialData);
                        }
                        if (TheTest == false)
                        {
                            // Steps back to the last matching row. With group values A, A, B
                            // starting at 0, the scan fails at index 2, so ToIndex is 1 and the
                            // method returns 2.
                            i--;
                            break;
                        }
                    }
                    ToIndex = i;
                }

                // Each row in the run is kept and added into the totals.
                for (int i = FromIndex; i <= ToIndex; i++)
                {
                    GroupData.Add(Data[i]);
                    AddDataToGroup(Data[i]);
                }
                return ToIndex + 1;
            }
            return Data.Count;
        }
    }
}
