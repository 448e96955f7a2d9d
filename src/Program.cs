/*
 * Runs the message loop on an STA thread, with FormMain as the main window.
 */
using System;
using System.Windows.Forms;

namespace telteNia
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}
