/*
 * Lays out the form's two grids, buttons and summary labels, and starts a 150 ms timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        /// <summary>
        /// Layout stays suspended until every child control is added and configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.invoiceGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.topButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelLoadButton = new DevExpress.XtraEditors.SimpleButton();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.amountTotalLabel = new DevExpress.XtraEditors.LabelControl();
            this.rightPanel = new DevExpress.XtraEditors.PanelControl();
            this.farRightPanel = new DevExpress.XtraEditors.PanelControl();
            this.countSummaryLabel = new DevExpress.XtraEditors.LabelControl();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.chargeGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.chargePanel = new DevExpress.XtraEditors.PanelControl();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topButtonPanel)).BeginInit();
            this.topButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.farRightPanel)).BeginInit();
            this.farRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chargePanel)).BeginInit();
            this.chargePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            this.footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1305, 4);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.saveButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            this.saveButton.Appearance.Options.UseFont = true;
            this.saveButton.Enabled = false;
            this.saveButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(1168, 6);
            this.saveButton.Name = ResourceStrings.GetString2(106261);
            this.saveButton.Size = new System.Drawing.Size(134, 23);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = ResourceStrings.GetString2(118930);
            this.saveButton.Click += new System.EventHandler(this.OnShownAsync);
            // 
            // invoiceGrid
            // 
            this.invoiceGrid.CurrentReportType = default(MIVITIX.Core.Shared.Enums.ReportTypeEnum);
            this.invoiceGrid.DataSource = null;
            this.invoiceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoiceGrid.Location = new System.Drawing.Point(0, 0);
            this.invoiceGrid.Name = ResourceStrings.GetString2(339321);
            this.invoiceGrid.ReadOnly = true;
            this.invoiceGrid.ShowBottomBorder = true;
            this.invoiceGrid.ShowRadioButtonFilters = true;
            this.invoiceGrid.Size = new System.Drawing.Size(1305, 273);
            this.invoiceGrid.TabIndex = 0;
            // 
            // topButtonPanel
            // 
            this.topButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topButtonPanel.Controls.Add(this.saveButton);
            this.topButtonPanel.Controls.Add(this.cancelLoadButton);
            this.topButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topButtonPanel.Location = new System.Drawing.Point(0, 0);
            this.topButtonPanel.Name = ResourceStrings.GetString2(209034);
            this.topButtonPanel.Size = new System.Drawing.Size(1305, 38);
            this.topButtonPanel.TabIndex = 4;
            // 
            // cancelLoadButton
            // 
            this.cancelLoadButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cancelLoadButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            this.cancelLoadButton.Appearance.Options.UseFont = true;
            this.cancelLoadButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.cancelLoadButton.Location = new System.Drawing.Point(1028, 6);
            this.cancelLoadButton.Name = ResourceStrings.GetString2(169358);
            this.cancelLoadButton.Size = new System.Drawing.Size(134, 23);
            this.cancelLoadButton.TabIndex = 2;
            this.cancelLoadButton.Text = ResourceStrings.GetString2(327282);
            this.cancelLoadButton.Click += new System.EventHandler(this.RefreshInvoicesAsync);
            // 
            // filterPanel
            // 
            this.filterPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.filterPanel.Appearance.Options.UseBackColor = true;
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.bottomPanel);
            this.filterPanel.Controls.Add(this.rightPanel);
            this.filterPanel.Controls.Add(this.farRightPanel);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(0, 302);
            this.filterPanel.Name = ResourceStrings.GetString2(339354);
            this.filterPanel.Size = new System.Drawing.Size(1305, 43);
            this.filterPanel.TabIndex = 6;
            // 
            // bottomPanel
            // 
            this.bottomPanel.AutoSize = true;
            this.bottomPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.amountTotalLabel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.bottomPanel.Location = new System.Drawing.Point(1111, 0);
            this.bottomPanel.Name = ResourceStrings.GetString2(339530);
            this.bottomPanel.Size = new System.Drawing.Size(94, 43);
            this.bottomPanel.TabIndex = 8;
            // 
            // amountTotalLabel
            // 
            this.amountTotalLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25f, System.Drawing.FontStyle.Bold);
            this.amountTotalLabel.Appearance.Options.UseFont = true;
            this.amountTotalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.amountTotalLabel.Location = new System.Drawing.Point(0, 0);
            this.amountTotalLabel.Name = ResourceStrings.GetString2(339557);
            this.amountTotalLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.amountTotalLabel.Size = new System.Drawing.Size(94, 19);
            this.amountTotalLabel.TabIndex = 0;
            this.amountTotalLabel.Text = ResourceStrings.GetString2(339594);
            // 
            // rightPanel
            // 
            this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(1205, 0);
            this.rightPanel.Name = ResourceStrings.GetString2(339629);
            this.rightPanel.Size = new System.Drawing.Size(18, 43);
            this.rightPanel.TabIndex = 7;
            // 
            // farRightPanel
            // 
            this.farRightPanel.AutoSize = true;
            this.farRightPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.farRightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.farRightPanel.Controls.Add(this.countSummaryLabel);
            this.farRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.farRightPanel.Location = new System.Drawing.Point(1223, 0);
            this.farRightPanel.Name = ResourceStrings.GetString2(339658);
            this.farRightPanel.Size = new System.Drawing.Size(82, 43);
            this.farRightPanel.TabIndex = 2;
            // 
            // countSummaryLabel
            // 
            this.countSummaryLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25f, System.Drawing.FontStyle.Bold);
            this.countSummaryLabel.Appearance.Options.UseFont = true;
            this.countSummaryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countSummaryLabel.Location = new System.Drawing.Point(0, 0);
            this.countSummaryLabel.Name = ResourceStrings.GetString2(339679);
            this.countSummaryLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.countSummaryLabel.Size = new System.Drawing.Size(82, 19);
            this.countSummaryLabel.TabIndex = 1;
            this.countSummaryLabel.Text = ResourceStrings.GetString2(340713);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 150;
            this.refreshTimer.Tick += new System.EventHandler(this.AdvanceLoadingFrame);
            // 
            // chargeGrid
            // 
            this.chargeGrid.CurrentReportType = default(MIVITIX.Core.Shared.Enums.ReportTypeEnum);
            this.chargeGrid.DataSource = null;
            this.chargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chargeGrid.Location = new System.Drawing.Point(0, 0);
            this.chargeGrid.Name = ResourceStrings.GetString2(267949);
            this.chargeGrid.ReadOnly = false;
            this.chargeGrid.ShowBottomBorder = true;
            this.chargeGrid.ShowRadioButtonFilters = true;
            this.chargeGrid.Size = new System.Drawing.Size(1305, 264);
            this.chargeGrid.TabIndex = 0;
            // 
            // chargePanel
            // 
            this.chargePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.chargePanel.Controls.Add(this.chargeGrid);
            this.chargePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.chargePanel.Location = new System.Drawing.Point(0, 38);
            this.chargePanel.Name = ResourceStrings.GetString2(339739);
            this.chargePanel.Size = new System.Drawing.Size(1305, 264);
            this.chargePanel.TabIndex = 7;
            // 
            // footerPanel
            // 
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footerPanel.Controls.Add(this.invoiceGrid);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerPanel.Location = new System.Drawing.Point(0, 345);
            this.footerPanel.Name = ResourceStrings.GetString2(339766);
            this.footerPanel.Size = new System.Drawing.Size(1305, 273);
            this.footerPanel.TabIndex = 8;
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.footerPanel);
            this.headerPanel.Controls.Add(this.filterPanel);
            this.headerPanel.Controls.Add(this.chargePanel);
            this.headerPanel.Controls.Add(this.topButtonPanel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerPanel.Location = new System.Drawing.Point(0, 4);
            this.headerPanel.Name = ResourceStrings.GetString2(133505);
            this.headerPanel.Size = new System.Drawing.Size(1305, 618);
            this.headerPanel.TabIndex = 8;
            // 
            // InvoiceChargeLoader
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1305, 622);
            this.Controls.Add(this.headerPanel);
            this.MaximumSize = new System.Drawing.Size(1339, 3000);
            this.MinimumSize = new System.Drawing.Size(1339, 684);
            this.Name = ResourceStrings.GetString2(347796);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = ResourceStrings.GetString2(347831);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.headerPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topButtonPanel)).EndInit();
            this.topButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.farRightPanel)).EndInit();
            this.farRightPanel.ResumeLayout(false);
            this.farRightPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chargePanel)).EndInit();
            this.chargePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            this.footerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
