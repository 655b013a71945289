// Stand-in for the C1Editor control (C1.Win.C1Editor.C1Editor): a plain UserControl that holds a
// live XHTML XmlDocument and applies the project's editing calls to it. It draws no HTML, and the
// vendor's dialogs (find, replace, picture, hyperlink, table) are not rebuilt: ShowDialog draws
// nothing. Only the members that the project calls are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace C1.Win.C1Editor
{
    public class C1Editor : UserControl, ISupportInitialize
    {
        internal const string XhtmlNamespace = "http://www.w3.org/1999/xhtml";
        private const string EMPTY_DOCUMENT = "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title></title></head><body></body></html>";

        private sealed class Snapshot
        {
            public string Xml;
            public int Start;
            public int Length;
        }

        private XmlDocument m_document;
        private string m_source;
        private EditorMode m_mode;
        private readonly C1TextRange m_selection;
        private readonly Stack<Snapshot> m_undo = new Stack<Snapshot>();
        private readonly Stack<Snapshot> m_redo = new Stack<Snapshot>();
        private Snapshot m_transaction;
        private int m_transactionDepth;

        public C1Editor()
        {
            Mode = EditorMode.Design;
            m_selection = new C1TextRange(this);
            LoadDocument(Parse(EMPTY_DOCUMENT));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public bool AcceptsTab { get; set; }

        public string DefaultTitle { get; set; }

        public string XmlExtensions { get; set; }

        // Leaving Source mode loads the source that was set.
        public EditorMode Mode
        {
            get { return m_mode; }
            set
            {
                m_mode = value;
                if (value != EditorMode.Source && m_source != null)
                {
                    LoadDocument(SourceDocument());
                }
            }
        }

        public XmlDocument Document
        {
            get { return m_document; }
        }

        public C1TextRange Selection
        {
            get { return m_selection; }
        }

        public object GetActiveXInstance()
        {
            return null;
        }

        #region Document

        public bool LoadXml(string xml, Uri baseUri)
        {
            XmlDocument doc;
            try
            {
                doc = Parse(xml);
            }
            catch (XmlException)
            {
                return false;
            }
            LoadDocument(doc);
            return true;
        }

        // Loads a file in the encoding that it declares; I/O and parse errors are thrown to the caller.
        public bool LoadXml(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                LoadDocument(Parse(XmlReader.Create(stream, ReaderSettings())));
            }
            return true;
        }

        public bool SaveXml(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                (m_source == null ? m_document : SourceDocument()).Save(writer);
            }
            return true;
        }

        // In Source mode the text set is kept as the source as it is, until FixSource loads it.
        public string Xml
        {
            get { return m_source ?? m_document.OuterXml; }
            set
            {
                if (Mode == EditorMode.Source)
                {
                    m_source = value;
                    return;
                }
                LoadDocument(Parse(value));
            }
        }

        public bool ValidateSource()
        {
            try
            {
                Parse(Xml);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        public void FixSource()
        {
            LoadDocument(Repair(Xml));
        }

        // The source that was set, repaired when it is not valid.
        private XmlDocument SourceDocument()
        {
            try
            {
                return Parse(m_source);
            }
            catch (XmlException)
            {
                return Repair(m_source);
            }
        }

        // HtmlAgilityPack repairs the source; its head and body, with the attributes of html and
        // body, are loaded as XHTML.
        internal static XmlDocument Repair(string source)
        {
            HtmlAgilityPack.HtmlDocument html = new HtmlAgilityPack.HtmlDocument();
            html.OptionOutputAsXml = true;
            html.LoadHtml(source ?? "");
            List<string> scripts = new List<string>();
            foreach (HtmlAgilityPack.HtmlNode node in html.DocumentNode.Descendants())
            {
                if (node.Name == "style" || node.Name == "script")
                {
                    scripts.Add(node.InnerText);
                }
            }
            // The XML output escapes each text's '&', so the text holds its characters, not entities.
            foreach (HtmlAgilityPack.HtmlTextNode text in html.DocumentNode.Descendants("#text"))
            {
                text.Text = HtmlAgilityPack.HtmlEntity.DeEntitize(text.Text);
            }
            HtmlAgilityPack.HtmlNode root = html.DocumentNode.SelectSingleNode("//html");
            HtmlAgilityPack.HtmlNode head = html.DocumentNode.SelectSingleNode("//head");
            HtmlAgilityPack.HtmlNode title = html.DocumentNode.SelectSingleNode("//title");
            HtmlAgilityPack.HtmlNode body = html.DocumentNode.SelectSingleNode("//body");
            string titleText = title == null ? "" : title.WriteContentTo();
            if (title != null)
            {
                title.Remove();
            }
            string headRest = head == null ? "" : head.WriteContentTo();
            if (head != null)
            {
                head.Remove();
            }
            string xml = EMPTY_DOCUMENT.Replace("<title>", "<title>" + titleText).Replace("</head>", headRest + "</head>");
            XmlDocument doc = Parse(xml.Replace("<body>", "<body>" + (body ?? root ?? html.DocumentNode).WriteContentTo()));
            // HtmlAgilityPack writes a style's or script's text in a commented CDATA section; the
            // text goes back as it was.
            XmlNodeList written = doc.SelectNodes("//*[local-name()='style' or local-name()='script']");
            for (int i = 0; i < written.Count && i < scripts.Count; i++)
            {
                written[i].InnerText = scripts[i];
            }
            CopyAttributes(root, doc.DocumentElement);
            CopyAttributes(body, BodyOf(doc));
            return doc;
        }

        private static void CopyAttributes(HtmlAgilityPack.HtmlNode from, XmlElement to)
        {
            if (from == null)
            {
                return;
            }
            foreach (HtmlAgilityPack.HtmlAttribute attribute in from.Attributes)
            {
                if (attribute.Name != "xmlns")
                {
                    to.SetAttribute(attribute.Name, attribute.DeEntitizeValue);
                }
            }
        }

        public override string Text
        {
            get
            {
                if (m_document == null)
                {
                    return base.Text;
                }
                StringBuilder sb = new StringBuilder();
                foreach (Piece piece in Pieces(null, 0))
                {
                    sb.Append(piece.Value);
                }
                return sb.ToString();
            }
            set
            {
                if (m_document == null)
                {
                    base.Text = value;
                    return;
                }
                // One paragraph a line; the body keeps its attributes.
                Change(delegate
                {
                    XmlElement body = Body;
                    while (body.HasChildNodes)
                    {
                        body.RemoveChild(body.FirstChild);
                    }
                    foreach (string line in (value ?? "").Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                    {
                        XmlElement p = CreateElement("p");
                        p.AppendChild(m_document.CreateTextNode(line));
                        body.AppendChild(p);
                    }
                });
                SetSelection(0, 0);
            }
        }

        internal static XmlDocument Parse(string xml)
        {
            return Parse(XmlReader.Create(new StringReader(xml ?? ""), ReaderSettings()));
        }

        private static XmlDocument Parse(XmlReader reader)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.PreserveWhitespace = true;
            using (reader)
            {
                doc.Load(reader);
            }
            KeepSpacesAsText(doc.DocumentElement);
            return doc;
        }

        // A DOCTYPE is read through the HTML entity declarations.
        private static XmlReaderSettings ReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = new HtmlEntityResolver();
            return settings;
        }

        // Serves every DTD that a document names as declarations of the HTML entities that
        // HtmlAgilityPack knows, so that the entities of the XHTML DTDs (&nbsp;, &eacute;, ...)
        // load as their characters. Nothing is fetched.
        private sealed class HtmlEntityResolver : XmlResolver
        {
            private static readonly string[] XML_ENTITIES = { "amp", "lt", "gt", "quot", "apos" };

            public override ICredentials Credentials
            {
                set { }
            }

            public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, int> entity in HtmlAgilityPack.HtmlEntity.EntityValue)
                {
                    if (Array.IndexOf(XML_ENTITIES, entity.Key) < 0)
                    {
                        sb.AppendFormat("<!ENTITY {0} \"&#{1};\">\n", entity.Key, entity.Value);
                    }
                }
                return new MemoryStream(Encoding.UTF8.GetBytes(sb.ToString()));
            }
        }

        // Whitespace between two pieces of inline content is text, such as the space between two
        // formatted words; whitespace beside a block, or at the start or end of its parent, is layout.
        private static void KeepSpacesAsText(XmlNode node)
        {
            for (XmlNode child = node.FirstChild; child != null; child = child.NextSibling)
            {
                bool space = child.NodeType == XmlNodeType.Whitespace || child.NodeType == XmlNodeType.SignificantWhitespace;
                if (space && IsInlineContent(child.PreviousSibling) && IsInlineContent(child.NextSibling))
                {
                    XmlNode text = node.OwnerDocument.CreateTextNode(child.Value);
                    node.ReplaceChild(text, child);
                    child = text;
                }
                KeepSpacesAsText(child);
            }
        }

        // Text, an inline format element, a link or a br.
        private static bool IsInlineContent(XmlNode node)
        {
            return node is XmlText || (node is XmlElement && (C1TextRange.IsInline(node.Name) || node.Name == "br"));
        }

        private void LoadDocument(XmlDocument doc)
        {
            m_document = doc;
            m_source = null;
            m_undo.Clear();
            m_redo.Clear();
            m_transaction = null;
            m_transactionDepth = 0;
            SetSelection(0, 0);
        }

        internal XmlElement Body
        {
            get { return BodyOf(m_document); }
        }

        internal static XmlElement BodyOf(XmlDocument document)
        {
            XmlNodeList bodies = document.GetElementsByTagName("body", document.DocumentElement.NamespaceURI);
            return bodies.Count > 0 ? (XmlElement)bodies[0] : document.DocumentElement;
        }

        internal XmlElement CreateElement(string name)
        {
            return m_document.CreateElement(name, m_document.DocumentElement.NamespaceURI);
        }

        #endregion

        #region Character offsets

        // One piece of the text that Text shows: a text node's characters, or the line break that a
        // br puts in, or a block that follows other text. Offsets count the characters of the pieces.
        internal sealed class Piece
        {
            public XmlNode Node;
            public int Start;
            public string Value;

            public int End
            {
                get { return Start + Value.Length; }
            }
        }

        // The pieces of the body's text in document order, up to the point (stop, index) of an
        // element, or all of them when stop is null.
        internal List<Piece> Pieces(XmlNode stop, int index)
        {
            List<Piece> pieces = new List<Piece>();
            AddPieces(Body, stop, index, pieces);
            return pieces;
        }

        private static bool AddPieces(XmlNode node, XmlNode stop, int index, List<Piece> pieces)
        {
            if (node is XmlText)
            {
                AddPiece(pieces, node, node.Value);
                return false;
            }
            if (!(node is XmlElement))
            {
                return false;
            }
            Piece last = pieces.FindLast(delegate (Piece p) { return p.Value.Length > 0; });
            if (node.Name == "br" || (C1TextRange.IsBlock(node.Name) && last != null && last.Node is XmlText))
            {
                AddPiece(pieces, node, Environment.NewLine);
            }
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                if (node == stop && i == index)
                {
                    return true;
                }
                if (AddPieces(node.ChildNodes[i], stop, index, pieces))
                {
                    return true;
                }
            }
            return node == stop;
        }

        private static void AddPiece(List<Piece> pieces, XmlNode node, string value)
        {
            Piece piece = new Piece();
            piece.Node = node;
            piece.Start = pieces.Count == 0 ? 0 : pieces[pieces.Count - 1].End;
            piece.Value = value;
            pieces.Add(piece);
        }

        // The text nodes under a node in document order; XPath would join split text nodes.
        internal static List<XmlText> TextNodes(XmlNode node)
        {
            List<XmlText> list = new List<XmlText>();
            if (node is XmlText)
            {
                list.Add((XmlText)node);
            }
            foreach (XmlNode child in node.ChildNodes)
            {
                list.AddRange(TextNodes(child));
            }
            return list;
        }

        // The number of characters of Text before the point (node, offset).
        internal int OffsetOf(XmlNode node, int offset)
        {
            List<Piece> pieces = Pieces(node is XmlText ? null : node, offset);
            Piece text = pieces.Find(delegate (Piece p) { return p.Node == node && node is XmlText; });
            if (text != null)
            {
                return text.Start + offset;
            }
            return pieces.Count == 0 ? 0 : pieces[pieces.Count - 1].End;
        }

        // The point at a character offset. At the border of two text nodes, or on a line break, a
        // start point takes the next text and an end point the previous one. With no text, the
        // point is in the first block.
        internal void PointAt(int offset, bool isStart, C1TextPointer pointer)
        {
            List<Piece> texts = Pieces(null, 0).FindAll(delegate (Piece p) { return p.Node is XmlText; });
            for (int i = 0; i < texts.Count; i++)
            {
                Piece text = texts[i];
                bool inside = isStart ? offset < text.End : offset <= text.End;
                if (inside || i == texts.Count - 1)
                {
                    if (!isStart && offset < text.Start && i > 0)
                    {
                        text = texts[i - 1];
                    }
                    pointer.Set(text.Node, Math.Max(0, Math.Min(text.Value.Length, offset - text.Start)));
                    return;
                }
            }
            foreach (XmlNode element in Body.GetElementsByTagName("*"))
            {
                if (C1TextRange.IsBlock(element.Name))
                {
                    pointer.Set(element, 0);
                    return;
                }
            }
            pointer.Set(Body, 0);
        }

        internal void SetSelection(int start, int length)
        {
            PointAt(start, length > 0, m_selection.Start);
            PointAt(start + length, false, m_selection.End);
            if (length == 0)
            {
                m_selection.Start.MoveTo(m_selection.End);
            }
        }

        public int SelectionStart
        {
            get { return m_selection.StartOffset; }
            set { SetSelection(Math.Max(0, value), 0); }
        }

        public int SelectionLength
        {
            get { return m_selection.EndOffset - m_selection.StartOffset; }
            set { SetSelection(SelectionStart, Math.Max(0, value)); }
        }

        #endregion

        #region Undo and transactions

        private Snapshot TakeSnapshot()
        {
            Snapshot snapshot = new Snapshot();
            snapshot.Xml = m_document.OuterXml;
            snapshot.Start = SelectionStart;
            snapshot.Length = SelectionLength;
            return snapshot;
        }

        private void Restore(Snapshot snapshot)
        {
            m_document = Parse(snapshot.Xml);
            SetSelection(snapshot.Start, snapshot.Length);
        }

        // Runs one change of the document; outside a transaction it is one undo step.
        internal void Change(Action change)
        {
            if (m_transaction != null)
            {
                change();
                return;
            }
            Snapshot before = TakeSnapshot();
            try
            {
                change();
            }
            catch
            {
                Restore(before);
                throw;
            }
            PushUndo(before);
        }

        private void PushUndo(Snapshot before)
        {
            if (before.Xml != m_document.OuterXml)
            {
                m_undo.Push(before);
                m_redo.Clear();
            }
        }

        public void BeginTransaction(string title)
        {
            if (m_transactionDepth++ == 0)
            {
                m_transaction = TakeSnapshot();
            }
        }

        public void CommitTransaction()
        {
            if (m_transactionDepth > 0 && --m_transactionDepth == 0)
            {
                Snapshot before = m_transaction;
                m_transaction = null;
                PushUndo(before);
            }
        }

        public void RollbackTransaction()
        {
            if (m_transaction != null)
            {
                Restore(m_transaction);
            }
            m_transaction = null;
            m_transactionDepth = 0;
        }

        public bool CanUndo()
        {
            return m_undo.Count > 0;
        }

        public bool CanRedo()
        {
            return m_redo.Count > 0;
        }

        public void Undo()
        {
            if (m_undo.Count > 0)
            {
                m_redo.Push(TakeSnapshot());
                Restore(m_undo.Pop());
            }
        }

        public void Redo()
        {
            if (m_redo.Count > 0)
            {
                m_undo.Push(TakeSnapshot());
                Restore(m_redo.Pop());
            }
        }

        #endregion

        #region Clipboard and dialogs

        public bool CanCut
        {
            get { return CanCopy; }
        }

        public bool CanCopy
        {
            get { return Mode == EditorMode.Design && SelectionLength > 0; }
        }

        public bool CanPaste
        {
            get { return Mode == EditorMode.Design && (Clipboard.ContainsText() || Clipboard.ContainsData(DataFormats.Html)); }
        }

        public bool CanPasteAsText
        {
            get { return Mode == EditorMode.Design && Clipboard.ContainsText(); }
        }

        // With nothing selected, Copy and Cut change nothing.
        public void Copy()
        {
            if (!CanCopy)
            {
                return;
            }
            DataObject data = new DataObject();
            data.SetData(DataFormats.Html, m_selection.XmlText);
            data.SetData(DataFormats.UnicodeText, m_selection.Text);
            Clipboard.SetDataObject(data, true);
        }

        public void Cut()
        {
            if (!CanCut)
            {
                return;
            }
            Copy();
            m_selection.Text = "";
        }

        // With nothing to paste, nothing changes.
        public void Paste()
        {
            if (!CanPaste)
            {
                return;
            }
            if (Clipboard.ContainsData(DataFormats.Html))
            {
                m_selection.XmlText = (string)Clipboard.GetData(DataFormats.Html);
            }
            else
            {
                m_selection.Text = Clipboard.GetText();
            }
            m_selection.Start.MoveTo(m_selection.End);
        }

        public void PasteAsText()
        {
            if (!CanPasteAsText)
            {
                return;
            }
            m_selection.Text = Clipboard.GetText();
            m_selection.Start.MoveTo(m_selection.End);
        }

        // The vendor's dialogs are not rebuilt: nothing is drawn.
        public void ShowDialog(DialogType type)
        {
        }

        public bool CanShowDialog(DialogType type)
        {
            return Mode == EditorMode.Design;
        }

        #endregion
    }
}
