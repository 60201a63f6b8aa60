namespace App.Billing
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks the user to confirm a list of items: the message on top, the items below, and Yes and
    /// No buttons that close the dialog with DialogResult.Yes or DialogResult.No. Used where
    /// results that do not match are listed before a confirmation (OrderTestMatcher,
    /// MicrobiologyResultsGrid).
    /// </summary>
    internal class ConfirmListDialog : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        private Label messageLabel;
        private ListBox itemsList;
        private Panel buttonPanel;
        private DevExpress.XtraEditors.SimpleButton yesButton;
        private DevExpress.XtraEditors.SimpleButton noButton;

        public ConfirmListDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The text shown above the list.
        /// </summary>
        public string MessageText
        {
            get => this.messageLabel.Text;
            set => this.messageLabel.Text = value;
        }

        /// <summary>
        /// Appends the items to the list, in the order given.
        /// </summary>
        public void AddItems(IEnumerable<string> items)
        {
            foreach (var item in items)
            {
                this.itemsList.Items.Add(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.messageLabel = new Label();
            this.itemsList = new ListBox();
            this.buttonPanel = new Panel();
            this.yesButton = new DevExpress.XtraEditors.SimpleButton();
            this.noButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPanel.SuspendLayout();
            base.SuspendLayout();
            this.messageLabel.Dock = DockStyle.Top;
            this.messageLabel.Padding = new Padding(8);
            this.messageLabel.Size = new Size(424, 48);
            this.itemsList.Dock = DockStyle.Fill;
            this.itemsList.IntegralHeight = false;
            this.yesButton.DialogResult = DialogResult.Yes;
            this.yesButton.Location = new Point(250, 8);
            this.yesButton.Size = new Size(80, 23);
            this.yesButton.Text = DialogResult.Yes.ToString();
            this.noButton.DialogResult = DialogResult.No;
            this.noButton.Location = new Point(336, 8);
            this.noButton.Size = new Size(80, 23);
            this.noButton.Text = DialogResult.No.ToString();
            this.buttonPanel.Controls.Add(this.yesButton);
            this.buttonPanel.Controls.Add(this.noButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Size = new Size(424, 40);
            base.AcceptButton = this.yesButton;
            base.CancelButton = this.noButton;
            base.ClientSize = new Size(424, 300);
            base.Controls.Add(this.itemsList);
            base.Controls.Add(this.buttonPanel);
            base.Controls.Add(this.messageLabel);
            base.StartPosition = FormStartPosition.CenterParent;
            this.buttonPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
