using System;
using System.Collections.Generic;
using PelviMexUtilities;

namespace NorreLix
{
    /// <summary>
    /// The columns of a report or list definition, in display order.
    /// </summary>
    public sealed class ListColumns
    {
        private const string XML_COLUMN = "Column";

        private List<ReportColumn> mColumns = new List<ReportColumn>();

        public List<ReportColumn> Columns
        {
            get { return mColumns; }
        }

        /// <summary>
        /// The first column that groups the rows, or null when the rows form one group.
        /// </summary>
        public ReportColumn GroupColumn
        {
            get { return mColumns.Find(delegate (ReportColumn C) { return C.GroupBy; }); }
        }

        /// <summary>
        /// Adds a copy of each of the other's columns whose kind this one lacks.
        /// </summary>
        public void MergeColumnsFrom(ListColumns Other)
        {
            foreach (ReportColumn Column in Other.Columns)
            {
                if (!mColumns.Exists(delegate (ReportColumn C) { return C.MatchKind(Column); }))
                {
                    CSimpleXmlElement Element = new CSimpleXmlElement(XML_COLUMN);
                    Column.Save(Element);
                    ReportColumn Copy = new ReportColumn();
                    Copy.Load(Element);
                    mColumns.Add(Copy);
                }
            }
        }

        /// <summary>
        /// Writes one child element per column under the element.
        /// </summary>
        public void Save(CSimpleXmlElement Element)
        {
            foreach (ReportColumn Column in mColumns)
            {
                Column.Save(Element.AddChildElement(XML_COLUMN));
            }
        }

        public void Load(CSimpleXmlElement Element)
        {
            mColumns.Clear();
            foreach (CSimpleXmlElement ColumnElement in Element.GetSimpleXmlElements(XML_COLUMN))
            {
                ReportColumn Column = new ReportColumn();
                Column.Load(ColumnElement);
                mColumns.Add(Column);
            }
        }

        /// <summary>
        /// Equal when both hold equal columns in the same order.
        /// </summary>
        public override bool Equals(object obj)
        {
            ListColumns Other = obj as ListColumns;
            if (Other == null || Other.Columns.Count != mColumns.Count)
                return false;
            for (int i = 0; i < mColumns.Count; i++)
            {
                if (!mColumns[i].Equals(Other.Columns[i]))
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return mColumns.Count;
        }
    }
}
