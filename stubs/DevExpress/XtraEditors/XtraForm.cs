// Stand-in for DevExpress.XtraEditors.XtraForm (DevExpress not served): a Windows Forms Form with an appearance
// and a look and feel. Once SkinManager.EnableFormSkins() ran, the form draws its own frame with the FormPainter
// that CreateFormBorderPainter gives (caption band with text and buttons, borders) on its surface, lays its
// docked controls out inside that frame, and acts on clicks of the caption buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors
{
    public class BaseFormIconOptions
    {
        private readonly Form owner;
        internal BaseFormIconOptions(Form owner) { this.owner = owner; }
        public Icon Icon { get => owner.Icon; set => owner.Icon = value; }
        public bool ShowIcon { get => owner.ShowIcon; set => owner.ShowIcon = value; }
        public Image Image { get; set; }
    }

    public enum FormBorderEffect { Default, None, Shadow, Glow }

    public class XtraForm : Form
    {
        private readonly FormPainter formPainter;

        public XtraForm()
        {
            LookAndFeel = new UserLookAndFeel(this);
            LookAndFeel.StyleChanged += (s, e) => Invalidate();
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            IconOptions = new BaseFormIconOptions(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
            formPainter = CreateFormBorderPainter();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel { get; }

        public BaseFormIconOptions IconOptions { get; }

        /// <summary>The frame's shadow or glow; the frame drawn here has none.</summary>
        public FormBorderEffect FormBorderEffect { get; set; }
        public Color InactiveGlowColor { get; set; }

        protected virtual FormPainter CreateFormBorderPainter() => new FormPainter(this, LookAndFeel);

        /// <summary>True when the form draws its own skinned frame.</summary>
        protected bool IsSkinnedFrame =>
            formPainter != null && SkinManager.AllowFormSkins && FormBorderStyle != FormBorderStyle.None
            && (!IsMdiChild || SkinManager.AllowMdiFormSkins);

        public override Rectangle DisplayRectangle
        {
            get
            {
                var rect = base.DisplayRectangle;
                if (!IsSkinnedFrame) return rect;
                var m = formPainter.Margins;
                return new Rectangle(rect.X + m.Left, rect.Y + m.Top,
                    Math.Max(0, rect.Width - m.Horizontal), Math.Max(0, rect.Height - m.Vertical));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (IsSkinnedFrame)
                using (var cache = new GraphicsCache(e.Graphics))
                    formPainter.Draw(cache, ClientRectangle);
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (IsSkinnedFrame) Invalidate(new Rectangle(0, 0, ClientSize.Width, formPainter.CaptionHeight));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!IsSkinnedFrame || e.Button != MouseButtons.Left) return;
            var button = formPainter.HitTestButton(e.Location);
            if (button == null) return;
            switch (button.Kind)
            {
                case FormCaptionButtonKind.Close: Close(); break;
                case FormCaptionButtonKind.Minimize: WindowState = FormWindowState.Minimized; break;
                case FormCaptionButtonKind.Maximize: WindowState = FormWindowState.Maximized; break;
                case FormCaptionButtonKind.Restore: WindowState = FormWindowState.Normal; break;
                case FormCaptionButtonKind.Help: OnHelpButtonClicked(new CancelEventArgs()); break;
            }
            Invalidate();
        }
    }
}
