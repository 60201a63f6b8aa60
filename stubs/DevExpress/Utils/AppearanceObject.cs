// Stand-in for DevExpress.Utils appearances (DevExpress not served): an appearance keeps the colours, font and
// text options set on it, with Use* flags saying which of them apply, and tells its owner when one changes.
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum DefaultBoolean { True, False, Default }

    public class AppearanceOptions
    {
        internal event EventHandler Changed;
        private bool useFont, useForeColor, useBackColor, useBorderColor, useTextOptions, useImage;
        private void Set(ref bool field, bool value) { if (field == value) return; field = value; Changed?.Invoke(this, EventArgs.Empty); }
        public bool UseFont { get => useFont; set => Set(ref useFont, value); }
        public bool UseForeColor { get => useForeColor; set => Set(ref useForeColor, value); }
        public bool UseBackColor { get => useBackColor; set => Set(ref useBackColor, value); }
        public bool UseBorderColor { get => useBorderColor; set => Set(ref useBorderColor, value); }
        public bool UseTextOptions { get => useTextOptions; set => Set(ref useTextOptions, value); }
        public bool UseImage { get => useImage; set => Set(ref useImage, value); }

        internal void Assign(AppearanceOptions source)
        {
            useFont = source.useFont; useForeColor = source.useForeColor; useBackColor = source.useBackColor;
            useBorderColor = source.useBorderColor; useTextOptions = source.useTextOptions; useImage = source.useImage;
        }
    }

    public class TextOptions
    {
        internal event EventHandler Changed;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;
        private Trimming trimming;
        public HorzAlignment HAlignment { get => hAlignment; set { hAlignment = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public VertAlignment VAlignment { get => vAlignment; set { vAlignment = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public WordWrap WordWrap { get => wordWrap; set { wordWrap = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Trimming Trimming { get => trimming; set { trimming = value; Changed?.Invoke(this, EventArgs.Empty); } }

        internal void Assign(TextOptions source)
        {
            hAlignment = source.hAlignment; vAlignment = source.vAlignment; wordWrap = source.wordWrap; trimming = source.trimming;
        }

        /// <summary>The string format these options describe, for drawing text.</summary>
        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            format.Alignment = ToStringAlignment(hAlignment == HorzAlignment.Default ? HorzAlignment.Near : hAlignment);
            format.LineAlignment = vAlignment == VertAlignment.Top ? StringAlignment.Near
                : vAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (wordWrap != WordWrap.Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
            switch (trimming)
            {
                case Trimming.None: format.Trimming = StringTrimming.None; break;
                case Trimming.Word: format.Trimming = StringTrimming.Word; break;
                case Trimming.EllipsisCharacter: format.Trimming = StringTrimming.EllipsisCharacter; break;
                case Trimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
                default: format.Trimming = StringTrimming.Character; break;
            }
            return format;
        }

        internal static StringAlignment ToStringAlignment(HorzAlignment alignment) =>
            alignment == HorzAlignment.Center ? StringAlignment.Center : alignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;

        /// <summary>Where a Windows Forms control puts its text for these options.</summary>
        public ContentAlignment ToContentAlignment()
        {
            int column = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : 0;
            int row = vAlignment == VertAlignment.Top ? 0 : vAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + column));
        }
    }

    public class AppearanceObject : IDisposable
    {
        private Color backColor, backColor2, foreColor, borderColor;
        private Font font;
        private Image image;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            Options.Changed += (s, e) => OnChanged();
            TextOptions.Changed += (s, e) => OnChanged();
        }

        public AppearanceObject(AppearanceObject source) : this()
        {
            if (source != null) Assign(source);
        }

        /// <summary>Raised when a value or a Use* flag changes, so the owning control can apply it.</summary>
        public event EventHandler Changed;

        public static Font DefaultFont => System.Windows.Forms.Control.DefaultFont;

        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }

        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get => backColor2; set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
        public Image Image { get => image; set { image = value; Options.UseImage = value != null; OnChanged(); } }

        public Font Font
        {
            get => font ?? DefaultFont;
            set { font = value; Options.UseFont = value != null; OnChanged(); }
        }

        /// <summary>Grows or shrinks the font by this many points.</summary>
        public int FontSizeDelta
        {
            get => fontSizeDelta;
            set { fontSizeDelta = value; font = new Font(Font.FontFamily, Math.Max(1f, BaseFontSize + value), Font.Style); Options.UseFont = true; OnChanged(); }
        }
        private int fontSizeDelta;
        private float BaseFontSize => Font.Size - fontSizeDelta;

        /// <summary>Adds these styles to the font.</summary>
        public FontStyle FontStyleDelta
        {
            get => fontStyleDelta;
            set { fontStyleDelta = value; font = new Font(Font, Font.Style | value); Options.UseFont = true; OnChanged(); }
        }
        private FontStyle fontStyleDelta;

        public FontFamily FontFamily => Font.FontFamily;

        public void Assign(AppearanceObject source)
        {
            backColor = source.backColor; backColor2 = source.backColor2; foreColor = source.foreColor;
            borderColor = source.borderColor; font = source.font; image = source.image;
            fontSizeDelta = source.fontSizeDelta; fontStyleDelta = source.fontStyleDelta;
            Options.Assign(source.Options);
            TextOptions.Assign(source.TextOptions);
            OnChanged();
        }

        public Brush GetForeBrush(GraphicsCache cache) => cache.GetSolidBrush(foreColor.IsEmpty ? SystemColors.ControlText : foreColor);

        public StringFormat GetStringFormat() => TextOptions.GetStringFormat();

        /// <summary>Draws the text in this appearance's font, colour and alignment.</summary>
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds) =>
            cache.DrawString(text, Font, GetForeBrush(cache), bounds, GetStringFormat());

        /// <summary>Size of one line of text in this appearance's font.</summary>
        public Size CalcDefaultTextSize(Graphics g)
        {
            SizeF size = g.MeasureString("Wg", Font);
            return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
        }

        public Size CalcTextSizeInt(Graphics g, string text, int width)
        {
            SizeF size = g.MeasureString(text ?? string.Empty, Font, width <= 0 ? int.MaxValue : width, GetStringFormat());
            return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
        }

        protected virtual void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public void Dispose() { }

        /// <summary>Puts the values whose Use* flag is on into a Windows Forms control.</summary>
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            if (control == null) return;
            if (Options.UseBackColor && !backColor.IsEmpty) control.BackColor = backColor;
            if (Options.UseForeColor && !foreColor.IsEmpty) control.ForeColor = foreColor;
            if (Options.UseFont && font != null) control.Font = font;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
