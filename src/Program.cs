/*
 * Turns on visual styles and the GDI text rendering default, then runs MainWindow as the main form
 * until it closes.
 */
namespace ellanix
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// The program's entry point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
