/*
 * Wraps a C1Editor HTML editor in a user control with two designer-placed toolstrips and one
 * custom toolstrip, and exposes loading, saving, editing and formatting as plain members. Nearly
 * every member forwards to the private _editor field. Formatting getters read the current
 * selection's styles or tags and fall back to neutral values outside Design mode, while the
 * setters apply or remove styles and tags without that check. Multi-step changes such as
 * big/small, list type and indentation run inside editor transactions; any exception rolls the
 * transaction back and is swallowed. Clear numbers new documents with a per-instance counter, and
 * Save renames a still-default title to the file name before writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Editor;
using C1.Win.C1Editor.ToolStrips;

namespace HtmlEditorLibrary
{
    /// <summary>
    /// 
    /// HtmlEditorControl
    /// 
    /// Editor control using C1Editor component.
    /// 
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.ToolStrip), "HtmlEditorControl.ico")]
    public sealed class HtmlEditorControl : UserControl
    {
        /// <summary>
        /// Per-instance counter for numbering new documents. It starts at 0, only Clear changes it,
        /// and it is never reset, so loading a file between two Clear calls does not restart the
        /// numbering.
        /// </summary>
        int _count = 0;

        /// <summary>
        /// Init 
        /// </summary>
        public HtmlEditorControl()
        {
            // The designer code must run first because it creates _editor. The custom toolstrip
            // below is bound to that instance, so moving these lines above this call would hand
            // the toolstrip a null editor.
            InitializeComponent();

            // The custom toolstrip is added after the designer's controls and is bound to the same
            // editor as the two designer toolstrips.
            CustomToolstrip cts = new CustomToolstrip();
            this.Controls.Add(cts);
            cts.Editor = _editor;

            // AcceptsTab lets the editor handle the Tab key instead of moving focus to the next
            // control.
            _editor.AcceptsTab = true;
        }

        /// <summary>
        /// Exposes the underlying editor itself, so callers can change it directly and bypass the
        /// mode checks and transactions in this class.
        /// </summary>
        public C1.Win.C1Editor.C1Editor Editor
        {
            get
            {
                return _editor;
            }
        }

        /// <summary>
        /// Returns the editor's ActiveX instance typed as object; callers must cast it to the
        /// interface they need.
        /// </summary>
        public object GetWebBrowser2()
        {
            return _editor.GetActiveXInstance();
        }

        /// <summary>
        /// Much of this class depends on this value: the selection getters below return empty,
        /// false, Color.Empty, 1.0 or Default unless it is EditorMode.Design.
        /// </summary>
        public EditorMode Mode
        {
            get
            {
                return _editor.Mode;
            }
            set
            {
                _editor.Mode = value;
            }
        }

        public void Clear()
        {
            // The counter is incremented before it is formatted, so the first new document is
            // numbered 1 and each later call gets a higher number. The title comes from the same
            // format string that supplies the prefix Save checks for.
            string xml = string.Format(Strings.NewDocXml, string.Format(Strings.NewDocFormat, ++_count));
            _editor.LoadXml(xml, null);
        }

        // load from local file only!
        public bool Load(string fileName)
        {
            // Switches to Design mode before loading so the formatting members work on the loaded
            // document right away. Any exception from loading is shown in a message box captioned
            // with the application's product name and reported as false; the mode change stays in
            // effect.
            try
            {
                _editor.Mode = EditorMode.Design;
                _editor.LoadXml(fileName);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName);
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the whole document as XML text through the editor; setting it replaces the
        /// document without touching the new-document counter.
        /// </summary>
        public string Xml
        {
            get
            {
                return _editor.Xml;
            }
            set
            {
                _editor.Xml = value;
            }
        }

        /// <summary>
        /// save to local xml/html file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool Save(string fileName)
        {
            // The title is fixed up first and the file written second; a failure in either step is
            // caught, shown in a message box and reported as false.
            try
            {
                // overwrite title from default to file name
                XmlNamespaceManager xmlns = new XmlNamespaceManager(_editor.Document.NameTable);
                // XPath 1.0 cannot match namespaced elements without a prefix, so the document
                // element's namespace URI is bound to Strings.HtmlNamespacePrefix for the title
                // query to use.
                xmlns.AddNamespace(Strings.HtmlNamespacePrefix, _editor.Document.DocumentElement.NamespaceURI);
                // SelectSingleNode returns the first matching node or null. With no title element,
                // or an empty one, the document is saved with its title unchanged.
                XmlNode title = _editor.Document.DocumentElement.SelectSingleNode(Strings.TitleXPath, xmlns);
                if (title != null)
                {
                    if (!(string.IsNullOrEmpty(title.InnerText)))
                    {
                        // The prefix is Strings.NewDocFormat with its last four characters
                        // dropped. Titles starting with it are treated as a generated default and
                        // replaced, and other titles are kept. The format string must be at least
                        // four characters long, or Substring throws and the save is reported as
                        // failed.
                        if (title.InnerText.StartsWith(Strings.NewDocFormat.Substring(0, Strings.NewDocFormat.Length - 4)))
                        {
                            // The title becomes the bare file name, e.g. a path ending in
                            // report.html gives report. The change is made in the live document,
                            // so it remains even if SaveXml then fails.
                            title.InnerText = System.IO.Path.GetFileNameWithoutExtension(fileName);
                        }
                    }
                }

                _editor.SaveXml(fileName);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName);
                return false;
            }
        }

        /// <summary>
        /// Asks the editor whether the current source is valid; FixSource below asks the editor to
        /// repair it.
        /// </summary>
        public bool ValidateSource()
        {
            return _editor.ValidateSource();
        }

        public void FixSource()
        {
            _editor.FixSource();
        }

        /// <summary>
        /// Prepares an open or save dialog for this editor's files. With AddExtension true, the
        /// dialog appends DefaultExt when the user types a name without an extension, and Filter
        /// limits the file types listed.
        /// </summary>
        public void CustomizeFileDialog(FileDialog dlg)
        {
            dlg.DefaultExt = Strings.FileDlgDefaultExt;
            dlg.AddExtension = true;
            dlg.Filter = Strings.FileDlgFilter;
        }

        /// <summary>
        /// Reads and writes the editor's text rather than this control's own Text.
        /// </summary>
        public string Text
        {
            get
            {
                return _editor.Text;
            }
            set
            {
                _editor.Text = value;
            }
        }

        #region Text editing

        /// <summary>
        /// insert page break at selection
        /// </summary>
        public void InsertPageBreak()
        {
            // The selection's start is moved to its end, collapsing it, so assigning XmlText
            // inserts the page break after the selected content instead of replacing it.
            C1TextRange tr = _editor.Selection;
            tr.Start.MoveTo(tr.End);
            tr.XmlText = Strings.PageBreakHtml;
        }

        /// <summary>
        /// editor undo
        /// </summary>
        public bool CanUndo
        {
            get
            {
                return _editor.CanUndo();
            }
        }

        /// <summary>
        /// editor redo
        /// </summary>
        public bool CanRedo
        {
            get
            {
                return _editor.CanRedo();
            }
        }

        /// <summary>
        /// editor undo
        /// </summary>
        public void Undo()
        {
            _editor.Undo();
        }

        /// <summary>
        /// editor redo
        /// </summary>
        public void Redo()
        {
            _editor.Redo();
        }

        /// <summary>
        /// edit Find
        /// </summary>
        public void Find()
        {
            // Opens the editor's built-in Find dialog; FindAndReplace below opens its combined
            // find-and-replace dialog.
            _editor.ShowDialog(DialogType.Find);
        }

        /// <summary>
        /// edit Find and replace
        /// </summary>
        public void FindAndReplace()
        {
            _editor.ShowDialog(DialogType.FindAndReplace);
        }

        /// <summary>
        /// Cut to clipboard
        /// </summary>
        public void Cut()
        {
            _editor.Cut();
        }

        /// <summary>
        /// copy to clipbord
        /// </summary>
        public void Copy()
        {
            _editor.Copy();
        }

        /// <summary>
        /// pasting
        /// </summary>
        /// <param name="plainText">whether only paste text in current selection</param>
        public void Paste(bool plainText)
        {
            // paste from clipbord or replace selection
            if (plainText)
            {
                // The flag chooses between the editor's plain-text paste and its normal paste;
                // either way the clipboard content goes into the current selection.
                _editor.PasteAsText();
            }
            else
            {
                _editor.Paste();
            }
        }

        /// <summary>
        /// These Can* flags are read from the editor on every call, so they reflect the current
        /// selection and clipboard each time a menu or toolbar is refreshed.
        /// </summary>
        public bool CanCut
        {
            get
            {
                return _editor.CanCut;
            }
        }

        public bool CanCopy
        {
            get
            {
                return _editor.CanCopy;
            }
        }

        public bool CanPaste
        {
            get
            {
                return _editor.CanPaste;
            }
        }

        public bool CanPasteAsText
        {
            get
            {
                return _editor.CanPasteAsText;
            }
        }

        // character level
        public int SelectionStart
        {
            // Get and set go straight to the editor with no range check of their own.
            get
            {
                return _editor.SelectionStart;
            }
            set
            {
                _editor.SelectionStart = value;
            }
        }

        // character level
        public int SelectionLength
        {
            get
            {
                return _editor.SelectionLength;
            }
            set
            {
                _editor.SelectionLength = value;
            }
        }

        // character level
        public void Select(int start, int length)
        {
            // Start is set before length so the length is measured from the new start; e.g.
            // Select(5, 3) selects the characters at offsets 5, 6 and 7.
            _editor.SelectionStart = start;
            _editor.SelectionLength = length;
        }
        #endregion

        #region Selection format 

        public string SelectionFontName
        {
            get
            {
                // Outside Design mode the getter returns an empty string. The setter does not
                // check the mode, and an empty or null name removes the font-family style instead
                // of applying one.
                if (_editor.Mode == EditorMode.Design)
                {
                    return _editor.Selection.GetStyleValue("font-family");
                }
                else
                {
                    return string.Empty;
                }
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _editor.Selection.RemoveStyle("font-family", null);
                }
                else
                {
                    _editor.Selection.ApplyStyle("font-family", value, C1StyleType.Element);
                }
            }
        }

        public string SelectionFontSize
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    // A missing style becomes an empty string so EndsWith cannot fail on null. A
                    // trailing pt is stripped, e.g. 12pt gives 12; sizes in other units are
                    // returned as stored.
                    string size = _editor.Selection.GetStyleValue("font-size") ?? string.Empty;
                    if (size.EndsWith("pt"))
                    {
                        return size.Substring(0, size.Length - 2);
                    }
                    else
                    {
                        return size;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _editor.Selection.RemoveStyle("font-size", null);
                }
                else
                {
                    // Bare numbers get pt appended and values already ending in pt are kept, e.g.
                    // 12 and 12pt both store 12pt, which is the form the getter strips.
                    _editor.Selection.ApplyStyle("font-size", value + (value.EndsWith("pt") ? "" : "pt"), C1StyleType.Element);
                }
            }
        }

        public bool SelectionFontBold
        {
            get
            {
                // Bold is an HTML b tag rather than a CSS style, so it is detected with
                // IsTagApplied; outside Design mode the getter reports false.
                if (this.Mode != EditorMode.Design)
                {
                    return false;
                }
                return _editor.Selection.IsTagApplied("b");
            }
            set
            {
                if (value)
                {
                    _editor.Selection.ApplyTag("b");
                }
                else
                {
                    _editor.Selection.RemoveTag("b");
                }
            }
        }

        public bool SelectionFontItalic
        {
            get
            {
                // Italic uses the i tag in the same way bold uses b.
                if (this.Mode != EditorMode.Design)
                {
                    return false;
                }
                return _editor.Selection.IsTagApplied("i");
            }
            set
            {
                if (value)
                {
                    _editor.Selection.ApplyTag("i");
                }
                else
                {
                    _editor.Selection.RemoveTag("i");
                }
            }
        }

        public bool SelectionFontStrikethrough
        {
            get
            {
                // Strikethrough counts only when the element-level text-decoration equals
                // line-through, compared ignoring case. Outside Design mode, or with no such
                // style, it is false.
                bool isdeleted = false;
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.IsStyleApplied("text-decoration"))
                    {
                        isdeleted = string.Compare(_editor.Selection.GetStyleValue("text-decoration", C1StyleType.Element), "line-through", true) == 0;
                    }
                }
                return isdeleted;
            }
            // Clearing removes the whole text-decoration style, which also drops an underline set
            // through SelectionFontUnderline.
            set
            {
                if (value)
                    _editor.Selection.ApplyStyle("text-decoration", "line-through", C1StyleType.Element);
                else
                    _editor.Selection.RemoveStyle("text-decoration", null);
            }
        }

        public bool SelectionFontUnderline
        {
            get
            {
                // Read like strikethrough but matched against underline. Both compare the same
                // text-decoration value for exact equality, so at most one of the two getters can
                // be true.
                bool isunderline = false;
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.IsStyleApplied("text-decoration"))
                    {
                        isunderline = string.Compare(_editor.Selection.GetStyleValue("text-decoration", C1StyleType.Element), "underline", true) == 0;
                    }
                }
                return isunderline;
            }
            // Clearing removes the whole text-decoration style, strikethrough included.
            set
            {
                if (value)
                    _editor.Selection.ApplyStyle("text-decoration", "underline", C1StyleType.Element);
                else
                    _editor.Selection.RemoveStyle("text-decoration", null);
            }
        }

        public bool SelectionFontBig
        {
            get
            {
                if (this.Mode != EditorMode.Design)
                {
                    return false;
                }
                return _editor.Selection.IsTagApplied("big");
            }
            set
            {
                if (value)
                {
                    // Big and small exclude each other: small is removed before big is applied,
                    // inside one editor transaction. If either step throws, the transaction is
                    // rolled back and the exception is swallowed, so the setter fails silently.
                    this._editor.BeginTransaction(Strings.BeginTransactionText);
                    try
                    {
                        _editor.Selection.RemoveTag("small");
                        _editor.Selection.ApplyTag("big");
                        this._editor.CommitTransaction();
                    }
                    catch
                    {
                        this._editor.RollbackTransaction();
                    }
                }
                else
                {
                    // Turning big off removes only the big tag and leaves any small tag untouched.
                    _editor.Selection.RemoveTag("big");
                }
            }
        }

        public bool SelectionFontSmall
        {
            get
            {
                if (this.Mode != EditorMode.Design)
                {
                    return false;
                }
                return _editor.Selection.IsTagApplied("small");
            }
            set
            {
                if (value)
                {
                    // Mirror of SelectionFontBig: big is removed before small is applied, in one
                    // transaction that is rolled back on failure.
                    this._editor.BeginTransaction(Strings.BeginTransactionText);
                    try
                    {
                        _editor.Selection.RemoveTag("big");
                        _editor.Selection.ApplyTag("small");
                        this._editor.CommitTransaction();
                    }
                    catch
                    {
                        this._editor.RollbackTransaction();
                    }
                }
                else
                {
                    _editor.Selection.RemoveTag("small");
                }
            }
        }

        public Color SelectionColor
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    // FromHtml turns the stored value into a Color, e.g. #FF0000 into red; a
                    // missing value yields Color.Empty.
                    string rgb = _editor.Selection.GetStyleValue("color", C1StyleType.Element);
                    return ColorTranslator.FromHtml(rgb);
                }
                return Color.Empty;
            }
            set
            {
                // Color.Empty removes the color style instead of applying one. Other colors go
                // through ToHtml, e.g. Color.Red becomes Red and Color.FromArgb(255, 0, 0) becomes
                // #FF0000; the alpha channel is not kept.
                if (value.IsEmpty)
                {
                    _editor.Selection.RemoveStyle("color", null);
                    return;
                }
                string rgb = ColorTranslator.ToHtml(value);
                _editor.Selection.ApplyStyle("color", rgb, C1StyleType.Element);
            }
        }

        public Color SelectionBackColor
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    // Same as SelectionColor, but for the element-level background-color style.
                    string rgb = _editor.Selection.GetStyleValue("background-color", C1StyleType.Element);
                    return ColorTranslator.FromHtml(rgb);
                }
                return Color.Empty;
            }
            set
            {
                if (value.IsEmpty)
                {
                    _editor.Selection.RemoveStyle("background-color", null);
                    return;
                }
                string rgb = ColorTranslator.ToHtml(value);
                _editor.Selection.ApplyStyle("background-color", rgb, C1StyleType.Element);
            }
        }

        public Color SelectionParagraphColor
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    // Paragraph-level background, read and written with C1StyleType.Paragraph so
                    // it covers whole paragraphs rather than the selected run. Unlike the two
                    // properties above, the setter has no Color.Empty branch.
                    string rgb = _editor.Selection.GetStyleValue("background-color", C1StyleType.Paragraph);
                    return ColorTranslator.FromHtml(rgb);
                }
                return Color.Empty;
            }
            set
            {
                string rgb = ColorTranslator.ToHtml(value);
                _editor.Selection.ApplyStyle("background-color", rgb, C1StyleType.Paragraph);
            }
        }

        public float SelectionLineSpacing
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    // Line spacing is stored as a percentage and returned as a factor: 150% trims
                    // to 150 and yields 1.5. A missing value, a value that does not parse as a
                    // number once the percent sign is trimmed, or any non-Design mode gives 1.0.
                    float rtn = 1.0f;
                    string spacing = _editor.Selection.GetStyleValue("line-height");
                    if (string.IsNullOrEmpty(spacing))
                    {
                        return 1.0f;
                    }
                    else
                    {
                        if (float.TryParse(spacing.TrimEnd('%'), out rtn))
                        {
                            // return percentage
                            return (rtn / 100);
                        }
                        else
                        {
                            return 1.0f;
                        }
                    }
                }
                else
                {
                    return 1.0f;
                }
            }

            set
            {
                // The factor is stored as a paragraph-level percentage, e.g. 1.5 becomes 150%, the
                // same form the getter reads back.
                _editor.Selection.ApplyStyle("line-height", (value * 100).ToString() + "%", C1StyleType.Paragraph);
            }
        }

        public string SelectedText
        {
            get
            {
                if (this.Mode != EditorMode.Design)
                {
                    return string.Empty;
                }
                return _editor.Selection.Text;
            }
            set
            {
                // The new text is written into a clone of the selection. After normalizing, the
                // clone is collapsed to its end and selected, leaving the caret just after the
                // inserted text.
                C1TextRange range = _editor.Selection.Clone();
                range.Text = value;
                range.Normalize();
                range.Start.MoveTo(range.End);
                range.Select();
            }
        }

        public TextAlignment SelectionAlignment
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    // Only the exact lowercase values center, right, left and justify are
                    // recognized; a missing or any other value gives Default.
                    string align = _editor.Selection.GetStyleValue("text-align");
                    if (string.Compare(align, "center") == 0)
                    {
                        return TextAlignment.Center;
                    }
                    else if (string.Compare(align, "right") == 0)
                    {
                        return TextAlignment.Right;
                    }
                    else if (string.Compare(align, "left") == 0)
                    {
                        return TextAlignment.Left;
                    }
                    else if (string.Compare(align, "justify") == 0)
                    {
                        return TextAlignment.Justify;
                    }
                    else
                    {
                        return TextAlignment.Default;
                    }
                }
                else
                {
                    return TextAlignment.Default;
                }
            }

            set
            {
                // Default, and any value not listed, removes the text-align style so the paragraph
                // takes its alignment from CSS inheritance.
                switch (value)
                {
                    case TextAlignment.Left:
                        _editor.Selection.ApplyStyle("text-align", "left", C1StyleType.Paragraph);
                        break;
                    case TextAlignment.Center:
                        _editor.Selection.ApplyStyle("text-align", "center", C1StyleType.Paragraph);
                        break;
                    case TextAlignment.Right:
                        _editor.Selection.ApplyStyle("text-align", "right", C1StyleType.Paragraph);
                        break;
                    case TextAlignment.Justify:
                        _editor.Selection.ApplyStyle("text-align", "justify", C1StyleType.Paragraph);
                        break;
                    default:
                        _editor.Selection.RemoveStyle("text-align", null);
                        break;
                }
            }
        }

        public ListNumbering SelectionNumbering
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    // When both ol and ul apply, as with one list nested in the other, the result
                    // is None. An ordered list is always reported as Arabic.
                    bool isnumbered = _editor.Selection.IsTagApplied("ol");
                    bool isbulleted = _editor.Selection.IsTagApplied("ul");

                    if (isnumbered && !isbulleted)
                    {
                        return ListNumbering.Arabic;
                    }
                    else if (isbulleted && !isnumbered)
                    {
                        return ListNumbering.Bullets;
                    }
                    else
                    {
                        return ListNumbering.None;
                    }
                }
                else
                {
                    return ListNumbering.None;
                }
            }
            set
            {
                // Both list tags are removed first so the selection never ends up in both kinds.
                // Every ordered numbering value then maps to a plain ol tag, so the specific style
                // is not stored and reads back as Arabic. None, or any unlisted value, leaves the
                // list removed. A failure rolls the whole change back and is swallowed.
                _editor.BeginTransaction(Strings.BeginTransactionText);
                try
                {
                    _editor.Selection.RemoveTag("ol");
                    _editor.Selection.RemoveTag("ul");

                    switch (value)
                    {
                        case ListNumbering.Arabic:
                        case ListNumbering.Lowercase:
                        case ListNumbering.RomanLowercase:
                        case ListNumbering.RomanUppercase:
                        case ListNumbering.Uppercase:
                            {
                                _editor.Selection.ApplyTag("ol");
                                break;
                            }
                        case ListNumbering.Bullets:
                            {
                                _editor.Selection.ApplyTag("ul");
                                break;
                            }
                    }

                    _editor.CommitTransaction();
                }
                catch
                {
                    _editor.RollbackTransaction();
                }
            }
        }

        public bool SelectionSuperscript
        {
            get
            {
                if (this.Mode != EditorMode.Design)
                {
                    return false;
                }
                return _editor.Selection.IsTagApplied("sup");
            }
            set
            {
                // Superscript and subscript exclude each other: sub is removed before sup is
                // applied. Unlike big and small, these two steps are not wrapped in a transaction.
                if (value)
                {
                    _editor.Selection.RemoveTag("sub");
                    _editor.Selection.ApplyTag("sup");
                }
                else
                {
                    _editor.Selection.RemoveTag("sup");
                }
            }
        }

        public bool SelectionSubscript
        {
            get
            {
                if (this.Mode != EditorMode.Design)
                {
                    return false;
                }
                return _editor.Selection.IsTagApplied("sub");
            }
            set
            {
                // Mirror of SelectionSuperscript, with the roles of sup and sub swapped.
                if (value)
                {
                    _editor.Selection.RemoveTag("sup");
                    _editor.Selection.ApplyTag("sub");
                }
                else
                {
                    _editor.Selection.RemoveTag("sub");
                }
            }
        }

        public void ClearFontFormatting()
        {
            _editor.Selection.ClearFormatting();
        }

        public void SelectionChangeCase(CharCasing casing)
        {
            // Casing is applied as a CSS text-transform style, so the characters themselves are
            // not rewritten and the source keeps its case. Any casing value other than the three
            // handled leaves the selection unchanged.
            if (casing == CharCasing.CapitalizeWords)
            {
                _editor.Selection.ApplyStyle("text-transform", "capitalize", C1StyleType.Element);
            }
            else if (casing == CharCasing.LowerCase)
            {
                _editor.Selection.ApplyStyle("text-transform", "lowercase", C1StyleType.Element);
            }
            else if (casing == CharCasing.UpperCase)
            {
                _editor.Selection.ApplyStyle("text-transform", "uppercase", C1StyleType.Element);
            }
        }

        #endregion

        #region Paragraph formatting
        public bool IsSelectionInsideList()
        {
            // Returns true only when both ends lie in items of one list. For example, if the start
            // is in item A of an ol and the end is in item B of a ul nested inside A, the common
            // ancestor is A itself. The check then moves to A's parent, the ol, and the result is
            // true. Items in two separate lists meet at a non-list element and give false.
            bool inside = false;
            XmlNode startItem = Editor.Selection.Start.Node;
            XmlNode endItem = Editor.Selection.End.Node;
            // Each end of the selection is walked up to its list item. The list check below
            // runs only when both ends are inside one.
            while (startItem != null && !string.Equals(startItem.Name, "li"))
            {
                startItem = startItem.ParentNode;
            }
            while (endItem != null && !string.Equals(endItem.Name, "li"))
            {
                endItem = endItem.ParentNode;
            }
            if (startItem != null && endItem != null)
            {
                // Both ends in the same list item are inside its list.
                if (startItem == endItem)
                {
                    inside = true;
                }
                else
                {
                    // If the common ancestor is one of the two items, one item contains the other,
                    // so its parent is the list to test. A null ancestor, returned when the items
                    // share only the document element, makes the result false.
                    XmlNode ancestor = FindCommonAncestor(startItem, endItem);
                    if (startItem == ancestor || endItem == ancestor)
                    {
                        ancestor = ancestor.ParentNode;
                    }
                    inside = (ancestor != null) && (string.Equals(ancestor.Name, "ol") || string.Equals(ancestor.Name, "ul"));
                }
            }
            return inside;
        }

        /// <summary>
        /// Each selected paragraph gets its own new indent element, named by Strings.IndentHtml and
        /// created in the document element's namespace. Adjacent paragraphs are therefore wrapped
        /// separately, and each call adds one nesting level.
        /// </summary>
        public void IncreaseIndent()
        {
            this._editor.BeginTransaction(Strings.BeginTransactionText);
            try
            {
                List<XmlNode> list = _editor.Selection.GetTags(C1StyleType.Paragraph, true);
                XmlDocument doc = _editor.Document;
                foreach (XmlNode node in list)
                {
                    XmlNode indent = doc.CreateElement(Strings.IndentHtml, doc.DocumentElement.NamespaceURI);
                    
                    // The wrapper is inserted next to the paragraph first, and appending the
                    // paragraph to it then moves the paragraph out of its old spot, so the
                    // paragraph keeps its place in document order. A paragraph without a parent
                    // throws, which rolls back the whole transaction and is swallowed.
                    node.ParentNode.InsertAfter(indent, node);
                    indent.AppendChild(node);
                }
                this._editor.CommitTransaction();
            }
            catch
            {
                this._editor.RollbackTransaction();
            }
        }

        public void DecreaseIndent()
        {
            // Reverses IncreaseIndent one level at a time. This transaction is begun with
            // Strings.DecreaseIndentLabel rather than the label the other transactions share.
            this._editor.BeginTransaction(Strings.DecreaseIndentLabel);
            try
            {
                List<XmlNode> list = _editor.Selection.GetTags(C1StyleType.Paragraph, true);
                List<XmlNode> indents = new List<XmlNode>();
                for (int i = 0; i < list.Count; i++)
                {
                    XmlNode indent = list[i];
                    // This walks up from each selected paragraph to the nearest enclosing indent
                    // element. All of them are found before any is unwrapped, so paragraphs that
                    // share one indent element lose that one level only, once per call.
                    while (indent != null)
                    {
                        if (string.Equals(indent.Name, Strings.IndentHtml))
                        {
                            break;
                        }
                        indent = indent.ParentNode;
                    }
                    // A paragraph with no enclosing indent element adds nothing to the list, so
                    // calling this on unindented text changes nothing.
                    if (indent != null && !indents.Contains(indent))
                    {
                        indents.Add(indent);
                    }
                }
                foreach (XmlNode indent in indents)
                {
                    // Children are moved out one at a time, always taking the current first child,
                    // so they land before the wrapper in their original order; the emptied wrapper
                    // is then removed.
                    while (indent.HasChildNodes)
                    {
                        indent.ParentNode.InsertBefore(indent.FirstChild, indent);
                    }
                    indent.ParentNode.RemoveChild(indent);
                }
                this._editor.CommitTransaction();
            }
            catch
            {
                this._editor.RollbackTransaction();
            }
        }

        #endregion


        #region Tables and hyperlink

        public void InsertPicture()
        {            
            // Picture and hyperlink insertion use the editor's built-in dialogs; the matching
            // Enabled properties ask the editor whether each dialog can be shown now.
            _editor.ShowDialog(DialogType.Picture);
        }

        public void InsertHyperlink()
        {
            _editor.ShowDialog(DialogType.Hyperlink);
        }

        public bool InsertPictureEnabled
        {
            get
            {
                return _editor.CanShowDialog(DialogType.Picture);
            }                      
        }

        public bool InsertHyperlinkEnabled
        {
            get
            {
                return _editor.CanShowDialog(DialogType.Hyperlink);
            }
        }

        public bool InsertTableEnabled
        {
            get
            {
                return _editor.CanShowDialog(DialogType.Table);
            }
        }

        public bool InsertTableRowEnabled
        {
            get
            {
                // Each table-action flag is false outside Design mode or when the selection is not
                // in a table; otherwise the editor's table object decides whether the action can
                // run.
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.Table != null)
                    {
                        return _editor.Selection.Table.CanExecute(C1.Win.C1Editor.Table.Action.InsertRow);
                    }
                }
                return false;
            }
        }

        public bool InsertTableColumnEnabled
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.Table != null)
                    {
                        return _editor.Selection.Table.CanExecute(C1.Win.C1Editor.Table.Action.InsertColumn);
                    }
                }
                return false;
            }
        }

        public bool DeleteTableEnabled
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.Table != null)
                    {
                        return _editor.Selection.Table.CanExecute(C1.Win.C1Editor.Table.Action.DeleteTable);
                    }
                }
                return false;
            }
        }

        public bool DeleteTableRowsEnabled
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.Table != null)
                    {
                        return _editor.Selection.Table.CanExecute(C1.Win.C1Editor.Table.Action.DeleteRow);
                    }
                }
                return false;
            }
        }

        public bool DeleteTableColumnsEnabled
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.Table != null)
                    {
                        return _editor.Selection.Table.CanExecute(C1.Win.C1Editor.Table.Action.DeleteColumn);
                    }
                }
                return false;
            }
        }

        public bool TablePropertiesEnabled
        {
            get
            {
                // The table property flags follow the same pattern but ask whether the table, row,
                // column or cell dialog can be shown.
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.Table != null)
                    {
                        return _editor.Selection.Table.CanShowDialog(C1.Win.C1Editor.Table.DialogType.Table);
                    }
                }
                return false;
            }
        }

        public bool TableRowPropertiesEnabled
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.Table != null)
                    {
                        return _editor.Selection.Table.CanShowDialog(C1.Win.C1Editor.Table.DialogType.Row);
                    }
                }
                return false;
            }
        }

        public bool TableColumnPropertiesEnabled
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.Table != null)
                    {
                        return _editor.Selection.Table.CanShowDialog(C1.Win.C1Editor.Table.DialogType.Column);
                    }
                }
                return false;
            }
        }

        public bool TableCellPropertiesEnabled
        {
            get
            {
                if (_editor.Mode == EditorMode.Design)
                {
                    if (_editor.Selection.Table != null)
                    {
                        return _editor.Selection.Table.CanShowDialog(C1.Win.C1Editor.Table.DialogType.Cell);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the deepest node that is an ancestor of, or equal to, both arguments, below the
        /// document element. If either argument is null the other is returned, and a node compared
        /// with itself returns itself.
        /// </summary>
        private XmlNode FindCommonAncestor(XmlNode first, XmlNode second)
        {
            if (first == null)
            {
                return second;
            }
            if (second == null)
            {
                return first;
            }
            XmlNode ancestor = null;
            if (first != second)
            {
                // The paths stop before the document element, so that element is never returned;
                // nodes whose only shared ancestor is the document element yield null.
                XmlNode root = first.OwnerDocument.DocumentElement;
                XmlNode node = null;
                List<XmlNode> firstPath = new List<XmlNode>();
                node = first;
                while (node != null && node != root)
                {
                    // Inserting at index 0 builds each path from the top down, e.g. [x, ol, A] for
                    // item A, so entries at the same index are at the same depth.
                    firstPath.Insert(0, node);
                    node = node.ParentNode;
                }
                List<XmlNode> secondPath = new List<XmlNode>();
                node = second;
                while (node != null && node != root)
                {
                    secondPath.Insert(0, node);
                    node = node.ParentNode;
                }
                // The paths are compared up to the shorter length and the last equal entry is
                // kept. With [x, ol, A] and [x, ol, A, ul, B], all three shared entries match,
                // giving A; with [x, ol, A] and [x, ul, B], the walk stops at index 1, giving x.
                int depth = Math.Min(firstPath.Count, secondPath.Count);
                for (int i = 0; i < depth; i++)
                {
                    if (firstPath[i] != secondPath[i])
                    {
                        break;
                    }
                    ancestor = firstPath[i];
                }
            }
            else
            {
                ancestor = first;
            }
            return ancestor;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container for designer components, released in Dispose. The editor and toolstrips are
        /// child controls and are disposed by the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private C1EditorToolStripStyle _toolStripStyle;
        private C1EditorToolStripTable _toolStripTable;
        /// <summary>
        /// The single editor that every member of this class and all three toolstrips operate on.
        /// </summary>
        private C1.Win.C1Editor.C1Editor _editor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editor and the style and table toolstrips and binds both toolstrips to the
        /// editor. The editor fills the rest of the control and loads its initial XML from the
        /// control's resources. BeginInit and EndInit bracket the editor's setup so its properties
        /// are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlEditorControl));
            this._toolStripStyle = new C1EditorToolStripStyle();
            this._editor = new C1.Win.C1Editor.C1Editor();
            this._toolStripTable = new C1EditorToolStripTable();
            ((System.ComponentModel.ISupportInitialize)(this._editor)).BeginInit();
            this.SuspendLayout();
            // 
            // _toolStripStyle
            // 
            this._toolStripStyle.Editor = this._editor;
            this._toolStripStyle.Location = new System.Drawing.Point(0, 0);
            this._toolStripStyle.Name = "_toolStripStyle";
            this._toolStripStyle.Size = new System.Drawing.Size(602, 25);
            this._toolStripStyle.TabIndex = 2;
            this._toolStripStyle.Text = "c1EditorToolStripStyle1";
            // 
            // _editor
            // 
            this._editor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._editor.DefaultTitle = "";
            this._editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this._editor.Location = new System.Drawing.Point(0, 50);
            this._editor.MinimumSize = new System.Drawing.Size(10, 10);
            this._editor.Name = "_editor";
            this._editor.Size = new System.Drawing.Size(602, 338);
            this._editor.TabIndex = 0;
            this._editor.Xml = resources.GetString("_editor.Xml");
            this._editor.XmlExtensions = null;
            // 
            // _toolStripTable
            // 
            this._toolStripTable.Editor = this._editor;
            this._toolStripTable.Location = new System.Drawing.Point(0, 25);
            this._toolStripTable.Name = "_toolStripTable";
            this._toolStripTable.Size = new System.Drawing.Size(602, 25);
            this._toolStripTable.TabIndex = 3;
            this._toolStripTable.Text = "c1EditorToolStripTable1";
            // 
            // HtmlEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._editor);
            this.Controls.Add(this._toolStripTable);
            this.Controls.Add(this._toolStripStyle);
            this.Name = "HtmlEditorControl";
            this.Size = new System.Drawing.Size(602, 388);
            ((System.ComponentModel.ISupportInitialize)(this._editor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
