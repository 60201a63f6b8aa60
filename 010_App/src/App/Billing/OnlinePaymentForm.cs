using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Billing / Online payments: the payments made through the web portal (payer, invoices paid,
    /// amount and status), newest first, as OnlinePaymentService reads them. The pending-payment
    /// notification opens it too.
    /// </summary>
    internal class OnlinePaymentForm : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl paymentsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView paymentsView;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;

        public OnlinePaymentForm()
        {
            InitializeComponent();
            Load += async (sender, e) => await LoadPaymentsAsync();
        }

        public static async Task<OnlinePaymentForm> CreateAsync()
        {
            OnlinePaymentForm form = new OnlinePaymentForm();
            await form.LoadPaymentsAsync();
            return form;
        }

        private async Task LoadPaymentsAsync()
        {
            List<OnlinePaymentDTO> payments = await Task.Run(() =>
            {
                using (OnlinePaymentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OnlinePaymentService>())
                {
                    return service.GetOnlinePayments().OrderByDescending(p => p.Date).ToList();
                }
            });
            paymentsGrid.DataSource = payments;
        }

        private async void refresh_Click(object sender, EventArgs e)
        {
            await LoadPaymentsAsync();
        }

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AddColumn(string field, string caption, string format = null)
        {
            DevExpress.XtraGrid.Columns.GridColumn column = paymentsView.Columns.AddVisible(field, caption);
            if (format != null)
            {
                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                column.DisplayFormat.FormatString = format;
            }
        }

        private void InitializeComponent()
        {
            this.paymentsGrid = new DevExpress.XtraGrid.GridControl();
            this.paymentsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.paymentsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentsView)).BeginInit();
            this.SuspendLayout();
            // 
            // paymentsGrid
            // 
            this.paymentsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.paymentsGrid.Location = new System.Drawing.Point(12, 12);
            this.paymentsGrid.MainView = this.paymentsView;
            this.paymentsGrid.Name = "paymentsGrid";
            this.paymentsGrid.Size = new System.Drawing.Size(776, 390);
            this.paymentsGrid.TabIndex = 0;
            this.paymentsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.paymentsView});
            // 
            // paymentsView
            // 
            this.paymentsView.GridControl = this.paymentsGrid;
            this.paymentsView.Name = "paymentsView";
            this.paymentsView.OptionsBehavior.Editable = false;
            this.AddColumn(nameof(OnlinePaymentDTO.Code), "Code");
            this.AddColumn(nameof(OnlinePaymentDTO.Date), "Date");
            this.AddColumn(nameof(OnlinePaymentDTO.Payer), "Payer");
            this.AddColumn(nameof(OnlinePaymentDTO.InvoicesDisplayText), "Invoices");
            this.AddColumn(nameof(OnlinePaymentDTO.Amount), "Amount", "c2");
            this.AddColumn(nameof(OnlinePaymentDTO.TotalBalanceInvoices), "Invoice Balance", "c2");
            this.AddColumn(nameof(OnlinePaymentDTO.ConfirmationEmail), "Confirmation E-mail");
            this.AddColumn(nameof(OnlinePaymentDTO.Status), "Status");
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.refreshButton.Location = new System.Drawing.Point(632, 414);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refresh_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(713, 414);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.close_Click);
            // 
            // OnlinePaymentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(800, 449);
            this.Controls.Add(this.paymentsGrid);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.closeButton);
            this.Name = "OnlinePaymentForm";
            this.Text = "Online Payments";
            ((System.ComponentModel.ISupportInitialize)(this.paymentsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentsView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
