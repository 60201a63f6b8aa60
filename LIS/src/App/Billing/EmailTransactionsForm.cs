namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
    using MIVITIX.LIS.Environment;

    /// <summary>
    /// E-mails an account's selected transactions (AccountManagementClientTransactionsView's e-mail item): the
    /// recipient starts as the client's e-mail address, the body lists the transaction numbers, and Send hands the
    /// message to MailHelper and closes with DialogResult.OK.
    /// </summary>
    internal class EmailTransactionsForm : ScannerForm
    {
        private TextBox toEdit;
        private TextBox subjectEdit;
        private TextBox bodyEdit;
        private Panel buttonPanel;
        private DevExpress.XtraEditors.SimpleButton sendButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        /// <param name="isPatientAccount">The account is a patient's: no client address is looked up.</param>
        public EmailTransactionsForm(int accountId, List<int?> transactionNumbers, bool isPatientAccount)
        {
            this.InitializeComponent();
            if (!isPatientAccount)
            {
                using (var clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    this.toEdit.Text = clientService.GetById(accountId)?.Email;
                }
            }
            this.bodyEdit.Lines = transactionNumbers.Where(number => number.HasValue).Select(number => number.Value.ToString()).ToArray();
        }

        private void OnSendClick(object sender, EventArgs e)
        {
            MailHelper.SendEmail(this.toEdit.Text, this.subjectEdit.Text, this.bodyEdit.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.toEdit = new TextBox { Location = new Point(12, 12), Size = new Size(420, 20) };
            this.subjectEdit = new TextBox { Location = new Point(12, 38), Size = new Size(420, 20) };
            this.bodyEdit = new TextBox { Location = new Point(12, 64), Size = new Size(420, 160), Multiline = true, ScrollBars = ScrollBars.Vertical };
            this.sendButton = new DevExpress.XtraEditors.SimpleButton { Location = new Point(266, 8), Size = new Size(80, 23), Text = "Send" };
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton { Location = new Point(352, 8), Size = new Size(80, 23), Text = DialogResult.Cancel.ToString(), DialogResult = DialogResult.Cancel };
            this.sendButton.Click += this.OnSendClick;
            this.buttonPanel = new Panel { Dock = DockStyle.Bottom, Size = new Size(444, 40) };
            this.buttonPanel.Controls.Add(this.sendButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            base.CancelButton = this.cancelButton;
            base.ClientSize = new Size(444, 276);
            base.Controls.AddRange(new Control[] { this.toEdit, this.subjectEdit, this.bodyEdit, this.buttonPanel });
        }
    }
}
