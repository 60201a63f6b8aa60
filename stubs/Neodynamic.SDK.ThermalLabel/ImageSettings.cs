// Stand-in for Neodynamic.SDK.Printing.ImageSettings (ThermalLabel SDK): the options of an image export.
namespace Neodynamic.SDK.Printing
{
    public class ImageSettings
    {
        public ImageSettings(ImageFormat imageFormat)
        {
            ImageFormat = imageFormat;
        }

        public ImageFormat ImageFormat { get; }

        public int JpegQualityLevel { get; set; }

        public PixelFormat PixelFormat { get; set; }

        public TiffCompression TiffCompression { get; set; }
    }
}
