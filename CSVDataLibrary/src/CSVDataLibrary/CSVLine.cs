/*
 * Holds the cells of one CSV row and answers typed questions about them. Cells come either from
 * raw text, split by a comma DelimitedTextParser, or from a DataRow, where non-string items become
 * empty text. The ValueIs* methods check whether a cell can be read as a type within bounds, and
 * the matching ValueAs* methods convert it, falling back to a default when parsing fails.
 * CSVAttribute.ExtractData calls a check before its conversion. The private split helpers are
 * separate hand-written comma splitters built on SubStrLine and GetStrChar.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace CSVDataLibrary
{
    public sealed class CSVLine
    {
        private string[] mValues;
        /// <summary>
        /// Each line creates its own comma parser.
        /// </summary>
        private DelimitedTextParser mParser = new DelimitedTextParser(",");

        public CSVLine(string RawText)
        {
            List<string> listOfValues;

            listOfValues = mParser.GetParts(RawText);
            this.mValues = listOfValues.ToArray();
        }

        /// <summary>
        /// Only string items are kept; numbers, dates or DBNull become empty text, so the typed
        /// checks then see an empty cell.
        /// </summary>
        public CSVLine(DataRow Row)
        {
            object[] objs = Row.ItemArray;
            mValues = new string[objs.Length];
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i] is string)
                {
                    this.mValues[i] = objs[i] as string;
                }
                else
                {
                    this.mValues[i] = "";
                }
            }
        }

        /// <summary>
        /// Takes the inclusive range startPos..endPos, trims it, and strips one pair of surrounding
        /// quotes. It then collapses doubled quotes. For example, "a""""b" becomes a""""b, then
        /// a""b, then a"b. Text of length 0 or 1 is only trimmed.
        /// </summary>
        private string SubStrLine(string strLine, int startPos, int endPos)
        {
            string s = strLine.Substring(startPos, endPos + 1 - startPos);
            s = s.Trim();
            if (s.Length > 1)
            {
                if (s.Substring(0, 1).Equals("\""))
                {
                    if (s.Substring(s.Length - 1, 1).Equals("\""))
                    {
                        s = s.Substring(1, s.Length - 2);
                    }
                }

                int starting_length = s.Length;

                // Replace runs again while it keeps shortening the text, because one pass turns
                // four quotes into two; the loop stops when a pass changes nothing.
                while (true)
                {
                    s = s.Replace("\"\"", "\"");
                    if (s.Length == starting_length)
                        break;
                    else
                        starting_length = s.Length;
                }


            }
            return s;
        }

        /// <summary>
        /// Walks the text once. A quote makes it jump to the next quote, and the field ends at that
        /// closing quote; startPos = idx + 1 then skips the comma that follows. A comma outside
        /// quotes ends a field. Text after the last split becomes the final field, and a trailing
        /// comma adds an empty final field. Trace: a,"b,c",d gives "a" at the first comma, then
        /// "b,c" at the closing quote, then "d" as the remainder.
        /// </summary>
        private List<string> basicSplit(string strRawLine)
        {
            List<string> Values = new List<string>();

            string sItem = "";
            int idx = 0;
            int startPos = 0;

            while (idx < strRawLine.Length)
            {
                if (strRawLine.Substring(idx, 1).Equals("\""))
                {
                    idx += 1;

                    while ((idx < strRawLine.Length) && (strRawLine.Substring(idx, 1) != "\""))
                    {
                        idx += 1;
                    }

                    if (idx < strRawLine.Length)
                    {
                        if (strRawLine.Substring(idx, 1).Equals("\""))
                        {
                            idx += 1;

                            sItem = SubStrLine(strRawLine, startPos, idx - 1);
                            Values.Add(sItem);
                            startPos = idx + 1;
                        }
                    }
                }
                else if (strRawLine.Substring(idx, 1).Equals(","))
                {
                    sItem = SubStrLine(strRawLine, startPos, idx - 1);
                    Values.Add(sItem);
                    startPos = idx + 1;
                }

                idx += 1;
            }

            if (startPos < strRawLine.Length)
            {
                sItem = SubStrLine(strRawLine, startPos, strRawLine.Length - 1);
                Values.Add(sItem);
            }
            else
            {
                if (strRawLine.Length != 0)
                {
                    if (strRawLine.Substring(strRawLine.Length - 1).Equals(","))
                    {
                        Values.Add("");
                    }
                }
            }

            return Values;
        }

        /// <summary>
        /// Like basicSplit, except that after the closing quote it also steps over any further run
        /// of quotes. The quoted field is emitted only when characters follow it. For example,
        /// "ab",c gives ab (range 0..3 unquoted) and then c.
        /// </summary>
        private List<string> basicSplitNoQuote(string strRawLine)
        {

            List<string> Values = new List<string>();

            string sItem;
            int idx = 0;
            int startPos = 0;

            while (idx < strRawLine.Length)
            {
                if (strRawLine.Substring(idx, 1).Equals("\""))
                {
                    idx += 1;

                    while ((idx < strRawLine.Length) && (strRawLine.Substring(idx, 1) != "\""))
                    {
                        idx += 1;
                    }

                    while ((idx < strRawLine.Length) && (strRawLine.Substring(idx, 1) == "\""))
                    {
                        idx += 1;
                    }

                    if (idx < strRawLine.Length)
                    {
                        sItem = SubStrLine(strRawLine, startPos, idx - 1);
                        Values.Add(sItem);
                        startPos = idx + 1;
                    }
                }
                else if (strRawLine.Substring(idx, 1).Equals(","))
                {
                    sItem = SubStrLine(strRawLine, startPos, idx - 1);
                    Values.Add(sItem);
                    startPos = idx + 1;
                }
                idx += 1;
            }

            if (startPos < strRawLine.Length)
            {
                sItem = SubStrLine(strRawLine, startPos, strRawLine.Length - 1);
                Values.Add(sItem);
            }
            else
            {
                if (strRawLine.Length != 0)
                {
                    if (strRawLine.Substring(strRawLine.Length - 1).Equals(","))
                    {
                        Values.Add("");
                    }
                }
            }

            return Values;

        }


        /// <summary>
        /// Returns the character at Idx and advances by one. A doubled quote comes back as one
        /// two-character token and advances by two. Past the end it returns empty text and leaves
        /// Idx unchanged.
        /// </summary>
        private string GetStrChar(ref int Idx, string Str)
        {
            if (Idx < Str.Length)
            {
                string s = Str.Substring(Idx, 1);
                if (s.Equals("\""))
                {
                    if (Idx < (Str.Length - 1))
                    {
                        string s1 = Str.Substring(Idx + 1, 1);
                        if (s1.Equals("\""))
                        {
                            Idx = Idx + 2;
                            return "\"\"";
                        }
                    }
                }
                Idx = Idx + 1;
                return s;
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Builds fields from GetStrChar tokens, so a doubled quote stays a pair and never closes a
        /// quoted run. A lone quote starts copying until the next lone quote. Quotes and spaces
        /// stay in the field text because SubStrLine is not used here.
        /// </summary>
        private List<string> basicSplitNoEmbedded(string strRawLine)
        {
            List<string> Values = new List<string>();

            string sItem = "";
            int idx = 0;

            while (idx < strRawLine.Length)
            {
                string s = GetStrChar(ref idx, strRawLine);

                if (s.Equals("\""))
                {
                    sItem += s;
                    s = GetStrChar(ref idx, strRawLine);
                    sItem += s;

                    while (!s.Equals("\""))
                    {
                        s = GetStrChar(ref idx, strRawLine);
                        sItem += s;
                    }

                    if (idx < strRawLine.Length)
                    {
                        Values.Add(sItem);
                        sItem = "";
                    }
                }
                else if (s.Equals(","))
                {
                    Values.Add(sItem);
                    sItem = "";
                }
                else
                {
                    sItem += s;
                }
            }

            // A non-empty remainder becomes the last field; otherwise a trailing comma still adds
            // one empty last field.
            if (sItem != "")
            {
                Values.Add(sItem);
            }
            else
            {
                if (strRawLine.Length != 0)
                {
                    if (strRawLine.Substring(strRawLine.Length - 1).Equals(","))
                    {
                        Values.Add("");
                    }

                }
            }

            return Values;
        }
        /// <summary>
        /// Returns the internal array itself, so a caller that changes an entry changes this line.
        /// </summary>
        public string[] Values
        {
            get
            {
                return mValues;
            }
        }

        public int NumValues
        {
            get
            {
                if (mValues != null)
                {
                    return mValues.Length;
                }
                else
                    return 0;
            }

        }

        /// <summary>
        /// A column at or past the end reads as empty text, which the ValueIs* checks then treat
        /// like an empty cell.
        /// </summary>
        public string ValueAsString(int Col)
        {
            if (Col < mValues.Length)
            {
                return mValues[Col];
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Unparsable or missing cells give 0, the same as a cell holding 0, so ValueIsInt is
        /// needed to tell them apart.
        /// </summary>
        public int ValueAsInt(int Col)
        {
            string s = this.ValueAsString(Col);
            int i;
            if (int.TryParse(s, out i))
            {
                return i;
            }
            else
            {
                return 0;
            }
        }

        public decimal ValueAsDecimal(int Col)
        {
            string s = this.ValueAsString(Col);
            decimal d;

            if (decimal.TryParse(s, out d))
            {
                return d;
            }
            else
                return 0.0m;
        }

        /// <summary>
        /// t, true, ok, yes and 1 give true in any case and with surrounding spaces; any other
        /// text, including false, no and 0, gives false.
        /// </summary>
        public bool ValueAsBool(int Col)
        {
            string s = this.ValueAsString(Col);
            if (s == null)
                return false;

            s = s.ToLower().Trim();

            if (
                s.Equals("t") ||
                s.Equals("true") ||
                s.Equals("ok") ||
                s.Equals("yes") ||
                s.Equals("1"))

                return true;
            else
                return false;
        }

        /// <summary>
        /// A cell that does not parse gives today's date at midnight rather than an error. Parsing
        /// follows the current culture's date formats.
        /// </summary>
        public DateTime ValueAsDateTime(int Col)
        {
            string s = this.ValueAsString(Col);
            DateTime d;

            if (DateTime.TryParse(s, out d))
            {
                return d;
            }
            else
            {
                return DateTime.Today;
            }
        }

        /// <summary>
        /// Empty text, including a missing column, counts as valid. Otherwise the text must parse
        /// as an int within Min..Max inclusive. With 1..10, "10" passes, while "11" and "1.5" fail.
        /// </summary>
        public bool ValueIsInt(int Col, int Min, int Max)
        {
            string s = this.ValueAsString(Col);
            if (s == "")
                return true;

            int i;

            if (int.TryParse(s, out i))
            {
                if (i < Min)
                {
                    return (false);
                }
                else
                {
                    if (i > Max)
                        return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts the five true words of ValueAsBool plus false, no and 0. Unlike the numeric
        /// checks, empty text is not valid here.
        /// </summary>
        public bool ValueIsBool(int Col)
        {
            string s = this.ValueAsString(Col);
            if (s == null)
                return false;

            s = s.ToLower().Trim();

            if (
                s.Equals("t") ||
                s.Equals("true") ||
                s.Equals("ok") ||
                s.Equals("yes") ||
                s.Equals("false") ||
                s.Equals("no") ||
                s.Equals("0") ||
                s.Equals("1"))
            {

                return (true);
            }
            else
            {
                return (false);
            }
        }

        /// <summary>
        /// Same rule as ValueIsInt: empty is valid; otherwise the text must parse as a decimal in
        /// the current culture and lie within Min..Max inclusive.
        /// </summary>
        public bool ValueIsDecimal(int Col, decimal Min, decimal Max)
        {
            string s = this.ValueAsString(Col);
            if (s == "")
                return true;

            decimal d;


            if (decimal.TryParse(s, out d))
            {
                if ((d < Min) || (d > Max))
                {
                    return false;
                }
                else
                    return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// There is no empty-cell exception here; empty text fails parsing, so a blank date cell is
        /// invalid.
        /// </summary>
        public bool ValueIsDateTime(int Col)
        {
            string s = this.ValueAsString(Col);
            DateTime d;

            if (DateTime.TryParse(s, out d))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Only the length is checked: with MaxLength 5, "abcde" passes, "abcdef" fails and empty
        /// text passes.
        /// </summary>
        public bool ValueIsString(int Col, int MaxLength)
        {
            string s = this.ValueAsString(Col);

            if (s == null)
                return false;

            if (s.Length > MaxLength)
                return false;

            return true;

        }


    }
}
