/*
 * Splits one line of delimited text into fields, honoring double-quoted sections. GetParts calls
 * Parse repeatedly with a shared position. Parse reads tokens from NextChar and tracks whether it
 * is inside quotes. It returns one trimmed, unquoted field at each delimiter outside quotes or at
 * the end of the text. A delimiter as the last character adds a final empty field.
 */
using System;
using System.Collections.Generic;

namespace CSVDataLibrary
{
    public sealed class DelimitedTextParser
    {

        /// <summary>
        /// Delimiters are compared with whole NextChar tokens, which are one character or a doubled
        /// quote, so a longer delimiter never matches.
        /// </summary>
        private string mDelim = ","; // can just be one char for .NET

        public DelimitedTextParser(string Delimiter)
        {
            this.mDelim = Delimiter;
        }

        
        /// <summary>
        /// Returns one character and advances i; a doubled quote comes back as one token and
        /// advances by two. The test i &lt; Length - 2 means a doubled quote in the last two
        /// characters comes back as two single quotes.
        /// </summary>
        private string NextChar(string Str, ref int i)
        {
            if (i >= Str.Length)
                return "";

            if ((i < (Str.Length - 2)) & (Str.Substring(i, 1).Equals("\"")))
            {
                if (Str.Substring(i + 1, 1).Equals("\""))
                {
                    i = i + 2;
                    return "\"\"";
                }
            }

            string s = Str.Substring(i, 1);
            i = i + 1;

            return s;
        }

        private bool IsSeparatorOrEmpty(string charStr)
        {
            if (charStr.Equals(this.mDelim))
                return true;

            return (false);
        }

        private void NullAndAppend(ref string strOutput, string strToAppend)
        {
            if (strOutput == null)
                strOutput = "";

            strOutput += strToAppend;
        }

        /// <summary>
        /// Trims, removes one pair of surrounding quotes and turns each doubled quote into one in a
        /// single pass: "a""b" becomes a"b.
        /// </summary>
        private string HandleBlock(string strBlock)
        {
            strBlock = strBlock.Trim();
            if (strBlock.Length > 1)
            {
                if (strBlock.Substring(0, 1).Equals("\""))
                {
                    if (strBlock.Substring((strBlock.Length - 1), 1).Equals("\""))
                    {
                        strBlock = strBlock.Substring(1, ((strBlock.Length) - 2));
                    }
                }
            }

            strBlock = strBlock.Replace("\"\"", "\"");

            return (strBlock);
        }

        // parses out strBlocks that are wrapped in "", and takes out any
        // instances of "" inside those strBlocks - returns one strBlock at a time
        private string Parse(string Str, ref int i)
        {
            
            
            
            bool bInsideQuotes = false;
            string strChar  ="";
            string strBlock = null;

                while (true)
                {
                    strChar = NextChar(Str, ref i);

                    // At the end of the text, a field with no characters read returns null, which
                    // tells GetParts to stop; GetParts adds the trailing empty field itself.
                    if (strChar.Equals(""))
                    {
                        if(strBlock == null)
                            return (null);
                        else
                            return HandleBlock(strBlock);
                    }


                    // Each lone quote flips the flag, and the quote is still appended to the field
                    // for HandleBlock to strip. Doubled quotes arrive as one two-character token,
                    // so they never flip it.
                    if (bInsideQuotes)
                    {
                        if (strChar.Equals("\""))
                        {
                            bInsideQuotes = false;
                        }
                    }
                    else
                    {
                        if (strChar.Equals("\""))
                        {
                            bInsideQuotes = true;
                        }
                    }

                    // A delimiter inside quotes is kept as text. Outside quotes it ends the field,
                    // and two delimiters in a row give an empty field because strBlock becomes ""
                    // rather than null.
                    if (IsSeparatorOrEmpty(strChar))
                    {
                        if (bInsideQuotes)
                        {
                            NullAndAppend(ref strBlock,strChar);
                            continue;
                        }
                        else
                        {
                            if (strBlock == null)
                                strBlock = "";
                            return HandleBlock(strBlock);
                        }
                    }

                    NullAndAppend(ref strBlock, strChar);
                }
            
        }

        /// <summary>
        /// For example, a, "b,c" , gives a, b,c and a trailing empty field, while empty text gives
        /// an empty list.
        /// </summary>
        public List<string> GetParts(string Str)
        {
            List<string> ListOfParts = new List<string>();

            

            int i = 0;
            string strBlock = Parse(Str, ref i);
            while (strBlock !=null)
            {
                ListOfParts.Add(strBlock);
                strBlock = Parse(Str, ref i);
                
            }

            if (Str.Length > 0)
            {
                if (IsSeparatorOrEmpty(Str.Substring(Str.Length - 1, 1)))
                {
                    ListOfParts.Add("");
                }

            }

            return ListOfParts;
        }
    }
}
