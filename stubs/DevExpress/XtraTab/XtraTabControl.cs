// Stand-in for DevExpress.XtraTab (DevExpress not served): XtraTabControl is a Windows Forms TabControl and its
// pages TabPages; a page set not visible leaves the tab strip (and comes back in its place), a disabled page cannot be
// selected, and custom header buttons show as small buttons at the right of the tab headers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum TabOrientation { Default, Horizontal, Vertical }
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageHeaderAndOnMouseHover, InAllTabPagesAndTabControlHeader, InTabControlHeader }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPageImageOptions
    {
        internal event EventHandler Changed;
        private Image image;
        public Image Image { get => image; set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        private bool pageEnabled = true;

        public XtraTabPage()
        {
            Appearance.PageClient.Changed += (s, e) => Appearance.PageClient.ApplyTo(this);
            ImageOptions.Changed += (s, e) => TabControl?.UpdateImages();
        }

        public PageAppearance Appearance { get; } = new PageAppearance();
        public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();
        public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public string Tooltip { get => ToolTipText; set => ToolTipText = value; }
        public DefaultBoolean ShowCloseButton { get; set; }
        public int TabPageWidth { get; set; }

        internal XtraTabControl TabControl { get; set; }

        /// <summary>A page that is not visible is taken off the tab strip until it is made visible again.</summary>
        public bool PageVisible
        {
            get => pageVisible;
            set { if (pageVisible == value) return; pageVisible = value; TabControl?.TabPages.Sync(); }
        }

        /// <summary>A disabled page stays in the strip but cannot be selected.</summary>
        public bool PageEnabled
        {
            get => pageEnabled;
            set { pageEnabled = value; base.Enabled = value; }
        }
    }

    /// <summary>All pages of a tab control, shown or not; the shown ones are in the TabControl's own collection.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public int Count => pages.Count;
        public XtraTabPage this[int index] => pages[index];
        public XtraTabPage Add(string text) { var page = new XtraTabPage { Text = text }; Add(page); return page; }
        public void Add(XtraTabPage page) => Insert(pages.Count, page);
        public void AddRange(XtraTabPage[] newPages) { foreach (var page in newPages) Add(page); }
        public void Insert(int index, XtraTabPage page)
        {
            if (page == null) return;
            pages.Remove(page);
            pages.Insert(Math.Min(index, pages.Count), page);
            page.TabControl = owner;
            Sync();
        }
        public void Remove(XtraTabPage page) { if (pages.Remove(page)) { page.TabControl = null; owner.BaseTabPages.Remove(page); } }
        public void RemoveAt(int index) => Remove(pages[index]);
        public void Clear() { foreach (var page in pages.ToList()) Remove(page); }
        public bool Contains(XtraTabPage page) => pages.Contains(page);
        public int IndexOf(XtraTabPage page) => pages.IndexOf(page);
        public IEnumerator<XtraTabPage> GetEnumerator() => pages.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Puts the visible pages, in order, into the tab strip.</summary>
        internal void Sync()
        {
            var shown = owner.BaseTabPages;
            var wanted = pages.Where(p => p.PageVisible).ToList();
            if (shown.Cast<TabPage>().SequenceEqual(wanted)) return;
            var selected = owner.SelectedTab;
            owner.Syncing = true;
            try
            {
                foreach (var page in shown.Cast<TabPage>().Where(p => !wanted.Contains(p)).ToList()) shown.Remove(page);
                for (int i = 0; i < wanted.Count; i++)
                {
                    if (i < shown.Count && shown[i] == wanted[i]) continue;
                    if (shown.Contains(wanted[i])) shown.Remove(wanted[i]);
                    shown.Insert(i, wanted[i]);
                }
                if (selected != null && shown.Contains(selected)) owner.SelectedTab = selected;
            }
            finally { owner.Syncing = false; }
            owner.UpdateImages();
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly FlowLayoutPanel headerButtons = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = System.Windows.Forms.Padding.Empty, Padding = System.Windows.Forms.Padding.Empty, BackColor = Color.Transparent };
        private XtraTabPage lastPage;
        internal bool Syncing;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            CustomHeaderButtons = new CustomHeaderButtonCollection();
            CustomHeaderButtons.Changed += (s, e) => LayoutHeaderButtons();
            AppearancePage.Header.Changed += (s, e) => { if (AppearancePage.Header.Options.UseFont) Font = AppearancePage.Header.Font; };
        }

        internal TabPageCollection BaseTabPages => base.TabPages;

        public new XtraTabPageCollection TabPages { get; }
        public CustomHeaderButtonCollection CustomHeaderButtons { get; }
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this));
        private DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public TabHeaderLocation HeaderLocation
        {
            get => Alignment == TabAlignment.Bottom ? TabHeaderLocation.Bottom : Alignment == TabAlignment.Left ? TabHeaderLocation.Left : Alignment == TabAlignment.Right ? TabHeaderLocation.Right : TabHeaderLocation.Top;
            set => Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
        }
        public TabOrientation HeaderOrientation { get; set; }
        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set { showTabHeader = value; ApplyHeaderVisibility(); }
        }
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;
        public DefaultBoolean HeaderAutoFill { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public string PaintStyleName { get; set; }
        public int TabPageWidth { get; set; }
        public new ImageList ImageList { get => base.ImageList; set => base.ImageList = value; }
        public object Images { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set { if (value != null && !value.PageVisible) return; SelectedTab = value; }
        }

        /// <summary>The index among all pages (shown or not).</summary>
        public int SelectedTabPageIndex
        {
            get => SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage);
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        public event CustomHeaderButtonEventHandler CustomHeaderButtonClick;

        public void BeginInit() { }
        public void EndInit() { TabPages.Sync(); LayoutHeaderButtons(); }

        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            var info = new XtraTabHitInfo();
            for (int i = 0; i < base.TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(point))
                {
                    info.HitTest = XtraTabHitTest.PageHeader;
                    info.Page = base.TabPages[i] as XtraTabPage;
                    return info;
                }
            }
            info.HitTest = SelectedTab != null && SelectedTab.Bounds.Contains(point) ? XtraTabHitTest.PageClient : XtraTabHitTest.None;
            info.Page = info.HitTest == XtraTabHitTest.PageClient ? SelectedTabPage : null;
            return info;
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (Syncing || e.Cancel) return;
            var page = e.TabPage as XtraTabPage;
            if (page != null && !page.PageEnabled) { e.Cancel = true; return; }
            var args = new TabPageChangingEventArgs(SelectedTabPage, page);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            if (page == lastPage) return;
            var previous = lastPage;
            lastPage = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            lastPage = SelectedTabPage;
            ApplyHeaderVisibility();
        }

        private void ApplyHeaderVisibility()
        {
            if (showTabHeader == DefaultBoolean.False) { Appearance2 = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; }
        }
        private TabAppearance Appearance2 { set => base.Appearance = value; }

        internal void UpdateImages()
        {
            var images = base.TabPages.Cast<TabPage>().OfType<XtraTabPage>().Where(p => p.ImageOptions.Image != null).ToList();
            if (images.Count == 0) return;
            if (base.ImageList == null) base.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            foreach (var page in images)
            {
                string key = page.GetHashCode().ToString();
                if (!base.ImageList.Images.ContainsKey(key)) base.ImageList.Images.Add(key, page.ImageOptions.Image);
                page.ImageKey = key;
            }
        }

        /// <summary>The custom header buttons, at the right end of the header row.</summary>
        private void LayoutHeaderButtons()
        {
            headerButtons.Controls.Clear();
            foreach (var button in CustomHeaderButtons)
            {
                if (!button.Visible) continue;
                var b = new Button { Width = 22, Height = 20, Margin = System.Windows.Forms.Padding.Empty, Enabled = button.Enabled, Tag = button, FlatStyle = FlatStyle.Flat };
                b.FlatAppearance.BorderSize = 0;
                var image = button.GetImage();
                if (image != null) b.Image = image;
                else b.Text = button.Caption ?? (button.Kind == ButtonPredefines.Plus ? "+" : button.Kind == ButtonPredefines.Delete || button.Kind == ButtonPredefines.Close ? "x" : "...");
                if (!string.IsNullOrEmpty(button.ToolTip)) ToolTipController.DefaultController.SetToolTip(b, button.ToolTip);
                b.Click += (s, e) => CustomHeaderButtonClick?.Invoke(this, new CustomHeaderButtonEventArgs((CustomHeaderButton)((Button)s).Tag, SelectedTabPage));
                headerButtons.Controls.Add(b);
            }
            if (headerButtons.Controls.Count == 0) { headerButtons.Parent?.Controls.Remove(headerButtons); return; }
            if (Parent != null && headerButtons.Parent != Parent) Parent.Controls.Add(headerButtons);
            PlaceHeaderButtons();
        }

        private void PlaceHeaderButtons()
        {
            if (headerButtons.Parent == null) return;
            headerButtons.Location = new Point(Right - headerButtons.PreferredSize.Width - 2, Top + 1);
            headerButtons.BringToFront();
        }

        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); LayoutHeaderButtons(); }
        protected override void OnLocationChanged(EventArgs e) { base.OnLocationChanged(e); PlaceHeaderButtons(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); PlaceHeaderButtons(); }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); headerButtons.Visible = Visible; }
    }
}

