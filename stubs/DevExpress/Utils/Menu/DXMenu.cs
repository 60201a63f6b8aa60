// Stand-in for DevExpress.Utils.Menu (DevExpress not served): menu items and a pop-up menu shown as a Windows Forms
// ContextMenuStrip; a click runs the item's Click handler.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);

        internal virtual ToolStripItem ToToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = this };
            item.Click += (s, e) => RaiseClick();
            return item;
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler click) : base(caption, click, image) { Checked = check; }
        public bool Checked { get; set; }
        internal override ToolStripItem ToToolStripItem()
        {
            var item = (ToolStripMenuItem)base.ToToolStripItem();
            item.Checked = Checked;
            item.Click += (s, e) => Checked = !Checked;
            return item;
        }
    }

    public class DXMenuItemCollection : List<DXMenuItem>
    {
        public new int Add(DXMenuItem item) { base.Add(item); return Count - 1; }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
        internal override ToolStripItem ToToolStripItem()
        {
            var item = (ToolStripMenuItem)base.ToToolStripItem();
            foreach (var child in Items) { if (child.BeginGroup) item.DropDownItems.Add(new ToolStripSeparator()); item.DropDownItems.Add(child.ToToolStripItem()); }
            return item;
        }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the items in a context menu at the point of the control.</summary>
        public void Show(Control control, Point point)
        {
            var strip = new ContextMenuStrip();
            foreach (var item in Items) { if (item.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator()); strip.Items.Add(item.ToToolStripItem()); }
            strip.Closed += (s, e) => strip.BeginInvoke((Action)strip.Dispose);
            strip.Show(control, point);
        }
    }
}
