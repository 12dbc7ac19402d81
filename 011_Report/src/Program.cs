/*
 * Turns on visual styles, then runs frmMain as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace Report
{
    static class Program
    {
        /// <summary>
        /// Runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Called before any form exists, so its controls draw with visual styles.
            Application.EnableVisualStyles();
            Application.Run(new frmMain());
        }
    }
}
