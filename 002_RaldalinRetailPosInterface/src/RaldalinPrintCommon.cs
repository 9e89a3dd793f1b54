namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Printing entry points grouped under one name, as PrintHelper calls them
    /// (RaldalinPrintCommon.PrinterHelper.SendBytesToPrinter).
    /// </summary>
    public static class RaldalinPrintCommon
    {
        /// <summary>
        /// The same raw sender as Raldalin.RetailPos.Interface.PrinterHelper.
        /// </summary>
        public static class PrinterHelper
        {
            public static void SendBytesToPrinter(string printerName, byte[] bytes)
            {
                global::Raldalin.RetailPos.Interface.PrinterHelper.SendBytesToPrinter(printerName, bytes);
            }
        }
    }
}
