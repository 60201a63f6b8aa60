// Stand-in for DevExpress.XtraBars (DevExpress not served): a BarManager builds a Windows Forms ToolStrip (a
// MenuStrip for the main menu, a StatusStrip for the status bar) for each of its bars inside the dock control the bar
// is docked to; bar items become tool strip items that show the item's caption, image, state and raise ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemLinkAlignment { Default, Left, Right }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarStaticItemSize { None, Content, Spring }
    public enum CheckBoxVisibility { None, BeforeText, AfterText }
    public enum BarAutoPopupMode { Default, None, OnlyMenu, All }

    public class BarManagerCategory
    {
        public BarManagerCategory() { }
        public BarManagerCategory(string name) { Name = name; }
        public BarManagerCategory(string name, Guid guid) : this(name) { Guid = guid; }
        public string Name { get; set; }
        public Guid Guid { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class BarShortcut
    {
        public BarShortcut() { }
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }
        public Keys Key { get; set; }
        public bool IsExist => Key != Keys.None;
        public static BarShortcut Empty => new BarShortcut();
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(int index) { Index = index; }
        public int Index { get; }
    }
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    public class BarCollection : Collection<Bar>
    {
        private readonly BarManager manager;
        internal BarCollection(BarManager manager) { this.manager = manager; }
        public void AddRange(Bar[] bars) { foreach (var bar in bars) Add(bar); }
        public Bar this[string name] => this.FirstOrDefault(b => b.BarName == name);
        protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); item.Manager = manager; manager.Rebuild(); }
        protected override void RemoveItem(int index) { this[index].RemoveStrip(); base.RemoveItem(index); }
    }

    /// <summary>Editor settings kept by a bar manager, ribbon or tree for the editors its items use.</summary>
    public class BarRepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var item in items) Add(item); }
    }

    public class BarManagerItems : Collection<BarItem>
    {
        private readonly BarManager manager;
        internal BarManagerItems(BarManager manager) { this.manager = manager; }
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
        /// <summary>Adds the item and returns its index.</summary>
        public new int Add(BarItem item) { base.Add(item); return Count - 1; }
        public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
        public BarItem FindById(int id) => this.FirstOrDefault(i => i.Id == id);
        protected override void InsertItem(int index, BarItem item) { base.InsertItem(index, item); item.Manager = manager; }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
        private readonly BarManager manager;
        internal BarDockControls(BarManager manager) { this.manager = manager; }
        protected override void InsertItem(int index, BarDockControl item) { base.InsertItem(index, item); item.Manager = manager; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) : this() { container?.Add(this); }
        public DockingAppearances AppearancesDocking { get; } = new DockingAppearances();
        public BarAppearances AppearancesBar { get; } = new BarAppearances();
        public Docking.DockingPropertiesOptions PropertiesDocking { get; } = new Docking.DockingPropertiesOptions();
        public BarPropertiesOptions PropertiesBar { get; } = new BarPropertiesOptions();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarPropertiesOptions
    {
        public bool AllowLinkLighting { get; set; } = true;
        public DefaultBoolean ScaleIcons { get; set; }
    }

    public class DockingAppearances
    {
        public AppearanceObject HidePanelButton { get; } = new AppearanceObject();
        public AppearanceObject HidePanelButtonActive { get; } = new AppearanceObject();
        public AppearanceObject Panel { get; } = new AppearanceObject();
        public AppearanceObject PanelCaption { get; } = new AppearanceObject();
        public AppearanceObject PanelCaptionActive { get; } = new AppearanceObject();
        public AppearanceObject Tabs { get; } = new AppearanceObject();
        public AppearanceObject ActiveTab { get; } = new AppearanceObject();
    }

    public class BarAppearances
    {
        public AppearanceObject Bar { get; } = new AppearanceObject();
        public AppearanceObject MainMenu { get; } = new AppearanceObject();
        public AppearanceObject StatusBar { get; } = new AppearanceObject();
        public AppearanceObject ItemsFont { get; } = new AppearanceObject();
    }

    public class BarManager : Component, ISupportInitialize, DevExpress.XtraEditors.Container.ComponentEditorContainer
    {
        private Control form;
        private int initCount;
        private Bar mainMenu, statusBar;

        public BarManager()
        {
            Bars = new BarCollection(this);
            Items = new BarManagerItems(this);
            DockControls = new BarDockControls(this);
        }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public BarCollection Bars { get; }
        public BarManagerItems Items { get; }
        public BarDockControls DockControls { get; }
        public BarRepositoryItemCollection RepositoryItems { get; } = new BarRepositoryItemCollection();
        public List<BarManagerCategory> Categories { get; } = new List<BarManagerCategory>();
        public BarAndDockingController Controller { get; set; }
        public ImageList Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool ShowFullMenus { get; set; }
        public bool ShowScreenTipsInToolbars { get; set; } = true;
        public bool TransparentEditors { get; set; }
        public bool Enabled { get; set; } = true;
        public Docking.DockManager DockManager { get; set; }

        public Bar MainMenu { get => mainMenu; set { mainMenu = value; if (value != null) { value.IsMainMenu = true; if (!Bars.Contains(value)) Bars.Add(value); } Rebuild(); } }
        public Bar StatusBar { get => statusBar; set { statusBar = value; if (value != null) { value.IsStatusBar = true; if (!Bars.Contains(value)) Bars.Add(value); } Rebuild(); } }

        /// <summary>The form (or user control) the bars are shown on.</summary>
        public Control Form { get => form; set { form = value; Rebuild(); } }

        public event ItemClickEventHandler ItemClick;

        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; Rebuild(); }
        public void BeginUpdate() => initCount++;
        public void EndUpdate() => EndInit();
        public void ForceInitialize() => Rebuild();
        public void ForceLinkCreate() => Rebuild();

        /// <summary>Puts each bar's tool strip into its dock control.</summary>
        internal bool Initializing => initCount > 0;

        internal void Rebuild()
        {
            if (initCount > 0 || form == null) return;
            foreach (var bar in Bars) bar.Build();
        }

        /// <summary>The dock control where a bar docked this way shows.</summary>
        internal Control GetDockHost(Bar bar)
        {
            if (bar.DockStyle == BarDockStyle.Standalone && bar.StandaloneBarDockControl != null) return bar.StandaloneBarDockControl;
            var dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            var host = DockControls.FirstOrDefault(d => !(d is StandaloneBarDockControl) && d.Dock == dock);
            return (Control)host ?? form;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var bar in Bars) bar.RemoveStrip();
            base.Dispose(disposing);
        }
    }

    public class BarDockControl : Controls.CustomControl
    {
        public BarDockControl() { }
        public override BarManager Manager
        {
            get => base.Manager;
            set { base.Manager = value; if (value != null && !value.DockControls.Contains(this)) value.DockControls.Add(this); }
        }

        /// <summary>Grows to the height (or width) of the strips in it.</summary>
        internal void FitStrips()
        {
            var strips = Controls.OfType<ToolStrip>().Where(s => !(s.Tag is Bar bar) || bar.Visible).ToList();
            if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = strips.Count == 0 ? 0 : strips.Sum(s => s.Width);
            else if (Dock != DockStyle.Fill) Height = strips.Count == 0 ? 0 : strips.Sum(s => s.Height);
        }
    }

    public class StandaloneBarDockControl : BarDockControl
    {
        public bool AutoSizeInLayoutControl { get; set; }
        public bool IsVertical { get; set; }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool DrawBorder { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool AllowCollapse { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
        public bool Hidden { get; set; }
        public BarAutoPopupMode AutoPopupMode { get; set; }
    }

    public class BarAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        internal event EventHandler Changed;
        public void AddRange(LinkPersistInfo[] links) { foreach (var link in links) Items.Add(link); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) : this(item) { BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool visible) : this(item) { UserDefine = userDefine; Visible = visible; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, bool visible, BarItem item, bool beginGroup) : this(item, beginGroup) { UserDefine = userDefine; Visible = visible; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed,
            int width, Image glyph, BarItemPaintStyle paintStyle)
            : this(item, beginGroup)
        {
            UserDefine = userDefine; UserCaption = caption; Visible = visible; MostRecentlyUsed = mostRecentlyUsed; Width = width; UserGlyph = glyph; UserPaintStyle = paintStyle;
        }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed,
            int width, Image glyph, BarItemPaintStyle paintStyle, string keyTip, string dropDownKeyTip)
            : this(userDefine, item, caption, beginGroup, visible, mostRecentlyUsed, width, glyph, paintStyle) { KeyTip = keyTip; DropDownKeyTip = dropDownKeyTip; }

        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public BarLinkUserDefines UserDefine { get; set; }
        public string UserCaption { get; set; }
        public bool MostRecentlyUsed { get; set; } = true;
        public int Width { get; set; }
        public Image UserGlyph { get; set; }
        public BarItemPaintStyle UserPaintStyle { get; set; }
        public string KeyTip { get; set; }
        public string DropDownKeyTip { get; set; }
    }

    /// <summary>A shown link of an item: the tool strip item that stands for it in one bar or menu.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, LinkPersistInfo info, ToolStripItem stripItem) { Item = item; Info = info; StripItem = stripItem; }
        public BarItem Item { get; }
        internal LinkPersistInfo Info { get; }
        internal ToolStripItem StripItem { get; }
        public string Caption => Info?.UserCaption is string c && c.Length > 0 ? c : Item.Caption;
        public bool BeginGroup { get => Info?.BeginGroup ?? false; set { if (Info != null) Info.BeginGroup = value; } }
        public bool Visible => StripItem != null && StripItem.Visible;
        public bool Enabled => Item.Enabled;
        public Rectangle Bounds => StripItem?.Bounds ?? Rectangle.Empty;
        public Rectangle ScreenBounds => StripItem?.Owner == null ? Rectangle.Empty : StripItem.Owner.RectangleToScreen(StripItem.Bounds);
    }

    /// <summary>The links of a bar, sub-menu or popup menu, as the code adds them.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly LinksInfo links;
        private readonly Func<IEnumerable<BarItemLink>> shown;
        internal BarItemLinkCollection(LinksInfo links, Func<IEnumerable<BarItemLink>> shown) { this.links = links; this.shown = shown; }
        public BarItemLink Add(BarItem item) { links.Add(new LinkPersistInfo(item)); return shown().LastOrDefault(l => l.Item == item); }
        public BarItemLink Add(BarItem item, bool beginGroup) { links.Add(new LinkPersistInfo(item, beginGroup)); return shown().LastOrDefault(l => l.Item == item); }
        public void AddRange(BarItem[] items) { foreach (var item in items) links.Add(new LinkPersistInfo(item)); }
        public void Remove(BarItem item) { foreach (var info in links.Where(l => l.Item == item).ToList()) links.Remove(info); }
        public void Clear() => links.Clear();
        public int Count => links.Count;
        public IEnumerator<BarItemLink> GetEnumerator() => shown().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Bar : IDisposable
    {
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private bool visible = true;
        private string text;
        private ToolStrip strip;
        private readonly List<BarItemLink> shownLinks = new List<BarItemLink>();

        public Bar() { LinksPersistInfo.Changed += (s, e) => Build(); ItemLinks = new BarItemLinkCollection(LinksPersistInfo, () => shownLinks); }
        public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get => text ?? BarName; set { text = value; if (strip != null) strip.Text = value; } }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get => dockStyle; set { dockStyle = value; Build(); } }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public bool Visible { get => visible; set { visible = value; if (strip != null) { strip.Visible = value; (strip.Parent as BarDockControl)?.FitStrips(); } } }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarAppearance BarAppearance { get; } = new BarAppearance();
        public AppearanceObject Appearance => BarAppearance.Normal;
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks { get; }
        public bool IsMainMenu { get; internal set; }
        public bool IsStatusBar { get; internal set; }

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public void ClearLinks() => LinksPersistInfo.Clear();

        /// <summary>Builds (again) this bar's tool strip from its links, in the dock control it is docked to.</summary>
        internal void Build()
        {
            if (Manager == null || Manager.Form == null || Manager.Initializing) return;
            var host = Manager.GetDockHost(this);
            if (strip == null)
            {
                strip = IsMainMenu ? new MenuStrip() : IsStatusBar ? new StatusStrip() : new ToolStrip();
                strip.Text = Text;
                strip.Tag = this;
                strip.GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
                strip.Stretch = OptionsBar.UseWholeRow || IsMainMenu || IsStatusBar;
                BarAppearance.Normal.ApplyTo(strip);
                BarAppearance.Normal.Changed += (s, e) => BarAppearance.Normal.ApplyTo(strip);
            }
            var dock = dockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : dockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left
                : dockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top;
            strip.Dock = host is StandaloneBarDockControl ? System.Windows.Forms.DockStyle.Fill : dock;
            if (strip.Parent != host)
            {
                var oldHost = strip.Parent as BarDockControl;
                strip.Parent?.Controls.Remove(strip);
                host.Controls.Add(strip);
                oldHost?.FitStrips();
            }
            strip.Visible = visible;
            BarItem.FillStrip(strip.Items, LinksPersistInfo, shownLinks, !IsMainMenu);
            (host as BarDockControl)?.FitStrips();
        }

        internal void RemoveStrip()
        {
            if (strip == null) return;
            var host = strip.Parent as BarDockControl;
            strip.Parent?.Controls.Remove(strip);
            host?.FitStrips();
        }

        public void Dispose() { RemoveStrip(); strip?.Dispose(); strip = null; }
    }
}
