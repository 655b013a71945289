using C1.Win.C1Editor.ToolStrips;
using C1.Win.C1Editor;

namespace HtmlEditorLibrary
{
    /// <summary>
    /// Represents the standard toolstrip container control with buttons, tab and context menu controls.
    /// </summary>
    public sealed class CustomToolstrip : C1EditorToolStripBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomToolstrip"/> class.
        /// </summary>
        public CustomToolstrip()
            : base()
        {
        }

        /// <summary>
        /// Allows for the add-on to initialize its user interface buttons and tabs.
        /// </summary>
        protected override void OnInitialize()
        {
            // Each call adds the button for its command, so the order of these calls is the order
            // in which the buttons are added.
            base.AddButton(CommandButton.Smilies);
            base.AddButton(CommandButton.Superscript);
            base.AddButton(CommandButton.Subscript);
        }
    }
}
