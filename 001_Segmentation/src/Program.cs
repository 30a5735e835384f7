/*
 * Starts the Windows Forms application: enables visual styles, selects GDI text rendering by
 * default, then runs a new Main instance.
 */
using System;
using System.Windows.Forms;


namespace Segmentation
{
    static class Program
    {
        /// <summary>
        /// Main function
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }  
}
