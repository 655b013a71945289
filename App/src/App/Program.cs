using System;
using System.IO;
using System.Windows.Forms;

namespace App
{
    static class Program
    {
        /// <summary>
        /// The program's start: opens the program's data on its database file (the first
        /// argument, else a file in the user's application-data folder) and runs the main window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string DataPath = args.Length > 0 ? args[0]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EnterpriseApplications", "Data.db");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DataPath)));
            using (TelraDor.CDataAccess DataAccess = new TelraDor.CDataAccess(DataPath))
            {
                Application.Run(new HtmlEditorLibrary.Form1());
            }
        }
    }
}
