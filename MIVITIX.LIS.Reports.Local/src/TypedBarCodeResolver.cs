using System.Drawing.Imaging;
using System.IO;
using MIVITIX.Core.Domain.Data;
using ZXing;
using ZXing.Common;

namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// Draws a code as a Code 128 barcode (ZXing.Net) and gives the PNG bytes the report view models carry in their
    /// codebar fields; also called as <c>code.GetBarCode(context)</c>.
    /// </summary>
    public static class TypedBarCodeResolver
    {
        public static byte[] GetBarCode(this string code, IUnitOfWork context)
        {
            if (string.IsNullOrEmpty(code))
                return null;

            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = 300, Height = 60, PureBarcode = true, Margin = 0 }
            };
            using (var image = writer.Write(code))
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
