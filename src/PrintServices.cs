using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using QRCoder;

namespace Tprngqr
{
    /// <summary>
    /// Ispis u grafičkom modu: the fiscal QR code, and the test ticket, through PrintDocument on the
    /// printer that a slot names.
    /// </summary>
    public static class PrintServices
    {
        /// <summary>
        /// Prints on slot 0 the QR code of the receipt's check address: by JIR when one is given,
        /// else by ZKI.
        /// </summary>
        public static bool PrintQrCodeOnly(string sDATUM, string sZKI, string sJIR, string sTOTAL)
        {
            string sUrl = prpar.szQrUrl + (sJIR.Length > 0 ? "?jir=" + sJIR : "?zki=" + sZKI)
                + "&datv=" + sDATUM + "&izn=" + sTOTAL;
            return Print(prpar.Printers[0], new string[0], sUrl);
        }

        /// <summary>
        /// Prints the model's settings and a QR code of the QR address alone.
        /// </summary>
        public static bool PrintTest(PrinterModel p)
        {
            string[] aLines = p == null ? null : new string[]
            {
                "TEST: " + p.GetNaziv(),
                "Driver: " + p.szDriver + "  Code page: " + p.szKodnaStrana + "  Port: " + p.szPort,
                "Left: " + p.iLeftMargin + "  Cut: " + p.iSjekac + "  Wait: " + p.iWait + "  Skip: " + p.iSkip,
                "Copy: " + p.iCopy1 + "/" + p.iCopy2 + "  Disable cut: " + p.bDisableCut1 + "/" + p.bDisableCut2,
                "Raw: " + p.bRaw + "  UpperHeader: " + p.bUpperHeader,
            };
            return Print(p, aLines, prpar.szQrUrl);
        }

        /// <summary>
        /// Draws the lines, then the QR code of sQr, at the model's left margin, in millimetres.
        /// </summary>
        static bool Print(PrinterModel p, string[] aLines, string sQr)
        {
            if (p == null || string.IsNullOrEmpty(p.GetNaziv()))
            {
                Utilities.TrcLogError("Tprngqr", "ERROR PRINTER: nije podešen");
                return false;
            }
            try
            {
                using (PrintDocument doc = new PrintDocument())
                using (QRCodeGenerator gen = new QRCodeGenerator())
                using (QRCodeData data = gen.CreateQrCode(sQr, QRCodeGenerator.ECCLevel.M))
                using (QRCode code = new QRCode(data))
                using (Bitmap qr = code.GetGraphic(10))
                using (Font font = new Font(FontFamily.GenericMonospace, 8))
                {
                    doc.PrinterSettings.PrinterName = p.GetNaziv();
                    if (!doc.PrinterSettings.IsValid)
                    {
                        Utilities.TrcLogError("Tprngqr", "ERROR PRINTER: ne postoji - " + p.GetNaziv());
                        return false;
                    }
                    doc.PrintPage += (sender, e) =>
                    {
                        e.Graphics.PageUnit = GraphicsUnit.Millimeter;
                        e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                        float y = 0;
                        foreach (string line in aLines)
                        {
                            e.Graphics.DrawString(line, font, Brushes.Black, p.iLeftMargin, y);
                            y += e.Graphics.MeasureString(line, font).Height;
                        }
                        e.Graphics.DrawImage(qr, p.iLeftMargin, y + 2, prpar.iQrSize, prpar.iQrSize);
                    };
                    doc.Print();
                }
                return true;
            }
            catch (Exception ex)
            {
                Utilities.TrcLogError("Tprngqr", "ERROR PRINTER: " + p.GetNaziv() + " - " + ex.Message);
                return false;
            }
        }
    }
}
