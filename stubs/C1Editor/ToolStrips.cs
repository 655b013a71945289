// Stand-in for the C1.Win.C1Editor toolstrips: plain ToolStrips bound to an editor, with
// only the members that the project calls.
using System;
using System.Windows.Forms;

namespace C1.Win.C1Editor.ToolStrips
{
    public enum CommandButton
    {
        Smilies,
        Superscript,
        Subscript
    }

    public class C1EditorToolStripButton : ToolStripButton
    {
        private readonly C1EditorToolStripBase m_strip;

        internal C1EditorToolStripButton(C1EditorToolStripBase strip, CommandButton command)
        {
            m_strip = strip;
            Command = command;
            Text = command.ToString();
        }

        public CommandButton Command { get; private set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            C1Editor editor = m_strip.Editor;
            if (editor == null || editor.Mode != EditorMode.Design)
            {
                return;
            }
            switch (Command)
            {
                case CommandButton.Superscript:
                    Toggle(editor.Selection, "sup", "sub");
                    break;
                case CommandButton.Subscript:
                    Toggle(editor.Selection, "sub", "sup");
                    break;
                case CommandButton.Smilies:
                    editor.Selection.Text = "\u263A";
                    editor.Selection.Start.MoveTo(editor.Selection.End);
                    break;
            }
        }

        private static void Toggle(C1TextRange range, string tag, string other)
        {
            if (range.IsTagApplied(tag))
            {
                range.RemoveTag(tag);
            }
            else
            {
                range.RemoveTag(other);
                range.ApplyTag(tag);
            }
        }
    }

    public abstract class C1EditorToolStripBase : ToolStrip
    {
        private C1Editor m_editor;

        protected C1EditorToolStripBase()
        {
            OnInitialize();
        }

        public C1Editor Editor
        {
            get { return m_editor; }
            set { m_editor = value; }
        }

        protected virtual void OnInitialize()
        {
        }

        protected C1EditorToolStripButton AddButton(CommandButton command)
        {
            C1EditorToolStripButton button = new C1EditorToolStripButton(this, command);
            Items.Add(button);
            return button;
        }
    }

    /// <summary>
    /// Both classes here add no items of their own, whereas the ComponentOne style and table
    /// toolstrips come filled with their own formatting and table-editing controls.
    /// </summary>
    public class C1EditorToolStripStyle : C1EditorToolStripBase
    {
    }

    public class C1EditorToolStripTable : C1EditorToolStripBase
    {
    }
}
