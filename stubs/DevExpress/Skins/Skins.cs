// Stand-in for DevExpress.Skins (DevExpress not served): the skin registry, the names of the form frame elements,
// and skin elements (an image strip and colours) with the painter that draws them. The stand-in's one skin is
// drawn in plain system colours; skin assemblies registered with it are remembered by name.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins
{
    /// <summary>Who says which skin a control is drawn with.</summary>
    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    public class SkinManager
    {
        private readonly HashSet<Assembly> assemblies = new HashSet<Assembly>();

        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>True once <see cref="EnableFormSkins"/> ran: XtraForms then draw their own frame.</summary>
        public static bool AllowFormSkins { get; private set; }
        public static bool AllowMdiFormSkins { get; private set; }

        public static void EnableFormSkins() => AllowFormSkins = true;
        public static void EnableMdiFormSkins() => AllowMdiFormSkins = true;

        /// <summary>Registers an assembly that carries skins; true when it was not registered before.</summary>
        public bool RegisterAssembly(Assembly assembly) => assembly != null && assemblies.Add(assembly);
    }

    /// <summary>Names of the skin elements that make up a form's frame.</summary>
    public static class FormSkins
    {
        public const string SkinFormCaption = "FormCaption";
        public const string SkinFormFrameLeft = "FormFrameLeft";
        public const string SkinFormFrameRight = "FormFrameRight";
        public const string SkinFormFrameBottom = "FormFrameBottom";
        public const string SkinFormSizeGrip = "FormSizeGrip";
    }

    public static class RectangleHelper
    {
        /// <summary>A rectangle of the given size centred in the bounds.</summary>
        public static Rectangle GetCenterBounds(Rectangle bounds, Size size) =>
            new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
    }

    /// <summary>An image strip holding one or more equal frames side by side.</summary>
    public class SkinImage
    {
        public SkinImage(Image image, int imageCount)
        {
            Image = image;
            ImageCount = Math.Max(1, imageCount);
        }

        public Image Image { get; }
        public int ImageCount { get; }

        public Rectangle GetImageBounds(int index)
        {
            int width = Image.Width / ImageCount;
            return new Rectangle(index * width, 0, width, Image.Height);
        }
    }

    public class SkinElement
    {
        public SkinElement(string name) { ElementName = name; }
        public string ElementName { get; }
        public SkinImage Image { get; set; }
        public SkinImage Glyph { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
    }

    public class SkinElementInfo : GraphicsInfoArgs
    {
        public SkinElementInfo(SkinElement element) { Element = element; }
        public SkinElementInfo(SkinElement element, Rectangle bounds) : this(element) { Bounds = bounds; }
        public SkinElement Element { get; }
        public int ImageIndex { get; set; }
    }

    /// <summary>Draws a skin element: its back colour, its image frame, its border.</summary>
    public class SkinElementPainter : ObjectPainter
    {
        public static SkinElementPainter Default { get; } = new SkinElementPainter();

        public override Rectangle CalcObjectMinBounds(GraphicsInfoArgs e)
        {
            var element = ((SkinElementInfo)e).Element;
            var image = element.Image ?? element.Glyph;
            return image == null ? e.Bounds : new Rectangle(e.Bounds.Location, image.GetImageBounds(0).Size);
        }

        public override void DrawObject(GraphicsInfoArgs e)
        {
            var info = (SkinElementInfo)e;
            var element = info.Element;
            if (!element.BackColor.IsEmpty) e.Cache.FillRectangle(element.BackColor, e.Bounds);
            var image = element.Image ?? element.Glyph;
            if (image != null)
                e.Cache.Graphics.DrawImage(image.Image, e.Bounds, image.GetImageBounds(info.ImageIndex), GraphicsUnit.Pixel);
            if (!element.BorderColor.IsEmpty)
                e.Cache.DrawRectangle(new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1), element.BorderColor, 1);
        }
    }

    /// <summary>The stand-in's skin: the frame elements of a form, in system colours.</summary>
    public static class DefaultSkin
    {
        private static readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

        public static SkinElement GetElement(string name)
        {
            lock (elements)
            {
                if (!elements.TryGetValue(name, out var element))
                    elements[name] = element = Create(name);
                return element;
            }
        }

        private static SkinElement Create(string name)
        {
            var element = new SkinElement(name);
            switch (name)
            {
                case FormSkins.SkinFormCaption:
                    element.BackColor = SystemColors.ActiveCaption;
                    break;
                case FormSkins.SkinFormFrameLeft:
                case FormSkins.SkinFormFrameRight:
                case FormSkins.SkinFormFrameBottom:
                    element.BackColor = SystemColors.ActiveBorder;
                    break;
                case FormSkins.SkinFormSizeGrip:
                    element.Image = new SkinImage(CreateGripImage(), 1);
                    break;
            }
            return element;
        }

        // Six dots in a right-angled triangle, the usual size grip.
        private static Image CreateGripImage()
        {
            var bitmap = new Bitmap(12, 12);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                for (int row = 0; row < 3; row++)
                    for (int col = 2 - row; col < 3; col++)
                    {
                        g.FillRectangle(Brushes.White, col * 4 + 1, row * 4 + 1, 2, 2);
                        g.FillRectangle(SystemBrushes.ControlDark, col * 4, row * 4, 2, 2);
                    }
            }
            return bitmap;
        }
    }
}
