using System;
using System.Windows.Forms;

namespace App
{
    static class Program
    {
        /// <summary>
        /// The program's start: runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new HtmlEditorLibrary.Form1());
        }
    }
}
