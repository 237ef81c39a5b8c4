using System;
using System.IO;

namespace Tprngqr
{
    public static class Utilities
    {
        /// <summary>
        /// Appends one time-stamped line to app's log file (app + ".log") in the program's folder.
        /// </summary>
        public static void TrcLogError(string app, string message)
        {
            File.AppendAllText(prpar.sDirApp + "\\" + app + ".log",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
