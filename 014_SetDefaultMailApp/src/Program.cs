using System;
using System.Windows.Forms;

namespace SetDefaultMailApp
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its COM-based dialogs and clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
