// Stand-in for C1.Win.C1Editor.C1TextRange, C1TextPointer and Table: a range of the stand-in
// editor's live XHTML document between two points, with the editing calls that the project makes.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace C1.Win.C1Editor
{
    public sealed class C1TextPointer
    {
        internal C1TextPointer(XmlNode node, int offset)
        {
            Set(node, offset);
        }

        public XmlNode Node { get; private set; }

        internal int Offset { get; private set; }

        internal void Set(XmlNode node, int offset)
        {
            Node = node;
            Offset = offset;
        }

        public void MoveTo(C1TextPointer pointer)
        {
            Set(pointer.Node, pointer.Offset);
        }
    }

    public sealed class Table
    {
        public enum Action
        {
            InsertRow,
            InsertColumn,
            DeleteTable,
            DeleteRow,
            DeleteColumn
        }

        public enum DialogType
        {
            Table,
            Row,
            Column,
            Cell
        }

        private readonly XmlNode m_node;

        internal Table(XmlNode node)
        {
            m_node = node;
        }

        private bool InCell
        {
            get { return C1TextRange.Ancestor(m_node, "td") != null || C1TextRange.Ancestor(m_node, "th") != null; }
        }

        public bool CanExecute(Action action)
        {
            switch (action)
            {
                case Action.InsertRow:
                case Action.DeleteRow:
                    return C1TextRange.Ancestor(m_node, "tr") != null;
                case Action.InsertColumn:
                case Action.DeleteColumn:
                    return InCell;
                default:
                    return C1TextRange.Ancestor(m_node, "table") != null;
            }
        }

        public bool CanShowDialog(DialogType type)
        {
            switch (type)
            {
                case DialogType.Row:
                    return C1TextRange.Ancestor(m_node, "tr") != null;
                case DialogType.Column:
                case DialogType.Cell:
                    return InCell;
                default:
                    return C1TextRange.Ancestor(m_node, "table") != null;
            }
        }
    }

    public class C1TextRange
    {
        private static readonly string[] BLOCKS = { "p", "h1", "h2", "h3", "h4", "h5", "h6", "li", "div", "pre", "td", "th", "address", "dd", "dt" };
        private static readonly string[] INLINE_FORMATS = { "b", "i", "u", "strong", "em", "span", "font", "big", "small", "sup", "sub" };
        private static readonly Dictionary<string, string> SAME_TAGS = new Dictionary<string, string> { { "b", "strong" }, { "i", "em" } };
        // The style properties that apply to paragraphs alone.
        private static readonly string[] PARAGRAPH_STYLES = { "text-align", "line-height" };

        private readonly C1Editor m_editor;

        internal C1TextRange(C1Editor editor)
        {
            m_editor = editor;
            Start = new C1TextPointer(null, 0);
            End = new C1TextPointer(null, 0);
        }

        public C1TextPointer Start { get; private set; }

        public C1TextPointer End { get; private set; }

        internal int StartOffset
        {
            get { return m_editor.OffsetOf(Start.Node, Start.Offset); }
        }

        internal int EndOffset
        {
            get { return m_editor.OffsetOf(End.Node, End.Offset); }
        }

        private XmlDocument Document
        {
            get { return m_editor.Document; }
        }

        public C1TextRange Clone()
        {
            C1TextRange range = new C1TextRange(m_editor);
            range.Start.MoveTo(Start);
            range.End.MoveTo(End);
            return range;
        }

        public void Select()
        {
            m_editor.Selection.Start.MoveTo(Start);
            m_editor.Selection.End.MoveTo(End);
        }

        // Moves element points into the text next to them.
        public void Normalize()
        {
            NormalizePoint(Start);
            NormalizePoint(End);
        }

        private static void NormalizePoint(C1TextPointer pointer)
        {
            if (pointer.Node == null || pointer.Node is XmlText)
            {
                return;
            }
            XmlNodeList children = pointer.Node.ChildNodes;
            if (pointer.Offset < children.Count)
            {
                List<XmlText> texts = C1Editor.TextNodes(children[pointer.Offset]);
                if (texts.Count > 0)
                {
                    pointer.Set(texts[0], 0);
                    return;
                }
            }
            if (pointer.Offset > 0 && pointer.Offset <= children.Count)
            {
                List<XmlText> texts = C1Editor.TextNodes(children[pointer.Offset - 1]);
                if (texts.Count > 0)
                {
                    pointer.Set(texts[texts.Count - 1], texts[texts.Count - 1].Value.Length);
                }
            }
        }

        public Table Table
        {
            get { return Ancestor(Start.Node, "table") == null ? null : new Table(Start.Node); }
        }

        #region Text

        // The text nodes that share characters with the range, without changing the document.
        private List<XmlText> TouchedTextNodes()
        {
            List<XmlText> list = new List<XmlText>();
            int start = StartOffset, end = EndOffset;
            foreach (C1Editor.Piece piece in m_editor.Pieces(null, 0))
            {
                if (piece.Node is XmlText && piece.Start < end && piece.End > start)
                {
                    list.Add((XmlText)piece.Node);
                }
            }
            if (list.Count == 0 && Start.Node is XmlText)
            {
                list.Add((XmlText)Start.Node);
            }
            return list;
        }

        // Splits the text at the edges of the range and gives the text nodes wholly inside it.
        private List<XmlText> SelectedTextNodes()
        {
            int start = StartOffset, end = EndOffset;
            List<XmlText> list = new List<XmlText>();
            if (start >= end)
            {
                return list;
            }
            XmlText endText = End.Node as XmlText;
            if (endText != null && End.Offset > 0 && End.Offset < endText.Value.Length)
            {
                endText.SplitText(End.Offset);
            }
            XmlText startText = Start.Node as XmlText;
            if (startText != null && Start.Offset > 0 && Start.Offset < startText.Value.Length)
            {
                XmlText second = startText.SplitText(Start.Offset);
                if (End.Node == startText)
                {
                    End.Set(second, End.Offset - Start.Offset);
                }
                Start.Set(second, 0);
            }
            foreach (C1Editor.Piece piece in m_editor.Pieces(null, 0))
            {
                if (piece.Node is XmlText && piece.Value.Length > 0 && piece.Start >= start && piece.End <= end)
                {
                    list.Add((XmlText)piece.Node);
                }
            }
            if (list.Count > 0)
            {
                Start.Set(list[0], 0);
                End.Set(list[list.Count - 1], list[list.Count - 1].Value.Length);
            }
            return list;
        }

        // The range's text, or its markup: each piece of text inside copies of its inline elements
        // and links up to the paragraph, and a br for each line break.
        private string Collect(bool markup)
        {
            StringBuilder sb = new StringBuilder();
            int start = StartOffset, end = EndOffset;
            foreach (C1Editor.Piece text in m_editor.Pieces(null, 0))
            {
                int from = Math.Max(start, text.Start), to = Math.Min(end, text.End);
                if (to > from)
                {
                    XmlNode piece = Document.CreateTextNode(text.Value.Substring(from - text.Start, to - from));
                    if (markup && !(text.Node is XmlText))
                    {
                        piece = m_editor.CreateElement("br");
                    }
                    for (XmlNode parent = text.Node.ParentNode; markup && text.Node is XmlText && IsInline(parent.Name); parent = parent.ParentNode)
                    {
                        XmlNode copy = parent.CloneNode(false);
                        copy.AppendChild(piece);
                        piece = copy;
                    }
                    sb.Append(markup ? piece.OuterXml : piece.Value);
                }
            }
            return markup ? sb.ToString().Replace(" xmlns=\"" + Document.DocumentElement.NamespaceURI + "\"", "") : sb.ToString();
        }

        public string Text
        {
            get { return Collect(false); }
            set
            {
                m_editor.Change(delegate
                {
                    XmlText text = Document.CreateTextNode(value ?? "");
                    Replace(new XmlNode[] { text });
                    Start.Set(text, 0);
                    End.Set(text, text.Value.Length);
                });
            }
        }

        // Setting replaces the range with an XHTML fragment, repaired as FixSource repairs a source
        // when it is not XHTML; the range ends after it.
        public string XmlText
        {
            get { return Collect(true); }
            set
            {
                m_editor.Change(delegate
                {
                    XmlElement fragment;
                    try
                    {
                        fragment = C1Editor.Parse("<div xmlns=\"" + Document.DocumentElement.NamespaceURI + "\">" + value + "</div>").DocumentElement;
                    }
                    catch (XmlException)
                    {
                        fragment = C1Editor.BodyOf(C1Editor.Repair(value));
                    }
                    List<XmlNode> nodes = new List<XmlNode>();
                    foreach (XmlNode node in fragment.ChildNodes)
                    {
                        nodes.Add(Document.ImportNode(node, true));
                    }
                    Replace(nodes);
                    foreach (XmlNode node in nodes)
                    {
                        if (IsBlock(node.Name))
                        {
                            SplitAround(node);
                        }
                    }
                    if (nodes.Count > 0)
                    {
                        XmlNode last = nodes[nodes.Count - 1];
                        int index = IndexOf(last) + 1;
                        Start.Set(last.ParentNode, index);
                        End.Set(last.ParentNode, index);
                    }
                });
            }
        }

        // A block inside a paragraph splits the paragraph, and the inline elements around the
        // block, there; a part left empty goes.
        private static void SplitAround(XmlNode block)
        {
            XmlNode parent;
            while ((parent = block.ParentNode).Name == "p" || IsInline(parent.Name))
            {
                XmlNode after = parent.CloneNode(false);
                while (block.NextSibling != null)
                {
                    after.AppendChild(block.NextSibling);
                }
                parent.ParentNode.InsertAfter(after, parent);
                parent.ParentNode.InsertAfter(block, parent);
                foreach (XmlNode part in new XmlNode[] { parent, after })
                {
                    if (!part.HasChildNodes)
                    {
                        part.ParentNode.RemoveChild(part);
                    }
                }
            }
        }

        private static int IndexOf(XmlNode node)
        {
            int index = 0;
            for (XmlNode n = node.ParentNode.FirstChild; n != node; n = n.NextSibling)
            {
                index++;
            }
            return index;
        }

        // Deletes the range's text and puts the nodes in its place.
        private void Replace(IList<XmlNode> nodes)
        {
            List<XmlText> selected = SelectedTextNodes();
            XmlNode anchor;
            bool after;
            if (selected.Count > 0)
            {
                anchor = selected[0];
                after = false;
            }
            else if (Start.Node is XmlText)
            {
                XmlText text = (XmlText)Start.Node;
                anchor = text;
                after = Start.Offset > 0;
                if (Start.Offset > 0 && Start.Offset < text.Value.Length)
                {
                    text.SplitText(Start.Offset);
                }
            }
            else if (Start.Offset < Start.Node.ChildNodes.Count)
            {
                anchor = Start.Node.ChildNodes[Start.Offset];
                after = false;
            }
            else
            {
                foreach (XmlNode node in nodes)
                {
                    Start.Node.AppendChild(node);
                }
                return;
            }
            XmlNode previous = after ? anchor : null;
            foreach (XmlNode node in nodes)
            {
                previous = previous == null ? anchor.ParentNode.InsertBefore(node, anchor) : previous.ParentNode.InsertAfter(node, previous);
            }
            foreach (XmlText text in selected)
            {
                XmlNode parent = text.ParentNode;
                parent.RemoveChild(text);
                while (parent != null && parent != m_editor.Body && !parent.HasChildNodes && IsInlineFormat(parent.Name))
                {
                    XmlNode grandParent = parent.ParentNode;
                    grandParent.RemoveChild(parent);
                    parent = grandParent;
                }
            }
        }

        #endregion

        #region Tags and styles

        // strong counts as b and em as i.
        private static XmlElement TagAncestor(XmlNode node, string tag)
        {
            string same;
            return Ancestor(node, tag) ?? (SAME_TAGS.TryGetValue(tag, out same) ? Ancestor(node, same) : null);
        }

        internal static XmlElement Ancestor(XmlNode node, string name)
        {
            for (XmlNode n = node; n != null && n.Name != "body"; n = n.ParentNode)
            {
                if (n.NodeType == XmlNodeType.Element && n.Name == name)
                {
                    return (XmlElement)n;
                }
            }
            return null;
        }

        internal static bool IsBlock(string name)
        {
            return Array.IndexOf(BLOCKS, name) >= 0;
        }

        internal static bool IsInlineFormat(string name)
        {
            return Array.IndexOf(INLINE_FORMATS, name) >= 0;
        }

        // An inline format element or a link.
        internal static bool IsInline(string name)
        {
            return IsInlineFormat(name) || name == "a";
        }

        private static bool IsList(string tag)
        {
            return tag == "ol" || tag == "ul";
        }

        private XmlElement Wrap(XmlNode node, string name)
        {
            XmlElement element = m_editor.CreateElement(name);
            node.ParentNode.ReplaceChild(element, node);
            element.AppendChild(node);
            return element;
        }

        // The element's text outside the range keeps the element's formatting: each piece is
        // wrapped in a copy of the element.
        private static void KeepOutside(XmlNode element, List<XmlText> selected)
        {
            foreach (XmlText other in C1Editor.TextNodes(element).FindAll(delegate (XmlText t) { return !selected.Contains(t); }))
            {
                XmlNode copy = element.CloneNode(false);
                other.ParentNode.ReplaceChild(copy, other);
                copy.AppendChild(other);
            }
        }

        private static void Unwrap(XmlNode element)
        {
            XmlNode parent = element.ParentNode;
            while (element.HasChildNodes)
            {
                parent.InsertBefore(element.FirstChild, element);
            }
            parent.RemoveChild(element);
        }

        public bool IsTagApplied(string tag)
        {
            if (IsList(tag))
            {
                return Ancestor(Start.Node, tag) != null;
            }
            List<XmlText> texts = TouchedTextNodes();
            return texts.Count > 0 && texts.TrueForAll(delegate (XmlText t) { return TagAncestor(t, tag) != null; });
        }

        public void ApplyTag(string tag)
        {
            m_editor.Change(delegate
            {
                if (IsList(tag))
                {
                    MakeList(tag);
                    return;
                }
                foreach (XmlText text in SelectedTextNodes())
                {
                    if (TagAncestor(text, tag) == null)
                    {
                        Wrap(text, tag);
                    }
                }
            });
        }

        public void RemoveTag(string tag)
        {
            m_editor.Change(delegate
            {
                if (IsList(tag))
                {
                    RemoveList(tag);
                    return;
                }
                List<XmlText> selected = SelectedTextNodes();
                foreach (XmlText text in selected)
                {
                    XmlElement element;
                    while ((element = TagAncestor(text, tag)) != null)
                    {
                        KeepOutside(element, selected);
                        Unwrap(element);
                    }
                }
            });
        }

        private void MakeList(string tag)
        {
            List<XmlNode> blocks = GetTags(C1StyleType.Paragraph, true);
            if (blocks.Count == 0)
            {
                return;
            }
            XmlElement list = m_editor.CreateElement(tag);
            blocks[0].ParentNode.InsertBefore(list, blocks[0]);
            foreach (XmlNode block in blocks)
            {
                XmlElement item = m_editor.CreateElement("li");
                while (block.HasChildNodes)
                {
                    item.AppendChild(block.FirstChild);
                }
                list.AppendChild(item);
                block.ParentNode.RemoveChild(block);
            }
        }

        private void RemoveList(string tag)
        {
            foreach (XmlNode item in GetTags(C1StyleType.Paragraph, true))
            {
                XmlNode list = item.ParentNode;
                if (item.Name != "li" || list == null || list.Name != tag)
                {
                    continue;
                }
                // The items after this one go on in a list of their own, after the paragraph.
                if (item.NextSibling != null)
                {
                    XmlElement rest = m_editor.CreateElement(tag);
                    while (item.NextSibling != null)
                    {
                        rest.AppendChild(item.NextSibling);
                    }
                    list.ParentNode.InsertAfter(rest, list);
                }
                XmlElement paragraph = m_editor.CreateElement("p");
                while (item.HasChildNodes)
                {
                    paragraph.AppendChild(item.FirstChild);
                }
                list.ParentNode.InsertAfter(paragraph, list);
                // An item that holds paragraphs gives them back as they are.
                foreach (XmlNode child in paragraph.ChildNodes)
                {
                    if (IsBlock(child.Name))
                    {
                        Unwrap(paragraph);
                        break;
                    }
                }
                list.RemoveChild(item);
                if (!list.HasChildNodes)
                {
                    list.ParentNode.RemoveChild(list);
                }
            }
        }

        // The block elements that hold the range's text, in document order.
        public List<XmlNode> GetTags(C1StyleType type, bool includePartialNodes)
        {
            List<XmlNode> blocks = new List<XmlNode>();
            List<XmlNode> nodes = new List<XmlNode>(TouchedTextNodes().ToArray());
            if (nodes.Count == 0 && Start.Node != null)
            {
                nodes.Add(Start.Node);
            }
            foreach (XmlNode node in nodes)
            {
                XmlNode block = node;
                while (block != null && block.Name != "body" && !(block.NodeType == XmlNodeType.Element && IsBlock(block.Name)))
                {
                    block = block.ParentNode;
                }
                if (block == null || block.Name == "body")
                {
                    continue;
                }
                // A paragraph in a list item counts as the item. A table cell's content gets a
                // paragraph of its own, so that lists and indents go around it inside the cell.
                if (block.Name == "p" && block.ParentNode.Name == "li")
                {
                    block = block.ParentNode;
                }
                else if (block.Name == "td" || block.Name == "th")
                {
                    XmlElement paragraph = m_editor.CreateElement("p");
                    while (block.HasChildNodes)
                    {
                        paragraph.AppendChild(block.FirstChild);
                    }
                    block = block.AppendChild(paragraph);
                }
                if (!blocks.Contains(block))
                {
                    blocks.Add(block);
                }
            }
            return blocks;
        }

        private static Dictionary<string, string> ReadStyle(XmlNode element)
        {
            Dictionary<string, string> style = new Dictionary<string, string>();
            XmlAttribute attribute = element.Attributes == null ? null : element.Attributes["style"];
            if (attribute != null)
            {
                foreach (string part in attribute.Value.Split(';'))
                {
                    int colon = part.IndexOf(':');
                    if (colon > 0)
                    {
                        style[part.Substring(0, colon).Trim()] = part.Substring(colon + 1).Trim();
                    }
                }
            }
            return style;
        }

        private static void WriteStyle(XmlElement element, Dictionary<string, string> style)
        {
            if (style.Count == 0)
            {
                element.RemoveAttribute("style");
                return;
            }
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, string> pair in style)
            {
                parts.Add(pair.Key + ": " + pair.Value);
            }
            element.SetAttribute("style", string.Join("; ", parts.ToArray()));
        }

        private static string StyleOf(XmlNode node, string property, bool blocksOnly)
        {
            for (XmlNode n = node; n != null && !(n is XmlDocument); n = n.ParentNode)
            {
                if (!(n is XmlElement) || (blocksOnly && !IsBlock(n.Name)))
                {
                    continue;
                }
                string value;
                if (ReadStyle(n).TryGetValue(property, out value))
                {
                    return value;
                }
                if (blocksOnly)
                {
                    return null;
                }
            }
            return null;
        }

        public string GetStyleValue(string property)
        {
            return StyleOf(Start.Node, property, false);
        }

        public string GetStyleValue(string property, C1StyleType type)
        {
            return StyleOf(Start.Node, property, type == C1StyleType.Paragraph);
        }

        public bool IsStyleApplied(string property)
        {
            List<XmlText> texts = TouchedTextNodes();
            return texts.Count > 0 && texts.TrueForAll(delegate (XmlText t) { return StyleOf(t, property, false) != null; });
        }

        public void ApplyStyle(string property, string value, C1StyleType type)
        {
            m_editor.Change(delegate
            {
                List<XmlNode> targets = new List<XmlNode>();
                if (type == C1StyleType.Paragraph)
                {
                    targets = GetTags(type, true);
                }
                else
                {
                    foreach (XmlText text in SelectedTextNodes())
                    {
                        XmlNode parent = text.ParentNode;
                        targets.Add(parent.Name == "span" && parent.ChildNodes.Count == 1 ? parent : Wrap(text, "span"));
                    }
                }
                foreach (XmlElement element in targets)
                {
                    Dictionary<string, string> style = ReadStyle(element);
                    style[property] = value;
                    WriteStyle(element, style);
                }
            });
        }

        // Removes the property (any value) from the inline elements around the range's text; a
        // paragraph keeps its own style, but for the properties of paragraphs alone.
        public void RemoveStyle(string property, string value)
        {
            m_editor.Change(delegate
            {
                List<XmlText> texts = SelectedTextNodes();
                if (texts.Count == 0)
                {
                    texts = TouchedTextNodes();
                }
                foreach (XmlText text in texts)
                {
                    XmlNode node = text.ParentNode;
                    while (node != null && node.Name != "body" && node is XmlElement)
                    {
                        XmlNode parent = node.ParentNode;
                        Dictionary<string, string> style = ReadStyle(node);
                        bool inline = IsInline(node.Name);
                        if ((inline || Array.IndexOf(PARAGRAPH_STYLES, property) >= 0) && style.Remove(property))
                        {
                            if (inline)
                            {
                                KeepOutside(node, texts);
                            }
                            WriteStyle((XmlElement)node, style);
                            if (node.Name == "span" && node.Attributes.Count == 0)
                            {
                                Unwrap(node);
                            }
                        }
                        node = parent;
                    }
                }
            });
        }

        public void ClearFormatting()
        {
            m_editor.Change(delegate
            {
                List<XmlText> selected = SelectedTextNodes();
                foreach (XmlText text in selected)
                {
                    XmlNode node = text.ParentNode;
                    while (node != null && node.Name != "body" && node is XmlElement)
                    {
                        XmlNode parent = node.ParentNode;
                        if (IsInlineFormat(node.Name))
                        {
                            KeepOutside(node, selected);
                            Unwrap(node);
                        }
                        node = parent;
                    }
                }
            });
        }

        #endregion
    }
}