namespace DevExpress.XtraTab.Buttons
{
    public class CustomHeaderButton : EditorButton
    {
        private bool visible = true;
        public CustomHeaderButton() { }
        public CustomHeaderButton(ButtonPredefines kind) : base(kind) { }
        public CustomHeaderButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, object imageOptions,
            AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip)
            : base(kind)
        {
            Caption = string.IsNullOrEmpty(caption) ? null : caption;
            Width = width; Enabled = enabled; this.visible = visible; ImageOptions = imageOptions; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
            if (appearance != null) Appearance.Assign(appearance);
        }
        internal event EventHandler Changed;
        public int Width { get; set; }
        public object ImageOptions { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public new bool Visible { get => visible; set { visible = value; base.Visible = value; Changed?.Invoke(this, EventArgs.Empty); } }

        /// <summary>The image of the image options handed in, if any.</summary>
        internal Image GetImage() => ImageOptions?.GetType().GetProperty("Image")?.GetValue(ImageOptions) as Image;
    }

    public class CustomHeaderButtonCollection : IEnumerable<CustomHeaderButton>
    {
        private readonly List<CustomHeaderButton> buttons = new List<CustomHeaderButton>();
        internal event EventHandler Changed;
        public int Count => buttons.Count;
        public CustomHeaderButton this[int index] => buttons[index];
        public void Add(CustomHeaderButton button) { buttons.Add(button); button.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(CustomHeaderButton[] newButtons) { foreach (var b in newButtons) Add(b); }
        public void Clear() { buttons.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public IEnumerator<CustomHeaderButton> GetEnumerator() => buttons.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest { None, PageHeader, PageHeaderButtons, PageClient }

    public class XtraTabHitInfo
    {
        public XtraTabHitTest HitTest { get; set; }
        public XtraTabPage Page { get; set; }
    }

    public class CustomHeaderButtonEventArgs : EventArgs
    {
        public CustomHeaderButtonEventArgs(CustomHeaderButton button, XtraTabPage activePage) { Button = button; ActivePage = activePage; }
        public CustomHeaderButton Button { get; }
        public XtraTabPage ActivePage { get; }
    }
    public delegate void CustomHeaderButtonEventHandler(object sender, CustomHeaderButtonEventArgs e);
}
