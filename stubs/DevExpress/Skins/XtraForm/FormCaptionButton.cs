// Stand-in for DevExpress.Skins.XtraForm caption buttons (DevExpress not served): the buttons of a skinned form's
// caption, their collection (which lays them out) and the painter that draws their glyphs.
using System.Collections;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins.XtraForm
{
    public enum FormCaptionButtonKind { None, Close, Maximize, Restore, Minimize, Help, MdiClose, MdiMinimize, MdiRestore }

    public class FormCaptionButton : GraphicsInfoArgs
    {
        public FormCaptionButton(FormCaptionButtonKind kind) { Kind = kind; }

        public FormCaptionButtonKind Kind { get; }

        /// <summary>The painter to draw this button with: the given one.</summary>
        public virtual ObjectPainter GetActualPainter(ObjectPainter painter) => painter;
    }

    public class FormCaptionButtonCollection : CollectionBase
    {
        public FormCaptionButtonCollection(FormPainter owner) { Owner = owner; }

        public FormPainter Owner { get; }
        public Rectangle ButtonsBounds { get; protected set; }
        public Rectangle MdiButtonsBounds { get; protected set; }

        public FormCaptionButton this[int index] => (FormCaptionButton)List[index];

        public void Add(FormCaptionButton button) => List.Add(button);

        /// <summary>Buttons are laid out from the left when the form lays out right to left.</summary>
        protected bool ShouldInvertButtons => (Owner.Owner as System.Windows.Forms.Form)?.RightToLeftLayout == true;

        protected bool IsMdiButton(FormCaptionButtonKind kind) =>
            kind == FormCaptionButtonKind.MdiClose || kind == FormCaptionButtonKind.MdiMinimize || kind == FormCaptionButtonKind.MdiRestore;

        /// <summary>Places the buttons in the bounds and returns the part of the bounds they leave.</summary>
        public Rectangle CalcBounds(GraphicsCache cache, ObjectPainter painter, Rectangle bounds, bool isMdi) =>
            CalcBoundsCore(cache, painter, bounds, isMdi);

        protected virtual Rectangle CalcBoundsCore(GraphicsCache g, ObjectPainter painter, Rectangle bounds, bool isMdi)
        {
            Rectangle result = bounds;
            for (int i = Count - 1; i >= 0; i--)
            {
                var button = this[i];
                if (IsMdiButton(button.Kind) != isMdi) continue;
                Size size = ObjectPainter.CalcObjectMinBounds(g, button.GetActualPainter(painter), button).Size;
                button.Bounds = new Rectangle(result.Right - size.Width, result.Y + (result.Height - size.Height) / 2, size.Width, size.Height);
                result.Width -= size.Width;
            }
            return result;
        }
    }

    /// <summary>Draws a caption button: a frame and its glyph (x, box, line or question mark).</summary>
    public class FormCaptionButtonPainter : ObjectPainter
    {
        public static FormCaptionButtonPainter Default { get; } = new FormCaptionButtonPainter();

        public override Rectangle CalcObjectMinBounds(GraphicsInfoArgs e) => new Rectangle(e.Bounds.Location, new Size(20, 18));

        public override void DrawObject(GraphicsInfoArgs e)
        {
            var button = (FormCaptionButton)e;
            var g = e.Cache.Graphics;
            var r = e.Bounds;
            using (var pen = new Pen(SystemColors.ActiveCaptionText, 2))
            {
                var glyph = Rectangle.Inflate(r, -6, -5);
                switch (button.Kind)
                {
                    case FormCaptionButtonKind.Close:
                    case FormCaptionButtonKind.MdiClose:
                        g.DrawLine(pen, glyph.Left, glyph.Top, glyph.Right, glyph.Bottom);
                        g.DrawLine(pen, glyph.Left, glyph.Bottom, glyph.Right, glyph.Top);
                        break;
                    case FormCaptionButtonKind.Maximize:
                        g.DrawRectangle(pen, glyph);
                        break;
                    case FormCaptionButtonKind.Restore:
                    case FormCaptionButtonKind.MdiRestore:
                        g.DrawRectangle(pen, glyph.X, glyph.Y + 2, glyph.Width - 2, glyph.Height - 2);
                        break;
                    case FormCaptionButtonKind.Minimize:
                    case FormCaptionButtonKind.MdiMinimize:
                        g.DrawLine(pen, glyph.Left, glyph.Bottom, glyph.Right, glyph.Bottom);
                        break;
                    case FormCaptionButtonKind.Help:
                        using (var font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold, GraphicsUnit.Pixel))
                        using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                            g.DrawString("?", font, e.Cache.GetSolidBrush(SystemColors.ActiveCaptionText), r, format);
                        break;
                }
            }
        }
    }
}
