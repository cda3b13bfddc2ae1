using System;
using System.Windows.Forms;

namespace MapSuiteRegistrationBuilder
{
    static class Program
    {
        /// <summary>
        /// The installer starts the tool with the product's name when it could not activate it;
        /// a user starts it with no argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new RegistrationClient(args.Length > 0 ? args[0] : null));
        }
    }
}
