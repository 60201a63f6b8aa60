namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceForm3));
            this.actionButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.chargeGrid2 = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.chargeGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            this.statusLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.summaryLabel = new DevExpress.XtraEditors.LabelControl();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.infoPanel = new DevExpress.XtraEditors.PanelControl();
            this.toolbarPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            this.footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).BeginInit();
            this.infoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1305, 4);
            // 
            // actionButton2
            // 
            this.actionButton2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.actionButton2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.actionButton2.Appearance.Options.UseFont = true;
            this.actionButton2.Enabled = false;
            this.actionButton2.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.actionButton2.Location = new System.Drawing.Point(1168, 7);
            this.actionButton2.Name = "btnSave";
            this.actionButton2.Size = new System.Drawing.Size(134, 23);
            this.actionButton2.TabIndex = 4;
            this.actionButton2.Text = "ذخیره تغییرات";
            this.actionButton2.Click += new System.EventHandler(this.LoadFormAsync);
            // 
            // chargeGrid2
            // 
            this.chargeGrid2.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.JasperReport;
            this.chargeGrid2.DataSource = null;
            this.chargeGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chargeGrid2.Location = new System.Drawing.Point(0, 0);
            this.chargeGrid2.Name = "ceg1";
            this.chargeGrid2.ReadOnly = false;
            this.chargeGrid2.ShowBottomBorder = true;
            this.chargeGrid2.ShowRadioButtonFilters = true;
            this.chargeGrid2.Size = new System.Drawing.Size(1305, 290);
            this.chargeGrid2.TabIndex = 0;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.actionButton2);
            this.topPanel.Controls.Add(this.actionButton);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "panelControl4";
            this.topPanel.Size = new System.Drawing.Size(1305, 38);
            this.topPanel.TabIndex = 4;
            // 
            // actionButton
            // 
            this.actionButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.actionButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.actionButton.Appearance.Options.UseFont = true;
            this.actionButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.ImageOptions.Image")));
            this.actionButton.Location = new System.Drawing.Point(1028, 7);
            this.actionButton.Name = "btnClose";
            this.actionButton.Size = new System.Drawing.Size(134, 23);
            this.actionButton.TabIndex = 2;
            this.actionButton.Text = "انصراف";
            this.actionButton.Click += new System.EventHandler(this.ProcessInvoices);
            // 
            // chargeGrid
            // 
            this.chargeGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.JasperReport;
            this.chargeGrid.DataSource = null;
            this.chargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chargeGrid.Location = new System.Drawing.Point(0, 0);
            this.chargeGrid.Name = "ceg2";
            this.chargeGrid.ReadOnly = true;
            this.chargeGrid.ShowBottomBorder = true;
            this.chargeGrid.ShowRadioButtonFilters = true;
            this.chargeGrid.Size = new System.Drawing.Size(1305, 247);
            this.chargeGrid.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.bottomPanel.Appearance.Options.UseBackColor = true;
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.progressBar);
            this.bottomPanel.Controls.Add(this.statusLabel);
            this.bottomPanel.Controls.Add(this.footerPanel);
            this.bottomPanel.Controls.Add(this.gridPanel);
            this.bottomPanel.Controls.Add(this.headerPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomPanel.Location = new System.Drawing.Point(0, 285);
            this.bottomPanel.Name = "panelControl6";
            this.bottomPanel.Size = new System.Drawing.Size(1305, 43);
            this.bottomPanel.TabIndex = 6;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(422, 12);
            this.progressBar.Name = "pgbProgress";
            this.progressBar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(515, 16);
            this.progressBar.TabIndex = 6;
            this.progressBar.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLabel.Appearance.Options.UseFont = true;
            this.statusLabel.Location = new System.Drawing.Point(250, 13);
            this.statusLabel.Name = "lblPercent";
            this.statusLabel.Size = new System.Drawing.Size(76, 13);
            this.statusLabel.TabIndex = 5;
            this.statusLabel.Text = "نمایش آمار : ";
            this.statusLabel.Visible = false;
            // 
            // footerPanel
            // 
            this.footerPanel.AutoSize = true;
            this.footerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footerPanel.Controls.Add(this.statusLabel2);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.footerPanel.Location = new System.Drawing.Point(1114, 0);
            this.footerPanel.Name = "cpPageHost";
            this.footerPanel.Size = new System.Drawing.Size(94, 43);
            this.footerPanel.TabIndex = 9;
            // 
            // statusLabel2
            // 
            this.statusLabel2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLabel2.Appearance.Options.UseFont = true;
            this.statusLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel2.Location = new System.Drawing.Point(0, 0);
            this.statusLabel2.Name = "cpPageTitle";
            this.statusLabel2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.statusLabel2.Size = new System.Drawing.Size(94, 19);
            this.statusLabel2.TabIndex = 0;
            this.statusLabel2.Text = "کاربر 0 از 0";
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.gridPanel.Location = new System.Drawing.Point(1208, 0);
            this.gridPanel.Name = "panelControl2";
            this.gridPanel.Size = new System.Drawing.Size(18, 43);
            this.gridPanel.TabIndex = 8;
            // 
            // headerPanel
            // 
            this.headerPanel.AutoSize = true;
            this.headerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.summaryLabel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.headerPanel.Location = new System.Drawing.Point(1226, 0);
            this.headerPanel.Name = "panelControl5";
            this.headerPanel.Size = new System.Drawing.Size(79, 43);
            this.headerPanel.TabIndex = 7;
            // 
            // summaryLabel
            // 
            this.summaryLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.summaryLabel.Appearance.Options.UseFont = true;
            this.summaryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryLabel.Location = new System.Drawing.Point(0, 0);
            this.summaryLabel.Name = "summaryLabel";
            this.summaryLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.summaryLabel.Size = new System.Drawing.Size(79, 19);
            this.summaryLabel.TabIndex = 1;
            this.summaryLabel.Text = "";
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.chargeGrid);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Location = new System.Drawing.Point(0, 38);
            this.buttonPanel.Name = "panelControl1";
            this.buttonPanel.Size = new System.Drawing.Size(1305, 247);
            this.buttonPanel.TabIndex = 7;
            // 
            // infoPanel
            // 
            this.infoPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.infoPanel.Controls.Add(this.chargeGrid2);
            this.infoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoPanel.Location = new System.Drawing.Point(0, 328);
            this.infoPanel.Name = "panelControl7";
            this.infoPanel.Size = new System.Drawing.Size(1305, 290);
            this.infoPanel.TabIndex = 8;
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.toolbarPanel.Controls.Add(this.infoPanel);
            this.toolbarPanel.Controls.Add(this.bottomPanel);
            this.toolbarPanel.Controls.Add(this.buttonPanel);
            this.toolbarPanel.Controls.Add(this.topPanel);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolbarPanel.Location = new System.Drawing.Point(0, 4);
            this.toolbarPanel.Name = "cpContainer";
            this.toolbarPanel.Size = new System.Drawing.Size(1305, 618);
            this.toolbarPanel.TabIndex = 8;
            // 
            // InvoiceForm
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
            this.ClientSize = new System.Drawing.Size(1305, 622);
            this.Controls.Add(this.toolbarPanel);
            this.MaximumSize = new System.Drawing.Size(1339, 3000);
            this.MinimumSize = new System.Drawing.Size(1339, 684);
            this.Name = "SetUsers";
            this.Text = "کاربر";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.toolbarPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.footerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).EndInit();
            this.infoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
