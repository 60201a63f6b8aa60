// Stand-in for DevExpress.XtraBars.Ribbon (DevExpress not served): a RibbonControl shows its pages as the tabs of a
// Windows Forms TabControl, each page's groups as tool strips of the groups' bar items; the status bar is a StatusStrip.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, OfficeUniversal }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
        public LinksInfo ItemLinks { get; } = new LinksInfo();
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        internal event EventHandler Changed;
        public void AddRange(RibbonPage[] pages) { foreach (var page in pages) Items.Add(page); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void InsertItem(int index, RibbonPage item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        internal event EventHandler Changed;
        public void AddRange(RibbonPageGroup[] groups) { foreach (var group in groups) Items.Add(group); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void InsertItem(int index, RibbonPageGroup item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class RibbonPageCategoryCollection : Collection<RibbonPageCategory>
    {
        public void AddRange(RibbonPageCategory[] categories) { foreach (var c in categories) Add(c); }
    }

    public class RibbonPageCategory : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public Color Color { get; set; }
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public object Control { get; set; }
    }

    public class RibbonPage : Component
    {
        public RibbonPage() { }
        public RibbonPage(string text) { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class RibbonPageGroup : Component
    {
        private readonly List<BarItemLink> shown = new List<BarItemLink>();
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(Links, () => shown); }
        public RibbonPageGroup(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        public bool ShowCaptionButton { get; set; } = true;
        public RibbonPageGroupState State { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        internal LinksInfo Links { get; } = new LinksInfo();
        internal List<BarItemLink> Shown => shown;
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private int initCount;
        private RibbonStatusBar statusBar;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 140;
            Controls.Add(tabs);
            Manager = new BarManager();
            ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem" };
            SearchEditItem = new BarEditItem { Name = "SearchEditItem" };
            Pages.Changed += (s, e) => Rebuild();
        }

        public BarManager Manager { get; }
        public BarManagerItems Items => Manager.Items;
        public BarRepositoryItemCollection RepositoryItems => Manager.RepositoryItems;
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public RibbonPageCategoryCollection PageCategories { get; } = new RibbonPageCategoryCollection();
        public BarButtonItem ExpandCollapseItem { get; }
        public BarEditItem SearchEditItem { get; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public int MaxItemId { get; set; }
        public bool AutoHideEmptyItems { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public bool ShowPageHeadersMode { get; set; }
        public bool ShowExpandCollapseButton { get; set; } = true;
        public DefaultBoolean TransparentEditorsMode { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public bool Minimized { get; set; }
        public RibbonPage SelectedPage
        {
            get => tabs.SelectedTab?.Tag as RibbonPage;
            set { foreach (TabPage tab in tabs.TabPages) if (tab.Tag == value) tabs.SelectedTab = tab; }
        }

        public RibbonStatusBar StatusBar
        {
            get => statusBar;
            set { statusBar = value; if (value != null) value.Ribbon = this; }
        }

        public event ItemClickEventHandler ItemClick { add => Manager.ItemClick += value; remove => Manager.ItemClick -= value; }

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; Rebuild(); }
        public void ForceInitialize() => Rebuild();

        /// <summary>One tab per visible page; in it, one tool strip row of each group's items.</summary>
        private void Rebuild()
        {
            if (initCount > 0) return;
            foreach (var item in Items) item.Manager = Manager;
            tabs.TabPages.Clear();
            foreach (var page in Pages.Concat(PageCategories.SelectMany(c => c.Visible ? c.Pages : Enumerable.Empty<RibbonPage>())).Where(p => p.Visible))
            {
                var tab = new TabPage(page.Text) { Tag = page };
                var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
                foreach (var group in page.Groups.Where(g => g.Visible))
                {
                    if (strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    var items = new ToolStrip().Items;
                    BarItem.FillStrip(items, group.Links, group.Shown, true);
                    foreach (var stripItem in items.Cast<ToolStripItem>().ToList()) strip.Items.Add(stripItem);
                }
                tab.Controls.Add(strip);
                tabs.TabPages.Add(tab);
            }
        }
    }

    public class RibbonStatusBar : Control
    {
        private readonly StatusStrip strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };
        private readonly List<BarItemLink> shown = new List<BarItemLink>();
        private readonly LinksInfo links = new LinksInfo();

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
            Controls.Add(strip);
            ItemLinks = new BarItemLinkCollection(links, () => shown);
            links.Changed += (s, e) => BarItem.FillStrip(strip.Items, links, shown, true);
        }

        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
    }

    public class GalleryItem
    {
        public GalleryItem() { }
        public GalleryItem(Image image, string caption, string description) { Image = image; Caption = caption; Description = description; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public bool Checked { get; set; }
    }

    public class GalleryItemCollection : Collection<GalleryItem>
    {
        public void AddRange(GalleryItem[] items) { foreach (var item in items) Add(item); }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public GalleryItemCollection Items { get; } = new GalleryItemCollection();
    }

    public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
    {
        public void AddRange(GalleryItemGroup[] groups) { foreach (var group in groups) Add(group); }
    }

    public class BaseGallery
    {
        public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public Size ImageSize { get; set; }
        public bool ShowItemText { get; set; }
        public bool AllowHoverImages { get; set; }
        public IEnumerable<GalleryItem> GetAllItems() => Groups.SelectMany(g => g.Items);
        public event GalleryItemClickEventHandler ItemClick;
        internal void RaiseItemClick(GalleryItem item) => ItemClick?.Invoke(this, new GalleryItemClickEventArgs(item));
    }

    public class RibbonGalleryBarItemGallery : BaseGallery { }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; }
    }
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    /// <summary>A gallery in a ribbon or bar: a drop-down menu of its items.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItemGallery Gallery { get; } = new RibbonGalleryBarItemGallery();
        public GalleryDropDown GalleryDropDown { get; set; }

        internal override ToolStripItem CreateStripItem(bool topLevel)
        {
            ToolStripDropDownItem item = topLevel ? new ToolStripDropDownButton() : (ToolStripDropDownItem)new ToolStripMenuItem();
            item.DropDownOpening += (s, e) =>
            {
                item.DropDownItems.Clear();
                foreach (var galleryItem in Gallery.GetAllItems())
                {
                    var entry = new ToolStripMenuItem(galleryItem.Caption, galleryItem.Image) { Checked = galleryItem.Checked };
                    entry.Click += (s2, e2) => Gallery.RaiseItemClick(galleryItem);
                    item.DropDownItems.Add(entry);
                }
            };
            item.DropDownItems.Add(new ToolStripMenuItem());
            return item;
        }
    }

    public class GalleryDropDown : PopupMenu
    {
        public GalleryDropDown() { }
        public GalleryDropDown(IContainer container) : base(container) { }
        public RibbonGalleryBarItemGallery Gallery { get; } = new RibbonGalleryBarItemGallery();
        public RibbonControl Ribbon { get; set; }
    }
}

// Named in a using directive only: the gallery of a stand-alone gallery control.
namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public class GalleryControlGallery : BaseGallery { }
}
