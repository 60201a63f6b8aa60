// Stand-in for DevExpress.XtraLayout (DevExpress not served): a LayoutControl is a Panel that places the controls of
// its items where the items' Location and Size put them (widths stretch with the panel), with each item's caption in
// a Label to the left of its control; groups with borders show their caption; table groups place items by their row
// and column definitions; hidden items take their controls out of view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using LayoutPadding = DevExpress.XtraLayout.Utils.Padding;
using SizeType = System.Windows.Forms.SizeType;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AlignInGroups, AlignInLayoutControl }
    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }
    public enum ItemDragDropMode { Default, Enable, Disable }

    public class AppearanceItemCaption : AppearanceObject { }

    public class BaseLayoutItemOptionsCustomization
    {
        public ItemDragDropMode AllowDrag { get; set; }
        public ItemDragDropMode AllowDrop { get; set; }
        public bool AllowSelect { get; set; } = true;
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility visibility;
        private string text;
        private bool textVisible = true;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public object Tag { get; set; }
        public string Text { get => text; set { text = value; Owner?.PerformItemsLayout(); } }
        public bool TextVisible { get => textVisible; set { textVisible = value; Owner?.PerformItemsLayout(); } }
        public Size TextSize { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public DevExpress.Utils.Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public int Width { get => Size.Width; set => Size = new Size(value, Size.Height); }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }
        public Rectangle Bounds => new Rectangle(Location, Size);
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public LayoutPadding Padding { get; set; } = new LayoutPadding(2);
        public LayoutPadding Spacing { get; set; }
        public bool AllowHide { get; set; } = true;
        public bool AllowHotTrack { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public BaseLayoutItemOptionsCustomization OptionsCustomization { get; } = new BaseLayoutItemOptionsCustomization();
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
        public AppearanceItemCaption AppearanceItemCaption { get; } = new AppearanceItemCaption();
        public LayoutControlGroup Parent { get; internal set; }
        public LayoutControl Owner => owner ?? Parent?.Owner;
        internal LayoutControl owner;

        public LayoutVisibility Visibility
        {
            get => visibility;
            set { visibility = value; Owner?.PerformItemsLayout(); }
        }

        /// <summary>Shown at run time: visible, not hidden to customization, and in a shown group.</summary>
        public bool IsHidden => visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization || HiddenToCustomization;
        internal bool HiddenToCustomization { get; set; }

        public void HideToCustomization()
        {
            HiddenToCustomization = true;
            Owner?.HiddenItems.AddIfMissing(this);
            Owner?.PerformItemsLayout();
        }

        public void RestoreFromCustomization() => RestoreFromCustomization(null, InsertType.Bottom);
        public void RestoreFromCustomization(BaseLayoutItem baseItem, InsertType insertType)
        {
            HiddenToCustomization = false;
            Owner?.HiddenItems.Remove(this);
            Owner?.PerformItemsLayout();
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Puts this item's control(s) at these bounds (in the layout control's client coordinates).</summary>
        internal virtual void Arrange(Rectangle bounds, LayoutControl control) { }
        internal virtual void Hide(LayoutControl control) { }
    }

    public enum InsertType { Left, Right, Top, Bottom }

    public class OptionsTableLayoutItem
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int RowSpan { get; set; } = 1;
        public int ColumnSpan { get; set; } = 1;
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;
        private Label caption;
        private bool contentVisible = true;

        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl layoutControl, Control control) { Control = control; layoutControl?.Root.AddItem(this); }

        public Control Control
        {
            get => control;
            set { control = value; Owner?.PerformItemsLayout(); }
        }

        public bool ContentVisible { get => contentVisible; set { contentVisible = value; Owner?.PerformItemsLayout(); } }
        public HorzAlignment ContentHorzAlignment { get; set; }
        public VertAlignment ContentVertAlignment { get; set; }

        internal override void Arrange(Rectangle bounds, LayoutControl layoutControl)
        {
            var inner = new Rectangle(bounds.X + Padding.Left, bounds.Y + Padding.Top, Math.Max(0, bounds.Width - Padding.Width), Math.Max(0, bounds.Height - Padding.Height));
            bool showText = TextVisible && !string.IsNullOrEmpty(Text);
            if (showText)
            {
                if (caption == null) { caption = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true }; }
                if (caption.Parent != layoutControl) layoutControl.Controls.Add(caption);
                caption.Text = Text;
                AppearanceItemCaption.ApplyTo(caption);
                int textWidth = TextSize.Width > 0 ? TextSize.Width : TextRenderer.MeasureText(Text, caption.Font).Width;
                bool top = TextLocation == DevExpress.Utils.Locations.Top;
                int textHeight = TextSize.Height > 0 ? TextSize.Height : caption.Font.Height;
                caption.Bounds = top ? new Rectangle(inner.X, inner.Y, inner.Width, textHeight) : new Rectangle(inner.X, inner.Y, textWidth, Math.Min(inner.Height, Math.Max(textHeight, control?.Height ?? textHeight)));
                caption.Visible = true;
                inner = top ? new Rectangle(inner.X, inner.Y + textHeight + 2, inner.Width, Math.Max(0, inner.Height - textHeight - 2))
                    : new Rectangle(inner.X + textWidth + TextToControlDistance, inner.Y, Math.Max(0, inner.Width - textWidth - TextToControlDistance), inner.Height);
            }
            else if (caption != null) caption.Visible = false;
            if (control == null) return;
            if (control.Parent != layoutControl) layoutControl.Controls.Add(control);
            control.Dock = DockStyle.None;
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            control.Bounds = inner;
            control.Visible = contentVisible;
        }

        internal override void Hide(LayoutControl layoutControl)
        {
            if (caption != null) caption.Visible = false;
            if (control != null) control.Visible = false;
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
        public EmptySpaceItem(LayoutControlGroup parent) : this() { parent?.AddItem(this); }
    }

    public class SplitterItem : BaseLayoutItem
    {
        public bool IsVertical { get; set; }
    }

    public class SimpleSeparator : BaseLayoutItem
    {
        private Label line;
        internal override void Arrange(Rectangle bounds, LayoutControl control)
        {
            if (line == null) line = new Label { BorderStyle = BorderStyle.Fixed3D, AutoSize = false };
            if (line.Parent != control) control.Controls.Add(line);
            line.Bounds = bounds.Width >= bounds.Height ? new Rectangle(bounds.X, bounds.Y + bounds.Height / 2, bounds.Width, 2) : new Rectangle(bounds.X + bounds.Width / 2, bounds.Y, 2, bounds.Height);
            line.Visible = true;
        }
        internal override void Hide(LayoutControl control) { if (line != null) line.Visible = false; }
    }

    public class SimpleLabelItem : BaseLayoutItem
    {
        private Label label;
        internal override void Arrange(Rectangle bounds, LayoutControl control)
        {
            if (label == null) label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
            if (label.Parent != control) control.Controls.Add(label);
            label.Text = Text;
            AppearanceItemCaption.ApplyTo(label);
            label.Bounds = bounds;
            label.Visible = TextVisible;
        }
        internal override void Hide(LayoutControl control) { if (label != null) label.Visible = false; }
    }

    public class LayoutGroupItemCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly LayoutControlGroup group;
        private readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        internal LayoutGroupItemCollection(LayoutControlGroup group) { this.group = group; }
        public int Count => items.Count;
        public BaseLayoutItem this[int index] => items[index];
        public void Add(BaseLayoutItem item) { if (item == null || items.Contains(item)) return; items.Add(item); item.Parent = group; group.Owner?.PerformItemsLayout(); }
        public void AddRange(BaseLayoutItem[] newItems) { foreach (var item in newItems) Add(item); }
        public void Remove(BaseLayoutItem item) { if (items.Remove(item)) { item.Hide(group.Owner); item.Parent = null; group.Owner?.PerformItemsLayout(); } }
        public void Clear() { foreach (var item in items.ToList()) Remove(item); }
        public bool Contains(BaseLayoutItem item) => items.Contains(item);
        public BaseLayoutItem FindByName(string name) => items.FirstOrDefault(i => i.Name == name) ?? items.OfType<LayoutControlGroup>().Select(g => g.Items.FindByName(name)).FirstOrDefault(i => i != null);
        public IEnumerator<BaseLayoutItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ColumnDefinition
    {
        public ColumnDefinition() { }
        public ColumnDefinition(double width, SizeType sizeType) { Width = width; SizeType = sizeType; }
        public SizeType SizeType { get; set; } = SizeType.Percent;
        public double Width { get; set; } = 100;
    }

    public class RowDefinition
    {
        public RowDefinition() { }
        public RowDefinition(double height, SizeType sizeType) { Height = height; SizeType = sizeType; }
        public SizeType SizeType { get; set; } = SizeType.Percent;
        public double Height { get; set; } = 100;
    }

    public class ColumnDefinitions : List<ColumnDefinition> { }
    public class RowDefinitions : List<RowDefinition> { }

    public class OptionsTableLayoutGroup
    {
        public ColumnDefinitions ColumnDefinitions { get; } = new ColumnDefinitions();
        public RowDefinitions RowDefinitions { get; } = new RowDefinitions();
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        private GroupBox border;

        public LayoutControlGroup() { Items = new LayoutGroupItemCollection(this); Padding = new LayoutPadding(0); }
        public LayoutGroupItemCollection Items { get; }
        public LayoutType DefaultLayoutType { get; set; }
        public LayoutMode LayoutMode { get; set; }
        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public bool ExpandButtonVisible { get; set; }
        public bool Expanded { get; set; } = true;
        public int ItemCount => Items.Count;

        public LayoutControlItem AddItem() { var item = new LayoutControlItem(); Items.Add(item); return item; }
        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text, Control = control };
            var bottom = Items.Any() ? Items.Max(i => i.Location.Y + i.Size.Height) : 0;
            item.Location = new Point(0, bottom);
            item.Size = new Size(Math.Max(Size.Width, 100), Math.Max(control?.Height ?? 20, 20) + 4);
            Items.Add(item);
            return item;
        }
        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            if (item.Size.IsEmpty || item.Location.IsEmpty && Items.Any())
            {
                var bottom = Items.Any() ? Items.Max(i => i.Location.Y + i.Size.Height) : 0;
                item.Location = new Point(0, bottom);
                if (item.Size.IsEmpty) item.Size = new Size(Math.Max(Size.Width, 100), Math.Max((item as LayoutControlItem)?.Control?.Height ?? 20, 20) + 4);
            }
            Items.Add(item);
            return item;
        }
        public LayoutControlGroup AddGroup(string text) { var group = new LayoutControlGroup { Text = text }; AddItem(group); return group; }
        public void BeginUpdate() { }
        public void EndUpdate() => Owner?.PerformItemsLayout();

        /// <summary>Lays out the group's items inside these bounds: by design position (stretched with the width), or in table cells.</summary>
        internal override void Arrange(Rectangle bounds, LayoutControl control)
        {
            var inner = bounds;
            bool showBorder = GroupBordersVisible && Parent != null;
            if (showBorder)
            {
                if (border == null) border = new GroupBox();
                if (border.Parent != control) control.Controls.Add(border);
                border.Text = TextVisible ? Text : string.Empty;
                AppearanceGroup.ApplyTo(border);
                border.Bounds = bounds;
                border.Visible = true;
                border.SendToBack();
                inner = new Rectangle(bounds.X + 6, bounds.Y + 18, Math.Max(0, bounds.Width - 12), Math.Max(0, bounds.Height - 24));
            }
            else if (border != null) border.Visible = false;
            inner = new Rectangle(inner.X + Padding.Left, inner.Y + Padding.Top, Math.Max(0, inner.Width - Padding.Width), Math.Max(0, inner.Height - Padding.Height));

            var shown = Items.Where(i => !i.IsHidden).ToList();
            foreach (var item in Items.Where(i => i.IsHidden)) item.Hide(control);
            if (LayoutMode == LayoutMode.Table && OptionsTableLayoutGroup.ColumnDefinitions.Count > 0)
            {
                var columns = Split(inner.X, inner.Width, OptionsTableLayoutGroup.ColumnDefinitions.Select(c => (c.SizeType, c.Width)).ToList());
                var rows = Split(inner.Y, inner.Height, OptionsTableLayoutGroup.RowDefinitions.Select(r => (r.SizeType, r.Height)).DefaultIfEmpty((SizeType.Percent, 100.0)).ToList());
                foreach (var item in shown)
                {
                    var t = item.OptionsTableLayoutItem;
                    int c = Math.Min(t.ColumnIndex, columns.Count - 1), r = Math.Min(t.RowIndex, rows.Count - 1);
                    int c2 = Math.Min(c + Math.Max(1, t.ColumnSpan) - 1, columns.Count - 1), r2 = Math.Min(r + Math.Max(1, t.RowSpan) - 1, rows.Count - 1);
                    item.Arrange(Rectangle.FromLTRB(columns[c].Item1, rows[r].Item1, columns[c2].Item2, rows[r2].Item2), control);
                }
                return;
            }
            int designWidth = shown.Count == 0 ? 0 : shown.Max(i => i.Location.X + i.Size.Width);
            double scale = designWidth > 0 ? (double)inner.Width / designWidth : 1;
            foreach (var item in shown)
            {
                int x = inner.X + (int)Math.Round(item.Location.X * scale);
                int right = inner.X + (int)Math.Round((item.Location.X + item.Size.Width) * scale);
                if (item.SizeConstraintsType == SizeConstraintsType.Custom && item.MaxSize.Width > 0 && right - x > item.MaxSize.Width) right = x + item.MaxSize.Width;
                item.Arrange(new Rectangle(x, inner.Y + item.Location.Y, Math.Max(0, right - x), item.Size.Height), control);
            }
        }

        internal override void Hide(LayoutControl control)
        {
            if (border != null) border.Visible = false;
            foreach (var item in Items) item.Hide(control);
        }

        /// <summary>Start and end of each cell along one axis: absolute sizes first, the rest shared by percent.</summary>
        private static List<(int, int)> Split(int start, int length, List<(SizeType type, double size)> definitions)
        {
            double absolute = definitions.Where(d => d.type != SizeType.Percent).Sum(d => d.size);
            double percent = definitions.Where(d => d.type == SizeType.Percent).Sum(d => d.size);
            double rest = Math.Max(0, length - absolute);
            var cells = new List<(int, int)>();
            double position = start;
            foreach (var d in definitions)
            {
                double size = d.type == SizeType.Percent ? (percent > 0 ? rest * d.size / percent : 0) : d.size;
                cells.Add(((int)Math.Round(position), (int)Math.Round(position + size)));
                position += size;
            }
            return cells;
        }
    }

    public class TabbedControlGroup : LayoutControlGroup
    {
        public LayoutControlGroup SelectedTabPage { get; set; }
        public int SelectedTabPageIndex { get; set; }
        public LayoutGroupItemCollection TabPages => Items;
    }

    public class HiddenItemsCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        private readonly LayoutControl owner;
        internal HiddenItemsCollection(LayoutControl owner) { this.owner = owner; }
        public int Count => items.Count;
        public void AddRange(BaseLayoutItem[] newItems) { foreach (var item in newItems) { item.owner = owner; item.HiddenToCustomization = true; AddIfMissing(item); } }
        internal void AddIfMissing(BaseLayoutItem item) { if (!items.Contains(item)) items.Add(item); }
        public void Remove(BaseLayoutItem item) => items.Remove(item);
        public IEnumerator<BaseLayoutItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
        public bool ShowLoadButton { get; set; } = true;
        public bool ShowSaveButton { get; set; } = true;
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
        public TextAlignModeGroup TextAlignMode { get; set; }
    }

    public class OptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; } = true;
        public bool AllowHotTrack { get; set; }
        public bool ShareLookAndFeelWithChildren { get; set; } = true;
    }

    public class OptionsFocus
    {
        public bool EnableAutoTabOrder { get; set; } = true;
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        private LayoutControlGroup root;
        private int initCount;
        private bool arranging;

        public LayoutControl()
        {
            HiddenItems = new HiddenItemsCollection(this);
            Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false };
        }

        public LayoutControlGroup Root
        {
            get => root;
            set { root = value; if (value != null) value.owner = this; PerformItemsLayout(); }
        }

        public HiddenItemsCollection HiddenItems { get; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ItemDragDropMode AllowCustomizationMenu { get; set; }
        public bool AllowCustomization { get; set; }
        public object StyleController { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this));
        private DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;

        public IEnumerable<BaseLayoutItem> Items => root == null ? Enumerable.Empty<BaseLayoutItem>() : All(root);
        private static IEnumerable<BaseLayoutItem> All(LayoutControlGroup group) =>
            group.Items.SelectMany(i => i is LayoutControlGroup g ? new[] { i }.Concat(All(g)) : new[] { i });

        public LayoutControlItem GetItemByControl(Control control) => Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);

        public LayoutControlItem AddItem(string text, Control control) => root.AddItem(text, control);
        public LayoutControlGroup AddGroup(string text) => root.AddGroup(text);

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; PerformItemsLayout(); }
        public void BeginUpdate() => initCount++;
        public void EndUpdate() => EndInit();
        public void BestFit() => PerformItemsLayout();

        /// <summary>Places every item's control in the panel.</summary>
        internal void PerformItemsLayout()
        {
            if (initCount > 0 || arranging || root == null) return;
            arranging = true;
            SuspendLayout();
            try
            {
                var client = DisplayRectangle;
                var size = new Size(Math.Max(client.Width, AutoScroll ? Math.Min(client.Width, root.Size.Width) : 0), Math.Max(client.Height, root.Size.Height));
                root.Arrange(new Rectangle(client.Location, size), this);
                foreach (var item in HiddenItems.Where(i => i.Parent == null)) item.Hide(this);
            }
            finally { ResumeLayout(); arranging = false; }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            PerformItemsLayout();
        }
    }
}
