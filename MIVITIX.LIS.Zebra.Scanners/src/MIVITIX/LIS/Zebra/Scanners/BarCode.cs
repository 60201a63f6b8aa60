/*
 * Holds one decoded barcode read: its text, its symbology and the Scanner that delivered it. The
 * constructor sets all three, and they are read-only outside the class.
 */
using MIVITIX.LIS.Zebra.Scanners.Enums;

namespace MIVITIX.LIS.Zebra.Scanners
{
    public class BarCode
    {
        public BarCode(string data, Symbology symbology, Scanner receivingScanner)
        {
            Data = data;
            Symbology = symbology;
            ReceivingScanner = receivingScanner;
        }

        public string Data { get; private set; }
        public Symbology Symbology { get; private set; }
        public Scanner ReceivingScanner { get; private set; }
    }
}
