namespace App.Billing
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for a whole number of at least 1 (CsvUtils.GetCsvCodes: the 1-based column of the CSV
    /// file to read); the title shows the file the number is for. OK closes with DialogResult.OK
    /// and Quantity holds the number entered.
    /// </summary>
    internal class QuantityDialog : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        private NumericUpDown quantityEdit;
        private Panel buttonPanel;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        public QuantityDialog(string title)
        {
            this.InitializeComponent();
            this.Text = title;
        }

        /// <summary>
        /// The number entered (1 when left unchanged).
        /// </summary>
        public int Quantity => (int)this.quantityEdit.Value;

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
            this.quantityEdit = new NumericUpDown();
            this.buttonPanel = new Panel();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPanel.SuspendLayout();
            base.SuspendLayout();
            this.quantityEdit.Location = new Point(12, 12);
            this.quantityEdit.Size = new Size(120, 20);
            this.quantityEdit.Minimum = 1;
            this.quantityEdit.Maximum = int.MaxValue;
            this.quantityEdit.Value = 1;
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
            base.ClientSize = new Size(344, 84);
            base.Controls.Add(this.quantityEdit);
            base.Controls.Add(this.buttonPanel);
            this.buttonPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
