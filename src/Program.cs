using System;
using System.Windows.Forms;

namespace UScanWebSpider
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
            // Under Mono a crawl thread left suspended by Stop keeps the process from ending
            // when the window closes.
            Environment.Exit(0);
        }
    }
}
