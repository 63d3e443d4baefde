/*
 * Starts the Windows Forms application with visual styles enabled and runs mainform as its main
 * window until that window closes.
 */
using System;
using System.Windows.Forms;

namespace ProjectMaster
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainform());
        }
    }
}
