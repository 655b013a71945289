/*
 * Holds a named, ordered list of mapping strings and a flag for whether the first CSV row holds
 * headings, and writes them to or reads them from a CSimpleXmlElement parent. AddToData emits one
 * FirstRowContainsHeading child as "1" or "0", then one MAPPING child per list entry in list
 * order, then a Name child. LoadFromData reads the same element names back and replaces the list
 * contents. DuplicateMappings scans the list and reports the first non-empty entry that repeats.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelviMexUtilities;

namespace CSVDataLibrary
{
    public sealed class AttributeMappings
    {
        private bool mFirstRowHeadings;
        private List<string> mMappings; // Strings of field extracted from file

        private string mName;

        public AttributeMappings()
        {
            // The constructor defaults (headings on, empty name) match what LoadFromData ends with
            // when the parent gives back its defaults, so a fresh object and a loaded empty one
            // agree.
            this.Mappings = new List<string>();
            this.FirstRowContainsHeadings = true;
            this.Name = "";
        }

        public bool FirstRowContainsHeadings
        {
            get
            {
                return (this.mFirstRowHeadings);
            }
            set
            {
                this.mFirstRowHeadings = value;
            }
        }

        public List<string> Mappings
        {
            get
            {
                return mMappings;
            }
            set
            {
                mMappings = value;
            }
        }

        public string Name
        {
            get
            {
                return (this.mName);
            }
            set
            {
                this.mName = value;
            }
        }

        /// <summary>
        /// Returns the first non-empty mapping seen a second time, or empty text when none repeats.
        /// For example {"A","","","B","A"} gives "A", and {"",""} gives "" because empty entries
        /// are never compared.
        /// </summary>
        public string DuplicateMappings
        {
            get
            {
                // Check that there are no duplicate mappings in the
                // list of values

                string sRetVal = "";

                if (this.Mappings.Count > 0)
                {
                    List<string> tempList = new List<string>();

                    foreach (string sMapping in this.Mappings)
                    {
                        // only check non-empty mappings
                        if (!sMapping.Equals(""))
                        {
                            if (tempList.Contains(sMapping))
                            {
                                sRetVal = sMapping;
                                break;
                            }
                            else
                            {
                                tempList.Add(sMapping);
                            }
                        }
                    }

                    tempList.Clear();
                }

                return (sRetVal);
            }
        }

        public void AddToData(CSimpleXmlElement Parent)
        {
            // adds an element
            if (Parent != null)
            {
                Parent.AddChildElement("FirstRowContainsHeading",
                    (FirstRowContainsHeadings ? "1" : "0"));

                foreach (string sValue in this.Mappings)
                {
                    Parent.AddChildElement("MAPPING", sValue);
                }

                Parent.AddChildElement("Name", this.Name);
            }

        }

        public void LoadFromData(CSimpleXmlElement Parent)
        {
            if (Parent != null)
            {
                // Only a value of exactly 1 reads as true, so the "0" written by AddToData
                // round-trips to false.
                this.FirstRowContainsHeadings = (Parent.GetElementAsInt("FirstRowContainsHeading", 1) == 1);

                List<CSimpleXmlElement> sMaps =
                    Parent.GetSimpleXmlElements("MAPPING");


                // Clearing first makes a load replace the list rather than append to it; with no
                // MAPPING children the list ends empty.
                this.Mappings.Clear();
                if (sMaps != null)
                {
                    foreach (CSimpleXmlElement sMap in sMaps)
                    {
                        this.Mappings.Add(sMap.Value);
                    }
                }

                this.Name = Parent.GetElement("Name", "");
            }
        }
    }
}
