/*
 * Keeps prpar's QR address, QR side and printer slots in a tab-separated file in the program
 * folder. LoadManualPrinterParams first resets all three to empty slots and defaults, then
 * overwrites them from the file if it exists. SaveSettings writes them back, so a form changes
 * prpar first and then calls it, as GLOBAL_PARAMS does.
 */
using System.Collections.Generic;
using System.IO;

namespace Tprngqr
{
    /// <summary>
    /// Loads and saves the settings file: a line "QR", address, side for the global params, then a
    /// line for each saved printer slot with PrinterModel's fields in its constructor's order, the
    /// fields split by tabs.
    /// </summary>
    public class InitServices
    {
        static string szSettingsFile { get { return prpar.sDirApp + "\\Tprngqr.cfg"; } }

        public void LoadManualPrinterParams()
        {
            // A new array of the same length drops slots from any earlier load, so a slot with no
            // line in the file stays null.
            prpar.Printers = new PrinterModel[prpar.Printers.Length];
            prpar.szQrUrl = prpar.szQrUrlDflt;
            prpar.iQrSize = prpar.iQrSizeDflt;
            if (!File.Exists(szSettingsFile)) { return; }

            // A blank or short line, or a field that fails to parse, throws out of this method
            // with prpar only partly loaded.
            foreach (string line in File.ReadAllLines(szSettingsFile))
            {
                string[] a = line.Split('\t');
                if (a[0] == "QR")
                {
                    prpar.szQrUrl = a[1];
                    prpar.iQrSize = int.Parse(a[2]);
                }
                else
                {
                    PrinterModel p = new PrinterModel(int.Parse(a[0]), a[1], a[2], a[3], a[4], bool.Parse(a[5]), bool.Parse(a[6]),
                        int.Parse(a[7]), int.Parse(a[8]), int.Parse(a[9]), int.Parse(a[10]), int.Parse(a[11]), int.Parse(a[12]),
                        bool.Parse(a[13]), bool.Parse(a[14]), bool.Parse(a[15]));
                    // The slot comes from the line's position field, not its order; a repeated
                    // position keeps the last line, and one outside 0 to 6 throws.
                    prpar.Printers[p.iPosition] = p;
                }
            }
        }

        public static void SaveSettings()
        {
            List<string> lines = new List<string> { string.Join("\t", "QR", prpar.szQrUrl, prpar.iQrSize) };
            foreach (PrinterModel p in prpar.Printers)
            {
                if (p == null) { continue; }
                lines.Add(string.Join("\t", p.iPosition, p.szNaziv, p.szDriver, p.szKodnaStrana, p.szPort, p.bUpperHeader, p.bRaw,
                    p.iLeftMargin, p.iSjekac, p.iWait, p.iSkip, p.iCopy1, p.iCopy2, p.bDisableCut1, p.bDisableCut2, p.bReserved));
            }
            // Replaces the whole file; bools go out as True or False, which bool.Parse reads back.
            File.WriteAllLines(szSettingsFile, lines);
        }
    }
}
