/*
 * This is the entry point: it runs the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace MVC_Pacman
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
