/*
 * Starts the application on the login form, whose message loop runs until Application.Exit.
 */
using System;
using System.Windows.Forms;

namespace Raldavan
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FrmLogin());
        }
    }
}
