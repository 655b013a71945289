/*
 * Drives extraction from a loaded CSVFile. It calls StartOfData, then walks the rows in order.
 * Each row is announced with NewLine, passed cell by cell to the attributes and closed with
 * EndOfLine. Finally EndOfData receives whether the run stopped early. The attribute list is
 * positional: attribute n reads column n, and a null entry skips that column.
 */
using System;
using System.Collections.Generic;

namespace CSVDataLibrary
{
    public sealed class DataExtractorEngine
    {
        private CSVFile mData;
        private InterfaceAttributeData mInterface;
        private List<CSVAttribute> mAttributes;

        public DataExtractorEngine(CSVFile File, InterfaceAttributeData DataIF, List<CSVAttribute> Attributes)
        {
            mData = File;
            mInterface = DataIF;
            mAttributes = Attributes;
        }

        /// <summary>
        /// A failing attribute ends the row at once, and EndOfLine is then not called; EndOfLine's
        /// own result can also fail the row.
        /// </summary>
        private bool ExtractLine(int LineNo)
        {
            bool bDataOK = true;

            CSVLine l = mData.Line(LineNo);
            mInterface.NewLine(LineNo, l);

            int n = 0;
            while (n < mAttributes.Count)
            {
                CSVAttribute CSVAtt = mAttributes[n];
                if (CSVAtt != null)
                {
                    if (!CSVAtt.ExtractData(l, n, mInterface))
                    {
                        bDataOK = false;
                        break;
                    }
                }

                n++;
            }

            if (bDataOK)
            {
                bDataOK = mInterface.EndOfLine(bDataOK);
            }

            return (bDataOK);
        }

                                            



        /// <summary>
        /// The first failed row ends the whole run and later rows are not read. SkipFirstRow starts
        /// at row 1 to pass over a heading row.
        /// </summary>
        public void Extract(bool SkipFirstRow)
        {
            int NoLines;

            NoLines = mData.NumLines;

            bool Quit = false;

            mInterface.StartOfData();

            int StartLine = 0;

            if (SkipFirstRow)
            {
                StartLine = 1;
            }

            for (int n = StartLine; n < NoLines; n++)
            {
                if (!ExtractLine(n))
                {
                    Quit = true;
                    break;
                }
            }

            mInterface.EndOfData(Quit);
        }

    }
}
