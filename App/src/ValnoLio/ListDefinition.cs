/*
 * Holds a list's columns, print options, identifier and version, and turns them into a simple XML
 * element and back. Save writes the identifier, version, an Options child and the columns onto one
 * element, and Load reads that same layout. ToXml, FromXml and CopyFrom all pass through this
 * Save/Load pair. Equality and merging look only at the columns.
 */
using System;


using PelviMexUtilities;
using NorreLix;


namespace ValnoLio
{
    public sealed class ListDefinition
    {
        private ListColumns mvarColumns = null; //local copy
        private string mvarUniqueID = "";
        private int mvarVersion = 0;

        private PrintOptions mvarOptions = null;

        /// <summary>
        /// Each new definition gets a fresh GUID identifier, version 1, and empty columns and
        /// options.
        /// </summary>
        public ListDefinition()
        {
            Columns = new ListColumns();
            UniqueID = System.Guid.NewGuid().ToString();

            Options = new PrintOptions();
            Version = 1;
        }

        #region Accessors
        public ListColumns Columns
        {
            get { return mvarColumns; }
            set { mvarColumns = value; }
        }

        public string UniqueID
        {
            get { return mvarUniqueID; }
            set { mvarUniqueID = value;}
        }

        public int Version
        {
            get { return mvarVersion; }
            set { mvarVersion = value; }
        }

        public PrintOptions Options
        {
            get { return mvarOptions; }
            set { mvarOptions = value; }
        }


        #endregion

        /// <summary>
        /// Only the columns are compared, so two definitions with different UniqueID, Version or
        /// Options can still be equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ListDefinition))
            {
                return false;
            }

            ListDefinition listDefinition = (ListDefinition)obj;

            return Columns.Equals(listDefinition.Columns); 
        }


        /// <summary>
        /// Only the columns are merged. A null argument throws when its Columns is read.
        /// </summary>
        public void Merge(ListDefinition DefinitionToMerge)
        {
            Columns.MergeColumnsFrom(DefinitionToMerge.Columns);
        }

        public string ToXml()
        {
            CSimpleXmlElement XmlElement = new CSimpleXmlElement("ListDefinition");
            Save(XmlElement);

            return XmlElement.TheXml;
        }

        /// <summary>
        /// Any exception from parsing or loading is swallowed, and the method returns null instead.
        /// </summary>
        public static ListDefinition FromXml(string TheXml)
        {
            try
            {
                CSimpleXmlElement NewElement = CSimpleXmlElement.LoadXml(TheXml);
                ListDefinition newListDefinition = new ListDefinition();
                newListDefinition.Load(NewElement);
                return newListDefinition;
            }
            catch (Exception)
            {
            }
            return null;
        }


        public void Save(CSimpleXmlElement Element)
        {
            Element.AddChildElement("UniqueID", UniqueID);
            Element.AddChildElement("Version", Version.ToString());

            CSimpleXmlElement OptionsElement = Element.AddChildElement("Options");
            Options.AddToData(OptionsElement);


            Columns.Save(Element);
        }

        public void Load(CSimpleXmlElement Element)
        {
            UniqueID = Element.GetElement("UniqueID", "");
            // A missing or empty identifier is replaced with a new GUID, so a loaded definition
            // never keeps an empty UniqueID.
            if (UniqueID == "")
                UniqueID = Guid.NewGuid().ToString();


            // Version falls back to 1 when the element gives none, matching the constructor's
            // default.
            Version = Element.GetElementAsInt("Version", 1);

            Columns.Load(Element);

            CSimpleXmlElement OptionsElement = Element.GetSimpleXmlElement("Options");
            // When there is no Options child, the options are reset to defaults rather than kept
            // as they were.
            if (OptionsElement != null)
            {
                Options.LoadFromData(OptionsElement);
            }
            else
            {
                Options.Default();
            }
        }

        /// <summary>
        /// Copies by saving FromList into a temporary element and loading it here. This instance
        /// then takes FromList's UniqueID and Version along with its columns and options.
        /// </summary>
        public void CopyFrom(ListDefinition FromList)
        {
            CSimpleXmlElement Element = new CSimpleXmlElement("ListDefinition");
            FromList.Save(Element);
            Load(Element);
        }
    }
}
