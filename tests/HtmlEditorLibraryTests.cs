/*
 * xUnit tests that drive HtmlEditorControl, which wraps a C1Editor, through its text, selection,
 * formatting, undo, clipboard, source-mode and file members. Each test instance gets its own
 * control and temporary folder, and Dispose frees both. Most checks read the body through Body, as
 * markup without the XHTML namespace, or read Text, where each paragraph or line break counts as
 * Environment.NewLine. The offsets passed to Select are offsets into that Text, and tests build
 * their documents by swapping the body or title of TwoParagraphs with Replace.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Editor;
using HtmlEditorLibrary;
using Xunit;

namespace Tests
{
    public class HtmlEditorLibraryTests : IDisposable
    {
        private const string TwoParagraphs = "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>T</title></head><body><p>one</p><p>two</p></body></html>";
        private readonly HtmlEditorControl m_control = new HtmlEditorControl();
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "html" + Guid.NewGuid().ToString("N"));

        public HtmlEditorLibraryTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            m_control.Dispose();
            Directory.Delete(m_folder, true);
        }

        private string Body
        {
            // The replace drops the XHTML namespace declaration wherever the inner markup carries
            // it, so the asserts can compare plain markup.
            get { return m_control.Editor.Document.GetElementsByTagName("body")[0].InnerXml.Replace(" xmlns=\"http://www.w3.org/1999/xhtml\"", ""); }
        }

        /// <summary>
        /// Setting Text replaces the whole document, so the selection is made afterwards, in
        /// offsets of the new Text.
        /// </summary>
        private void TextSelected(string text, int start, int length)
        {
            m_control.Text = text;
            m_control.Select(start, length);
        }

        [Fact]
        public void DocumentsAreClearedSavedLoadedAndChecked()
        {
            // Each Clear numbers its untitled document one higher than the one before: Untitled 1,
            // then Untitled 2.
            m_control.Clear();
            Assert.Contains("<title>Untitled 1</title>", m_control.Xml);
            m_control.Clear();
            Assert.Contains("<title>Untitled 2</title>", m_control.Xml);
            string notes = Path.Combine(m_folder, "notes.htm");
            // Saving the untitled document takes the file name without its extension as the title.
            // The title set in the markup below, My title, is kept on save.
            Assert.True(m_control.Save(notes));
            Assert.Contains("<title>notes</title>", File.ReadAllText(notes));

            m_control.Xml = TwoParagraphs.Replace(">T<", ">My title<");
            string other = Path.Combine(m_folder, "other.htm");
            m_control.Save(other);
            Assert.Contains("<title>My title</title>", File.ReadAllText(other));

            m_control.Clear();
            Assert.True(m_control.Load(notes));
            Assert.Contains("<title>notes</title>", m_control.Xml);
            // Text is plain text both ways: the ampersand is escaped in the markup and read back
            // unescaped.
            m_control.Text = "plain & simple";
            Assert.Equal("plain & simple", m_control.Text);
            Assert.Equal("<p>plain &amp; simple</p>", Body);
            // A well-formed document passes ValidateSource, and FixSource leaves its text as it
            // was.
            Assert.True(m_control.ValidateSource());
            m_control.FixSource();
            Assert.Equal("plain & simple", m_control.Text);
            m_control.Mode = EditorMode.Source;
            Assert.Equal(EditorMode.Source, m_control.Mode);
        }

        [Fact]
        public void TextKeepsSpacesBetweenFormattedWordsAndBreaksBetweenParagraphs()
        {
            // The space between the bold and the italic word must survive, and the heading and the
            // list item each begin a new line of Text.
            string dear = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p><b>Dear</b> <i>Ann</i>,</p><h1>thanks</h1><ul><li>for 3 apples.</li></ul>");
            string dearText = "Dear Ann," + Environment.NewLine + "thanks" + Environment.NewLine + "for 3 apples.";
            m_control.Xml = dear;
            Assert.Equal(dearText, m_control.Text);
            string file = Path.Combine(m_folder, "dear.htm");
            File.WriteAllText(file, dear);
            m_control.Clear();
            // Loading the same markup from a file, and fixing it afterwards, must give the very
            // same Text as setting Xml.
            m_control.Load(file);
            Assert.Equal(dearText, m_control.Text);
            m_control.FixSource();
            Assert.Equal(dearText, m_control.Text);

            TextSelected("red green navy", 0, 3);
            m_control.SelectionFontBold = true;
            m_control.Select(4, 5);
            m_control.SelectionColor = Color.Green;
            // Bold and colour change only formatting, so the text is the same after Undo and after
            // Redo.
            m_control.Undo();
            Assert.Equal("red green navy", m_control.Text);
            m_control.Redo();
            Assert.Equal("red green navy", m_control.Text);
        }

        [Fact]
        public void OffsetsAndSelectedTextCountTheLineBreaksOfText()
        {
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p>Dear Ann,</p><p>thanks for 3 apples.</p><p>Bob</p>");
            string text = m_control.Text;
            // Text and the selection offsets count the paragraph breaks alike, so an offset found
            // with IndexOf in Text selects exactly that word.
            m_control.Select(text.IndexOf("apples"), 6);
            Assert.Equal("apples", m_control.SelectedText);
            Assert.Equal(text.IndexOf("apples"), m_control.SelectionStart);
            m_control.Select(text.IndexOf("Bob"), 3);
            m_control.SelectionFontBold = true;
            Assert.EndsWith("<p><b>Bob</b></p>", Body);
            // The length runs from Ann to the end of thanks across the paragraph break. With Ann
            // at 5 and thanks at 11, as with a two-character NewLine, it is 11 + 6 - 5 = 12, and
            // SelectedText gives the break back as NewLine.
            m_control.Select(text.IndexOf("Ann"), text.IndexOf("thanks") + 6 - text.IndexOf("Ann"));
            Assert.Equal("Ann," + Environment.NewLine + "thanks", m_control.SelectedText);

            // A br element inside a paragraph also reads as a line break in Text.
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p>Dear Ann,<br />thanks for 3 apples.</p>");
            Assert.Equal("Dear Ann," + Environment.NewLine + "thanks for 3 apples.", m_control.Text);
        }

        [Fact]
        public void WhitespaceIsTextOnlyBetweenInlineContent()
        {
            // Indentation between block elements, as in the div, the table and its cell, adds no
            // text; only the three paragraphs give lines.
            string indented = "<body>\n  <div>\n    <p>one</p>\n    <p>two</p>\n  </div>\n  <table><tr><td>\n    <p>cell</p>\n  </td></tr></table>\n</body>";
            m_control.Xml = TwoParagraphs.Replace("<body><p>one</p><p>two</p></body>", indented);
            Assert.Equal(string.Join(Environment.NewLine, "one", "two", "cell"), m_control.Text);
            // Between inline elements the space is real text, so the result is Dear Ann with one
            // space.
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<b>Dear</b> <i>Ann</i>");
            Assert.Equal("Dear Ann", m_control.Text);
        }

        [Fact]
        public void TypingAndSettingTextFillParagraphs()
        {
            m_control.Clear();
            // Typing into a cleared document puts the text in a paragraph, and the alignment is
            // set as a style on that paragraph.
            m_control.SelectedText = "Hello world";
            m_control.SelectionAlignment = HtmlEditorLibrary.TextAlignment.Center;
            Assert.Equal("<p style=\"text-align: center\">Hello world</p>", Body);

            // Each line of the CRLF-separated text becomes a paragraph of its own.
            m_control.Text = "line1\r\nline2";
            Assert.Equal("<p>line1</p><p>line2</p>", Body);
            string text = m_control.Text;
            m_control.Select(0, 5);
            m_control.SelectionFontBold = true;
            m_control.Undo();
            Assert.Equal(text, m_control.Text);
        }

        [Fact]
        public void SourceModeKeepsTheSourceUntilItIsFixed()
        {
            // Before Source mode is entered, setting Xml parses the markup, so the unclosed
            // paragraphs throw XmlException.
            Assert.Throws<System.Xml.XmlException>(() => m_control.Xml = "<p>one<p>two");
            m_control.Mode = EditorMode.Source;
            // In Source mode the same markup is kept as typed and read back unchanged. It fails
            // ValidateSource until FixSource closes both paragraphs.
            m_control.Xml = "<p>one<p>two";
            Assert.Equal("<p>one<p>two", m_control.Xml);
            Assert.False(m_control.ValidateSource());
            m_control.FixSource();
            Assert.True(m_control.ValidateSource());
            Assert.Equal("<p>one</p><p>two</p>", Body);
            Assert.Equal("one" + Environment.NewLine + "two", m_control.Text);
        }

        [Fact]
        public void SourceEditsAndFilesLoadAsWritten()
        {
            m_control.Xml = TwoParagraphs.Replace("one", "old");
            m_control.Mode = EditorMode.Source;
            // Markup set in Source mode becomes the document once the mode goes back to Design.
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p>new text</p>");
            m_control.Mode = EditorMode.Design;
            Assert.Equal("<p>new text</p>", Body);
            m_control.Mode = EditorMode.Source;
            // Saving while the source is still malformed writes repaired markup, with both
            // paragraphs closed.
            m_control.Xml = "<p>one<p>two";
            string saved = Path.Combine(m_folder, "saved.htm");
            m_control.Save(saved);
            Assert.Contains("<body><p>one</p><p>two</p></body>", File.ReadAllText(saved));

            m_control.Xml = "<html><head><title>T</title><style>p { color: red }</style></head><body style=\"margin: 4px\"><p>x<p>y</body></html>";
            // FixSource keeps the style in the head and the body's own attribute while it closes
            // the first paragraph.
            m_control.FixSource();
            Assert.Contains("<style>p { color: red }</style></head><body style=\"margin: 4px\"><p>x</p>", m_control.Xml);

            string latin = Path.Combine(m_folder, "latin.htm");
            // The file is written in ISO-8859-1 and declares that encoding, and Load must decode
            // the file by that declaration for the é to come back.
            File.WriteAllText(latin, "<?xml version=\"1.0\" encoding=\"iso-8859-1\"?>" + TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p>Caf\u00E9</p>"), System.Text.Encoding.GetEncoding("iso-8859-1"));
            Assert.True(m_control.Load(latin));
            Assert.Equal("Caf\u00E9", m_control.Text);
            string xhtml = Path.Combine(m_folder, "xhtml.htm");
            // With the XHTML doctype the nbsp entity resolves, and Text holds it as U+00A0 rather
            // than as a plain space.
            File.WriteAllText(xhtml, "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">" + TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p>a&nbsp;b</p>"));
            Assert.True(m_control.Load(xhtml));
            Assert.Equal("a\u00A0b", m_control.Text);
        }

        [Fact]
        public void UndoAndRedoStepsAndTransactions()
        {
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p>hello</p>");
            m_control.Select(0, 5);
            // Setting Xml and selecting leave nothing to undo; the first undo step is the bold.
            Assert.False(m_control.CanUndo);
            m_control.SelectionFontBold = true;
            Assert.True(m_control.CanUndo);
            m_control.Undo();
            Assert.Equal("<p>hello</p>", Body);
            Assert.True(m_control.CanRedo);
            m_control.Redo();
            Assert.Equal("<p><b>hello</b></p>", Body);

            m_control.Select(0, 5);
            // Small and then big are set on the same text. Big replaces small inside the bold, and
            // one Undo goes back to small, so each setter is its own undo step.
            m_control.SelectionFontSmall = true;
            m_control.SelectionFontBig = true;
            Assert.Equal("<p><b><big>hello</big></b></p>", Body);
            m_control.Undo();
            Assert.Equal("<p><b><small>hello</small></b></p>", Body);

            string before = m_control.Xml;
            // RollbackTransaction drops every change made inside the transaction, leaving the
            // markup exactly as it was before.
            m_control.Editor.BeginTransaction("t");
            m_control.Editor.Selection.ApplyTag("i");
            m_control.Editor.Selection.ApplyTag("sup");
            m_control.Editor.RollbackTransaction();
            Assert.Equal(before, m_control.Xml);
        }

        [Fact]
        public void SelectionAndClipboard()
        {
            TextSelected("hello world", 6, 5);
            Assert.Equal(6, m_control.SelectionStart);
            Assert.Equal(5, m_control.SelectionLength);
            Assert.Equal("world", m_control.SelectedText);
            // Replacing the selection leaves the caret after the new text, at 6 + 5 = 11, with
            // nothing selected, so there is nothing to copy.
            m_control.SelectedText = "there";
            Assert.Equal("hello there", m_control.Text);
            Assert.Equal(11, m_control.SelectionStart);
            Assert.Equal(0, m_control.SelectionLength);
            Assert.False(m_control.CanCopy);

            m_control.Select(0, 6);
            Assert.True(m_control.CanCopy);
            Assert.True(m_control.CanCut);
            // Cut removes the first 6 characters, hello and its space, and puts them on the
            // clipboard.
            m_control.Cut();
            Assert.Equal("there", m_control.Text);
            Assert.True(m_control.CanPaste);
            Assert.True(m_control.CanPasteAsText);
            m_control.Select(5, 0);
            // Paste(true) inserts plain text, here at offset 5, the end of there.
            m_control.Paste(true);
            Assert.Equal("therehello ", m_control.Text);
        }

        [Fact]
        public void PasteKeepsTheCopiedFormattingLinksAndBreaksAndAnEmptyClipboardChangesNothing()
        {
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p>one <b>two</b></p>");
            // Offsets 4 to 7 hold the bold two. Paste(false) at the start keeps the bold, while
            // Paste(true) below puts plain text over one.
            m_control.Select(4, 3);
            m_control.Copy();
            m_control.Select(0, 0);
            m_control.Paste(false);
            Assert.Equal("<p><b>two</b>one <b>two</b></p>", Body);
            m_control.Select(3, 3);
            m_control.Paste(true);
            Assert.Equal("<p><b>two</b>two <b>two</b></p>", Body);

            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p>see <a href=\"http://example.com/\">our site</a><br />now</p>");
            // With a one-character NewLine, 12 characters from offset 4 are our site, the break
            // and now, so the copy takes the link and the line break element with it.
            m_control.Select(4, 12);
            m_control.Copy();
            m_control.Select(0, 0);
            m_control.Paste(false);
            Assert.StartsWith("<p><a href=\"http://example.com/\">our site</a><br />now", Body);

            // With the clipboard cleared, both pastes change nothing and the selected text stays
            // in place.
            Clipboard.Clear();
            m_control.Select(3, 3);
            m_control.Paste(true);
            m_control.Paste(false);
            Assert.Equal(string.Join(Environment.NewLine, "our site", "nowsee our site", "now"), m_control.Text);
        }

        [Fact]
        public void CopyWithNothingSelectedKeepsTheClipboardAndPastedHtmlIsRepaired()
        {
            // Cut and Copy with an empty selection leave the clipboard holding hello, so pasting
            // over world gives hello hello.
            TextSelected("hello world", 0, 5);
            m_control.Copy();
            m_control.Select(6, 0);
            m_control.Cut();
            m_control.Copy();
            m_control.Select(6, 5);
            m_control.Paste(true);
            Assert.Equal("hello hello", m_control.Text);

            // HTML with an unclosed br put on the clipboard is pasted as well-formed markup inside
            // a paragraph, in place of the selected x.
            Clipboard.SetData(DataFormats.Html, "<b>bold</b><br>next");
            TextSelected("x", 0, 1);
            m_control.Paste(false);
            Assert.Equal("<p><b>bold</b><br />next</p>", Body);
        }

        [Fact]
        public void StylesTagsListsAndIndentsWorkWhereTheCallerAsked()
        {
            TextSelected("one two", 0, 7);
            // Paragraph colour and background colour are separate settings: clearing the
            // background of two leaves the paragraph yellow.
            m_control.SelectionParagraphColor = Color.Yellow;
            m_control.Select(4, 3);
            m_control.SelectionBackColor = Color.Empty;
            Assert.Equal(Color.Yellow.ToArgb(), m_control.SelectionParagraphColor.ToArgb());

            // strong and em count as bold and italic, and turning those off removes the tags,
            // leaving plain text.
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p><strong>Total</strong> <em>due</em></p>");
            m_control.Select(0, 5);
            Assert.True(m_control.SelectionFontBold);
            m_control.SelectionFontBold = false;
            m_control.Select(6, 3);
            Assert.True(m_control.SelectionFontItalic);
            m_control.SelectionFontItalic = false;
            Assert.Equal("<p>Total due</p>", Body);

            // A list and an indent stay inside the cell they were made in: the bullet list wraps
            // A1 directly, while the indent puts B1 in a paragraph inside a blockquote.
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<table><tr><td>A1</td><td>B1</td></tr></table>");
            m_control.Select(0, 1);
            m_control.SelectionNumbering = ListNumbering.Bullets;
            m_control.Select(m_control.Text.IndexOf("B1"), 1);
            m_control.IncreaseIndent();
            Assert.Equal("<table><tr><td><ul><li>A1</li></ul></td><td><blockquote><p>B1</p></blockquote></td></tr></table>", Body);
            // Switching the list type rebuilds the list as an ordered one and drops the paragraphs
            // inside its items.
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<ul><li><p>milk</p></li><li><p>eggs</p></li></ul>");
            m_control.Select(0, 6);
            m_control.SelectionNumbering = ListNumbering.Arabic;
            Assert.Equal("<ol><li>milk</li><li>eggs</li></ol>", Body);
        }

        [Fact]
        public void RemovingAFormatFromPartOfARunKeepsItOnTheRest()
        {
            m_control.Xml = TwoParagraphs.Replace("<p>one</p><p>two</p>", "<p><b>bold words here</b></p>");
            m_control.Select(0, 4);
            m_control.ClearFontFormatting();
            m_control.Select(5, 5);
            Assert.True(m_control.SelectionFontBold);
            Assert.Equal("<p>bold<b> words here</b></p>", Body);

            TextSelected("hello world", 0, 11);
            m_control.SelectionFontUnderline = true;
            m_control.SelectionColor = Color.Red;
            m_control.Select(6, 5);
            m_control.SelectionFontUnderline = false;
            m_control.SelectionColor = Color.Empty;
            m_control.Select(0, 5);
            Assert.True(m_control.SelectionFontUnderline);
            Assert.Equal(Color.Red.ToArgb(), m_control.SelectionColor.ToArgb());
            m_control.Select(6, 5);
            Assert.False(m_control.SelectionFontUnderline);
            Assert.Equal(Color.Empty, m_control.SelectionColor);
        }

        [Fact]
        public void CharacterFormatting()
        {
            TextSelected("hello world", 0, 5);
            m_control.SelectionFontName = "Arial";
            Assert.Equal("Arial", m_control.SelectionFontName);
            // The size is given as text in points, written as a font-size in pt, and read back as
            // the same text.
            m_control.SelectionFontSize = "12";
            Assert.Contains("font-size: 12pt", Body);
            Assert.Equal("12", m_control.SelectionFontSize);
            m_control.SelectionFontBold = true;
            m_control.SelectionFontItalic = true;
            Assert.True(m_control.SelectionFontBold && m_control.SelectionFontItalic);
            m_control.SelectionFontUnderline = true;
            Assert.True(m_control.SelectionFontUnderline);
            // Strikethrough and underline exclude each other, as do big and small, and superscript
            // and subscript: setting one clears the other.
            m_control.SelectionFontStrikethrough = true;
            Assert.True(m_control.SelectionFontStrikethrough);
            Assert.False(m_control.SelectionFontUnderline);
            m_control.SelectionFontBig = true;
            m_control.SelectionFontSmall = true;
            Assert.True(m_control.SelectionFontSmall);
            Assert.False(m_control.SelectionFontBig);
            m_control.SelectionSuperscript = true;
            m_control.SelectionSubscript = true;
            Assert.True(m_control.SelectionSubscript);
            Assert.False(m_control.SelectionSuperscript);
            m_control.SelectionColor = Color.Red;
            m_control.SelectionBackColor = Color.FromArgb(1, 2, 3);
            Assert.Equal(Color.Red.ToArgb(), m_control.SelectionColor.ToArgb());
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), m_control.SelectionBackColor.ToArgb());
            // Color.Empty removes the colour, and the getter then gives Color.Empty itself.
            m_control.SelectionColor = Color.Empty;
            Assert.Equal(Color.Empty, m_control.SelectionColor);
            // Changing case adds a CSS text-transform rather than rewriting the letters.
            m_control.SelectionChangeCase(CharCasing.UpperCase);
            Assert.Contains("text-transform: uppercase", Body);

            // In Source mode the selection properties give empty values: false, an empty font name
            // and Color.Empty.
            m_control.Mode = EditorMode.Source;
            Assert.False(m_control.SelectionFontBold);
            Assert.Equal("", m_control.SelectionFontName);
            Assert.Equal(Color.Empty, m_control.SelectionBackColor);
            m_control.Mode = EditorMode.Design;

            // ClearFontFormatting removes every character format set above, leaving a plain
            // paragraph.
            m_control.ClearFontFormatting();
            Assert.Equal("<p>hello world</p>", Body);
            Assert.False(m_control.SelectionFontBold);
        }

        [Fact]
        public void ParagraphFormattingListsAndIndents()
        {
            m_control.Xml = TwoParagraphs;
            m_control.Select(1, 4);
            m_control.SelectionAlignment = HtmlEditorLibrary.TextAlignment.Center;
            Assert.Equal(HtmlEditorLibrary.TextAlignment.Center, m_control.SelectionAlignment);
            // A line spacing of 1.5 is written as a line-height of 150%.
            m_control.SelectionLineSpacing = 1.5f;
            Assert.Equal(1.5f, m_control.SelectionLineSpacing);
            Assert.Contains("line-height: 150%", Body);
            m_control.SelectionParagraphColor = Color.Yellow;
            Assert.Equal(Color.Yellow.ToArgb(), m_control.SelectionParagraphColor.ToArgb());
            // Default removes the alignment again.
            m_control.SelectionAlignment = HtmlEditorLibrary.TextAlignment.Default;
            Assert.Equal(HtmlEditorLibrary.TextAlignment.Default, m_control.SelectionAlignment);

            m_control.Xml = TwoParagraphs;
            // A caret in a plain paragraph is not inside a list.
            m_control.Select(0, 1);
            Assert.False(m_control.IsSelectionInsideList());
            m_control.Select(1, 4);
            // The selection from 1 for 4 reaches into both paragraphs, so both become items of one
            // list; None below turns them back into paragraphs.
            m_control.SelectionNumbering = ListNumbering.Arabic;
            Assert.Equal("<ol><li>one</li><li>two</li></ol>", Body);
            Assert.Equal(ListNumbering.Arabic, m_control.SelectionNumbering);
            Assert.True(m_control.IsSelectionInsideList());
            m_control.SelectionNumbering = ListNumbering.Bullets;
            Assert.Equal("<ul><li>one</li><li>two</li></ul>", Body);
            m_control.SelectionNumbering = ListNumbering.None;
            Assert.Equal("<p>one</p><p>two</p>", Body);
            Assert.False(m_control.IsSelectionInsideList());

            // Each IncreaseIndent gives every selected paragraph a blockquote of its own, so two
            // calls nest each paragraph two levels deep, separately.
            m_control.IncreaseIndent();
            m_control.IncreaseIndent();
            Assert.Equal("<blockquote><blockquote><p>one</p></blockquote></blockquote><blockquote><blockquote><p>two</p></blockquote></blockquote>", Body);
            m_control.Xml = "<html xmlns=\"http://www.w3.org/1999/xhtml\"><body><blockquote><blockquote><p>one</p><p>two</p></blockquote></blockquote></body></html>";
            m_control.Select(0, 6);
            // DecreaseIndent takes off one of the two blockquotes that the paragraphs share, and
            // Undo puts it back.
            m_control.DecreaseIndent();
            Assert.Equal("<blockquote><p>one</p><p>two</p></blockquote>", Body);
            m_control.Undo();
            Assert.Equal("<blockquote><blockquote><p>one</p><p>two</p></blockquote></blockquote>", Body);
        }

        [Fact]
        public void PageBreakTableStatesAndDialogs()
        {
            TextSelected("abc", 0, 2);
            // A page break at offset 2 splits the paragraph into ab and c, with an empty div
            // carrying the page-break style between them.
            m_control.InsertPageBreak();
            Assert.Equal("<p>ab</p><div style=\"page-break-before: always\" /><p>c</p>", Body);
            TextSelected("abc", 3, 0);
            // At the end of the text the break follows the paragraph, with no empty paragraph
            // after it.
            m_control.InsertPageBreak();
            Assert.Equal("<p>abc</p><div style=\"page-break-before: always\" />", Body);
            // Outside a table the row commands are off, while inserting a table, a picture or a
            // hyperlink is on.
            Assert.False(m_control.InsertTableRowEnabled);
            Assert.True(m_control.InsertTableEnabled);
            Assert.True(m_control.InsertPictureEnabled && m_control.InsertHyperlinkEnabled);

            m_control.Xml = "<html xmlns=\"http://www.w3.org/1999/xhtml\"><body><p>x</p><table><tr><td>cell</td></tr></table></body></html>";
            m_control.Select(2, 1);
            // Once the selection reaches into the cell, every table command is enabled.
            Assert.True(m_control.InsertTableRowEnabled && m_control.InsertTableColumnEnabled && m_control.DeleteTableEnabled);
            Assert.True(m_control.DeleteTableRowsEnabled && m_control.DeleteTableColumnsEnabled);
            Assert.True(m_control.TablePropertiesEnabled && m_control.TableRowPropertiesEnabled);
            Assert.True(m_control.TableColumnPropertiesEnabled && m_control.TableCellPropertiesEnabled);
            // Preview mode turns off the table commands and table insertion.
            m_control.Mode = EditorMode.Preview;
            Assert.False(m_control.InsertTableRowEnabled || m_control.TableCellPropertiesEnabled);
            Assert.False(m_control.InsertTableEnabled);
            m_control.Mode = EditorMode.Design;

            // These calls are checked only for not throwing; nothing is asserted about their
            // results.
            m_control.Find();
            m_control.FindAndReplace();
            m_control.InsertPicture();
            m_control.InsertHyperlink();
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // CustomizeFileDialog sets the dialog's default extension to htm.
                m_control.CustomizeFileDialog(dialog);
                Assert.Equal("htm", dialog.DefaultExt);
            }
        }

        [Fact]
        public void CustomToolstripButtonsToggleTheirTags()
        {
            // Single requires exactly one CustomToolstrip among the control's direct children, and
            // that strip must share the control's editor.
            CustomToolstrip strip = m_control.Controls.OfType<CustomToolstrip>().Single();
            Assert.Same(m_control.Editor, strip.Editor);
            Assert.Equal(3, strip.Items.Count);
            TextSelected("x2", 1, 1);
            // Item 1 makes the selected 2 superscript, and item 2 switches it to subscript.
            // Clicking item 2 again removes the tag, leaving plain x2.
            strip.Items[1].PerformClick();
            Assert.True(m_control.SelectionSuperscript);
            strip.Items[2].PerformClick();
            Assert.True(m_control.SelectionSubscript);
            Assert.False(m_control.SelectionSuperscript);
            strip.Items[2].PerformClick();
            Assert.Equal("<p>x2</p>", Body);
            m_control.Select(2, 0);
            // Item 0 inserts one U+263A character at the caret on each click, so two clicks add
            // two.
            strip.Items[0].PerformClick();
            strip.Items[0].PerformClick();
            Assert.Equal("x2\u263A\u263A", m_control.Text);
        }
    }
}
