namespace Tprngqr
{
    /// <summary>
    /// Parametri programa, shared by the forms and the services.
    /// </summary>
    public static class prpar
    {
        public const string szQrUrlDflt = "https://porezna.gov.hr/rn";
        public const int iQrSizeDflt = 30;

        /// <summary>
        /// The program's folder, without a trailing separator.
        /// </summary>
        public static string sDirApp;
        /// <summary>
        /// The first argument, null when the program starts without one.
        /// </summary>
        public static string argsdata;
        /// <summary>
        /// One slot for each item of cb_printer; null means nothing saved for it.
        /// </summary>
        public static PrinterModel[] Printers = new PrinterModel[7];
        /// <summary>
        /// Global params: the address the QR code points to, and its printed side in millimetres.
        /// </summary>
        public static string szQrUrl = szQrUrlDflt;
        public static int iQrSize = iQrSizeDflt;
    }
}
