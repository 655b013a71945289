/*
 * A panel that keeps its current scroll offset when a child control gains focus, instead of
 * jumping to bring that control into view.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TalsaRia
{
    // Panel control with smooth scrolling
    public class SmoothScrollingPanel : Panel
    {
        public SmoothScrollingPanel()
            :base()
        {

        }

        /// <summary>
        /// Returning the current AutoScrollPosition makes the scroll target equal to where the
        /// panel already is.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return this.AutoScrollPosition;
        }

    }
}
