/*
 * Runs MainForm on an STA message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace VMShortcut
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
