#pragma warning disable 1591
namespace App.Billing
{
    partial class BillingChargeForm
    {
        /// <summary>
        /// Initializes fields and sets up the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.orderPanel = new DevExpress.XtraEditors.PanelControl();
            this.chargesActionButton = new DevExpress.XtraEditors.SimpleButton();
            this.chargeGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.invoiceGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.billingPanel = new DevExpress.XtraEditors.PanelControl();
            this.captionPanel = new DevExpress.XtraEditors.PanelControl();
            this.captionLabel = new DevExpress.XtraEditors.LabelControl();
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            this.infoLabel = new DevExpress.XtraEditors.LabelControl();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.statusPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomGridPanel = new DevExpress.XtraEditors.PanelControl();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.orderPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.billingPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.billingPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.captionPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.footerPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.statusPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomGridPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.bottomGridPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.buttonPanel).SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            ((System.Windows.Forms.Control)(this.HeaderPanel)).Size = new System.Drawing.Size(1305, 4);
            // 
            // orderPanel
            // 
            this.orderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)(this.orderPanel)).Controls.Add(this.chargesActionButton);
            ((System.Windows.Forms.Control)(this.orderPanel)).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)(this.orderPanel)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.orderPanel)).Name = ResourceStrings.GetString2(169448);
            ((System.Windows.Forms.Control)(this.orderPanel)).Size = new System.Drawing.Size(1305, 34);
            ((System.Windows.Forms.Control)(this.orderPanel)).TabIndex = 2;
            // 
            // chargesActionButton
            // 
            ((System.Windows.Forms.Control)(this.chargesActionButton)).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            ((DevExpress.XtraEditors.BaseStyleControl)(this.chargesActionButton)).Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            ((DevExpress.XtraEditors.BaseStyleControl)(this.chargesActionButton)).Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)(this.chargesActionButton)).Enabled = false;
            ((DevExpress.Utils.ImageOptions)(this.chargesActionButton.ImageOptions)).Image = global::LIS.Properties.Resources.save_oclimg16;
            ((System.Windows.Forms.Control)(this.chargesActionButton)).Location = new System.Drawing.Point(1159, 6);
            ((System.Windows.Forms.Control)(this.chargesActionButton)).Name = ResourceStrings.GetString2(106261);
            ((System.Windows.Forms.Control)(this.chargesActionButton)).Size = new System.Drawing.Size(134, 23);
            ((System.Windows.Forms.Control)(this.chargesActionButton)).TabIndex = 4;
            ((System.Windows.Forms.Control)(this.chargesActionButton)).Text = ResourceStrings.GetString2(69289);
            ((System.Windows.Forms.Control)(this.chargesActionButton)).Click += new System.EventHandler(this.OnReloadChargesClick);
            // 
            // chargeGrid
            // 
            this.chargeGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Standard;
            this.chargeGrid.DataSource = null;
            ((System.Windows.Forms.Control)(this.chargeGrid)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.chargeGrid)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.chargeGrid)).Name = ResourceStrings.GetString2(339321);
            this.chargeGrid.ReadOnly = false;
            this.chargeGrid.ShowBottomBorder = true;
            this.chargeGrid.ShowRadioButtonFilters = true;
            ((System.Windows.Forms.Control)(this.chargeGrid)).Size = new System.Drawing.Size(1305, 295);
            ((System.Windows.Forms.Control)(this.chargeGrid)).TabIndex = 0;
            // 
            // invoiceGrid
            // 
            this.invoiceGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Standard;
            this.invoiceGrid.DataSource = null;
            ((System.Windows.Forms.Control)(this.invoiceGrid)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.invoiceGrid)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.invoiceGrid)).Name = ResourceStrings.GetString2(267949);
            this.invoiceGrid.ReadOnly = false;
            this.invoiceGrid.ShowBottomBorder = true;
            this.invoiceGrid.ShowRadioButtonFilters = true;
            ((System.Windows.Forms.Control)(this.invoiceGrid)).Size = new System.Drawing.Size(1305, 246);
            ((System.Windows.Forms.Control)(this.invoiceGrid)).TabIndex = 0;
            // 
            // billingPanel
            // 
            ((DevExpress.XtraEditors.XtraScrollableControl)(this.billingPanel)).Appearance.BackColor = System.Drawing.Color.White;
            ((DevExpress.XtraEditors.XtraScrollableControl)(this.billingPanel)).Appearance.Options.UseBackColor = true;
            this.billingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)(this.billingPanel)).Controls.Add(this.captionPanel);
            ((System.Windows.Forms.Control)(this.billingPanel)).Controls.Add(this.headerPanel);
            ((System.Windows.Forms.Control)(this.billingPanel)).Controls.Add(this.footerPanel);
            ((System.Windows.Forms.Control)(this.billingPanel)).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)(this.billingPanel)).Location = new System.Drawing.Point(0, 280);
            ((System.Windows.Forms.Control)(this.billingPanel)).Name = ResourceStrings.GetString2(339354);
            ((System.Windows.Forms.Control)(this.billingPanel)).Size = new System.Drawing.Size(1305, 43);
            ((System.Windows.Forms.Control)(this.billingPanel)).TabIndex = 6;
            // 
            // captionPanel
            // 
            ((System.Windows.Forms.Control)(this.captionPanel)).AutoSize = true;
            ((DevExpress.XtraEditors.XtraPanel)(this.captionPanel)).AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.captionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)(this.captionPanel)).Controls.Add(this.captionLabel);
            ((System.Windows.Forms.Control)(this.captionPanel)).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)(this.captionPanel)).Location = new System.Drawing.Point(1111, 0);
            ((System.Windows.Forms.Control)(this.captionPanel)).Name = ResourceStrings.GetString2(339530);
            ((System.Windows.Forms.Control)(this.captionPanel)).Size = new System.Drawing.Size(94, 43);
            ((System.Windows.Forms.Control)(this.captionPanel)).TabIndex = 7;
            // 
            // captionLabel
            // 
            this.captionLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25F, System.Drawing.FontStyle.Bold);
            this.captionLabel.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)(this.captionLabel)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.captionLabel)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.captionLabel)).Name = ResourceStrings.GetString2(339557);
            ((System.Windows.Forms.Control)(this.captionLabel)).Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            ((System.Windows.Forms.Control)(this.captionLabel)).Size = new System.Drawing.Size(94, 19);
            ((System.Windows.Forms.Control)(this.captionLabel)).TabIndex = 0;
            ((System.Windows.Forms.Control)(this.captionLabel)).Text = ResourceStrings.GetString2(339594);
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)(this.headerPanel)).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)(this.headerPanel)).Location = new System.Drawing.Point(1205, 0);
            ((System.Windows.Forms.Control)(this.headerPanel)).Name = ResourceStrings.GetString2(339629);
            ((System.Windows.Forms.Control)(this.headerPanel)).Size = new System.Drawing.Size(18, 43);
            ((System.Windows.Forms.Control)(this.headerPanel)).TabIndex = 8;
            // 
            // footerPanel
            // 
            ((System.Windows.Forms.Control)(this.footerPanel)).AutoSize = true;
            ((DevExpress.XtraEditors.XtraPanel)(this.footerPanel)).AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)(this.footerPanel)).Controls.Add(this.infoLabel);
            ((System.Windows.Forms.Control)(this.footerPanel)).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)(this.footerPanel)).Location = new System.Drawing.Point(1223, 0);
            ((System.Windows.Forms.Control)(this.footerPanel)).Name = ResourceStrings.GetString2(339658);
            ((System.Windows.Forms.Control)(this.footerPanel)).Size = new System.Drawing.Size(82, 43);
            ((System.Windows.Forms.Control)(this.footerPanel)).TabIndex = 9;
            // 
            // infoLabel
            // 
            this.infoLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25F, System.Drawing.FontStyle.Bold);
            this.infoLabel.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)(this.infoLabel)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.infoLabel)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.infoLabel)).Name = ResourceStrings.GetString2(339679);
            ((System.Windows.Forms.Control)(this.infoLabel)).Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            ((System.Windows.Forms.Control)(this.infoLabel)).Size = new System.Drawing.Size(82, 19);
            ((System.Windows.Forms.Control)(this.infoLabel)).TabIndex = 1;
            ((System.Windows.Forms.Control)(this.infoLabel)).Text = ResourceStrings.GetString2(340713);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 150;
            this.refreshTimer.Tick += new System.EventHandler(this.OnAnimationTick);
            // 
            // statusPanel
            // 
            this.statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)(this.statusPanel)).Controls.Add(this.invoiceGrid);
            ((System.Windows.Forms.Control)(this.statusPanel)).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)(this.statusPanel)).Location = new System.Drawing.Point(0, 34);
            ((System.Windows.Forms.Control)(this.statusPanel)).Name = ResourceStrings.GetString2(339739);
            ((System.Windows.Forms.Control)(this.statusPanel)).Size = new System.Drawing.Size(1305, 246);
            ((System.Windows.Forms.Control)(this.statusPanel)).TabIndex = 7;
            // 
            // bottomGridPanel
            // 
            this.bottomGridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)(this.bottomGridPanel)).Controls.Add(this.chargeGrid);
            ((System.Windows.Forms.Control)(this.bottomGridPanel)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.bottomGridPanel)).Location = new System.Drawing.Point(0, 323);
            ((System.Windows.Forms.Control)(this.bottomGridPanel)).Name = ResourceStrings.GetString2(339766);
            ((System.Windows.Forms.Control)(this.bottomGridPanel)).Size = new System.Drawing.Size(1305, 295);
            ((System.Windows.Forms.Control)(this.bottomGridPanel)).TabIndex = 8;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)(this.buttonPanel)).Controls.Add(this.bottomGridPanel);
            ((System.Windows.Forms.Control)(this.buttonPanel)).Controls.Add(this.billingPanel);
            ((System.Windows.Forms.Control)(this.buttonPanel)).Controls.Add(this.statusPanel);
            ((System.Windows.Forms.Control)(this.buttonPanel)).Controls.Add(this.orderPanel);
            ((System.Windows.Forms.Control)(this.buttonPanel)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.buttonPanel)).Location = new System.Drawing.Point(0, 4);
            ((System.Windows.Forms.Control)(this.buttonPanel)).Name = ResourceStrings.GetString2(133505);
            ((System.Windows.Forms.Control)(this.buttonPanel)).Size = new System.Drawing.Size(1305, 618);
            ((System.Windows.Forms.Control)(this.buttonPanel)).TabIndex = 8;
            // 
            // BillingChargeForm
            // 
            ((DevExpress.XtraEditors.XtraForm)this).Appearance.BackColor = System.Drawing.Color.White;
            ((DevExpress.XtraEditors.XtraForm)this).Appearance.ForeColor = System.Drawing.Color.Black;
            ((DevExpress.XtraEditors.XtraForm)this).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.XtraForm)this).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.XtraForm)this).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.XtraForm)this).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.XtraForm)this).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((System.Windows.Forms.ContainerControl)(this)).AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ((System.Windows.Forms.ContainerControl)(this)).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.Windows.Forms.Form)(this)).ClientSize = new System.Drawing.Size(1305, 622);
            ((System.Windows.Forms.Control)(this)).Controls.Add(this.buttonPanel);
            ((System.Windows.Forms.Control)(this)).MaximumSize = new System.Drawing.Size(1339, 3000);
            ((System.Windows.Forms.Control)(this)).MinimumSize = new System.Drawing.Size(1339, 684);
            ((System.Windows.Forms.Control)(this)).Name = ResourceStrings.GetString2(347891);
            ((System.Windows.Forms.Form)(this)).SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.Windows.Forms.Control)(this)).Text = ResourceStrings.GetString2(347938);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.HeaderPanel, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.buttonPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.orderPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.billingPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.billingPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.billingPanel)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.captionPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.captionPanel)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.footerPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.footerPanel)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.statusPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomGridPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.bottomGridPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.buttonPanel)).ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
#pragma warning restore 1591
