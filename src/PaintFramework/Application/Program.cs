/*
 * Starts the program by enabling visual styles and then running the main window until it closes.
 */
using System;

namespace PaintFramework.Application
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new MainForm());
        }
    }
}
