/*
 * Starts the Windows Forms message loop with visual styles and GDI text rendering, and runs
 * MainForm until it closes.
 */
using System;
using System.Windows.Forms;
using tormemex.com.UI;

namespace tormemex.com
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
