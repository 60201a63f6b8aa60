// Stand-in for DevExpress.Utils (DevExpress not served): image options shared by buttons and bar items, keyboard
// shortcuts, image collections, caption locations, context buttons and the deserialization allow-list.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum Locations { Default, Top, Bottom, Left, Right }
    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, Fixed }

    /// <summary>The image an element shows.</summary>
    public class ImageOptions
    {
        public virtual Image Image { get; set; }
    }

    /// <summary>A key combination (Keys.None: none).</summary>
    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    /// <summary>Images by index, as tree lists take them (SelectImageList).</summary>
    public class ImageCollection : Component
    {
        private readonly ImageList list = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        public ImageList.ImageCollection Images => list.Images;
        public void AddImage(Image image) => list.Images.Add(image);
    }

    /// <summary>The types a layout or settings file may create when it is read back.</summary>
    public static class DeserializationSettings
    {
        private static readonly HashSet<Type> trusted = new HashSet<Type>();
        public static void RegisterTrustedClass(Type type) { lock (trusted) trusted.Add(type); }
    }

    public enum ContextItemPosition { Default, Near, Center, Far }
    public enum GroupElementLocation { Default, BeforeText, AfterText }

    public class ContextItemAlignmentOptions
    {
        public ContextItemPosition Position { get; set; }
    }

    public class ContextItemImageOptionsCollection
    {
        public ImageOptions ItemNormal { get; } = new ImageOptions();
    }

    /// <summary>A button over an item (a tile). Kept by its view, which shows tiles as table rows and draws no such buttons.</summary>
    public class ContextButton
    {
        public string Name { get; set; }
        public ContextItemAlignmentOptions AlignmentOptions { get; } = new ContextItemAlignmentOptions();
        public ContextItemImageOptionsCollection ImageOptionsCollection { get; } = new ContextItemImageOptionsCollection();
    }

    public class ContextItemCollection : List<ContextButton> { }

    public class ContextItemClickEventArgs : EventArgs
    {
        public ContextItemClickEventArgs(ContextButton item, object dataItem) { Item = item; DataItem = dataItem; }
        public ContextButton Item { get; }
        public object DataItem { get; }
    }
    public delegate void ContextItemClickEventHandler(object sender, ContextItemClickEventArgs e);
}
