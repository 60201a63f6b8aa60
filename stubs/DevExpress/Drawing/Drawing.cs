// Stand-in for DevExpress.Drawing (DevExpress not served): the cross-platform font, image and margin types of the
// report controls, each carrying its System.Drawing counterpart.
using System;
using System.Drawing;
using System.IO;

namespace DevExpress.Drawing
{
    [Flags]
    public enum DXFontStyle { Regular = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8 }

    public enum DXGraphicsUnit { World, Display, Pixel, Point, Inch, Document, Millimeter }

    /// <summary>An extra named font setting, such as the GDI character set.</summary>
    public class DXFontAdditionalProperty
    {
        public DXFontAdditionalProperty(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; }
    }

    public class DXFont
    {
        public DXFont(string name, float size) : this(name, size, DXFontStyle.Regular) { }
        public DXFont(string name, float size, DXFontStyle style) : this(name, size, style, DXGraphicsUnit.Point) { }
        public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit, params DXFontAdditionalProperty[] additionalProperties)
        {
            Name = name;
            Size = size;
            Style = style;
            Unit = unit;
            AdditionalProperties = additionalProperties ?? new DXFontAdditionalProperty[0];
        }

        public string Name { get; }
        public float Size { get; }
        public DXFontStyle Style { get; }
        public DXGraphicsUnit Unit { get; }
        public DXFontAdditionalProperty[] AdditionalProperties { get; }

        public Font ToFont() => new Font(string.IsNullOrEmpty(Name) ? FontFamily.GenericSansSerif.Name : Name, Size, (FontStyle)Style, (GraphicsUnit)Unit);

        /// <summary>A Windows Forms font set where a report control takes a DXFont.</summary>
        public static implicit operator DXFont(Font font) =>
            font == null ? null : new DXFont(font.Name, font.Size, (DXFontStyle)font.Style, (DXGraphicsUnit)font.Unit);
    }

    public class DXImage
    {
        protected DXImage(Image image) { Image = image; }
        public Image Image { get; }
        public int Width => Image.Width;
        public int Height => Image.Height;

        public static DXImage FromStream(Stream stream) => new DXImage(System.Drawing.Image.FromStream(stream));

        /// <summary>The image it carries, where a report control takes a System.Drawing image.</summary>
        public static implicit operator Image(DXImage image) => image?.Image;
    }

    public class DXBitmap : DXImage
    {
        public DXBitmap(int width, int height) : base(new Bitmap(width, height)) { }
    }

    public class DXMargins
    {
        public DXMargins(float left, float right, float top, float bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }

        /// <summary>Windows Forms print margins set where a report takes DXMargins.</summary>
        public static implicit operator DXMargins(System.Drawing.Printing.Margins margins) =>
            margins == null ? null : new DXMargins(margins.Left, margins.Right, margins.Top, margins.Bottom);
    }
}
