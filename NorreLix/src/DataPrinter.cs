/*
 * Lays out a report's prepared lines on printed pages with System.Drawing. Initialise runs first,
 * taking the renderer's lines and building one font and colour per line style. ResetPrintPage then
 * rewinds to the first line and page, and each PrintPage call draws one page and says whether
 * another is needed, so a print loop calls it until it returns false. mNextLine carries the
 * position from one call to the next. Draw does all line drawing, choosing one text or per-column
 * cells and adding shading and rules by style, while DrawHeading adds the title and filter table
 * on page one only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NorreLix
{
    /// <summary>
    /// Prints the renderer's lines page by page inside the margins, with the column titles at
    /// the top of each page and, when ShowFooter is set, the page number below. The first page
    /// starts with the report title and the filter table when the options ask for them.
    /// </summary>
    public sealed class DataPrinter
    {
        /// <summary>
        /// The surface and rectangles for the page being drawn; PrintPage keeps every line within
        /// MarginBounds and puts the footer below its bottom.
        /// </summary>
        public sealed class DeviceContext
        {
            public Graphics g;
            public Rectangle PageBounds;
            public Rectangle MarginBounds;
        }

        internal enum T_LINE_STYLE
        {
            REPORT_TITLE,
            FILTER_TABLE,
            COLUMN_TITLE,
            GROUP_TITLE,
            DATA,
            GROUP_TOTALS,
            OVERALL_TOTALS
        }

        /// <summary>
        /// One printed line: a text across the page, or one cell per printed column.
        /// </summary>
        internal sealed class PrintLine
        {
            public T_LINE_STYLE Style;
            /// <summary>
            /// When not null, the line is drawn as this one text and Cells is ignored; when null,
            /// Cells must be set, as Draw reads its length.
            /// </summary>
            public string Text;
            public string[] Cells;
            public bool Shaded;

            public PrintLine(T_LINE_STYLE TheStyle, string TheText, string[] TheCells)
            {
                Style = TheStyle;
                Text = TheText;
                Cells = TheCells;
            }
        }

        private bool mShowFooter;
        private PrintOptions mOptions;
        private ReportRenderer mRenderer;
        private List<PrintLine> mLines = new List<PrintLine>();
        /// <summary>
        /// One font and one colour per line style, filled by SetStyle; looking up a style that is
        /// absent here throws.
        /// </summary>
        private Dictionary<T_LINE_STYLE, Font> mFonts = new Dictionary<T_LINE_STYLE, Font>();
        private Dictionary<T_LINE_STYLE, Color> mColours = new Dictionary<T_LINE_STYLE, Color>();
        /// <summary>
        /// Index of the first line not yet printed; it persists between PrintPage calls so each
        /// page resumes where the last one stopped.
        /// </summary>
        private int mNextLine;
        private int mPageNumber;

        public bool ShowFooter
        {
            get { return mShowFooter; }
            set { mShowFooter = value; }
        }

        /// <summary>
        /// Takes the fonts and colours from the options and the lines from the renderer, once
        /// for each print job.
        /// </summary>
        public void Initialise(DeviceContext dc, PrintOptions Options, ReportRenderer Renderer, float MaxColWidth)
        {
            // Set before the SetStyle calls, which read the base font family and size from it.
            mOptions = Options;
            mRenderer = Renderer;
            mLines = Renderer.Lines();
            SetStyle(T_LINE_STYLE.REPORT_TITLE, Options.ReportTitleFontSizeOverBase, FontStyle.Bold, Options.ReportTitleColour);
            SetStyle(T_LINE_STYLE.FILTER_TABLE, Options.FilterTableFontSizeOverBase, FontStyle.Regular, Options.ColumnDataColour);
            SetStyle(T_LINE_STYLE.COLUMN_TITLE, Options.ColumnTitleFontSizeOverBase, FontStyle.Bold, Options.ColumnTitleColour);
            SetStyle(T_LINE_STYLE.GROUP_TITLE, Options.GroupTitleFontSizeOverBase, FontStyle.Bold, Options.GroupTitleColour);
            SetStyle(T_LINE_STYLE.DATA, Options.ColumnDataFontSizeOverBase, FontStyle.Regular, Options.ColumnDataColour);
            SetStyle(T_LINE_STYLE.GROUP_TOTALS, Options.GroupTotalsFontSizeOverBase, FontStyle.Bold, Options.GroupTotalsColour);
            SetStyle(T_LINE_STYLE.OVERALL_TOTALS, Options.OverallTotalsFontSizeOverBase, FontStyle.Bold, Options.OverallTotalsColour);
        }

        private void SetStyle(T_LINE_STYLE Style, int SizeOverBase, FontStyle TheFontStyle, Color Colour)
        {
            // The size is the base size plus the style's offset, never below 1: a base of 10 with
            // an offset of 4 gives 14, and with an offset of -12 gives 1. Assigning by key
            // replaces the font from an earlier job.
            mFonts[Style] = new Font(mOptions.FontFamily, Math.Max(1, mOptions.FontSize + SizeOverBase), TheFontStyle);
            mColours[Style] = Colour;
        }

        /// <summary>
        /// Without this before a job's first page, a second job would start past the last line and
        /// carry on the old page count.
        /// </summary>
        public void ResetPrintPage(DeviceContext dc)
        {
            mNextLine = 0;
            mPageNumber = 0;
        }

        /// <summary>
        /// Prints the next page; true when more pages follow.
        /// </summary>
        public bool PrintPage(DeviceContext dc)
        {
            mPageNumber++;
            float y = mPageNumber == 1 ? DrawHeading(dc, dc.MarginBounds.Top) : dc.MarginBounds.Top;
            // Column titles repeat at the top of every page, drawn as a cell line so they take the
            // columns' positions and alignment.
            y = Draw(dc, new PrintLine(T_LINE_STYLE.COLUMN_TITLE, null, mRenderer.ColumnTitles()), y);
            bool Printed = false;
            while (mNextLine < mLines.Count)
            {
                PrintLine Line = mLines[mNextLine];
                // A line that would cross the bottom margin moves to the next page, but only once
                // something has been printed here: a page's first line is always drawn, even when
                // too tall, so no page comes out empty and the loop always advances.
                if (Printed && y + Height(dc, Line.Style) > dc.MarginBounds.Bottom)
                    break;
                y = Draw(dc, Line, y);
                mNextLine++;
                Printed = true;
            }
            if (ShowFooter)
            {
                using (StringFormat Format = new StringFormat())
                using (Brush TheBrush = new SolidBrush(mColours[T_LINE_STYLE.DATA]))
                {
                    Format.Alignment = StringAlignment.Center;
                    // The footer sits 20 units below the bottom margin in a 40-unit band across
                    // the margin width, centred, in the data font and colour.
                    RectangleF Footer = new RectangleF(dc.MarginBounds.Left, dc.MarginBounds.Bottom + 20, dc.MarginBounds.Width, 40);
                    dc.g.DrawString("Page " + mPageNumber, mFonts[T_LINE_STYLE.DATA], TheBrush, Footer, Format);
                }
            }
            return mNextLine < mLines.Count;
        }

        // The report title, then a table of the filtered columns' titles and filters, each as the
        // options ask; gives the height below them.
        private float DrawHeading(DeviceContext dc, float y)
        {
            if (mOptions.ShowReportTitle)
                y = Draw(dc, new PrintLine(T_LINE_STYLE.REPORT_TITLE, mRenderer.Title, null), y);
            List<string[]> Filters = mRenderer.FilterRows();
            if (!mOptions.ShowFilterTable || Filters.Count == 0)
                return y;
            Font TheFont = mFonts[T_LINE_STYLE.FILTER_TABLE];
            float h = Height(dc, T_LINE_STYLE.FILTER_TABLE);
            float Left = dc.MarginBounds.Left;
            float Split = 0;
            foreach (string[] Row in Filters)
                Split = Math.Max(Split, dc.g.MeasureString(Row[0], TheFont).Width + 4);
            using (Brush Shade = new SolidBrush(mOptions.FilterTableShadingColor))
            using (Pen Border = new Pen(mOptions.FilterTableBorderColor))
            using (Brush TheBrush = new SolidBrush(mColours[T_LINE_STYLE.FILTER_TABLE]))
            {
                foreach (string[] Row in Filters)
                {
                    dc.g.FillRectangle(Shade, Left, y, dc.MarginBounds.Width, h);
                    dc.g.DrawRectangle(Border, Left, y, dc.MarginBounds.Width, h);
                    dc.g.DrawLine(Border, Left + Split, y, Left + Split, y + h);
                    dc.g.DrawString(Row[0], TheFont, TheBrush, Left + 2, y);
                    dc.g.DrawString(Row[1], TheFont, TheBrush, Left + Split + 2, y);
                    y += h;
                }
            }
            // One blank row's height is left under the table; when no table is drawn, the early
            // return leaves no gap.
            return y + h;
        }

        private float Height(DeviceContext dc, T_LINE_STYLE Style)
        {
            // The font's line height on this surface plus 2 units of spacing; every line's height
            // and the page-fit check use it.
            return mFonts[Style].GetHeight(dc.g) + 2;
        }

        private float Draw(DeviceContext dc, PrintLine Line, float y)
        {
            Graphics g = dc.g;
            float h = Height(dc, Line.Style);
            float Left = dc.MarginBounds.Left;
            float Right = dc.MarginBounds.Right;
            if (Line.Shaded)
            {
                using (Brush Shade = new SolidBrush(mOptions.AlternateLineColour))
                    g.FillRectangle(Shade, Left, y, Right - Left, h);
            }
            // Totals get a rule along their top edge, separating them from the lines above; column
            // titles get theirs along the bottom edge.
            if (Line.Style == T_LINE_STYLE.GROUP_TOTALS)
                Rule(g, mOptions.GroupTotalsLineThickness, mOptions.GroupTotalsLineColour, Left, Right, y);
            if (Line.Style == T_LINE_STYLE.OVERALL_TOTALS)
                Rule(g, mOptions.OverallTotalsLineThickness, mOptions.OverallTotalsLineColour, Left, Right, y);
            using (Brush TheBrush = new SolidBrush(mColours[Line.Style]))
            {
                if (Line.Text != null)
                {
                    g.DrawString(Line.Text, mFonts[Line.Style], TheBrush, Left, y);
                }
                else
                {
                    List<ColumnRenderers.ColumnRenderer> Columns = mRenderer.ColRenderers.Columns;
                    // Cells are matched to columns by position; cells beyond the column count, or
                    // columns beyond the cell count, are skipped.
                    for (int i = 0; i < Columns.Count && i < Line.Cells.Length; i++)
                    {
                        using (StringFormat Format = new StringFormat(StringFormatFlags.NoWrap))
                        {
                            Format.Trimming = StringTrimming.EllipsisCharacter;
                            Format.Alignment = Columns[i].Column.Align == T_HORIZONTAL_ALIGNMENT.RIGHT ? StringAlignment.Far
                                : Columns[i].Column.Align == T_HORIZONTAL_ALIGNMENT.CENTRE ? StringAlignment.Center : StringAlignment.Near;
                            RectangleF Cell = new RectangleF(Left + Columns[i].Left, y, Columns[i].Width, h);
                            g.DrawString(Line.Cells[i], mFonts[Line.Style], TheBrush, Cell, Format);
                        }
                    }
                }
            }
            if (Line.Style == T_LINE_STYLE.COLUMN_TITLE)
                Rule(g, mOptions.ColumnTitleLineThickness, mOptions.ColumnTitleLineColour, Left, Right, y + h);
            return y + h;
        }

        private static void Rule(Graphics g, int Thickness, Color Colour, float Left, float Right, float y)
        {
            // A thickness of zero or less draws no rule, so a thickness of 0 turns that rule off.
            if (Thickness <= 0)
                return;
            using (Pen ThePen = new Pen(Colour, Thickness))
                g.DrawLine(ThePen, Left, y, Right, y);
        }
    }
}
