namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components?.Dispose();
                    refreshTimer?.Stop();
                    refreshTimer?.Dispose();
                }
            }
            invoiceList = null;
            chargeList = null;
            selectedIds?.Clear();
            selectedIds = null;
            cancellationSource?.Cancel();
            billingSession?.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceBatchForm));
            actionButton2 = new DevExpress.XtraEditors.SimpleButton();
            chargeGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            topPanel = new DevExpress.XtraEditors.PanelControl();
            actionButton = new DevExpress.XtraEditors.SimpleButton();
            invoiceGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            bottomPanel = new DevExpress.XtraEditors.PanelControl();
            summaryPanel = new DevExpress.XtraEditors.PanelControl();
            totalLabel = new DevExpress.XtraEditors.LabelControl();
            filterPanel = new DevExpress.XtraEditors.PanelControl();
            headerPanel = new DevExpress.XtraEditors.PanelControl();
            balanceLabel = new DevExpress.XtraEditors.LabelControl();
            refreshTimer = new System.Windows.Forms.Timer(components);
            footerPanel = new DevExpress.XtraEditors.PanelControl();
            toolbarPanel = new DevExpress.XtraEditors.PanelControl();
            mainPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(topPanel)).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bottomPanel)).BeginInit();
            bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(summaryPanel)).BeginInit();
            summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(filterPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(headerPanel)).BeginInit();
            headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(footerPanel)).BeginInit();
            footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(toolbarPanel)).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mainPanel)).BeginInit();
            mainPanel.SuspendLayout();
            SuspendLayout();
            // HeaderPanel
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb((int) ((byte) 204), (int) ((byte) 204), (int) ((byte) 204));
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1305, 4);
            // actionButton2
            actionButton2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            actionButton2.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            actionButton2.Appearance.Options.UseFont = true;
            actionButton2.Enabled = false;
            actionButton2.ImageOptions.Image = (System.Drawing.Image)LIS.Properties.Resources.save_oclimg16;
            actionButton2.Location = new System.Drawing.Point(1168, 6);
            actionButton2.Name = ResourceStrings.GetString2(106261);
            actionButton2.Size = new System.Drawing.Size(134, 23);
            actionButton2.TabIndex = 4;
            actionButton2.Text = ResourceStrings.GetString2(118930);
            actionButton2.Click += new System.EventHandler(ProcessButton_Click);
            // chargeGrid
            chargeGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Unknown;
            chargeGrid.DataSource = null;
            chargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            chargeGrid.Location = new System.Drawing.Point(0, 0);
            chargeGrid.Name = ResourceStrings.GetString2(339321);
            chargeGrid.ReadOnly = false;
            chargeGrid.ShowBottomBorder = true;
            chargeGrid.ShowRadioButtonFilters = true;
            chargeGrid.Size = new System.Drawing.Size(1305, 288);
            chargeGrid.TabIndex = 0;
            // topPanel
            topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            topPanel.Controls.Add(actionButton2);
            topPanel.Controls.Add(actionButton);
            topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            topPanel.Location = new System.Drawing.Point(0, 292);
            topPanel.Name = ResourceStrings.GetString2(209034);
            topPanel.Size = new System.Drawing.Size(1305, 38);
            topPanel.TabIndex = 4;
            // actionButton
            actionButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            actionButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            actionButton.Appearance.Options.UseFont = true;
            actionButton.Enabled = false;
            actionButton.ImageOptions.Image = (System.Drawing.Image) resources.GetObject(ResourceStrings.GetString2(213446));
            actionButton.Location = new System.Drawing.Point(1028, 6);
            actionButton.Name = ResourceStrings.GetString2(169358);
            actionButton.Size = new System.Drawing.Size(134, 23);
            actionButton.TabIndex = 2;
            actionButton.Text = ResourceStrings.GetString2(327282);
            actionButton.Click += (sender, e) => SaveAndRefreshInvoices();
            // invoiceGrid
            invoiceGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Unknown;
            invoiceGrid.DataSource = null;
            invoiceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            invoiceGrid.Location = new System.Drawing.Point(0, 0);
            invoiceGrid.Name = ResourceStrings.GetString2(267949);
            invoiceGrid.ReadOnly = false;
            invoiceGrid.ShowBottomBorder = true;
            invoiceGrid.ShowRadioButtonFilters = true;
            invoiceGrid.Size = new System.Drawing.Size(1305, 249);
            invoiceGrid.TabIndex = 0;
            // bottomPanel
            bottomPanel.Appearance.BackColor = System.Drawing.Color.White;
            bottomPanel.Appearance.Options.UseBackColor = true;
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            bottomPanel.Controls.Add(summaryPanel);
            bottomPanel.Controls.Add(filterPanel);
            bottomPanel.Controls.Add(headerPanel);
            bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            bottomPanel.Location = new System.Drawing.Point(0, 0);
            bottomPanel.Name = ResourceStrings.GetString2(339354);
            bottomPanel.Size = new System.Drawing.Size(1305, 43);
            bottomPanel.TabIndex = 6;
            // summaryPanel
            summaryPanel.AutoSize = true;
            summaryPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            summaryPanel.Controls.Add(totalLabel);
            summaryPanel.Dock = System.Windows.Forms.DockStyle.Right;
            summaryPanel.Location = new System.Drawing.Point(1114, 0);
            summaryPanel.Name = ResourceStrings.GetString2(340976);
            summaryPanel.Size = new System.Drawing.Size(94, 43);
            summaryPanel.TabIndex = 7;
            // totalLabel
            totalLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25F, System.Drawing.FontStyle.Bold);
            totalLabel.Appearance.Options.UseFont = true;
            totalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            totalLabel.Location = new System.Drawing.Point(0, 0);
            totalLabel.Name = ResourceStrings.GetString2(339557);
            totalLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            totalLabel.Size = new System.Drawing.Size(94, 19);
            totalLabel.TabIndex = 0;
            totalLabel.Text = ResourceStrings.GetString2(339594);
            // filterPanel
            filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            filterPanel.Dock = System.Windows.Forms.DockStyle.Right;
            filterPanel.Location = new System.Drawing.Point(1208, 0);
            filterPanel.Name = ResourceStrings.GetString2(339629);
            filterPanel.Size = new System.Drawing.Size(18, 43);
            filterPanel.TabIndex = 8;
            // headerPanel
            headerPanel.AutoSize = true;
            headerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            headerPanel.Controls.Add(balanceLabel);
            headerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            headerPanel.Location = new System.Drawing.Point(1226, 0);
            headerPanel.Name = ResourceStrings.GetString2(339658);
            headerPanel.Size = new System.Drawing.Size(79, 43);
            headerPanel.TabIndex = 9;
            // balanceLabel
            balanceLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25F, System.Drawing.FontStyle.Bold);
            balanceLabel.Appearance.Options.UseFont = true;
            balanceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            balanceLabel.Location = new System.Drawing.Point(0, 0);
            balanceLabel.Name = ResourceStrings.GetString2(339679);
            balanceLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            balanceLabel.Size = new System.Drawing.Size(79, 19);
            balanceLabel.TabIndex = 1;
            balanceLabel.Text = ResourceStrings.GetString2(339710);
            // refreshTimer
            refreshTimer.Enabled = true;
            refreshTimer.Interval = 150;
            refreshTimer.Tick += new System.EventHandler(OnAnimationTick);
            // footerPanel
            footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            footerPanel.Controls.Add(toolbarPanel);
            footerPanel.Controls.Add(bottomPanel);
            footerPanel.Controls.Add(mainPanel);
            footerPanel.Controls.Add(topPanel);
            footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            footerPanel.Location = new System.Drawing.Point(0, 4);
            footerPanel.Name = ResourceStrings.GetString2(133505);
            footerPanel.Size = new System.Drawing.Size(1305, 618);
            footerPanel.TabIndex = 7;
            // toolbarPanel
            toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            toolbarPanel.Controls.Add(chargeGrid);
            toolbarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            toolbarPanel.Location = new System.Drawing.Point(0, 330);
            toolbarPanel.Name = ResourceStrings.GetString2(339766);
            toolbarPanel.Size = new System.Drawing.Size(1305, 288);
            toolbarPanel.TabIndex = 8;
            // mainPanel
            mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            mainPanel.Controls.Add(invoiceGrid);
            mainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            mainPanel.Location = new System.Drawing.Point(0, 43);
            mainPanel.Name = ResourceStrings.GetString2(339739);
            mainPanel.Size = new System.Drawing.Size(1305, 249);
            mainPanel.TabIndex = 8;
            // Appearance
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1305, 622);
            Controls.Add(footerPanel);
            MaximumSize = new System.Drawing.Size(1339, 684);
            MinimumSize = new System.Drawing.Size(1339, 684);
            Name = ResourceStrings.GetString2(340997);
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = ResourceStrings.GetString2(341062);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(footerPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(topPanel)).EndInit();
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(bottomPanel)).EndInit();
            bottomPanel.ResumeLayout(false);
            bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(summaryPanel)).EndInit();
            summaryPanel.ResumeLayout(false);
            summaryPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(filterPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(headerPanel)).EndInit();
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(footerPanel)).EndInit();
            footerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(toolbarPanel)).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(mainPanel)).EndInit();
            mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
