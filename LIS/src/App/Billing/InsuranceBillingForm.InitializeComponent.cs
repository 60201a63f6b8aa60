/*
 * Builds the form's docked layout: a button bar, two grids, and a status strip between them with
 * hidden progress controls.
 */
using MIVITIX.Core.Shared.Enums;


namespace App.Billing
{

    internal partial class InsuranceBillingForm : ScannerForm
    {

        #region Methods

        #region InitializeComponent

        /// <summary>
        /// Docked children stack in reverse order of adding, so ordersPanel sits on top, then
        /// summaryPanel, then chargesPanel, and insurancePanel fills the rest.
        /// </summary>
        void InitializeComponent()
        {
            this.ordersPanel = new DevExpress.XtraEditors.PanelControl();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.chargeGrid2 = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.chargeGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.chargesPanel = new DevExpress.XtraEditors.PanelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.chargeTotalLabel = new DevExpress.XtraEditors.LabelControl();
            this.edgePanel = new DevExpress.XtraEditors.PanelControl();
            this.farRightPanel = new DevExpress.XtraEditors.PanelControl();
            this.chargesTotalLabel = new DevExpress.XtraEditors.LabelControl();
            this.summaryPanel = new DevExpress.XtraEditors.PanelControl();
            this.insurancePanel = new DevExpress.XtraEditors.PanelControl();
            this.contentPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ordersPanel)).BeginInit();
            this.ordersPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chargesPanel)).BeginInit();
            this.chargesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edgePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.farRightPanel)).BeginInit();
            this.farRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryPanel)).BeginInit();
            this.summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insurancePanel)).BeginInit();
            this.insurancePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1305, 4);
            // 
            // ordersPanel
            // 
            this.ordersPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ordersPanel.Controls.Add(this.refreshButton);
            this.ordersPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ordersPanel.Location = new System.Drawing.Point(0, 0);
            this.ordersPanel.Name = "panelRightBottom";
            this.ordersPanel.Size = new System.Drawing.Size(1305, 34);
            this.ordersPanel.TabIndex = 2;
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.refreshButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.refreshButton.Appearance.Options.UseFont = true;
            this.refreshButton.Enabled = false;
            this.refreshButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.refreshButton.Location = new System.Drawing.Point(1166, 5);
            this.refreshButton.Name = "simpleButtonSaveFile";
            this.refreshButton.Size = new System.Drawing.Size(134, 23);
            this.refreshButton.TabIndex = 4;
            this.refreshButton.Text = "simpleButtonSaveFile";
            this.refreshButton.Click += (sender, e) => this.FormDataStateUpdated();
            // 
            // chargeGrid2
            // 
            this.chargeGrid2.CurrentReportType = ReportTypeEnum.None;
            this.chargeGrid2.DataSource = null;
            this.chargeGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chargeGrid2.Location = new System.Drawing.Point(0, 0);
            this.chargeGrid2.MinimumSize = new System.Drawing.Size(1305, 304);
            this.chargeGrid2.Name = "gridControlInvoices";
            this.chargeGrid2.ReadOnly = false;
            this.chargeGrid2.ShowBottomBorder = true;
            this.chargeGrid2.ShowRadioButtonFilters = true;
            this.chargeGrid2.Size = new System.Drawing.Size(1305, 304);
            this.chargeGrid2.TabIndex = 0;
            // 
            // chargeGrid
            // 
            this.chargeGrid.CurrentReportType = ReportTypeEnum.None;
            this.chargeGrid.DataSource = null;
            this.chargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chargeGrid.Location = new System.Drawing.Point(0, 0);
            this.chargeGrid.Name = "gridControlDetails";
            this.chargeGrid.ReadOnly = false;
            this.chargeGrid.ShowBottomBorder = true;
            this.chargeGrid.ShowRadioButtonFilters = true;
            this.chargeGrid.Size = new System.Drawing.Size(1305, 256);
            this.chargeGrid.TabIndex = 0;
            // 
            // chargesPanel
            // 
            this.chargesPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.chargesPanel.Appearance.Options.UseBackColor = true;
            this.chargesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.chargesPanel.Controls.Add(this.progressBar);
            this.chargesPanel.Controls.Add(this.statusLabel);
            this.chargesPanel.Controls.Add(this.filterPanel);
            this.chargesPanel.Controls.Add(this.edgePanel);
            this.chargesPanel.Controls.Add(this.farRightPanel);
            this.chargesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.chargesPanel.Location = new System.Drawing.Point(0, 290);
            this.chargesPanel.Name = "panelTopLine";
            this.chargesPanel.Size = new System.Drawing.Size(1305, 43);
            this.chargesPanel.TabIndex = 6;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(431, 13);
            this.progressBar.Name = "progressBarControl1";
            this.progressBar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(515, 16);
            this.progressBar.TabIndex = 8;
            this.progressBar.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLabel.Appearance.Options.UseFont = true;
            this.statusLabel.Location = new System.Drawing.Point(250, 13);
            this.statusLabel.Name = "labelStatusMsg";
            this.statusLabel.Size = new System.Drawing.Size(76, 13);
            this.statusLabel.TabIndex = 7;
            this.statusLabel.Text = "labelStatusMsg";
            this.statusLabel.Visible = false;
            // 
            // filterPanel
            // 
            this.filterPanel.AutoSize = true;
            this.filterPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.chargeTotalLabel);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.filterPanel.Location = new System.Drawing.Point(1074, 0);
            this.filterPanel.Name = "panelBottom";
            this.filterPanel.Size = new System.Drawing.Size(114, 43);
            this.filterPanel.TabIndex = 5;
            // 
            // chargeTotalLabel
            // 
            this.chargeTotalLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chargeTotalLabel.Appearance.Options.UseFont = true;
            this.chargeTotalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chargeTotalLabel.Location = new System.Drawing.Point(0, 0);
            this.chargeTotalLabel.Name = "labelProcessStatus";
            this.chargeTotalLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.chargeTotalLabel.Size = new System.Drawing.Size(114, 19);
            this.chargeTotalLabel.TabIndex = 2;
            this.chargeTotalLabel.Text = "labelProcessStatus";
            // 
            // edgePanel
            // 
            this.edgePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.edgePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.edgePanel.Location = new System.Drawing.Point(1188, 0);
            this.edgePanel.Name = "panelLeftBottom";
            this.edgePanel.Size = new System.Drawing.Size(18, 43);
            this.edgePanel.TabIndex = 4;
            // 
            // farRightPanel
            // 
            this.farRightPanel.AutoSize = true;
            this.farRightPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.farRightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.farRightPanel.Controls.Add(this.chargesTotalLabel);
            this.farRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.farRightPanel.Location = new System.Drawing.Point(1206, 0);
            this.farRightPanel.Name = "panelLeftBottomInnerchild1";
            this.farRightPanel.Size = new System.Drawing.Size(99, 43);
            this.farRightPanel.TabIndex = 3;
            // 
            // chargesTotalLabel
            // 
            this.chargesTotalLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chargesTotalLabel.Appearance.Options.UseFont = true;
            this.chargesTotalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chargesTotalLabel.Location = new System.Drawing.Point(0, 0);
            this.chargesTotalLabel.Name = "labelStatus";
            this.chargesTotalLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.chargesTotalLabel.Size = new System.Drawing.Size(99, 19);
            this.chargesTotalLabel.TabIndex = 0;
            this.chargesTotalLabel.Text = "labelStatus";
            // 
            // summaryPanel
            // 
            this.summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.summaryPanel.Controls.Add(this.chargeGrid);
            this.summaryPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.summaryPanel.Location = new System.Drawing.Point(0, 34);
            this.summaryPanel.Name = "panelBorderGrid";
            this.summaryPanel.Size = new System.Drawing.Size(1305, 256);
            this.summaryPanel.TabIndex = 7;
            // 
            // insurancePanel
            // 
            this.insurancePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.insurancePanel.Controls.Add(this.chargeGrid2);
            this.insurancePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insurancePanel.Location = new System.Drawing.Point(0, 333);
            this.insurancePanel.Name = "panelControlCenter";
            this.insurancePanel.Size = new System.Drawing.Size(1305, 285);
            this.insurancePanel.TabIndex = 0;
            // 
            // contentPanel
            // 
            this.contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.contentPanel.Controls.Add(this.insurancePanel);
            this.contentPanel.Controls.Add(this.chargesPanel);
            this.contentPanel.Controls.Add(this.summaryPanel);
            this.contentPanel.Controls.Add(this.ordersPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 4);
            this.contentPanel.Name = "panelCenterBorder";
            this.contentPanel.Size = new System.Drawing.Size(1305, 618);
            this.contentPanel.TabIndex = 1;
            // 
            // InsuranceBillingForm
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
            this.Controls.Add(this.contentPanel);
            this.MaximumSize = new System.Drawing.Size(1339, 3000);
            this.MinimumSize = new System.Drawing.Size(1339, 684);
            this.Name = "InvoiceInsuranceForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "InvoiceInsuranceForm";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ordersPanel)).EndInit();
            this.ordersPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chargesPanel)).EndInit();
            this.chargesPanel.ResumeLayout(false);
            this.chargesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edgePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.farRightPanel)).EndInit();
            this.farRightPanel.ResumeLayout(false);
            this.farRightPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryPanel)).EndInit();
            this.summaryPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.insurancePanel)).EndInit();
            this.insurancePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion InitializeComponent

        private void RefreshData()
        {
            this.invoiceInsurances.SaveLayout();
        }

        #endregion Methods

    }

}
