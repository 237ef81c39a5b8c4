/*
 * Holds one printer slot's settings as public fields, set through the constructor, whose parameter
 * order is also the column order InitServices saves and loads, so reordering the parameters means
 * changing both of its methods alike.
 */
namespace Tprngqr
{
    /// <summary>
    /// Settings of one printer slot, as PRN_CONFIG edits them.
    /// </summary>
    public class PrinterModel
    {
        /// <summary>
        /// Index into prpar.Printers where loading puts this model; with seven slots it must be 0
        /// to 6.
        /// </summary>
        public int iPosition;
        public string szNaziv;
        public string szDriver;
        public string szKodnaStrana;
        public string szPort;
        public bool bUpperHeader;
        public bool bRaw;
        /// <summary>
        /// Print draws at this x offset with the page unit in millimetres, so 7 puts the text and
        /// the code 7 mm from the left edge.
        /// </summary>
        public int iLeftMargin;
        public int iSjekac;
        public int iWait;
        public int iSkip;
        public int iCopy1;
        public int iCopy2;
        public bool bDisableCut1;
        public bool bDisableCut2;
        /// <summary>
        /// The form always passes false here, and nothing reads it.
        /// </summary>
        public bool bReserved;

        public PrinterModel(int iPosition, string szNaziv, string szDriver, string szKodnaStrana, string szPort,
            bool bUpperHeader, bool bRaw, int iLeftMargin, int iSjekac, int iWait, int iSkip, int iCopy1, int iCopy2,
            bool bDisableCut1, bool bDisableCut2, bool bReserved)
        {
            this.iPosition = iPosition;
            this.szNaziv = szNaziv;
            this.szDriver = szDriver;
            this.szKodnaStrana = szKodnaStrana;
            this.szPort = szPort;
            this.bUpperHeader = bUpperHeader;
            this.bRaw = bRaw;
            this.iLeftMargin = iLeftMargin;
            this.iSjekac = iSjekac;
            this.iWait = iWait;
            this.iSkip = iSkip;
            this.iCopy1 = iCopy1;
            this.iCopy2 = iCopy2;
            this.bDisableCut1 = bDisableCut1;
            this.bDisableCut2 = bDisableCut2;
            this.bReserved = bReserved;
        }

        /// <summary>
        /// Print uses this as the printer name, and logs and returns false when it is null or
        /// empty.
        /// </summary>
        public string GetNaziv()
        {
            return szNaziv;
        }
    }
}
