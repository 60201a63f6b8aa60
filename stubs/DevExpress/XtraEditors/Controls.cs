// Stand-in for the plain DevExpress.XtraEditors controls (DevExpress not served): each is the Windows Forms control
// that does the same job, with an Appearance whose used values (colours, font) it shows.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel(this);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
    }

    /// <summary>A scrolling panel; panels (XtraPanel, PanelControl) build on it.</summary>
    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>What buttons and labels share (an interface here: they derive from different Windows Forms controls).</summary>
    public interface BaseStyleControl
    {
        AppearanceObject Appearance { get; }
    }

    /// <summary>The push button that SimpleButton extends.</summary>
    public class BaseButton : Button
    {
        public BorderStyles ButtonStyle { get; set; }
    }

    public class SimpleButton : BaseButton, BaseStyleControl
    {
        public SimpleButton()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            ImageOptions = new SimpleButtonImageOptions(this);
            LookAndFeel = new UserLookAndFeel(this);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; }
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        public BorderStyles BorderStyle { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        protected override bool ShowFocusCues => ShowFocusRectangle != DefaultBoolean.False && base.ShowFocusCues;
        public object StyleController { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get => toolTipTitle; set { toolTipTitle = value; (ToolTipController ?? ToolTipController.DefaultController).SetTitle(this, value); } }
        private string toolTipTitle;
        public string ToolTip { get => toolTip; set { toolTip = value; (ToolTipController ?? ToolTipController.DefaultController).SetToolTip(this, value); } }
        private string toolTip;
    }

    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, BeforeText }

    public class SimpleButtonImageOptions : ImageOptions
    {
        private readonly Button owner;
        private ImageLocation location;
        internal SimpleButtonImageOptions(Button owner) { this.owner = owner; }
        public override Image Image { get => owner.Image; set => owner.Image = value; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        /// <summary>An SVG image is kept; no SVG renderer stands behind it, so the button shows Image only.</summary>
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageLocation Location
        {
            get => location;
            set
            {
                location = value;
                owner.ImageAlign = value == ImageLocation.TopCenter ? ContentAlignment.TopCenter : value == ImageLocation.TopLeft ? ContentAlignment.TopLeft
                    : value == ImageLocation.MiddleCenter ? ContentAlignment.MiddleCenter : value == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                owner.TextImageRelation = value == ImageLocation.TopCenter ? TextImageRelation.ImageAboveText : value == ImageLocation.MiddleCenter ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
            }
        }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class LabelControl : Label, BaseStyleControl
    {
        private LabelAutoSizeMode autoSizeMode;
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) =>
            {
                Appearance.ApplyTo(this);
                if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment();
                if (Appearance.Options.UseBorderColor) Invalidate();
            };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AllowHtmlString { get; set; }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipController.DefaultController.SetToolTip(this, showToolTips ? value : null); } }
        private string toolTip;
        /// <summary>Whether ToolTip is shown on hover.</summary>
        public bool ShowToolTips { get => showToolTips; set { showToolTips = value; ToolTip = toolTip; } }
        private bool showToolTips = true;
        public BorderStyles BorderStyle { get; set; }
        public bool LabelUseMnemonic { get => UseMnemonic; set => UseMnemonic = value; }
        public string LabelText => Text;

        /// <summary>Vertical: the width stays and the height grows with wrapped text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                if (value == LabelAutoSizeMode.Vertical) FitHeight();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
        }

        private void FitHeight()
        {
            var size = ViewInfo.MeasureText(Text, UseMnemonic, autoSizeMode, Width, 0);
            Height = size.Height + Padding.Vertical;
        }

        /// <summary>With AutoSize the label takes the size of its text, as its view info measures it.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            var size = ViewInfo.MeasureText(Text, UseMnemonic, autoSizeMode, 0, 0);
            return new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
        }

        private DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo viewInfo;
        private DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo ViewInfo => viewInfo ?? (viewInfo = CreateViewInfo());
        protected virtual DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo CreateViewInfo() => new DevExpress.XtraEditors.ViewInfo.LabelControlViewInfo(this);
    }

    public class PanelControl : XtraPanel, System.ComponentModel.ISupportInitialize
    {
        private BorderStyles borderStyle = BorderStyles.Default;
        public PanelControl()
        {
            Appearance.Changed += (s, e) => Invalidate();
            LookAndFeel = new UserLookAndFeel(this);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        public UserLookAndFeel LookAndFeel { get; }
        public Image ContentImage { get => BackgroundImage; set => BackgroundImage = value; }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }


    public class GroupControl : GroupBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public GroupControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AppearanceCaption.Changed += (s, e) => Invalidate();
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public Locations CaptionLocation { get; set; }
        public bool ShowCaption { get => showCaption; set { showCaption = value; Invalidate(); } }
        private bool showCaption = true;

        public override string Text { get => showCaption ? base.Text : string.Empty; set => base.Text = value; }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Measures a button's or label's text.</summary>
    public abstract class BaseStyleControlViewInfo
    {
        protected BaseStyleControlViewInfo(BaseStyleControl owner) { Owner = owner; }
        protected BaseStyleControl Owner { get; }
        internal abstract Size MeasureText(string text, bool useHotkeyPrefix, LabelAutoSizeMode mode, int predWidth, int predHeight);
    }

    public class LabelControlViewInfo : BaseStyleControlViewInfo
    {
        public LabelControlViewInfo(BaseStyleControl owner) : base(owner) { }

        internal override Size MeasureText(string text, bool useHotkeyPrefix, LabelAutoSizeMode mode, int predWidth, int predHeight) =>
            CalcTextSize(text, useHotkeyPrefix, mode, predWidth, predHeight);

        /// <summary>The text's size in the label's font; Vertical wraps it at the given width.</summary>
        protected virtual Size CalcTextSize(string text, bool useHotkeyPrefix, LabelAutoSizeMode mode, int predWidth, int predHeight)
        {
            var flags = useHotkeyPrefix ? TextFormatFlags.Default : TextFormatFlags.NoPrefix;
            var font = ((Control)Owner).Font;
            return mode == LabelAutoSizeMode.Vertical && predWidth > 0
                ? TextRenderer.MeasureText(text ?? string.Empty, font, new Size(predWidth, int.MaxValue), flags | TextFormatFlags.WordBreak)
                : TextRenderer.MeasureText(text ?? string.Empty, font, Size.Empty, flags);
        }
    }
}
