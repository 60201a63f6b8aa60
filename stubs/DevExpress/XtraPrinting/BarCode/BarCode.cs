// Stand-in for DevExpress.XtraPrinting.BarCode (DevExpress not served): the barcode symbologies a report's
// XRBarCode is given, with their settings; they name the symbology, the stand-in draws no bars.
namespace DevExpress.XtraPrinting.BarCode
{
    public enum BarCodeSymbology { Code128, Code39Extended, Code39, QRCode, EAN13, PDF417 }
    public enum Code128Charset { CharsetAuto, CharsetA, CharsetB, CharsetC }

    public abstract class BarCodeGeneratorBase
    {
        public abstract BarCodeSymbology SymbologyCode { get; }
        public bool CalcCheckSum { get; set; } = true;
    }

    public class Code128Generator : BarCodeGeneratorBase
    {
        public override BarCodeSymbology SymbologyCode => BarCodeSymbology.Code128;
        public Code128Charset CharacterSet { get; set; }
    }

    public class Code39ExtendedGenerator : BarCodeGeneratorBase
    {
        public override BarCodeSymbology SymbologyCode => BarCodeSymbology.Code39Extended;
        public float WideNarrowRatio { get; set; } = 3f;
    }
}
