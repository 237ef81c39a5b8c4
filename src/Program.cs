using System;
using System.IO;
using System.Windows.Forms;

namespace Tprngqr
{
    static class Program
    {
        /// <summary>
        /// Start: with an argument "yyyyMMdd_HHmm;ZKI;JIR;IZNOS" the window prints the QR code and
        /// quits; without one it shows the printer settings.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            prpar.sDirApp = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            if (args.Length > 0) { prpar.argsdata = args[0]; }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PRN_CONFIG());
        }
    }
}
