namespace App.Billing
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the user pick one item of a list (the microbiology flags in MicrobiologyResultsGrid),
    /// with an optional check box under the list (the "remind me" flag). OK closes with
    /// DialogResult.OK; SelectedItem is the picked item, or null when none was picked.
    /// </summary>
    internal class ItemSelectionDialog : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        private ListBox itemsList;
        private CheckBox optionCheck;
        private Panel buttonPanel;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        public ItemSelectionDialog(IEnumerable<string> items, bool showOption)
        {
            this.InitializeComponent();
            foreach (var item in items)
            {
                this.itemsList.Items.Add(item);
            }
            this.optionCheck.Visible = showOption;
        }

        /// <summary>
        /// The picked item, or null when nothing is selected.
        /// </summary>
        public string SelectedItem => this.itemsList.SelectedItem as string;

        /// <summary>
        /// The state of the check box under the list.
        /// </summary>
        public bool OptionChecked
        {
            get => this.optionCheck.Checked;
            set => this.optionCheck.Checked = value;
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
            this.itemsList = new ListBox();
            this.optionCheck = new CheckBox();
            this.buttonPanel = new Panel();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPanel.SuspendLayout();
            base.SuspendLayout();
            this.itemsList.Dock = DockStyle.Fill;
            this.itemsList.IntegralHeight = false;
            this.optionCheck.Dock = DockStyle.Bottom;
            this.optionCheck.Padding = new Padding(8, 0, 0, 0);
            this.optionCheck.Text = LIS.Properties.Resources.ResultEntryMicrobiologyAlertRemindMeFlag;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(170, 8);
            this.okButton.Size = new Size(80, 23);
            this.okButton.Text = DialogResult.OK.ToString();
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(256, 8);
            this.cancelButton.Size = new Size(80, 23);
            this.cancelButton.Text = DialogResult.Cancel.ToString();
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Size = new Size(344, 40);
            base.AcceptButton = this.okButton;
            base.CancelButton = this.cancelButton;
            base.ClientSize = new Size(344, 300);
            base.Controls.Add(this.itemsList);
            base.Controls.Add(this.optionCheck);
            base.Controls.Add(this.buttonPanel);
            this.buttonPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
