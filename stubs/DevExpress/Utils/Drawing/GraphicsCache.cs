// Stand-in for DevExpress.Utils.Drawing (DevExpress not served): a GraphicsCache wraps a Graphics and hands out
// brushes and pens by colour; painters draw "info args" (bounds plus state) through ObjectPainter.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }

        public Graphics Graphics { get; }

        public Brush GetSolidBrush(Color color)
        {
            if (!brushes.TryGetValue(color, out var brush)) brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void DrawImage(Image image, Point point) { if (image != null) Graphics.DrawImage(image, point); }
        public void FillRectangle(Color color, Rectangle rect) => Graphics.FillRectangle(GetSolidBrush(color), rect);
        public void FillRectangle(Brush brush, Rectangle rect) => Graphics.FillRectangle(brush, rect);

        public void DrawRectangle(Rectangle rect, Color color, int thickness)
        {
            using (var pen = new Pen(color, thickness)) Graphics.DrawRectangle(pen, rect);
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) =>
            Graphics.DrawString(text, font, brush, bounds, format);

        public void Dispose()
        {
            foreach (var brush in brushes.Values) brush.Dispose();
            brushes.Clear();
        }
    }

    /// <summary>What a painter draws: its bounds, and the cache it draws with.</summary>
    public class GraphicsInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public GraphicsCache Cache { get; set; }
    }

    public class GraphicsInfo
    {
        public static GraphicsInfo Default { get; } = new GraphicsInfo();
        private Bitmap bitmap;
        private int users;

        public Graphics Graphics { get; private set; }

        /// <summary>Gives a measuring Graphics (a screen-compatible one when none is passed).</summary>
        public Graphics AddGraphics(Graphics graphics)
        {
            users++;
            if (Graphics == null)
            {
                if (graphics == null)
                {
                    bitmap = new Bitmap(1, 1);
                    graphics = Graphics.FromImage(bitmap);
                }
                Graphics = graphics;
            }
            return Graphics;
        }

        public void ReleaseGraphics()
        {
            if (users > 0 && --users == 0 && bitmap != null)
            {
                Graphics.Dispose();
                bitmap.Dispose();
                bitmap = null;
                Graphics = null;
            }
            else if (users == 0) Graphics = null;
        }
    }

    /// <summary>Draws one kind of element described by a <see cref="GraphicsInfoArgs"/>.</summary>
    public abstract class ObjectPainter
    {
        public virtual Rectangle CalcObjectMinBounds(GraphicsInfoArgs e) => e.Bounds;
        public abstract void DrawObject(GraphicsInfoArgs e);

        public static Rectangle CalcObjectMinBounds(GraphicsCache cache, ObjectPainter painter, GraphicsInfoArgs info) =>
            CalcObjectMinBounds(cache?.Graphics, painter, info);

        public static Rectangle CalcObjectMinBounds(Graphics g, ObjectPainter painter, GraphicsInfoArgs info)
        {
            var saved = info.Cache;
            using (var cache = new GraphicsCache(g))
            {
                info.Cache = saved ?? cache;
                try { return painter.CalcObjectMinBounds(info); }
                finally { info.Cache = saved; }
            }
        }

        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, GraphicsInfoArgs info)
        {
            var saved = info.Cache;
            info.Cache = cache;
            try { painter.DrawObject(info); }
            finally { info.Cache = saved; }
        }
    }
}
