/*
 * Shows the amounts of a TransactionsBalance as read-only currency text in a small dialog of fixed
 * size. The constructor builds the controls, may hide some rows and pull the remaining rows up,
 * and then fills every box. The Close button only closes the form. Checks for design mode in the
 * constructor and in OnLoad skip the runtime steps while the form is hosted in the designer.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{

    internal class BalanceSummaryForm : ScannerForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.TextEdit txtRefundAmount;
        private DevExpress.XtraEditors.TextEdit txtRebilledAmount;
        private DevExpress.XtraEditors.TextEdit txtAdjusmentsAmount;
        private DevExpress.XtraEditors.TextEdit txtPaymentsAmount;
        private DevExpress.XtraEditors.TextEdit txtInvoiceAmount;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit txtVoidedAmount;
        private DevExpress.XtraEditors.TextEdit txtCreditsAmount;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private DevExpress.XtraEditors.TextEdit txtInvoiceBalance;

        public BalanceSummaryForm(TransactionsBalance en, bool hideCredits = false, bool hideFilters = false)
        {
            InitializeComponent();
            if (DesignMode)
                return;

            // Removes the refund and credits rows, the last two above the button, so the button
            // moves up into the refund row's slot at top 150. When hideFilters is also true, this
            // block is skipped because the next block hides those rows itself.
            if (hideCredits && !hideFilters)
            {
                txtRefundAmount.Visible = false;
                labelControl4.Visible = false;
                txtCreditsAmount.Visible = false;
                labelControl3.Visible = false;
                btClose.Top = txtRefundAmount.Top;
                MinimumSize = new Size(Width, Height -= 43);
                Height -= 43;
            }

            // Hides the rebilled, refund and credits rows, then shifts the adjustment, payment and
            // voided rows up one slot each.
            if (hideFilters)
            {
                labelControl9.Visible = false;
                txtRebilledAmount.Visible = false;
                txtRefundAmount.Visible = false;
                labelControl4.Visible = false;
                txtCreditsAmount.Visible = false;
                labelControl3.Visible = false;
                // The order matters because each Top is read before that control is moved. The
                // button takes 127 before adjustment moves to 104, payment moves to 81 and voided
                // moves to 58. Reversing these steps would stack the rows on one spot.
                btClose.Top = txtAdjusmentsAmount.Top;
                labelControl6.Top = labelControl5.Top;
                txtAdjusmentsAmount.Top = txtPaymentsAmount.Top;
                labelControl5.Top = labelControl8.Top;
                txtPaymentsAmount.Top = txtVoidedAmount.Top;
                labelControl8.Top = labelControl9.Top;
                txtVoidedAmount.Top = txtRebilledAmount.Top;

                MinimumSize = new Size(Width, Height -= 65);
                Height -= 65;
            }

            // C2 formats each amount as currency with two decimals in the current culture. Hidden
            // boxes are filled too.
            txtInvoiceAmount.Text = string.Format("{0:C2}", en.InvoiceAmount);
            txtInvoiceBalance.Text = string.Format("{0:C2}", en.InvoiceBalance);
            txtPaymentsAmount.Text = string.Format("{0:C2}", en.PaymentsAmount);
            txtAdjusmentsAmount.Text = string.Format("{0:C2}", en.AdjusmentsAmount);
            txtRebilledAmount.Text = string.Format("{0:C2}", en.RebilledAmount);
            txtVoidedAmount.Text = string.Format("{0:C2}", en.VoidedAmount);
            txtRefundAmount.Text = string.Format("{0:C2}", en.RefundsAmount);
            txtCreditsAmount.Text = string.Format("{0:C2}", en.CreditsAmount);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad. In the designer, the input controls are left unhooked.
            if (WinFormsHelpers.IsInDesignMode(this))
                return;

            HookInputControls(this);


        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The value boxes sit at x 122, in rows from top 10 down to the button at 196. The equal
        /// minimum and maximum sizes fix the dialog at 251 by 294 until the constructor lowers
        /// MinimumSize.
        /// </summary>
        private void InitializeComponent()
        {
            txtCreditsAmount = new DevExpress.XtraEditors.TextEdit();
            txtRefundAmount = new DevExpress.XtraEditors.TextEdit();
            txtAdjusmentsAmount = new DevExpress.XtraEditors.TextEdit();
            txtPaymentsAmount = new DevExpress.XtraEditors.TextEdit();
            txtInvoiceAmount = new DevExpress.XtraEditors.TextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            btClose = new DevExpress.XtraEditors.SimpleButton();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            txtVoidedAmount = new DevExpress.XtraEditors.TextEdit();
            txtRebilledAmount = new DevExpress.XtraEditors.TextEdit();
            FirstCaption = new DevExpress.XtraEditors.LabelControl();
            txtInvoiceBalance = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCreditsAmount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtRefundAmount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtAdjusmentsAmount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPaymentsAmount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtInvoiceAmount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtVoidedAmount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtRebilledAmount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtInvoiceBalance.Properties).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(217, 4);
            // 
            // txtCreditsAmount
            // 
            txtCreditsAmount.Location = new Point(122, 173);
            txtCreditsAmount.Name = "txtCreditsAmount";
            txtCreditsAmount.Properties.Appearance.BackColor = Color.White;
            txtCreditsAmount.Properties.Appearance.Options.UseBackColor = true;
            txtCreditsAmount.Properties.ReadOnly = true;
            txtCreditsAmount.Size = new Size(82, 20);
            txtCreditsAmount.TabIndex = 36;
            // 
            // txtRefundAmount
            // 
            txtRefundAmount.Location = new Point(122, 150);
            txtRefundAmount.Name = "txtRefundAmount";
            txtRefundAmount.Properties.Appearance.BackColor = Color.Transparent;
            txtRefundAmount.Properties.Appearance.Options.UseBackColor = true;
            txtRefundAmount.Properties.ReadOnly = true;
            txtRefundAmount.Size = new Size(82, 20);
            txtRefundAmount.TabIndex = 35;
            // 
            // txtAdjusmentsAmount
            // 
            txtAdjusmentsAmount.Location = new Point(122, 127);
            txtAdjusmentsAmount.Name = "txtAdjusmentsAmount";
            txtAdjusmentsAmount.Properties.Appearance.BackColor = Color.Transparent;
            txtAdjusmentsAmount.Properties.Appearance.Options.UseBackColor = true;
            txtAdjusmentsAmount.Properties.ReadOnly = true;
            txtAdjusmentsAmount.Size = new Size(82, 20);
            txtAdjusmentsAmount.TabIndex = 34;
            // 
            // txtPaymentsAmount
            // 
            txtPaymentsAmount.Location = new Point(122, 104);
            txtPaymentsAmount.Name = "txtPaymentsAmount";
            txtPaymentsAmount.Properties.Appearance.BackColor = Color.Transparent;
            txtPaymentsAmount.Properties.Appearance.Options.UseBackColor = true;
            txtPaymentsAmount.Properties.ReadOnly = true;
            txtPaymentsAmount.Size = new Size(82, 20);
            txtPaymentsAmount.TabIndex = 32;
            // 
            // txtInvoiceAmount
            // 
            txtInvoiceAmount.Location = new Point(122, 10);
            txtInvoiceAmount.Name = "txtInvoiceAmount";
            txtInvoiceAmount.Properties.Appearance.BackColor = Color.Transparent;
            txtInvoiceAmount.Properties.Appearance.Options.UseBackColor = true;
            txtInvoiceAmount.Properties.ReadOnly = true;
            txtInvoiceAmount.Size = new Size(82, 20);
            txtInvoiceAmount.TabIndex = 26;
            // 
            // labelControl6
            // 
            labelControl6.Location = new Point(1, 128);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(87, 13);
            labelControl6.TabIndex = 33;
            labelControl6.Text = "Adjustment Amount:";
            // 
            // labelControl5
            // 
            labelControl5.Location = new Point(1, 105);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(74, 13);
            labelControl5.TabIndex = 31;
            labelControl5.Text = "Payment Amount:";
            // 
            // labelControl4
            // 
            labelControl4.Location = new Point(1, 151);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(67, 13);
            labelControl4.TabIndex = 30;
            labelControl4.Text = "Refund Amount:";
            // 
            // labelControl3
            // 
            labelControl3.Location = new Point(1, 174);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(99, 13);
            labelControl3.TabIndex = 29;
            labelControl3.Text = "Credits Amount:";
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(1, 11);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(67, 13);
            labelControl1.TabIndex = 27;
            labelControl1.Text = "Invoice Amount:";
            // 
            // btClose
            // 
            btClose.Location = new Point(122, 196);
            btClose.Name = "btClose";
            btClose.Size = new Size(82, 23);
            btClose.TabIndex = 38;
            btClose.Text = "Close";
            btClose.Click += btClose_Click;
            // 
            // panelControl1
            // 
            panelControl1.Appearance.BackColor = Color.Transparent;
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(FirstCaption);
            panelControl1.Controls.Add(txtInvoiceBalance);
            panelControl1.Controls.Add(labelControl6);
            panelControl1.Controls.Add(labelControl9);
            panelControl1.Controls.Add(labelControl8);
            panelControl1.Controls.Add(txtVoidedAmount);
            panelControl1.Controls.Add(txtRebilledAmount);
            panelControl1.Controls.Add(txtCreditsAmount);
            panelControl1.Controls.Add(btClose);
            panelControl1.Controls.Add(labelControl5);
            panelControl1.Controls.Add(labelControl4);
            panelControl1.Controls.Add(labelControl1);
            panelControl1.Controls.Add(labelControl3);
            panelControl1.Controls.Add(txtInvoiceAmount);
            panelControl1.Controls.Add(txtRefundAmount);
            panelControl1.Controls.Add(txtPaymentsAmount);
            panelControl1.Controls.Add(txtAdjusmentsAmount);
            panelControl1.Dock = DockStyle.Fill;
            panelControl1.Location = new Point(0, 4);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(217, 228);
            panelControl1.TabIndex = 39;
            // 
            // labelControl9
            // 
            labelControl9.Location = new Point(1, 59);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new Size(64, 13);
            labelControl9.TabIndex = 42;
            labelControl9.Text = "Rebilled Amt:";
            // 
            // labelControl8
            // 
            labelControl8.Location = new Point(1, 82);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new Size(59, 13);
            labelControl8.TabIndex = 41;
            labelControl8.Text = "VoidedAmount:";
            // 
            // txtVoidedAmount
            // 
            txtVoidedAmount.Location = new Point(122, 81);
            txtVoidedAmount.Name = "txtVoidedAmount";
            txtVoidedAmount.Properties.Appearance.BackColor = Color.Transparent;
            txtVoidedAmount.Properties.Appearance.Options.UseBackColor = true;
            txtVoidedAmount.Properties.ReadOnly = true;
            txtVoidedAmount.Size = new Size(82, 20);
            txtVoidedAmount.TabIndex = 40;
            // 
            // txtRebilledAmount
            // 
            txtRebilledAmount.Location = new Point(122, 58);
            txtRebilledAmount.Name = "txtRebilledAmount";
            txtRebilledAmount.Properties.Appearance.BackColor = Color.Transparent;
            txtRebilledAmount.Properties.Appearance.Options.UseBackColor = true;
            txtRebilledAmount.Properties.ReadOnly = true;
            txtRebilledAmount.Size = new Size(82, 20);
            txtRebilledAmount.TabIndex = 39;
            // 
            // FirstCaption
            // 
            FirstCaption.Location = new Point(1, 35);
            FirstCaption.Name = "labelControl7";
            FirstCaption.Size = new Size(64, 13);
            FirstCaption.TabIndex = 44;
            FirstCaption.Text = "Balance Amt.:";
            // 
            // txtInvoiceBalance
            // 
            txtInvoiceBalance.Location = new Point(122, 34);
            txtInvoiceBalance.Name = "txtInvoiceBalance";
            txtInvoiceBalance.Properties.Appearance.BackColor = Color.Transparent;
            txtInvoiceBalance.Properties.Appearance.Options.UseBackColor = true;
            txtInvoiceBalance.Properties.ReadOnly = true;
            txtInvoiceBalance.Size = new Size(82, 20);
            txtInvoiceBalance.TabIndex = 43;
            // 
            // BalanceSummaryForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(217, 232);
            Controls.Add(panelControl1);
            MaximizeBox = false;
            MaximumSize = new Size(251, 294);
            MinimizeBox = false;
            MinimumSize = new Size(251, 294);
            Name = "FrmTransactionBalance";
            SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = "Transactions Balance";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(panelControl1, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCreditsAmount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtRefundAmount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtAdjusmentsAmount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPaymentsAmount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtInvoiceAmount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtVoidedAmount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtRebilledAmount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtInvoiceBalance.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
