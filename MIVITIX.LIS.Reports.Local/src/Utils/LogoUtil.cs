using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// The logo ReportBuilder puts in the "Logo" data source when the settings hold none: a plain white image (the
    /// product's default logo is not in the first commit).
    /// </summary>
    public static class LogoUtil
    {
        public static byte[] GetLogoDefaultWhite()
        {
            using (var image = new Bitmap(200, 60))
            using (var graphics = Graphics.FromImage(image))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
