using System.Windows.Forms;

namespace TalsaRia
{
    /// <summary>
    /// The window that shows a document printed through a template.
    /// </summary>
    public class CParentForm : Form
    {
    }
}
