using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace App.Billing
{
    /// <summary>
    /// The notification the observers publish: a title, a message and one action button.
    /// </summary>
    internal class DelinquentClientNotificationControl : NotificationControlBase
    {
        private readonly LabelControl titleLabel;
        private readonly LabelControl messageLabel;
        private readonly SimpleButton actionButton;

        public DelinquentClientNotificationControl()
        {
            titleLabel = new LabelControl { Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.Vertical };
            titleLabel.Appearance.Font = new Font(Font, FontStyle.Bold);
            messageLabel = new LabelControl { Dock = DockStyle.Fill, AutoSizeMode = LabelAutoSizeMode.Vertical };
            actionButton = new SimpleButton { Dock = DockStyle.Bottom };
            actionButton.Click += (sender, e) => OnAcknowledged();
            Controls.Add(messageLabel);
            Controls.Add(actionButton);
            Controls.Add(titleLabel);
            Dock = DockStyle.Top;
            Height = 96;
        }

        public override string Title { get => titleLabel.Text; set => titleLabel.Text = value; }

        public override string Message { get => messageLabel.Text; set => messageLabel.Text = value; }

        public override string ActionText { get => actionButton.Text; set => actionButton.Text = value; }
    }
}
