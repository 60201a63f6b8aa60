namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support: the invoice grid above the charge grid, with the
        ///     totals, the load progress and the close (save) button below them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            topPanel = new DevExpress.XtraEditors.PanelControl();
            invoicePanel = new DevExpress.XtraEditors.PanelControl();
            invoiceGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            chargePanel = new DevExpress.XtraEditors.PanelControl();
            chargeGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            editablePanel = new DevExpress.XtraEditors.PanelControl();
            contentPanel = new DevExpress.XtraEditors.PanelControl();
            bottomPanel = new DevExpress.XtraEditors.PanelControl();
            totalLabel = new DevExpress.XtraEditors.LabelControl();
            sideLabel = new DevExpress.XtraEditors.LabelControl();
            progressPanel = new DevExpress.XtraEditors.PanelControl();
            progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            statusLabel = new DevExpress.XtraEditors.LabelControl();
            buttonPanel = new DevExpress.XtraEditors.PanelControl();
            closeButton = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            //
            // invoiceGrid
            //
            invoiceGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            invoiceGrid.DataSource = null;
            invoiceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            invoiceGrid.Name = "invoiceGrid";
            invoiceGrid.ReadOnly = false;
            invoiceGrid.ShowRadioButtonFilters = true;
            invoiceGrid.TabIndex = 0;
            //
            // invoicePanel
            //
            invoicePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            invoicePanel.Controls.Add(invoiceGrid);
            invoicePanel.Dock = System.Windows.Forms.DockStyle.Top;
            invoicePanel.Name = "invoicePanel";
            invoicePanel.Size = new System.Drawing.Size(1305, 260);
            invoicePanel.TabIndex = 1;
            //
            // topPanel
            //
            topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            topPanel.Name = "topPanel";
            topPanel.Size = new System.Drawing.Size(1305, 8);
            topPanel.TabIndex = 0;
            //
            // chargeGrid
            //
            chargeGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            chargeGrid.DataSource = null;
            chargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            chargeGrid.Name = "chargeGrid";
            chargeGrid.ReadOnly = false;
            chargeGrid.ShowRadioButtonFilters = true;
            chargeGrid.TabIndex = 0;
            //
            // editablePanel
            //
            editablePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            editablePanel.Controls.Add(chargeGrid);
            editablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            editablePanel.Name = "editablePanel";
            editablePanel.TabIndex = 0;
            //
            // chargePanel
            //
            chargePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            chargePanel.Controls.Add(editablePanel);
            chargePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            chargePanel.Name = "chargePanel";
            chargePanel.TabIndex = 2;
            //
            // totalLabel
            //
            totalLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            totalLabel.Appearance.Options.UseFont = true;
            totalLabel.Dock = System.Windows.Forms.DockStyle.Left;
            totalLabel.Name = "totalLabel";
            totalLabel.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            totalLabel.TabIndex = 0;
            totalLabel.Text = "---";
            //
            // sideLabel
            //
            sideLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            sideLabel.Appearance.Options.UseFont = true;
            sideLabel.Dock = System.Windows.Forms.DockStyle.Left;
            sideLabel.Name = "sideLabel";
            sideLabel.Padding = new System.Windows.Forms.Padding(12, 8, 0, 0);
            sideLabel.TabIndex = 1;
            sideLabel.Text = "---";
            //
            // statusLabel
            //
            statusLabel.Dock = System.Windows.Forms.DockStyle.Left;
            statusLabel.Name = "statusLabel";
            statusLabel.Padding = new System.Windows.Forms.Padding(6, 8, 6, 0);
            statusLabel.TabIndex = 0;
            statusLabel.Visible = false;
            //
            // progressBar
            //
            progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            progressBar.Name = "progressBar";
            progressBar.TabIndex = 1;
            progressBar.Visible = false;
            //
            // progressPanel
            //
            progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            progressPanel.Controls.Add(progressBar);
            progressPanel.Controls.Add(statusLabel);
            progressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            progressPanel.Name = "progressPanel";
            progressPanel.Padding = new System.Windows.Forms.Padding(6);
            progressPanel.TabIndex = 2;
            //
            // closeButton
            //
            closeButton.Dock = System.Windows.Forms.DockStyle.Fill;
            closeButton.Enabled = false;
            closeButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            closeButton.Name = "closeButton";
            closeButton.TabIndex = 0;
            closeButton.Text = "Close";
            closeButton.Click += (sender, e) => UpdateRelatedInvoices();
            //
            // buttonPanel
            //
            buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonPanel.Controls.Add(closeButton);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            buttonPanel.Name = "buttonPanel";
            buttonPanel.Padding = new System.Windows.Forms.Padding(4);
            buttonPanel.Size = new System.Drawing.Size(142, 32);
            buttonPanel.TabIndex = 3;
            //
            // bottomPanel
            //
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            bottomPanel.Controls.Add(progressPanel);
            bottomPanel.Controls.Add(buttonPanel);
            bottomPanel.Controls.Add(sideLabel);
            bottomPanel.Controls.Add(totalLabel);
            bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new System.Drawing.Size(1305, 32);
            bottomPanel.TabIndex = 3;
            //
            // contentPanel
            //
            contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            contentPanel.Controls.Add(chargePanel);
            contentPanel.Controls.Add(invoicePanel);
            contentPanel.Controls.Add(topPanel);
            contentPanel.Controls.Add(bottomPanel);
            contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            contentPanel.Name = "contentPanel";
            contentPanel.TabIndex = 1;
            //
            // InvoiceChargeEditor
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1305, 561);
            Controls.Add(contentPanel);
            Name = "InvoiceChargeEditor";
            Text = "";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(contentPanel, 0);
            ResumeLayout(false);
        }

        #endregion
    }
}
