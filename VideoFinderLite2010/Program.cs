/*
 * Enables visual styles, then runs MainForm on an STA thread until the window closes.
 */
using System;
using System.Windows.Forms;

namespace VideoFinderLite2010
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
