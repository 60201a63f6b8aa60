/*
 * Wraps a DevExpress button in a user control, with an adorner badge that marks a positive
 * selected quantity and a hover tooltip that shows that quantity. Write-only properties pass
 * image, text and badge settings on to the inner button and badge built by InitializeComponent.
 * Clicks on the inner button are raised again through _buttonClickedEvent. SelectedAmount controls
 * whether the badge is visible, while TotalAmount only changes the tooltip text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.VisualEffects;
using DevExpress.XtraEditors;

namespace LIS.Express.Controls.Button;

public partial class ExpressQuantityButton : XtraUserControl
{
    /// <summary>
    /// Selected quantity; setting it through SelectedAmount also shows or hides the badge.
    /// </summary>
    private int _selectedAmount;

    /// <summary>
    /// Optional total; when it is positive, the tooltip adds it after a slash.
    /// </summary>
    private int _totalAmount;
    public delegate void ButtonClickedEvent(object sender, EventArgs args);
    public event ButtonClickedEvent _buttonClickedEvent;

    public ExpressQuantityButton()
    {
        InitializeComponent();
        badge.Properties.Text = string.Empty;
        BadgeColor = Color.FromArgb(1, 129, 196);
        badge.Properties.Offset = new Point(1, 0);
        simpleButton.ImageOptions.SvgImageSize = new Size(15, 15);
        ButtonSvgImageLocation = ImageLocation.BeforeText;
    }

    [Browsable(true)]
    public Image ButtonImage
    {
        set
        {
            SuspendLayout();
            simpleButton.ImageOptions.Image = value;
            ResumeLayout();
        }
    }

    public DevExpress.Utils.Svg.SvgImage ButtonSvgImage
    {
        set
        {
            SuspendLayout();
            simpleButton.ImageOptions.SvgImage = value;
            ResumeLayout();
        }
    }

    public Size ButtonSvgImageSize
    {
        set
        {
            SuspendLayout();
            simpleButton.ImageOptions.SvgImageSize = value;
            ResumeLayout();
        }
    }

    public ImageLocation ButtonSvgImageLocation
    {
        set
        {
            SuspendLayout();
            simpleButton.ImageOptions.Location = value;
            ResumeLayout();
        }
    }

    public string ButtonText
    {
        get => simpleButton.Text;
        set
        {
            // An empty string leaves the current text unchanged; because Equals is called on
            // value, a null value throws a NullReferenceException.
            if (!value.Equals(string.Empty)) simpleButton.Text = value;
        }
    }

    public int SelectedAmount
    {
        get => _selectedAmount;
        set
        {
            // Zero or negative values hide the badge, and the value is stored in either case.
            if (value > 0)
                badge.Visible = true;
            else
                badge.Visible = false;
            _selectedAmount = value;
        }
    }

    public int TotalAmount
    {
        get => _totalAmount;
        set => _totalAmount = value;
    }

    public Color BadgeColor
    {
        set => badge.Appearance.BackColor = value;
    }

    public Image BadgeImage
    {
        set => badge.Properties.Image = value;
    }

    public float BadgeSize
    {
        set
        {
            SuspendLayout();
            // Keeps the badge font family and uses value as the new size, then redraws the badge
            // image so the circle matches the new text height.
            var font = new Font(badge.Appearance.Font.FontFamily, value);
            badge.Appearance.Font = font;
            var image = CreateBitmap(badge);
            badge.Properties.Image = image;
            ResumeLayout();
        }
    }

    public void ShowUIManager(bool value)
    {
        if (value)
            adornerUIManager1.Show();
        else
            adornerUIManager1.Hide();
    }

    private Image CreateBitmap(Badge badge)
    {
        // Borrows the shared Graphics only to measure the badge text, then releases it before
        // drawing.
        DevExpress.Utils.Drawing.GraphicsInfo.Default.AddGraphics(null);
        var widthHeight =
            badge.Appearance.CalcTextSizeInt(DevExpress.Utils.Drawing.GraphicsInfo.Default.Graphics,
                badge.Properties.Text, 0).Height;
        DevExpress.Utils.Drawing.GraphicsInfo.Default.ReleaseGraphics();

        // The measured height is used for both width and height, so the filled ellipse is a circle
        // in the badge back colour.
        Image image = new Bitmap(widthHeight, widthHeight);
        using (Graphics graphics = Graphics.FromImage(image))
        {
            using (var brush = new SolidBrush(badge.Appearance.BackColor))
            {
                graphics.FillEllipse(brush, 0, 0, widthHeight, widthHeight);
            }
        }

        return image;
    }

    private void ExpressClickButton_Click(object sender, EventArgs e)
    {
        // The sender passed on is the inner button, not this control.
        _buttonClickedEvent?.Invoke(sender, new EventArgs());
    }

    private void ExpressClickButton_MouseHover(object sender, EventArgs e)
    {
        // For example, a selected amount of 3 with a total of 10 gives "3/10", and with a total of
        // 0 gives "3".
        var totalAmuont = _totalAmount > 0 ? "/" + _totalAmount : string.Empty;
        toolTipController.SetToolTip(simpleButton, _selectedAmount + totalAmuont);
        toolTipController.ShowHint(toolTipController.GetToolTip(simpleButton));
    }
}
