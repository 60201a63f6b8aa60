// Stand-in for DevExpress.Skins.XtraForm (DevExpress not served): the painter of a skinned form's frame. It lays
// out the caption (icon space, caption buttons, text) and draws background, text, buttons and borders with the
// skin's form elements. XtraForm asks it for the frame margins and has it paint the frame.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins.XtraForm
{
    public class FormPainter
    {
        private FormCaptionButtonCollection buttons;

        public FormPainter(Control owner, ISkinProvider provider)
        {
            Owner = owner;
            Provider = provider;
        }

        public Control Owner { get; }
        public ISkinProvider Provider { get; }
        protected Form Form => Owner as Form;

        public virtual string Text => Owner.Text;

        /// <summary>Height of the caption band and widths of the frame's sides.</summary>
        public virtual int CaptionHeight => 30;
        public virtual int FrameWidth => 4;

        public Rectangle Bounds { get; private set; }
        public Rectangle CaptionBounds { get; private set; }
        public Rectangle TextBounds { get; private set; }
        public Rectangle FrameLeftPaintBounds { get; private set; }
        public Rectangle FrameRightPaintBounds { get; private set; }
        public Rectangle FrameBottomPaintBounds { get; private set; }

        /// <summary>The margins the frame takes from the form's surface.</summary>
        public Padding Margins => new Padding(FrameWidth, CaptionHeight, FrameWidth, FrameWidth);

        public FormCaptionButtonCollection Buttons => buttons ?? (buttons = CreateButtonCollection());

        protected virtual FormCaptionButtonCollection CreateButtonCollection() => new FormCaptionButtonCollection(this);

        protected virtual bool ShouldAddHelpButton(Form form) => form.HelpButton && !form.MaximizeBox && !form.MinimizeBox;

        private void UpdateButtons()
        {
            var form = Form;
            Buttons.Clear();
            if (form == null) return;
            if (form.ControlBox)
            {
                if (ShouldAddHelpButton(form)) Buttons.Add(new FormCaptionButton(FormCaptionButtonKind.Help));
                if (form.MinimizeBox) Buttons.Add(new FormCaptionButton(FormCaptionButtonKind.Minimize));
                if (form.MaximizeBox) Buttons.Add(new FormCaptionButton(form.WindowState == FormWindowState.Maximized ? FormCaptionButtonKind.Restore : FormCaptionButtonKind.Maximize));
                Buttons.Add(new FormCaptionButton(FormCaptionButtonKind.Close));
            }
        }

        /// <summary>Lays out the frame in the given bounds of the form's surface.</summary>
        public virtual void Calculate(GraphicsCache cache, Rectangle bounds)
        {
            Bounds = bounds;
            CaptionBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, CaptionHeight);
            FrameLeftPaintBounds = new Rectangle(bounds.X, CaptionBounds.Bottom, FrameWidth, bounds.Height - CaptionHeight);
            FrameRightPaintBounds = new Rectangle(bounds.Right - FrameWidth, CaptionBounds.Bottom, FrameWidth, bounds.Height - CaptionHeight);
            FrameBottomPaintBounds = new Rectangle(bounds.X, bounds.Bottom - FrameWidth, bounds.Width, FrameWidth);
            UpdateButtons();
            var captionClient = Rectangle.Inflate(CaptionBounds, -FrameWidth, -FrameWidth);
            Rectangle rest = Buttons.CalcBounds(cache, FormCaptionButtonPainter.Default, captionClient, false);
            TextBounds = rest.Width > 0 && rest.Height > 0 ? rest : Rectangle.Empty;
        }

        /// <summary>Draws the whole frame; <see cref="Calculate"/> lays it out first.</summary>
        public virtual void Draw(GraphicsCache cache, Rectangle bounds)
        {
            Calculate(cache, bounds);
            DrawBackground(cache);
            DrawText(cache);
            DrawButtons(cache);
            DrawBorders(cache, false);
        }

        protected AppearanceObject GetDefaultAppearance()
        {
            var appearance = new AppearanceObject();
            appearance.ForeColor = SystemColors.ActiveCaptionText;
            appearance.Font = Owner.Font;
            appearance.TextOptions.VAlignment = VertAlignment.Center;
            return appearance;
        }

        protected virtual void DrawBackground(GraphicsCache cache) =>
            ObjectPainter.DrawObject(cache, SkinElementPainter.Default, new SkinElementInfo(DefaultSkin.GetElement(FormSkins.SkinFormCaption), CaptionBounds));

        protected virtual void DrawText(GraphicsCache cache)
        {
            if (string.IsNullOrEmpty(Text) || TextBounds.IsEmpty) return;
            var appearance = GetDefaultAppearance();
            DrawTextShadow(cache, appearance, TextBounds);
            cache.DrawString(Text, appearance.Font, appearance.GetForeBrush(cache), TextBounds, appearance.GetStringFormat());
        }

        /// <summary>Draws the skin's text shadow under the caption; the stand-in's skin has none.</summary>
        protected virtual void DrawTextShadow(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds)
        {
            var shadow = DefaultSkin.GetElement(FormSkins.SkinFormCaption).BorderColor;
            if (shadow.IsEmpty || string.IsNullOrEmpty(Text)) return;
            bounds.Offset(1, 1);
            cache.DrawString(Text, appearance.Font, cache.GetSolidBrush(shadow), bounds, appearance.GetStringFormat());
        }

        protected virtual void DrawButtons(GraphicsCache cache)
        {
            foreach (FormCaptionButton button in Buttons)
                if (!button.Bounds.IsEmpty)
                    ObjectPainter.DrawObject(cache, button.GetActualPainter(FormCaptionButtonPainter.Default), button);
        }

        protected virtual void DrawBorders(GraphicsCache cache, bool doubleBuffer)
        {
            ObjectPainter.DrawObject(cache, SkinElementPainter.Default, new SkinElementInfo(DefaultSkin.GetElement(FormSkins.SkinFormFrameLeft), FrameLeftPaintBounds));
            ObjectPainter.DrawObject(cache, SkinElementPainter.Default, new SkinElementInfo(DefaultSkin.GetElement(FormSkins.SkinFormFrameRight), FrameRightPaintBounds));
            ObjectPainter.DrawObject(cache, SkinElementPainter.Default, new SkinElementInfo(DefaultSkin.GetElement(FormSkins.SkinFormFrameBottom), FrameBottomPaintBounds));
        }

        /// <summary>The skin's size grip, to be placed by the caller; null when the form cannot be resized.</summary>
        protected virtual SkinElementInfo GetSizeGripInfo()
        {
            var form = Form;
            if (form != null && (form.FormBorderStyle == FormBorderStyle.FixedSingle || form.FormBorderStyle == FormBorderStyle.Fixed3D
                || form.FormBorderStyle == FormBorderStyle.FixedDialog || form.FormBorderStyle == FormBorderStyle.FixedToolWindow
                || form.FormBorderStyle == FormBorderStyle.None))
                return null;
            return new SkinElementInfo(DefaultSkin.GetElement(FormSkins.SkinFormSizeGrip));
        }

        /// <summary>The caption button at a point of the form's surface, or null.</summary>
        public FormCaptionButton HitTestButton(Point point)
        {
            foreach (FormCaptionButton button in Buttons)
                if (button.Bounds.Contains(point)) return button;
            return null;
        }
    }
}
