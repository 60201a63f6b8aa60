// Stand-in for DevExpress.XtraBars bar items (DevExpress not served): each item keeps its caption, image, hint,
// state and visibility and puts them into the tool strip items that stand for its links (a button, a drop-down menu,
// a label, a text/combo box for an editor item); clicking one raises the item's ItemClick and the manager's.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarItemImageOptions : ImageOptions
    {
        internal event EventHandler Changed;
        private Image image, largeImage;
        public override Image Image { get => image; set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Image LargeImage { get => largeImage; set { largeImage = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public object SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }

    public class BarItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class BarItem : Component
    {
        private string caption, hint;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        internal readonly List<ToolStripItem> StripItems = new List<ToolStripItem>();

        public BarItem() { ImageOptions.Changed += (s, e) => UpdateStripItems(); }
        public BarItem(BarManager manager) : this() { manager?.Items.Add(this); }

        public BarManager Manager { get; internal set; }
        public int Id { get; set; } = -1;
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption; set { caption = value; UpdateStripItems(); } }
        public string Hint { get => hint; set { hint = value; UpdateStripItems(); } }
        public string Description { get; set; }
        public bool Enabled { get => enabled; set { enabled = value; UpdateStripItems(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateStripItems(); } }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public Image LargeGlyph { get => ImageOptions.LargeImage; set => ImageOptions.LargeImage = value; }
        public int ImageIndex { get => ImageOptions.ImageIndex; set => ImageOptions.ImageIndex = value; }
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
        public AppearanceObject Appearance => ItemAppearance.Normal;
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
        public BarManagerCategory Category { get; set; }
        public int CategoryGuid { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public string AccessibleName { get; set; }
        public int Width { get; set; }
        public bool AllowHtmlText { get; set; }
        /// <summary>Whether the item is offered (in customization); the code sets it together with Visibility.</summary>
        public bool Available { get; set; } = true;

        /// <summary>The links shown for this item in the bars and menus.</summary>
        public IEnumerable<BarItemLink> Links => StripItems.Select(s => s.Tag as BarItemLink).Where(l => l != null);
        public IEnumerable<BarItemLink> ItemLinks => Links;

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        public void PerformClick() => OnClick(null);

        internal void OnClick(BarItemLink link)
        {
            if (!enabled) return;
            var args = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, args);
            ItemClick?.Invoke(this, args);
            Manager?.RaiseItemClick(args);
        }

        protected virtual bool ShowsInRuntime => visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;

        /// <summary>The tool strip item that stands for this item: in a bar (topLevel) or in a menu.</summary>
        internal virtual ToolStripItem CreateStripItem(bool topLevel)
        {
            ToolStripItem item = topLevel ? new ToolStripButton() : (ToolStripItem)new ToolStripMenuItem();
            item.Click += (s, e) => OnClick(((ToolStripItem)s).Tag as BarItemLink);
            return item;
        }

        internal virtual void UpdateStripItem(ToolStripItem item)
        {
            var link = item.Tag as BarItemLink;
            item.Text = link?.Caption ?? caption;
            item.ToolTipText = hint ?? string.Empty;
            item.Enabled = enabled;
            item.Visible = ShowsInRuntime && (link?.Info?.Visible ?? true);
            item.Image = link?.Info?.UserGlyph ?? ImageOptions.Image;
            var paint = link?.Info != null && (link.Info.UserDefine & BarLinkUserDefines.PaintStyle) != 0 ? link.Info.UserPaintStyle : PaintStyle;
            bool inBar = !(item.Owner is ToolStripDropDown) && !(item is ToolStripMenuItem && item.OwnerItem != null);
            item.DisplayStyle = item.Image == null || (paint == BarItemPaintStyle.Caption) ? ToolStripItemDisplayStyle.Text
                : inBar && (paint == BarItemPaintStyle.Standard || paint == BarItemPaintStyle.CaptionInMenu) && !(item is ToolStripMenuItem) ? ToolStripItemDisplayStyle.Image
                : ToolStripItemDisplayStyle.ImageAndText;
            if (item.DisplayStyle == ToolStripItemDisplayStyle.Image && string.IsNullOrEmpty(hint)) item.ToolTipText = item.Text;
            item.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            if (ItemAppearance.Normal.Options.UseFont) item.Font = ItemAppearance.Normal.Font;
            if (ItemAppearance.Normal.Options.UseForeColor) item.ForeColor = ItemAppearance.Normal.ForeColor;
            if (ItemAppearance.Normal.Options.UseBackColor) item.BackColor = ItemAppearance.Normal.BackColor;
            if (item is ToolStripMenuItem menuItem && ItemShortcut != null && ItemShortcut.IsExist) menuItem.ShortcutKeys = ItemShortcut.Key;
        }

        protected void UpdateStripItems()
        {
            foreach (var item in StripItems) UpdateStripItem(item);
        }

        /// <summary>Drops tool strip items (and those of their drop-downs) from the items they stood for.</summary>
        private static void Forget(ToolStripItemCollection items)
        {
            foreach (ToolStripItem old in items)
            {
                if (old.Tag is BarItemLink oldLink) oldLink.Item.StripItems.Remove(old);
                if (old is ToolStripDropDownItem dropDown) Forget(dropDown.DropDownItems);
            }
        }

        /// <summary>Fills a bar's or menu's tool strip items from its links.</summary>
        internal static void FillStrip(ToolStripItemCollection items, LinksInfo links, List<BarItemLink> shown, bool topLevel)
        {
            Forget(items);
            items.Clear();
            shown.Clear();
            foreach (var info in links)
            {
                if (info.Item == null) continue;
                if (info.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                var stripItem = info.Item.CreateStripItem(topLevel);
                var link = new BarItemLink(info.Item, info, stripItem);
                stripItem.Tag = link;
                info.Item.StripItems.Add(stripItem);
                items.Add(stripItem);
                info.Item.UpdateStripItem(stripItem);
                shown.Add(link);
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager) { Caption = caption; }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }
        public BarButtonStyle ButtonStyle { get; set; }
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        public bool ActAsDropDown { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public bool DropDownEnabled { get; set; } = true;
        public bool Down { get => down; set { if (down == value) return; down = value; UpdateStripItems(); DownChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
        public event ItemClickEventHandler DownChanged;

        internal override ToolStripItem CreateStripItem(bool topLevel)
        {
            if (DropDownControl != null && (ButtonStyle == BarButtonStyle.DropDown || ActAsDropDown))
            {
                var split = new ToolStripSplitButton();
                split.ButtonClick += (s, e) => OnClick(((ToolStripItem)s).Tag as BarItemLink);
                split.DropDownOpening += (s, e) => DropDownControl.FillDropDown(split.DropDownItems);
                split.DropDownItems.Add(new ToolStripMenuItem());
                return split;
            }
            var item = base.CreateStripItem(topLevel);
            if (ButtonStyle == BarButtonStyle.Check) item.Click += (s, e) => Down = !(down && !AllowAllUp && GroupIndex != 0) && !down;
            return item;
        }

        internal override void UpdateStripItem(ToolStripItem item)
        {
            base.UpdateStripItem(item);
            if (item is ToolStripButton button) button.Checked = down;
            else if (item is ToolStripMenuItem menuItem) menuItem.Checked = down;
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool isChecked) : base(manager) { this.isChecked = isChecked; }
        public CheckBoxVisibility CheckBoxVisibility { get; set; }
        public int GroupIndex { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; UpdateStripItems(); CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); }
        }
        public event ItemClickEventHandler CheckedChanged;

        internal override ToolStripItem CreateStripItem(bool topLevel)
        {
            var item = base.CreateStripItem(topLevel);
            item.Click += (s, e) => Checked = !Checked;
            return item;
        }

        internal override void UpdateStripItem(ToolStripItem item)
        {
            base.UpdateStripItem(item);
            if (item is ToolStripButton button) button.Checked = isChecked;
            else if (item is ToolStripMenuItem menuItem) menuItem.Checked = isChecked;
        }
    }

    public enum CheckStyles { Standard, Radio }

    public class BarStaticItem : BarItem
    {
                private BarStaticItemSize autoSize = BarStaticItemSize.Content;
        public BarStaticItemSize AutoSize { get => autoSize; set { autoSize = value; UpdateStripItems(); } }
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public bool AllowRightClickInMenu { get; set; }
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }

        internal override ToolStripItem CreateStripItem(bool topLevel)
        {
            var label = topLevel ? (ToolStripItem)new ToolStripStatusLabel() : new ToolStripLabel();
            label.Click += (s, e) => OnClick(((ToolStripItem)s).Tag as BarItemLink);
            return label;
        }

        internal override void UpdateStripItem(ToolStripItem item)
        {
            base.UpdateStripItem(item);
            item.DisplayStyle = item.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            if (item is ToolStripStatusLabel status) status.Spring = autoSize == BarStaticItemSize.Spring;
            if (Width > 0 && autoSize == BarStaticItemSize.None) { item.AutoSize = false; item.Width = Width; }
        }
    }

    public class BarHeaderItem : BarStaticItem { }

    /// <summary>An item that opens a sub-menu of its own links.</summary>
    public class BarSubItem : BarItem
    {
        private readonly List<BarItemLink> shownLinks = new List<BarItemLink>();
        public BarSubItem() { LinksPersistInfo.Changed += (s, e) => RefillMenus(); ItemLinks = new BarItemLinkCollection(LinksPersistInfo, () => shownLinks); }
        public BarSubItem(BarManager manager, string caption) : this() { manager?.Items.Add(this); Caption = caption; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public new BarItemLinkCollection ItemLinks { get; }
        public BarMenuAppearance MenuAppearance { get; } = new BarMenuAppearance();
        public bool ShowMenuCaption { get; set; }
        public string MenuCaption { get; set; }
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public void ClearLinks() => LinksPersistInfo.Clear();

        internal override ToolStripItem CreateStripItem(bool topLevel)
        {
            ToolStripDropDownItem item = topLevel ? new ToolStripDropDownButton { ShowDropDownArrow = true } : (ToolStripDropDownItem)new ToolStripMenuItem();
            if (topLevel && !(item is ToolStripDropDownButton)) { }
            item.DropDownOpening += (s, e) => Popup?.Invoke(this, EventArgs.Empty);
            item.DropDownClosed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            FillStrip(item.DropDownItems, LinksPersistInfo, shownLinks, false);
            return item;
        }

        private void RefillMenus()
        {
            foreach (var item in StripItems.OfType<ToolStripDropDownItem>()) FillStrip(item.DropDownItems, LinksPersistInfo, shownLinks, false);
        }
    }

    public class BarMenuAppearance
    {
        public AppearanceObject Menu { get; } = new AppearanceObject();
        public AppearanceObject MenuCaption { get; } = new AppearanceObject();
        public AppearanceObject SideStrip { get; } = new AppearanceObject();
    }

    public class BarButtonGroup : BarItem
    {
        public LinksInfo ItemLinksPersistInfo { get; } = new LinksInfo();
    }

    /// <summary>An editor in a bar: shows its EditValue as the repository item formats it, and takes what is typed.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;
        private int editWidth = 100;

        public BarEditItem() { }
        public BarEditItem(BarManager manager, RepositoryItem edit) : base(manager) { Edit = edit; }
        public RepositoryItem Edit { get => edit; set { edit = value; UpdateStripItems(); } }
        public int EditWidth { get => editWidth; set { editWidth = value; UpdateStripItems(); } }
        public int EditHeight { get; set; }
        public CaptionAlignment CaptionAlignment { get; set; }
        public bool AutoFillWidth { get; set; }
        public object EditValue
        {
            get => editValue;
            set { if (Equals(editValue, value)) return; editValue = value; UpdateStripItems(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler EditValueChanged;

        internal override ToolStripItem CreateStripItem(bool topLevel)
        {
            if (edit is RepositoryItemComboBox)
            {
                var combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                combo.SelectedIndexChanged += (s, e) => { var c = (ToolStripComboBox)s; if (c.Focused) EditValue = c.SelectedItem; };
                return combo;
            }
            var box = new ToolStripTextBox();
            box.Leave += (s, e) => EditValue = edit is RepositoryItemTextEdit t ? t.ParseValue(((ToolStripTextBox)s).Text) : ((ToolStripTextBox)s).Text;
            box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) EditValue = edit is RepositoryItemTextEdit t ? t.ParseValue(((ToolStripTextBox)s).Text) : ((ToolStripTextBox)s).Text; };
            return box;
        }

        internal override void UpdateStripItem(ToolStripItem item)
        {
            item.ToolTipText = string.IsNullOrEmpty(Hint) ? Caption : Hint;
            item.Enabled = Enabled && !(edit?.ReadOnly ?? false);
            item.Visible = ShowsInRuntime;
            item.AutoSize = false;
            item.Width = editWidth;
            if (item is ToolStripComboBox combo)
            {
                combo.Items.Clear();
                foreach (var entry in ((RepositoryItemComboBox)edit).Items) combo.Items.Add(entry);
                combo.SelectedItem = editValue;
            }
            else if (!(item as ToolStripTextBox)?.Focused ?? false) item.Text = edit != null ? edit.GetDisplayText(editValue) : Convert.ToString(editValue);
        }
    }

    public enum CaptionAlignment { Default, Left, Top, Right, Bottom }

    /// <summary>A menu of strings; clicking one raises ListItemClick with its index.</summary>
    public class BarListItem : BarItem
    {
        public List<string> Strings { get; } = new List<string>();
        public int ItemIndex { get; set; } = -1;
        public bool ShowChecks { get; set; }
        public event ListItemClickEventHandler ListItemClick;

        internal override ToolStripItem CreateStripItem(bool topLevel)
        {
            ToolStripDropDownItem item = topLevel ? new ToolStripDropDownButton() : (ToolStripDropDownItem)new ToolStripMenuItem();
            item.DropDownOpening += (s, e) =>
            {
                item.DropDownItems.Clear();
                for (int i = 0; i < Strings.Count; i++)
                {
                    int index = i;
                    var entry = new ToolStripMenuItem(Strings[i]) { Checked = ShowChecks && i == ItemIndex };
                    entry.Click += (s2, e2) => { ItemIndex = index; ListItemClick?.Invoke(this, new ListItemClickEventArgs(index)); };
                    item.DropDownItems.Add(entry);
                }
            };
            item.DropDownItems.Add(new ToolStripMenuItem());
            return item;
        }
    }

    /// <summary>A menu of the open MDI children of the manager's form; clicking one activates it.</summary>
    public class BarMdiChildrenListItem : BarItem
    {
        public bool ShowNumbers { get; set; }

        internal override ToolStripItem CreateStripItem(bool topLevel)
        {
            ToolStripDropDownItem item = topLevel ? new ToolStripDropDownButton() : (ToolStripDropDownItem)new ToolStripMenuItem();
            item.DropDownOpening += (s, e) =>
            {
                item.DropDownItems.Clear();
                var children = (Manager?.Form as Form)?.MdiChildren ?? new Form[0];
                for (int i = 0; i < children.Length; i++)
                {
                    var child = children[i];
                    var entry = new ToolStripMenuItem(ShowNumbers ? $"{i + 1} {child.Text}" : child.Text) { Checked = child == child.MdiParent?.ActiveMdiChild };
                    entry.Click += (s2, e2) => child.Activate();
                    item.DropDownItems.Add(entry);
                }
            };
            item.DropDownItems.Add(new ToolStripMenuItem());
            return item;
        }
    }

    /// <summary>A context menu of bar items, shown as a Windows Forms ContextMenuStrip.</summary>
    public class PopupMenu : Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private readonly List<BarItemLink> shownLinks = new List<BarItemLink>();
        private ContextMenuStrip menu;

        public PopupMenu() { ItemLinks = new BarItemLinkCollection(LinksPersistInfo, () => shownLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks { get; }
        public BarMenuAppearance MenuAppearance { get; } = new BarMenuAppearance();
        public bool Visible => menu != null && menu.Visible;
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public void ClearLinks() => LinksPersistInfo.Clear();

        internal void FillDropDown(ToolStripItemCollection items) => BarItem.FillStrip(items, LinksPersistInfo, shownLinks, false);

        public void ShowPopup(Point screenPoint)
        {
            var cancel = new CancelEventArgs();
            BeforePopup?.Invoke(this, cancel);
            if (cancel.Cancel) return;
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            }
            FillDropDown(menu.Items);
            Popup?.Invoke(this, EventArgs.Empty);
            menu.Show(screenPoint);
        }

        public void ShowPopup(BarManager manager, Point screenPoint) { Manager = manager; ShowPopup(screenPoint); }
        public void HidePopup() => menu?.Close();

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }
    }
}
