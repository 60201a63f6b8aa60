using System.ComponentModel;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing
{
    using System.Windows.Forms;
    using DevExpress.XtraGrid;
    using MIVITIX.LIS.ExpressBasicForm;

    partial class InvoicePatientForm
    {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoicePatientForm));
            this.confirmButton = new DevExpress.XtraEditors.SimpleButton();
            this.invoiceGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.headerPanel2 = new DevExpress.XtraEditors.PanelControl();
            this.secondaryButton = new DevExpress.XtraEditors.SimpleButton();
            this.chargeGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.chargesPanel = new DevExpress.XtraEditors.PanelControl();
            this.captionPanel = new DevExpress.XtraEditors.PanelControl();
            this.captionLabel = new DevExpress.XtraEditors.LabelControl();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.topGridPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel2)).BeginInit();
            this.headerPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chargesPanel)).BeginInit();
            this.chargesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
            this.captionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            this.footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topGridPanel)).BeginInit();
            this.topGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1305, 4);
            // 
            // confirmButton
            // 
            this.confirmButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.confirmButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.confirmButton.Appearance.Options.UseFont = true;
            this.confirmButton.Enabled = false;
            this.confirmButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.confirmButton.Location = new System.Drawing.Point(1168, 7);
            this.confirmButton.Name = "btnRelease";
            this.confirmButton.Size = new System.Drawing.Size(134, 23);
            this.confirmButton.TabIndex = 4;
            this.confirmButton.Text = "Tested";
            this.confirmButton.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // invoiceGrid
            // 
            this.invoiceGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Default;
            this.invoiceGrid.DataSource = null;
            this.invoiceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoiceGrid.Location = new System.Drawing.Point(0, 0);
            this.invoiceGrid.Name = "egrdQueue";
            this.invoiceGrid.ReadOnly = true;
            this.invoiceGrid.ShowBottomBorder = true;
            this.invoiceGrid.ShowRadioButtonFilters = true;
            this.invoiceGrid.Size = new System.Drawing.Size(1305, 247);
            this.invoiceGrid.TabIndex = 0;
            // 
            // headerPanel2
            // 
            this.headerPanel2.Appearance.BackColor = System.Drawing.Color.White;
            this.headerPanel2.Appearance.Options.UseBackColor = true;
            this.headerPanel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel2.Controls.Add(this.captionPanel);
            this.headerPanel2.Controls.Add(this.headerPanel);
            this.headerPanel2.Controls.Add(this.footerPanel);
            this.headerPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel2.Location = new System.Drawing.Point(0, 285);
            this.headerPanel2.Name = "pnlMain";
            this.headerPanel2.Size = new System.Drawing.Size(1305, 43);
            this.headerPanel2.TabIndex = 6;
            // 
            // secondaryButton
            // 
            this.secondaryButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.secondaryButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.secondaryButton.Appearance.Options.UseFont = true;
            this.secondaryButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.ImageOptions.Image")));
            this.secondaryButton.Location = new System.Drawing.Point(1028, 7);
            this.secondaryButton.Name = "btnRefresh";
            this.secondaryButton.Size = new System.Drawing.Size(134, 23);
            this.secondaryButton.TabIndex = 2;
            this.secondaryButton.Text = "Refresh";
            this.secondaryButton.Click += new System.EventHandler(this.OnGridLoadedAsync);
            // 
            // chargeGrid
            // 
            this.chargeGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Default;
            this.chargeGrid.DataSource = null;
            this.chargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chargeGrid.Location = new System.Drawing.Point(0, 0);
            this.chargeGrid.Name = "egrdDetail";
            this.chargeGrid.ReadOnly = true;
            this.chargeGrid.ShowBottomBorder = true;
            this.chargeGrid.ShowRadioButtonFilters = true;
            this.chargeGrid.Size = new System.Drawing.Size(1305, 290);
            this.chargeGrid.TabIndex = 0;
            // 
            // chargesPanel
            // 
            this.chargesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.chargesPanel.Controls.Add(this.confirmButton);
            this.chargesPanel.Controls.Add(this.secondaryButton);
            this.chargesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.chargesPanel.Location = new System.Drawing.Point(0, 0);
            this.chargesPanel.Name = "panelControl2";
            this.chargesPanel.Size = new System.Drawing.Size(1305, 38);
            this.chargesPanel.TabIndex = 4;
            // 
            // captionPanel
            // 
            this.captionPanel.AutoSize = true;
            this.captionPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.captionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.captionPanel.Controls.Add(this.captionLabel);
            this.captionPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.captionPanel.Location = new System.Drawing.Point(1114, 0);
            this.captionPanel.Name = "panelControl6";
            this.captionPanel.Size = new System.Drawing.Size(94, 43);
            this.captionPanel.TabIndex = 9;
            // 
            // captionLabel
            // 
            this.captionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.captionLabel.Appearance.Options.UseFont = true;
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionLabel.Location = new System.Drawing.Point(0, 0);
            this.captionLabel.Name = "lblTotalResults";
            this.captionLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.captionLabel.Size = new System.Drawing.Size(94, 19);
            this.captionLabel.TabIndex = 0;
            this.captionLabel.Text = "Total results: 0";
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 150;
            this.refreshTimer.Tick += new System.EventHandler(this.OnLoaderTick);
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.headerPanel.Location = new System.Drawing.Point(1208, 0);
            this.headerPanel.Name = "panelControl7";
            this.headerPanel.Size = new System.Drawing.Size(18, 43);
            this.headerPanel.TabIndex = 8;
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.invoiceGrid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridPanel.Location = new System.Drawing.Point(0, 38);
            this.gridPanel.Name = "panelControl1";
            this.gridPanel.Size = new System.Drawing.Size(1305, 247);
            this.gridPanel.TabIndex = 7;
            // 
            // footerPanel
            // 
            this.footerPanel.AutoSize = true;
            this.footerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footerPanel.Controls.Add(this.statusLabel);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.footerPanel.Location = new System.Drawing.Point(1226, 0);
            this.footerPanel.Name = "panelControl9";
            this.footerPanel.Size = new System.Drawing.Size(79, 43);
            this.footerPanel.TabIndex = 7;
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLabel.Appearance.Options.UseFont = true;
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Location = new System.Drawing.Point(0, 0);
            this.statusLabel.Name = "lblTotalResultsValue";
            this.statusLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.statusLabel.Size = new System.Drawing.Size(79, 19);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = "detail value";
            // 
            // topGridPanel
            // 
            this.topGridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topGridPanel.Controls.Add(this.chargeGrid);
            this.topGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topGridPanel.Location = new System.Drawing.Point(0, 328);
            this.topGridPanel.Name = "panelControl4";
            this.topGridPanel.Size = new System.Drawing.Size(1305, 290);
            this.topGridPanel.TabIndex = 8;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.topGridPanel);
            this.bottomPanel.Controls.Add(this.headerPanel2);
            this.bottomPanel.Controls.Add(this.gridPanel);
            this.bottomPanel.Controls.Add(this.chargesPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 4);
            this.bottomPanel.Name = "panelControl5";
            this.bottomPanel.Size = new System.Drawing.Size(1305, 618);
            this.bottomPanel.TabIndex = 8;
            // 
            // InvoicePatientForm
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
            this.Controls.Add(this.bottomPanel);
            this.MaximumSize = new System.Drawing.Size(1339, 3000);
            this.MinimumSize = new System.Drawing.Size(1339, 684);
            this.Name = "UltrasoundReleaseQueueForm";
            this.Text = "QueueForm";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel2)).EndInit();
            this.headerPanel2.ResumeLayout(false);
            this.headerPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chargesPanel)).EndInit();
            this.chargesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
            this.captionPanel.ResumeLayout(false);
            this.captionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.footerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topGridPanel)).EndInit();
            this.topGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
