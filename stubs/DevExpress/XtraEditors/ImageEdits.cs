// Stand-in for DevExpress.XtraEditors image, picture, rich-text, font, rating, track-bar and range editors (DevExpress
// not served): each shows its value in the Windows Forms control that does the same job (a ComboBox of described
// items, a TrackBar, stars in a label), and the grid cell settings give the text a grid cell shows.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item that shows its description (and image index) and stands for its value.</summary>
    public class ImageComboBoxItem : ComboBoxItem
    {
        public ImageComboBoxItem(object value) : base(value) { Description = Convert.ToString(value); }
        public ImageComboBoxItem(string description, object value, int image = -1) : base(value) { Description = description; ImageIndex = image; }
        public string Description { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() => Description ?? base.ToString();
    }

    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum PictureStoreMode { Default, Image, ByteArray }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ExportMode { Default, Value, DisplayText }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        /// <summary>The description of the item whose value is shown.</summary>
        public override string GetDisplayText(object value)
        {
            foreach (var item in Items)
                if (item is ImageComboBoxItem i && Equals(i.Value, value)) return i.Description;
            return base.GetDisplayText(value);
        }
    }

    /// <summary>Picture cells: an image shows no text.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public PictureStoreMode PictureStoreMode { get; set; }
        public bool ShowMenu { get; set; } = true;
        public ExportMode ExportMode { get; set; }
        public override string GetDisplayText(object value) => value is Image || value is byte[] ? string.Empty : base.GetDisplayText(value);
    }

    public class RepositoryItemImageEdit : RepositoryItemPictureEdit { }

    /// <summary>Rich-text cells: the document's text, read from HTML or RTF.</summary>
    public class RepositoryItemRichTextEdit : RepositoryItem
    {
        public DevExpress.XtraRichEdit.DocumentFormat DocumentFormat { get; set; } = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
        public bool ShowCaretInReadOnly { get; set; } = true;

        public override string GetDisplayText(object value)
        {
            var content = value as string;
            if (string.IsNullOrEmpty(content)) return base.GetDisplayText(value);
            using (var box = new RichTextBox())
            {
                DevExpress.XtraRichEdit.DocumentIO.Load(box, content, DocumentFormat);
                return box.Text;
            }
        }
    }

    /// <summary>Font-name cells: the value is the font family's name.</summary>
    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit() { foreach (var family in FontFamily.Families) Items.Add(family.Name); }
    }

    public class RepositoryItemRatingControl : RepositoryItem
    {
        public int ItemCount { get; set; } = 5;
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int minimum, maximum = 10;
        private Orientation orientation;
        private bool invertLayout;
        public int Minimum { get => minimum; set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get => maximum; set { maximum = value; OnPropertiesChanged(); } }
        public Orientation Orientation { get => orientation; set { orientation = value; OnPropertiesChanged(); } }
        /// <summary>A vertical bar with its minimum at the top.</summary>
        public bool InvertLayout { get => invertLayout; set { invertLayout = value; OnPropertiesChanged(); } }
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraEditors
{
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() : base(new RepositoryItemImageComboBox()) { }
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        /// <summary>The editor's value is the picked item's value.</summary>
        protected override object SelectedValueOf(int index) => Properties.Items[index] is ImageComboBoxItem item ? item.Value : base.SelectedValueOf(index);
    }

    /// <summary>A rating shown as stars; clicking a star sets the rating.</summary>
    public class RatingControl : BaseEdit
    {
        private readonly RepositoryItemRatingControl properties = new RepositoryItemRatingControl();
        private readonly Label stars = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

        public RatingControl()
        {
            EditValue = 0m;
            stars.MouseClick += (s, e) =>
            {
                if (ReadOnly || !Enabled || properties.ItemCount <= 0) return;
                TakeValue((decimal)Math.Min(properties.ItemCount, 1 + e.X * properties.ItemCount / Math.Max(1, stars.Width)));
            };
            Controls.Add(stars);
            HookProperties();
        }

        public new RepositoryItemRatingControl Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public decimal Rating { get => EditValue == null ? 0m : Convert.ToDecimal(EditValue); set => EditValue = value; }

        protected override void ShowValue()
        {
            int full = (int)Math.Round(Rating);
            stars.Text = new string('\u2605', Math.Max(0, Math.Min(full, properties.ItemCount))) + new string('\u2606', Math.Max(0, properties.ItemCount - full));
        }
    }

    /// <summary>A Windows Forms TrackBar whose position is the editor's value.</summary>
    public class TrackBarControl : BaseEdit, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private readonly RepositoryItemTrackBar properties = new RepositoryItemTrackBar();
        private readonly TrackBar bar = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.BottomRight };

        public TrackBarControl()
        {
            bar.ValueChanged += (s, e) => TakeValue(properties.InvertLayout && properties.Orientation == Orientation.Vertical ? bar.Maximum + bar.Minimum - bar.Value : bar.Value);
            Controls.Add(bar);
            HookProperties();
        }

        public new RepositoryItemTrackBar Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public event EventHandler ValueChanged;

        public int Value { get => EditValue == null ? properties.Minimum : Convert.ToInt32(EditValue); set => EditValue = value; }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void ApplyProperties()
        {
            bar.Minimum = properties.Minimum;
            bar.Maximum = Math.Max(properties.Minimum, properties.Maximum);
            bar.Orientation = properties.Orientation;
            bar.Enabled = !properties.ReadOnly;
            RefreshDisplay();
        }

        protected override void ShowValue()
        {
            int value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Value));
            bar.Value = properties.InvertLayout && properties.Orientation == Orientation.Vertical ? bar.Maximum + bar.Minimum - value : value;
        }
    }

    /// <summary>A range selector under its client (a chart); kept as a plain strip here.</summary>
    public class RangeControl : Control, System.ComponentModel.ISupportInitialize
    {
        public object Client { get; set; }
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
