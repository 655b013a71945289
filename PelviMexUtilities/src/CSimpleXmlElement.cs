using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace PelviMexUtilities
{
    /// <summary>
    /// An XML element with simple named children, used to save and load data as XML.
    /// </summary>
    public class CSimpleXmlElement
    {
        private readonly XmlElement m_Element;

        public CSimpleXmlElement(string Name)
        {
            XmlDocument doc = new XmlDocument();
            m_Element = doc.CreateElement(Name);
            doc.AppendChild(m_Element);
        }

        private CSimpleXmlElement(XmlElement Element)
        {
            m_Element = Element;
        }

        /// <summary>
        /// Parses XML text and gives its root element, or null when the text does not parse.
        /// </summary>
        public static CSimpleXmlElement LoadXml(string Xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(Xml);
                return new CSimpleXmlElement(doc.DocumentElement);
            }
            catch (XmlException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// The XML of this element, itself included.
        /// </summary>
        public string TheXml
        {
            get { return m_Element.OuterXml; }
        }

        public string Value
        {
            get { return m_Element.InnerText; }
        }

        public CSimpleXmlElement AddChildElement(string Name)
        {
            XmlElement child = m_Element.OwnerDocument.CreateElement(Name);
            m_Element.AppendChild(child);
            return new CSimpleXmlElement(child);
        }

        /// <summary>
        /// Adds a child holding the value as text; names may repeat.
        /// </summary>
        public CSimpleXmlElement AddChildElement(string Name, string Value)
        {
            CSimpleXmlElement child = AddChildElement(Name);
            child.m_Element.InnerText = Value ?? "";
            return child;
        }

        /// <summary>
        /// The text of the first child with the name, or "" when there is none.
        /// </summary>
        public string GetElement(string Name)
        {
            return GetElement(Name, "");
        }

        public string GetElement(string Name, string Default)
        {
            CSimpleXmlElement child = GetSimpleXmlElement(Name);
            return child == null ? Default : child.Value;
        }

        // Missing or unparsable text gives the default.
        public int GetElementAsInt(string Name, int Default)
        {
            int value;
            return int.TryParse(GetElement(Name).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : Default;
        }

        public double GetElementAsDouble(string Name, double Default)
        {
            double value;
            return double.TryParse(GetElement(Name).Trim(), NumberStyles.Float, CNumericGlobalization.BritishFormat(), out value) ? value : Default;
        }

        public decimal GetElementAsDecimal(string Name, decimal Default)
        {
            decimal value;
            return decimal.TryParse(GetElement(Name).Trim(), NumberStyles.Number, CNumericGlobalization.BritishFormat(), out value) ? value : Default;
        }

        /// <summary>
        /// The first child with the name (or at the slash path), or null.
        /// </summary>
        public CSimpleXmlElement GetSimpleXmlElement(string NameOrPath)
        {
            List<CSimpleXmlElement> found = GetSimpleXmlElements(NameOrPath);
            return found.Count > 0 ? found[0] : null;
        }

        /// <summary>
        /// The children with the name, or the elements at a slash path such as "Images/Image", in
        /// document order.
        /// </summary>
        public List<CSimpleXmlElement> GetSimpleXmlElements(string NameOrPath)
        {
            List<CSimpleXmlElement> found = new List<CSimpleXmlElement>();
            found.Add(this);
            foreach (string name in NameOrPath.Split('/'))
            {
                List<CSimpleXmlElement> next = new List<CSimpleXmlElement>();
                foreach (CSimpleXmlElement parent in found)
                {
                    foreach (XmlNode node in parent.m_Element.ChildNodes)
                    {
                        if (node is XmlElement && node.Name == name)
                        {
                            next.Add(new CSimpleXmlElement((XmlElement)node));
                        }
                    }
                }
                found = next;
            }
            return found;
        }
    }
}
