/*
 * Keeps an ordered list of customer messages and picks default messages from it. Each default
 * lookup scans in list order and returns the first flagged message. The quote and credit-note
 * lookups fall back to the general default, which falls back to the first entry, or null when the
 * list is empty. Both LoadFromData overloads replace the contents through Add. AddToData writes
 * each message as a "CustomerMessage" child, which is the name the XML loader reads back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelviMexUtilities;


namespace TelraDor
{
    public sealed class CCustomerMessageList : IDisposable
    {
        public static readonly string FILE_NAME = "CustomerMessages";

        /// <summary>
        /// Holds CCustomerMessage objects only, since every read casts items back to that type;
        /// order is insertion order.
        /// </summary>
        private ArrayList m_MessageList = new ArrayList();

        public CCustomerMessageList() 
        {
        }

        /// <summary>
        /// The first message with Default set wins; with none flagged, index 0 is used.
        /// </summary>
        public CCustomerMessage DefaultMessage()
        {
            foreach (CCustomerMessage CustomerMessage in m_MessageList)
            {
                if (CustomerMessage.Default)
                {
                    return CustomerMessage;
                }
            }

            if (m_MessageList.Count > 0)
            {
                return m_MessageList[0] as CCustomerMessage;
            }

            return null;
        }

        public CCustomerMessage DefaultQuoteMessage()
        {
            foreach (CCustomerMessage CustomerMessage in m_MessageList)
            {
                if (CustomerMessage.DefaultQuote)
                {
                    return CustomerMessage;
                }
            }

            return DefaultMessage();
        }

        public CCustomerMessage DefaultCreditNoteMessage() {
            foreach (CCustomerMessage CustomerMessage in m_MessageList) {
                if (CustomerMessage.DefaultCreditNote) {
                    return CustomerMessage;
                }
            }

            return DefaultMessage();
        }

        #region Delete a Message

        /// <summary>
        /// Matches by ID, not by reference, and removes only the first match. The result is the
        /// index to select next. With three items, deleting index 1 returns 1, where the former
        /// index 2 now sits. Deleting index 2, the last, returns 0. No match also returns 0.
        /// </summary>
        public int Delete(CCustomerMessage Message)
        {
            for (int i = 0; i < m_MessageList.Count; i++)
            {
                CCustomerMessage CustomerMessage = m_MessageList[i] as CCustomerMessage;

                if (CustomerMessage.ID == Message.ID)
                {
                    int PositionToSelect = -1;
                    if (i < (m_MessageList.Count - 1)) {
                        PositionToSelect = i;
                    }
                    else {
                        PositionToSelect = 0;
                    }

                    m_MessageList.RemoveAt(i);

                    return PositionToSelect;
                }
            }

            return 0;
        }

        #endregion



        #region Load and Save
        public bool LoadFromData(CSimpleXmlElement Element)
        {
            // The list is cleared before the null check, so a null element leaves the list empty,
            // and the method returns true on every path.
            m_MessageList.Clear();

            if (Element != null)
            {
                List<CSimpleXmlElement> MessageElements = Element.GetSimpleXmlElements("CustomerMessage");

                if (MessageElements != null)
                {
                    foreach (CSimpleXmlElement MessageElement in MessageElements)
                    {
                        CCustomerMessage CustomerMessage = new CCustomerMessage();
                        bool OK = CustomerMessage.LoadFromData(MessageElement);
                        // Messages go through Add, so a null entry is skipped while duplicates are
                        // kept.
                        Add(CustomerMessage);
                    }
                }
            }

            return true;
        }

        public bool LoadFromData(List<CCustomerMessage> CustomerMessages)
        {
            m_MessageList.Clear();

            if (CustomerMessages != null)
            {
                foreach (CCustomerMessage CustomerMessage in CustomerMessages)
                {
                    Add(CustomerMessage);
                }
            }

            return true;
        }

        public bool AddToData(CSimpleXmlElement Element)
        {
            foreach (CCustomerMessage CustomerMessage in m_MessageList)
            {
                // One child element is added per message, in list order, so an empty list adds
                // nothing.
                CSimpleXmlElement ItemElement = Element.AddChildElement("CustomerMessage");
                CustomerMessage.AddToData(ItemElement);
            }

            return true;
        }
        #endregion



        #region Queries

        /// <summary>
        /// The number of messages.
        /// </summary>
        public int NumberOfMessages
        {
            get { return m_MessageList.Count; }
        }

        #endregion



        #region Internal

        /// <summary>
        /// Adds a message.
        /// </summary>
        public void Add(CCustomerMessage Data)
        {
            if (Data != null)
            {
                m_MessageList.Add(Data);
            }
        }

        /// <summary>
        /// After each removal the scan restarts from index 0, because RemoveAt shifts later items
        /// down. For ["", "", "a"], the first two passes each remove index 0, and the third pass
        /// finds nothing and ends the loop. Only an exact empty string matches; a null Message is
        /// kept.
        /// </summary>
        public void RemoveEmptyMessages() {
            bool HasMessage = true;

            while (HasMessage) {
                HasMessage = false;
                for (int i = 0; i < m_MessageList.Count; i++) {
                    CCustomerMessage Message = (CCustomerMessage)m_MessageList[i];
                    if (Message.Message == "") {
                        HasMessage = true;
                        m_MessageList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        public CCustomerMessage MessageAtIndex(int Index)
        {
            // Only the upper bound is checked, so an index at or past the count returns null.
            if (Index >= this.NumberOfMessages)
            {
                return null;
            }

            return (CCustomerMessage)m_MessageList[Index];
        }
        #endregion

        public void Dispose()
        {
            m_MessageList.Clear();
            // Once the field is null, any later call that touches the list throws, so the instance
            // must not be used after Dispose.
            m_MessageList = null;
        }
    }
}
