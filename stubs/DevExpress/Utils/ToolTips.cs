// Stand-in for DevExpress.Utils tool tips (DevExpress not served): a ToolTipController hands the texts set on
// controls to a Windows Forms ToolTip, which shows them on hover; titles become the ToolTip's title.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
    public enum ToolTipAnchor { Default, Object, Cursor }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
        public bool FixedTooltipWidth { get; set; }
        public int MaxWidth { get; set; }
        public override string ToString() => string.Join(Environment.NewLine, Items.ConvertAll(i => i.Text));
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public ToolTipIconType IconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
        {
            SelectedControl = selectedControl;
            ControlMousePosition = controlMousePosition;
        }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
    }
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public Control SelectedControl { get; set; }
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipType ToolTipType { get; set; }
    }

    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, string> texts = new Dictionary<Control, string>();

        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { container?.Add(this); }

        public static ToolTipController DefaultController { get; } = new ToolTipController();

        public bool AllowHtmlText { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int AutoPopDelay { get => toolTip.AutoPopDelay; set => toolTip.AutoPopDelay = value; }
        public int InitialDelay { get => toolTip.InitialDelay; set => toolTip.InitialDelay = value; }
        public bool KeepWhileHovered { get; set; }

        public event HyperlinkClickEventHandler HyperlinkClick;
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public void SetToolTip(Control control, string text)
        {
            if (control == null) return;
            texts[control] = text;
            toolTip.SetToolTip(control, text);
            if (GetActiveObjectInfo != null) control.MouseMove -= OnMouseMove;
            if (GetActiveObjectInfo != null) control.MouseMove += OnMouseMove;
        }

        public string GetToolTip(Control control) => control != null && texts.TryGetValue(control, out var text) ? text : null;

        public void SetTitle(Control control, string title) => toolTip.ToolTipTitle = title;

        public ToolTipControllerShowEventArgs CreateShowArgs() => new ToolTipControllerShowEventArgs();

        public void ShowHint(ToolTipControllerShowEventArgs args, Point screenPoint) => ShowHint(args.ToolTip, args.Title, args.SelectedControl, screenPoint);
        public void ShowHint(string text, Point screenPoint) => ShowHint(text, null, null, screenPoint);
        /// <summary>Shows the hint at the mouse pointer.</summary>
        public void ShowHint(ToolTipControllerShowEventArgs args) => ShowHint(args, Control.MousePosition);
        public void ShowHint(string text) => ShowHint(text, Control.MousePosition);
        /// <summary>Shows the hint beside the control, at the given corner or side.</summary>
        public void ShowHint(string text, Control control, ToolTipLocation location)
        {
            if (control == null) { ShowHint(text); return; }
            var b = control.RectangleToScreen(control.ClientRectangle);
            int centerX = b.Left + b.Width / 2, centerY = b.Top + b.Height / 2;
            var at = location switch
            {
                ToolTipLocation.BottomCenter => new Point(centerX, b.Bottom),
                ToolTipLocation.BottomRight => new Point(b.Right, b.Bottom),
                ToolTipLocation.TopLeft or ToolTipLocation.LeftTop => new Point(b.Left, b.Top),
                ToolTipLocation.TopCenter => new Point(centerX, b.Top),
                ToolTipLocation.TopRight or ToolTipLocation.RightTop => new Point(b.Right, b.Top),
                ToolTipLocation.LeftCenter => new Point(b.Left, centerY),
                ToolTipLocation.LeftBottom => new Point(b.Left, b.Bottom),
                ToolTipLocation.RightCenter => new Point(b.Right, centerY),
                ToolTipLocation.RightBottom => new Point(b.Right, b.Bottom),
                _ => new Point(b.Left, b.Bottom),
            };
            ShowHint(text, null, control, at);
        }
        public void ShowHint(ToolTipControlInfo info, Point screenPoint) => ShowHint(info.Text ?? info.SuperTip?.ToString(), info.Title, info.Object as Control, screenPoint);

        private Control shownOn;
        private void ShowHint(string text, string title, Control control, Point screenPoint)
        {
            control = control ?? Form.ActiveForm;
            if (control == null || string.IsNullOrEmpty(text)) return;
            toolTip.ToolTipTitle = title ?? string.Empty;
            shownOn = control;
            toolTip.Show(text, control, control.PointToClient(screenPoint), AutoPopDelay > 0 ? AutoPopDelay : 5000);
        }

        public void HideHint()
        {
            if (shownOn != null) toolTip.Hide(shownOn);
            shownOn = null;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
            GetActiveObjectInfo?.Invoke(this, args);
            if (args.Info != null && toolTip.GetToolTip(control) != args.Info.Text) toolTip.SetToolTip(control, args.Info.Text);
        }

        internal void RaiseHyperlinkClick(HyperlinkClickEventArgs e) => HyperlinkClick?.Invoke(this, e);

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) : this() { container?.Add(this); }
        public ToolTipController DefaultController => ToolTipController.DefaultController;
        public void SetToolTip(Control control, string text) => DefaultController.SetToolTip(control, text);
        public void SetTitle(Control control, string title) => DefaultController.SetTitle(control, title);
        public void SetAllowHtmlText(Control control, DefaultBoolean allow) { }
    }
}
