// Stand-in for DevExpress.XtraPrinting.Drawing (DevExpress not served): watermarks keep their text, font,
// colour and placement; an image source keeps an image, or the image data and its format name as given, and
// decodes base64 data into an image when asked.
using System;
using System.Drawing;
using System.IO;
using DevExpress.Drawing;

namespace DevExpress.XtraPrinting.Drawing
{
    public enum DirectionMode { Horizontal, ForwardDiagonal, BackwardDiagonal, Vertical }

    public class Watermark
    {
        public string Text { get; set; } = string.Empty;
        public DirectionMode TextDirection { get; set; } = DirectionMode.ForwardDiagonal;
        public DXFont Font { get; set; } = new DXFont("Verdana", 36f);
        public Color ForeColor { get; set; } = Color.Red;
        public int TextTransparency { get; set; } = 50;
        public bool ShowBehind { get; set; } = true;
        public ImageSource ImageSource { get; set; }
        public int ImageTransparency { get; set; }
        public string PageRange { get; set; } = string.Empty;

        public void CopyFrom(Watermark source)
        {
            Text = source.Text; TextDirection = source.TextDirection; Font = source.Font; ForeColor = source.ForeColor;
            TextTransparency = source.TextTransparency; ShowBehind = source.ShowBehind; ImageSource = source.ImageSource;
            ImageTransparency = source.ImageTransparency; PageRange = source.PageRange;
        }
    }

    public class PageWatermark : Watermark { }

    public class ImageSource
    {
        private Image image;

        public ImageSource(Image image) { this.image = image; }
        public ImageSource(DXImage image) { this.image = image?.Image; }
        /// <summary>Image data as the designer stores it: a format name and the data in base64.</summary>
        public ImageSource(string format, string data) { Format = format; Data = data; }

        public string Format { get; }
        public string Data { get; }

        public Image Image
        {
            get
            {
                if (image == null && !string.IsNullOrEmpty(Data))
                    image = System.Drawing.Image.FromStream(new MemoryStream(Convert.FromBase64String(Data)));
                return image;
            }
        }

        public static ImageSource FromFile(string path) => new ImageSource(System.Drawing.Image.FromFile(path));
    }
}
