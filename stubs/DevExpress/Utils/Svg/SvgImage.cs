// Stand-in for DevExpress.Utils.Svg (DevExpress not served): an SVG image kept as its markup; no SVG renderer stands
// behind it, so controls show no picture for it.
using System.IO;

namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
        public SvgImage() { }
        public SvgImage(Stream stream) { Markup = new StreamReader(stream).ReadToEnd(); }
        public string Markup { get; set; }
        public static SvgImage FromStream(Stream stream) => new SvgImage(stream);
        public static SvgImage FromFile(string path) { using (var stream = File.OpenRead(path)) return new SvgImage(stream); }
        /// <summary>An image from its file's bytes (as resources hold SVG files).</summary>
        public static implicit operator SvgImage(byte[] data) { if (data == null) return null; using (var stream = new MemoryStream(data)) return new SvgImage(stream); }
    }
}
