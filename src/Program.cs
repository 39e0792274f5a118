using System;
using System.Windows.Forms;

namespace ConfigEditor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application; the arguments are handed to the main form,
        /// which opens a single .config argument on Load.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Default(args));
        }
    }
}
