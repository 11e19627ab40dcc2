using System;
using System.Windows.Forms;

namespace GooTranslate2
{
    /// <summary>
    /// Entry point that shows the main form.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // The process ends when Form1 closes and Run returns.
            Application.Run(new Form1());
        }
    }
}
