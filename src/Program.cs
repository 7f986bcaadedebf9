/*
 * Starts the Windows Forms application on a single-threaded apartment thread, with visual styles
 * enabled, running MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace drabedor
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
