// Stand-in for DevExpress.Utils flyout panels (DevExpress not served): a FlyoutPanel is a Panel that stays hidden until
// ShowPopup puts it over its owner control, with a row of push buttons (PeekFormButton) whose clicks raise ButtonClick;
// a FlyoutPanelControl is the Panel inside it that holds the content.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraBars.Docking2010;

namespace DevExpress.Utils
{
    public enum FlyoutPanelButtonPanelLocation { Top, Bottom }

    public class PeekFormButton : DevExpress.XtraEditors.ButtonPanel.BaseButton
    {
        public PeekFormButton() { }
        public PeekFormButton(string caption, bool useCaption, object imageOptions, ButtonStyle style, string toolTip, int groupIndex, bool enabled,
            SuperToolTip superTip, bool visible, bool isChecked, bool useImage, object tag, int imageIndex, bool isLeft)
        {
            Caption = caption; UseCaption = useCaption; ImageOptions = imageOptions; Style = style; ToolTip = toolTip; GroupIndex = groupIndex; Enabled = enabled;
            SuperTip = superTip; Visible = visible; Checked = isChecked; UseImage = useImage; Tag = tag; ImageIndex = imageIndex; IsLeft = isLeft;
        }
        public bool UseCaption { get; set; } = true;
        public object ImageOptions { get; set; }
        public string ToolTip { get; set; }
        public int GroupIndex { get; set; } = -1;
        public SuperToolTip SuperTip { get; set; }
        public bool UseImage { get; set; } = true;
        public int ImageIndex { get; set; } = -1;
        public bool IsLeft { get; set; }
        internal Image Image => ImageOptions?.GetType().GetProperty("Image")?.GetValue(ImageOptions) as Image;
    }

    public class FlyoutPanelButtonCollection : List<PeekFormButton>
    {
        internal event EventHandler Changed;
        public void AddRange(IEnumerable<DevExpress.XtraEditors.ButtonPanel.IBaseButton> buttons) { base.AddRange(System.Linq.Enumerable.Cast<PeekFormButton>(buttons)); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Add(PeekFormButton button) { base.Add(button); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class FlyoutPanelButtonOptions
    {
        internal event EventHandler Changed;
        private bool showButtonPanel;
        private FlyoutPanelButtonPanelLocation location = FlyoutPanelButtonPanelLocation.Top;
        public FlyoutPanelButtonOptions() { Buttons.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty); }
        public bool ShowButtonPanel { get => showButtonPanel; set { showButtonPanel = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public FlyoutPanelButtonPanelLocation ButtonPanelLocation { get => location; set { location = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public FlyoutPanelButtonCollection Buttons { get; } = new FlyoutPanelButtonCollection();
        public int ButtonPanelHeight { get; set; } = 30;
    }

    public class FlyoutPanelOptions
    {
        public PopupToolWindowAnchor AnchorType { get; set; }
        public bool CloseOnOuterClick { get; set; }
        public bool CloseOnHidingOwner { get; set; } = true;
        public Point Location { get; set; }
    }

    public class FlyoutPanelBeakPanelOptions
    {
        public PopupToolWindowAnimation AnimationType { get; set; }
        public Color BackColor { get; set; }
    }

    public class FlyoutPanelButtonClickEventArgs : EventArgs
    {
        public FlyoutPanelButtonClickEventArgs(PeekFormButton button) { Button = button; }
        public PeekFormButton Button { get; }
    }
    public delegate void FlyoutPanelButtonClickEventHandler(object sender, FlyoutPanelButtonClickEventArgs e);

    public class FlyoutPanel : Panel, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Height = 30, FlowDirection = FlowDirection.RightToLeft, Visible = false };

        public FlyoutPanel()
        {
            base.Visible = false;
            Controls.Add(buttonPanel);
            OptionsButtonPanel.Changed += (s, e) => BuildButtons();
        }

        public Control OwnerControl { get; set; }
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        public FlyoutPanelBeakPanelOptions OptionsBeakPanel { get; } = new FlyoutPanelBeakPanelOptions();
        public FlyoutPanelButtonOptions OptionsButtonPanel { get; } = new FlyoutPanelButtonOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool IsPopupOpen => Visible;

        public event FlyoutPanelButtonClickEventHandler ButtonClick;
        public event EventHandler Shown;
        public event EventHandler Hidden;

        /// <summary>Shows the panel over its owner control (at its anchor), in front of the owner's siblings.</summary>
        public void ShowPopup() => ShowPopup(false);
        public void ShowPopup(bool immediate)
        {
            var owner = OwnerControl ?? Parent;
            if (owner != null && owner.Parent != null && Parent != owner.Parent && Options.AnchorType != PopupToolWindowAnchor.Manual)
                owner.Parent.Controls.Add(this);
            if (owner != null && Parent == owner.Parent && Options.AnchorType != PopupToolWindowAnchor.Manual)
            {
                var b = owner.Bounds;
                Location = Options.AnchorType == PopupToolWindowAnchor.Right ? new Point(b.Right - Width, b.Top)
                    : Options.AnchorType == PopupToolWindowAnchor.Bottom ? new Point(b.Left, b.Bottom - Height)
                    : Options.AnchorType == PopupToolWindowAnchor.Center ? new Point(b.Left + (b.Width - Width) / 2, b.Top + (b.Height - Height) / 2)
                    : b.Location;
            }
            base.Visible = true;
            BringToFront();
            Shown?.Invoke(this, EventArgs.Empty);
        }

        public void ShowBeakForm() => ShowPopup();
        public void ShowBeakForm(Point location) { Location = Parent?.PointToClient(location) ?? location; ShowPopup(); }
        public void HidePopup() => HidePopup(false);
        public void HidePopup(bool immediate) { base.Visible = false; Hidden?.Invoke(this, EventArgs.Empty); }
        public void HideBeakForm() => HidePopup();
        public void HideBeakForm(bool immediate) => HidePopup(immediate);

        private void BuildButtons()
        {
            buttonPanel.Controls.Clear();
            buttonPanel.Dock = OptionsButtonPanel.ButtonPanelLocation == FlyoutPanelButtonPanelLocation.Bottom ? DockStyle.Bottom : DockStyle.Top;
            buttonPanel.Height = OptionsButtonPanel.ButtonPanelHeight;
            buttonPanel.Visible = OptionsButtonPanel.ShowButtonPanel;
            foreach (var button in OptionsButtonPanel.Buttons)
            {
                if (!button.Visible) continue;
                var b = new Button { AutoSize = true, Enabled = button.Enabled, Tag = button, Text = button.UseCaption ? button.Caption : string.Empty };
                if (button.UseImage && button.Image != null) b.Image = button.Image;
                if (!string.IsNullOrEmpty(button.ToolTip)) ToolTipController.DefaultController.SetToolTip(b, button.ToolTip);
                b.Click += (s, e) => ButtonClick?.Invoke(this, new FlyoutPanelButtonClickEventArgs((PeekFormButton)((Button)s).Tag));
                buttonPanel.Controls.Add(b);
            }
        }
    }

    public class FlyoutPanelControl : Panel, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public FlyoutPanel FlyoutPanel { get; set; }
    }
}
