/*
 * Loads a CSV file into a list of CSVLine objects and offers lookups by row and by heading.
 * OpenFile reads all text lines and rejoins physical lines that belong to one quoted field
 * spanning line breaks. It then parses each logical line with CSVLine. ColWithTitle and
 * UniqueValuesInCol treat row 0 as the heading row. Until OpenFile succeeds the list is null, and
 * the query members return -1, an empty list, 0 or null.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace CSVDataLibrary
{
    public sealed class CSVFile
    {
        private string mFileName = "";
        public List<CSVLine> mCSVLines;

        public CSVFile()
        {
            
        }

        /// <summary>
        /// Compares each trimmed, lower-cased heading with the lower-cased Title and returns the
        /// first matching column, or -1. The title is not trimmed, so " Qty" does not match a
        /// heading "Qty".
        /// </summary>
        public int ColWithTitle(string Title)
        {
            int col = -1;

            if (mCSVLines != null)
            {
                if (mCSVLines.Count > 0)
                {
                    CSVLine titleLine = mCSVLines[0];
                    string[] values = titleLine.Values;
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (values[i].Trim().ToLower().Equals(Title.ToLower()))
                        {
                            return i;
                        }
                    }
                }
            }

            return col;
        }

        /// <summary>
        /// Skips row 0 as headings, keeps values in first-seen order and ignores rows too short to
        /// have the column. Comparison is case-sensitive, so "A" and "a" are both kept.
        /// </summary>
        public List<string> UniqueValuesInCol(int Col)
        {
            List<string> uniqueValues = new List<string>();

            if (mCSVLines != null)
            {
                if (mCSVLines.Count > 0)
                {
                    for (int i = 1; i < mCSVLines.Count; i++)
                    {
                        CSVLine line = mCSVLines[i];
                        string[] values = line.Values;

                        if (Col < values.Length)
                        {
                            string ThisValue = values[Col];

                            if (!uniqueValues.Contains(ThisValue))
                                uniqueValues.Add(ThisValue);
                        }
                    }
                }
            }

            return uniqueValues;
        }


        public List<string> UniqueValuesInCol(string Title)
        {
            List<string> uniqueValues = new List<string>();
            int colNo = ColWithTitle(Title);

            if (colNo != -1)
            {
                uniqueValues = this.UniqueValuesInCol(colNo);
            }

            return uniqueValues;
        }

        /// <summary>
        /// Counts quote characters from the length lost when they are removed; 7 characters with 3
        /// quotes shrink to 4, giving 3.
        /// </summary>
        private int NumQuotes(string str)
        {

            int originalLength = str.Length;
            int newLength = str.Replace("\"", "").Length;
            return (originalLength - newLength);
        }

        /// <summary>
        /// An odd quote count means a quoted field is still open at the end of this line. Following
        /// lines are appended with a newline until the total count is even again. For example,
        /// lines [a,"x], [y",b] and [c] become [a,"x⏎y",b] and [c]. If the file ends first, the
        /// remainder is kept as one part.
        /// </summary>
        private List<string> ReCreateParts(string[] Parts)
        {
            int i = 0;
            List<string> newParts = new List<string>();

            while (i < Parts.Length)
            {
                if (NumQuotes(Parts[i]) % 2 == 1)
                {
                    string str = Parts[i];

                    i += 1;
                    while (i < Parts.Length)
                    {
                        str += Environment.NewLine + Parts[i];
                        i += 1;

                        if (NumQuotes(str) % 2 == 0)
                            break;
                   }
                   newParts.Add(str);
                }
                else
                {
                    newParts.Add(Parts[i]);
                    i += 1;
                }
            }
            return newParts;
        }

        /// <summary>
        /// Any exception while reading or parsing gives false. The name is stored before the
        /// attempt, and mCSVLines is replaced only after ReadAllLines and the rejoin succeed.
        /// </summary>
        public bool OpenFile(string FileName)
        {
            this.mFileName = FileName;

            string[] parts = null;
            try
            {
                // ReadAllLines drops the line breaks, which is why ReCreateParts puts a newline
                // back when it joins lines.
                parts = File.ReadAllLines(FileName);
                List<string> newParts = this.ReCreateParts(parts);

                this.mCSVLines = new List<CSVLine>();

                foreach (string str in newParts)
                {
                    this.mCSVLines.Add(new CSVLine(str));
                }
                newParts.Clear();

                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public int NumLines
        {
            get
            {
                int n = 0;
                if (this.mCSVLines != null)
                    n = this.mCSVLines.Count;

                return n;
            }
        }

        /// <summary>
        /// Returns null when no file is loaded or when Index is at or past the last row.
        /// </summary>
        public CSVLine Line(int Index)
        {
            CSVLine l = null;
            if (this.mCSVLines != null)
            {
                if (Index < this.mCSVLines.Count)
                    l = this.mCSVLines[Index];
            }

            return l;
        }

    }
}
