// Stand-in for the Windows print spooler's API (System.Printing), which Mono has none of: only what
// PRN_CONFIG.InstalledPrinters calls. The queues are the printers that
// System.Drawing.Printing.PrinterSettings.InstalledPrinters reports, CUPS's queues under Mono.
// CUPS does not tell a local queue from a connected one, so each is listed for either type.
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;

namespace System.Printing
{
    public enum EnumeratedPrintQueueTypes { Local, Connections }

    public class PrintQueue
    {
        public PrintQueue(string name) { Name = name; }

        public string Name { get; }
    }

    public class LocalPrintServer
    {
        public IEnumerable<PrintQueue> GetPrintQueues(EnumeratedPrintQueueTypes[] enumerationFlag)
        {
            return PrinterSettings.InstalledPrinters.Cast<string>().Select(name => new PrintQueue(name));
        }
    }
}
