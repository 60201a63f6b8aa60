// Stand-in for DevExpress.Utils.VisualEffects (DevExpress not served): an AdornerUIManager shows its badges over their
// target controls; a badge is a small Label (its text, or its image) placed at the corner or side of the target its
// properties name, in the target's parent.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.VisualEffects
{
    public enum BadgePaintStyle { Default, Critical, Information, Question, Success, Warning, Dot }

    public class BadgeProperties
    {
        internal event EventHandler Changed;
        private string text;
        private Image image;
        private ContentAlignment location = ContentAlignment.TopRight;
        private Point offset;
        public string Text { get => text; set { text = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Image Image { get => image; set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public ContentAlignment Location { get => location; set { location = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Point Offset { get => offset; set { offset = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public DefaultBoolean StretchImage { get; set; }
        public DefaultBoolean TrimByParent { get; set; }
        public BadgePaintStyle? PaintStyle { get; set; }
    }

    public abstract class AdornerElement
    {
        private bool visible = true;
        private Control target;
        internal AdornerUIManager Manager { get; set; }
        public Control TargetElement { get => target; set { target = value; Update(); } }
        public bool Visible { get => visible; set { visible = value; Update(); } }
        internal abstract void Update();
        internal abstract void Remove();
    }

    public class Badge : AdornerElement
    {
        private readonly Label label = new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };

        public Badge()
        {
            Properties.Changed += (s, e) => Update();
            Appearance.Changed += (s, e) => Update();
        }

        public BadgeProperties Properties { get; } = new BadgeProperties();
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        internal override void Update()
        {
            var target = TargetElement;
            bool show = Visible && target?.Parent != null && Manager != null && Manager.Shown;
            if (!show) { label.Visible = false; return; }
            label.Text = Properties.Text ?? string.Empty;
            label.Image = Properties.Image;
            label.AutoSize = Properties.Image == null;
            if (Properties.Image != null) label.Size = Properties.Image.Size;
            Appearance.ApplyTo(label);
            if (label.Parent != target.Parent) target.Parent.Controls.Add(label);
            var b = target.Bounds;
            var size = label.PreferredSize;
            if (Properties.Image != null) size = Properties.Image.Size;
            int x = Properties.Location == ContentAlignment.TopLeft || Properties.Location == ContentAlignment.MiddleLeft || Properties.Location == ContentAlignment.BottomLeft ? b.Left - size.Width / 2
                : Properties.Location == ContentAlignment.TopCenter || Properties.Location == ContentAlignment.MiddleCenter || Properties.Location == ContentAlignment.BottomCenter ? b.Left + (b.Width - size.Width) / 2
                : b.Right - size.Width / 2;
            int y = Properties.Location == ContentAlignment.TopLeft || Properties.Location == ContentAlignment.TopCenter || Properties.Location == ContentAlignment.TopRight ? b.Top - size.Height / 2
                : Properties.Location == ContentAlignment.MiddleLeft || Properties.Location == ContentAlignment.MiddleCenter || Properties.Location == ContentAlignment.MiddleRight ? b.Top + (b.Height - size.Height) / 2
                : b.Bottom - size.Height / 2;
            label.Location = new Point(x + Properties.Offset.X, y + Properties.Offset.Y);
            label.Visible = true;
            label.BringToFront();
        }

        internal override void Remove() { label.Parent?.Controls.Remove(label); }
    }

    public class Guide : AdornerElement
    {
        public GuideAppearances Appearances { get; } = new GuideAppearances();
        internal override void Update() { }
        internal override void Remove() { }
    }

    public class GuideAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class AdornerElementCollection : Collection<AdornerElement>
    {
        private readonly AdornerUIManager manager;
        internal AdornerElementCollection(AdornerUIManager manager) { this.manager = manager; }
        public void AddRange(AdornerElement[] elements) { foreach (var e in elements) Add(e); }
        protected override void InsertItem(int index, AdornerElement item) { base.InsertItem(index, item); item.Manager = manager; item.Update(); }
        protected override void RemoveItem(int index) { this[index].Remove(); base.RemoveItem(index); }
    }

    public class AdornerUIManager : Component, ISupportInitialize
    {
        public AdornerUIManager() { Elements = new AdornerElementCollection(this); }
        public AdornerUIManager(IContainer container) : this() { container?.Add(this); }
        public AdornerElementCollection Elements { get; }
        public Control Owner { get; set; }
        internal bool Shown { get; private set; } = true;
        public void Show() { Shown = true; foreach (var e in Elements) e.Update(); }
        public void Hide() { Shown = false; foreach (var e in Elements) e.Update(); }
        public void BeginInit() { }
        public void EndInit() { foreach (var e in Elements) e.Update(); }
    }
}
