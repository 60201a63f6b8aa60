using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace LIS.Utils
{
    /// <summary>
    /// Picking, reading and reshaping images (signatures, logos, pathology part pictures) as byte
    /// arrays.
    /// </summary>
    public static class ImageUtils
    {
        private const string ImageFilter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|All files|*.*";

        /// <summary>
        /// Lets the user pick an image file; false, with a null path, when the dialog is cancelled.
        /// </summary>
        public static bool TryGetImage(IWin32Window owner, out string path)
        {
            using (var dialog = new OpenFileDialog { Filter = ImageFilter, Multiselect = false, CheckFileExists = true })
            {
                path = dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : null;
            }

            return path != null;
        }

        /// <summary>
        /// Same as TryGetImage, for the screens built on the DevExpress controls.
        /// </summary>
        public static bool TryGetImageForDevExpress(IWin32Window owner, out string path)
        {
            return TryGetImage(owner, out path);
        }

        public static byte[] ReadImageFile(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static Image ToImage(byte[] bytes)
        {
            // The stream stays open for the life of the image, as GDI+ requires.
            return Image.FromStream(new MemoryStream(bytes));
        }

        /// <summary>
        /// Redraws the image at exactly width x height; the result keeps the source format (PNG
        /// when the format cannot be written back).
        /// </summary>
        public static byte[] ResizeImage(byte[] image, int width, int height)
        {
            using (var source = ToImage(image))
            using (var target = new Bitmap(width, height))
            {
                using (var graphics = Graphics.FromImage(target))
                {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(source, 0, 0, width, height);
                }

                return ToBytes(target, source.RawFormat);
            }
        }

        /// <summary>
        /// Scales the image by one percentage so that it fits within maxWidth x maxHeight, keeping
        /// its proportions; an image that already fits is returned as it is.
        /// </summary>
        public static byte[] ScaleImageByPercent(byte[] image, int maxWidth, int maxHeight)
        {
            int width;
            int height;
            using (var source = ToImage(image))
            {
                width = source.Width;
                height = source.Height;
            }

            if (width <= maxWidth && height <= maxHeight)
                return image;

            float percent = System.Math.Min((float)maxWidth / width, (float)maxHeight / height);
            return ResizeImage(image, System.Math.Max(1, (int)(width * percent)), System.Math.Max(1, (int)(height * percent)));
        }

        /// <summary>
        /// Flattens a (PNG) image onto the given background colour, so transparent pixels take that
        /// colour; the result is a PNG.
        /// </summary>
        public static byte[] RemovingTranparentPixel(byte[] png, Color background)
        {
            using (var source = ToImage(png))
            using (var target = new Bitmap(source.Width, source.Height))
            {
                using (var graphics = Graphics.FromImage(target))
                {
                    graphics.Clear(background);
                    graphics.DrawImage(source, 0, 0, source.Width, source.Height);
                }

                return ToBytes(target, ImageFormat.Png);
            }
        }

        private static byte[] ToBytes(Image image, ImageFormat format)
        {
            using (var stream = new MemoryStream())
            {
                if (format == null || format.Guid == ImageFormat.MemoryBmp.Guid)
                    format = ImageFormat.Png;

                image.Save(stream, format);
                return stream.ToArray();
            }
        }
    }
}
