/*
 * Immutable image-export options created through the nested Builder. The builder fixes the format
 * and DPI when it is created, chained setters override the other defaults, and Build copies the
 * values into a new settings object whose setters are private.
 */
using MIVITIX.LIS.Zebra.Thermal.Printing;
namespace MIVITIX.LIS.Zebra.Thermal.Exporting
{
    public class ZebraImageSettings : ZebraSettings
    {
        private ImageFormat imageFormat;
        private PixelFormat pixelFormat;
        private TiffCompression tiffCompression;
        private int jpegQualityLevel;

        /// <summary>
        /// Because the constructor is private, Builder.Build is the only way to obtain an instance.
        /// Values are stored exactly as given, with no range checks.
        /// </summary>
        private ZebraImageSettings(PrintOrientation orientation, ImageFormat imageFormat, PixelFormat pixelFormat, TiffCompression tiffCompression, int dpi, int jpegQualityLevel)
            : base(orientation, dpi)
        {
            ImageFormat = imageFormat;
            PixelFormat = pixelFormat;
            TiffCompression = tiffCompression;
            JpegQualityLevel = jpegQualityLevel;
        }

        public ImageFormat ImageFormat
        {
            get
            {
                return this.imageFormat;
            }

            private set
            {
                this.imageFormat = value;
            }
        }

        public PixelFormat PixelFormat
        {
            get
            {
                return this.pixelFormat;
            }

            private set
            {
                this.pixelFormat = value;
            }
        }

        public TiffCompression TiffCompression
        {
            get
            {
                return this.tiffCompression;
            }

            private set
            {
                this.tiffCompression = value;
            }
        }

        public int JpegQualityLevel
        {
            get
            {
                return this.jpegQualityLevel;
            }

            private set
            {
                this.jpegQualityLevel = value;
            }
        }

        /// <summary>
        /// A fluent builder: each setter returns the same builder so calls can chain. Build can be
        /// called more than once, and each call makes a separate settings object from the current
        /// values.
        /// </summary>
        public class Builder : IBuilder<ZebraImageSettings>
        {
            private readonly ImageFormat imageFormat;
            private readonly int dpi;
            private int jpegLevel;
            private PrintOrientation printOrientation;
            private PixelFormat pixelFormat;
            private TiffCompression tiffCompression;

            /// <summary>
            /// The defaults are BGR32 pixels, LZW TIFF compression, portrait orientation and JPEG
            /// quality 80. For example, new Builder(ImageFormat.Png, 203).Build() gives PNG output
            /// at 203 DPI with those defaults.
            /// </summary>
            public Builder(ImageFormat imageFormat, int dpi)
            {
                this.imageFormat = imageFormat;
                this.dpi = dpi;
                pixelFormat = PixelFormat.BGR32;
                tiffCompression = TiffCompression.LZW;
                printOrientation = PrintOrientation.Portrait;
                jpegLevel = 80;
            }

            public Builder SetPrintOrientation(PrintOrientation printOrientation)
            {
                this.printOrientation = printOrientation;
                return this;
            }

            public Builder SetPixelFormat(PixelFormat pixelFormat)
            {
                this.pixelFormat = pixelFormat;
                return this;
            }

            public Builder SetTiffCompression(TiffCompression compression)
            {
                tiffCompression = compression;
                return this;
            }

            /// <summary>
            /// The level is not range-checked here; DefaultZebraExporter passes it unchanged to the
            /// SDK image settings.
            /// </summary>
            public Builder SetJpegLevel(int level)
            {
                jpegLevel = level;
                return this;
            }

            public ZebraImageSettings Build()
            {
                return new ZebraImageSettings(printOrientation, imageFormat, pixelFormat, tiffCompression, dpi, jpegLevel);
            }
        }
    }
}
