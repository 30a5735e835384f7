using System;
using System.Windows.Forms;

namespace NotePad
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
			// A null title leaves the window untitled and makes the first Save prompt for a file
			// name.
			Application.Run(new Notepad(null));
        
        }
    }
}
