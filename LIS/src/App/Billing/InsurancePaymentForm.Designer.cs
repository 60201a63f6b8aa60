using LIS.Express.Controls.ExpressPaymentMethod;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.expressGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.invoiceGridView = new SearchLookUpControl();
            this.adjustmentCodeService = new SearchLookUpControl();
            this.balanceLabel = new DevExpress.XtraEditors.LabelControl();
            this.amountLabel = new DevExpress.XtraEditors.LabelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.applyButton = new DevExpress.XtraEditors.SimpleButton();
            this.applyAdjustmentButton = new DevExpress.XtraEditors.SimpleButton();
            this.applyPaymentButton = new DevExpress.XtraEditors.SimpleButton();
            this.adjustButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.removeButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelPaymentButton = new DevExpress.XtraEditors.SimpleButton();
            this.reversePaymentButton = new DevExpress.XtraEditors.SimpleButton();
            this.chargeDetailsButton = new DevExpress.XtraEditors.SimpleButton();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.paymentMethod = new LIS.Express.Controls.ExpressPaymentMethod.ExpressPaymentMethod();
            this.paymentPanel = new DevExpress.XtraEditors.PanelControl();
            this.chargesPanel = new DevExpress.XtraEditors.PanelControl();
            this.chargeGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();

            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentPanel)).BeginInit();
            this.paymentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chargesPanel)).BeginInit();
            this.chargesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1305, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.invoiceGridView);
            this.topPanel.Controls.Add(this.balanceLabel);
            this.topPanel.Controls.Add(this.adjustmentCodeService);
            this.topPanel.Controls.Add(this.amountLabel);
            this.topPanel.Controls.Add(this.expressGrid);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 35);
            this.topPanel.Name = ResourceStrings.GetString2(342777);
            this.topPanel.Size = new System.Drawing.Size(1305, 259);
            this.topPanel.TabIndex = 5;
            // 
            // expressGrid
            // 
            this.expressGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.expressGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressGrid.Location = new System.Drawing.Point(0, 0);
            this.expressGrid.Name = ResourceStrings.GetString2(342818);
            this.expressGrid.ReadOnly = false;
            this.expressGrid.ShowBottomBorder = true;
            this.expressGrid.ShowFooter = true;
            this.expressGrid.ShowRadioButtonFilters = false;
            this.expressGrid.Size = new System.Drawing.Size(1305, 259);
            this.expressGrid.TabIndex = 0;
            // 
            // invoiceGridView
            // 
            this.invoiceGridView.DesignTimeElementType = null;
            this.invoiceGridView.SelectedId = null;
            this.invoiceGridView.IgnoredOnSearch = false;
            this.invoiceGridView.Location = new System.Drawing.Point(1184, 7);
            this.invoiceGridView.MaximumSize = new System.Drawing.Size(1000, 24);
            this.invoiceGridView.MinimumSize = new System.Drawing.Size(100, 24);
            this.invoiceGridView.Name = ResourceStrings.GetString2(332334);
            this.invoiceGridView.Size = new System.Drawing.Size(111, 24);
            this.invoiceGridView.TabIndex = 7;
            this.invoiceGridView.ToolTipText = "";
            // 
            // adjustmentCodeService
            // 
            this.adjustmentCodeService.DesignTimeElementType = null;
            this.adjustmentCodeService.SelectedId = null;
            this.adjustmentCodeService.IgnoredOnSearch = false;
            this.adjustmentCodeService.Location = new System.Drawing.Point(958, 6);
            this.adjustmentCodeService.MaximumSize = new System.Drawing.Size(1000, 24);
            this.adjustmentCodeService.MinimumSize = new System.Drawing.Size(100, 24);
            this.adjustmentCodeService.Name = ResourceStrings.GetString2(332375);
            this.adjustmentCodeService.Size = new System.Drawing.Size(125, 24);
            this.adjustmentCodeService.TabIndex = 6;
            this.adjustmentCodeService.ToolTipText = "";
            // 
            // balanceLabel
            // 
            this.balanceLabel.Location = new System.Drawing.Point(1112, 11);
            this.balanceLabel.Name = ResourceStrings.GetString2(160634);
            this.balanceLabel.Size = new System.Drawing.Size(69, 13);
            this.balanceLabel.TabIndex = 4;
            this.balanceLabel.Text = ResourceStrings.GetString2(18130);
            // 
            // amountLabel
            // 
            this.amountLabel.Location = new System.Drawing.Point(867, 11);
            this.amountLabel.Name = ResourceStrings.GetString2(160096);
            this.amountLabel.Size = new System.Drawing.Size(88, 13);
            this.amountLabel.TabIndex = 3;
            this.amountLabel.Text = ResourceStrings.GetString2(17642);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.bottomPanel.Appearance.Options.UseBackColor = true;
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.applyButton);
            this.bottomPanel.Controls.Add(this.applyAdjustmentButton);
            this.bottomPanel.Controls.Add(this.applyPaymentButton);
            this.bottomPanel.Controls.Add(this.adjustButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomPanel.Location = new System.Drawing.Point(0, 294);
            this.bottomPanel.Name = ResourceStrings.GetString2(342843);
            this.bottomPanel.Size = new System.Drawing.Size(1305, 36);
            this.bottomPanel.TabIndex = 6;
            // 
            // applyButton
            // 
            this.applyButton.Enabled = false;
            this.applyButton.Location = new System.Drawing.Point(421, 7);
            this.applyButton.Name = ResourceStrings.GetString2(342880);
            this.applyButton.Size = new System.Drawing.Size(134, 23);
            this.applyButton.TabIndex = 7;
            this.applyButton.Text = ResourceStrings.GetString2(120370);
            this.applyButton.Click += new System.EventHandler(this.OnPostPaymentsClick);
            // 
            // applyAdjustmentButton
            // 
            this.applyAdjustmentButton.Enabled = false;
            this.applyAdjustmentButton.Location = new System.Drawing.Point(281, 7);
            this.applyAdjustmentButton.Name = ResourceStrings.GetString2(343401);
            this.applyAdjustmentButton.Size = new System.Drawing.Size(134, 23);
            this.applyAdjustmentButton.TabIndex = 6;
            this.applyAdjustmentButton.Text = ResourceStrings.GetString2(169616);
            this.applyAdjustmentButton.Click += new System.EventHandler(this.ApplyBalanceToPayments);
            // 
            // applyPaymentButton
            // 
            this.applyPaymentButton.Enabled = false;
            this.applyPaymentButton.Location = new System.Drawing.Point(141, 7);
            this.applyPaymentButton.Name = ResourceStrings.GetString2(342929);
            this.applyPaymentButton.Size = new System.Drawing.Size(134, 23);
            this.applyPaymentButton.TabIndex = 5;
            this.applyPaymentButton.Text = ResourceStrings.GetString2(56488);
            this.applyPaymentButton.Click += new System.EventHandler(this.ApplyBalanceToPayments);
            // 
            // adjustButton
            // 
            this.adjustButton.Enabled = false;
            this.adjustButton.Location = new System.Drawing.Point(1, 7);
            this.adjustButton.Name = ResourceStrings.GetString2(343416);
            this.adjustButton.Size = new System.Drawing.Size(134, 23);
            this.adjustButton.TabIndex = 4;
            this.adjustButton.Text = ResourceStrings.GetString2(337555);
            this.adjustButton.Click += new System.EventHandler(this.ApplyBalanceToAdjustments);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.removeButton);
            this.buttonPanel.Controls.Add(this.cancelPaymentButton);
            this.buttonPanel.Controls.Add(this.reversePaymentButton);
            this.buttonPanel.Controls.Add(this.chargeDetailsButton);
            this.buttonPanel.Controls.Add(this.addButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Location = new System.Drawing.Point(0, 4);
            this.buttonPanel.Name = ResourceStrings.GetString2(158770);
            this.buttonPanel.Size = new System.Drawing.Size(1305, 31);
            this.buttonPanel.TabIndex = 11;
            // 
            // removeButton
            // 
            this.removeButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.removeButton.Location = new System.Drawing.Point(1159, 3);
            this.removeButton.Name = ResourceStrings.GetString2(336612);
            this.removeButton.Size = new System.Drawing.Size(134, 23);
            this.removeButton.TabIndex = 4;
            this.removeButton.Text = ResourceStrings.GetString2(329571);
            this.removeButton.Enabled = false;
            this.removeButton.Click += (sender, e) => this.RunAddPatientInsurancePayment();
            // 
            // cancelPaymentButton
            // 
            this.cancelPaymentButton.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            this.cancelPaymentButton.Location = new System.Drawing.Point(1019, 3);
            this.cancelPaymentButton.Name = ResourceStrings.GetString2(169358);
            this.cancelPaymentButton.Size = new System.Drawing.Size(134, 23);
            this.cancelPaymentButton.TabIndex = 3;
            this.cancelPaymentButton.Text = ResourceStrings.GetString2(61887);
            this.cancelPaymentButton.Click += new System.EventHandler(this.OnPendingReviewClick);
            // 
            // reversePaymentButton
            // 
            this.reversePaymentButton.Location = new System.Drawing.Point(879, 3);
            this.reversePaymentButton.Name = ResourceStrings.GetString2(342948);
            this.reversePaymentButton.Size = new System.Drawing.Size(134, 23);
            this.reversePaymentButton.TabIndex = 2;
            this.reversePaymentButton.Text = ResourceStrings.GetString2(342963);
            this.reversePaymentButton.Enabled = false;
            this.reversePaymentButton.Click += (sender, e) => this.ApplyPayment();
            // 
            // chargeDetailsButton
            // 
            this.chargeDetailsButton.ImageOptions.Image = LIS.Properties.Resources.loadRequisition_img18x17;
            this.chargeDetailsButton.Location = new System.Drawing.Point(739, 3);
            this.chargeDetailsButton.Name = ResourceStrings.GetString2(183152);
            this.chargeDetailsButton.Size = new System.Drawing.Size(134, 23);
            this.chargeDetailsButton.TabIndex = 1;
            this.chargeDetailsButton.Text = ResourceStrings.GetString2(41178);
            this.chargeDetailsButton.Click += (sender, e) => this.OpenInvoice();
            // 
            // addButton
            // 
            this.addButton.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            this.addButton.Location = new System.Drawing.Point(599, 3);
            this.addButton.Name = ResourceStrings.GetString2(342972);
            this.addButton.Size = new System.Drawing.Size(134, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = ResourceStrings.GetString2(342987);
            this.addButton.Visible = false;
            // 
            // paymentMethod
            // 
            this.paymentMethod.Location = new System.Drawing.Point(5, 5);
            this.paymentMethod.Name = ResourceStrings.GetString2(343435);
            this.paymentMethod.Size = new System.Drawing.Size(1089, 166);
            this.paymentMethod.TabIndex = 1;
            // 
            // paymentPanel
            // 
            this.paymentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paymentPanel.Controls.Add(this.paymentMethod);
            this.paymentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paymentPanel.Location = new System.Drawing.Point(0, 555);
            this.paymentPanel.Name = ResourceStrings.GetString2(343464);
            this.paymentPanel.Size = new System.Drawing.Size(1305, 174);
            this.paymentPanel.TabIndex = 2;
            // 
            // chargesPanel
            // 
            this.chargesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.chargesPanel.Controls.Add(this.chargeGrid);
            this.chargesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.chargesPanel.Location = new System.Drawing.Point(0, 330);
            this.chargesPanel.Name = ResourceStrings.GetString2(342996);
            this.chargesPanel.Size = new System.Drawing.Size(1305, 225);
            this.chargesPanel.TabIndex = 3;
            // 
            // chargeGrid
            // 
            this.chargeGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.chargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chargeGrid.Location = new System.Drawing.Point(0, 0);
            this.chargeGrid.Name = ResourceStrings.GetString2(339321);
            this.chargeGrid.ReadOnly = false;
            this.chargeGrid.ShowBottomBorder = true;
            this.chargeGrid.ShowRadioButtonFilters = false;
            this.chargeGrid.Size = new System.Drawing.Size(1305, 225);
            this.chargeGrid.TabIndex = 2;
            // 
            // InsurancePaymentForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1305, 729);
            this.Controls.Add(this.paymentPanel);
            this.Controls.Add(this.chargesPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.buttonPanel);
            this.Name = ResourceStrings.GetString2(344051);
            this.Text = ResourceStrings.GetString2(344092);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.chargesPanel, 0);
            this.Controls.SetChildIndex(this.paymentPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paymentPanel)).EndInit();
            this.paymentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chargesPanel)).EndInit();
            this.chargesPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
