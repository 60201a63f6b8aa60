namespace App.Billing
{
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'type_or_member'
    internal partial class ReviewReleaseForm : ScannerForm
    {

        void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ReviewReleaseForm));
            this.topPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.titleLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.closeButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.middlePanel = new global::DevExpress.XtraEditors.PanelControl();
            this.orderEditEntity = new global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.bottomPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.resultsTabControl = new global::DevExpress.XtraTab.XtraTabControl();
            this.documentsTabPage = new global::DevExpress.XtraTab.XtraTabPage();
            this.documentsGrid = new global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.casesTabPage = new global::DevExpress.XtraTab.XtraTabPage();
            this.casesGrid = new global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.microbiologyTabPage = new global::DevExpress.XtraTab.XtraTabPage();
            this.editorC = new global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.pageE = new global::DevExpress.XtraTab.XtraTabPage();
            this.editorE = new global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.pageF = new global::DevExpress.XtraTab.XtraTabPage();
            this.editorF = new global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.editResultsTabPage = new global::DevExpress.XtraTab.XtraTabPage();
            this.editResultsGrid = new global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.sidePanel = new global::DevExpress.XtraEditors.PanelControl();
            this.statusLabel = new global::DevExpress.XtraEditors.LabelControl();
            ((global::System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.middlePanel)).BeginInit();
            this.middlePanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.resultsTabControl)).BeginInit();
            this.resultsTabControl.SuspendLayout();
            this.documentsTabPage.SuspendLayout();
            this.casesTabPage.SuspendLayout();
            this.microbiologyTabPage.SuspendLayout();
            this.pageE.SuspendLayout();
            this.pageF.SuspendLayout();
            this.editResultsTabPage.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.sidePanel)).BeginInit();
            this.sidePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new global::System.Drawing.Size(1278, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.titleLabel);
            this.topPanel.Controls.Add(this.closeButton);
            this.topPanel.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new global::System.Drawing.Point(0, 4);
            this.topPanel.Name = "panelControl1";
            this.topPanel.Size = new global::System.Drawing.Size(1278, 35);
            this.topPanel.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.FontSizeDelta = 1;
            this.titleLabel.Appearance.Options.UseFont = true;
            this.titleLabel.Location = new global::System.Drawing.Point(3, 11);
            this.titleLabel.Name = "labelControl1";
            this.titleLabel.Size = new global::System.Drawing.Size(36, 14);
            this.titleLabel.TabIndex = 85;
            this.titleLabel.Text = "Filter:";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.closeButton.Appearance.Options.UseFont = true;
            this.closeButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.closeButton.Location = new global::System.Drawing.Point(1141, 7);
            this.closeButton.Name = "btn_Search";
            this.closeButton.Size = new global::System.Drawing.Size(134, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Search";
            this.closeButton.Click += new global::System.EventHandler(this.OnSelectOrdersClicked);
            // 
            // middlePanel
            // 
            this.middlePanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.middlePanel.Controls.Add(this.orderEditEntity);
            this.middlePanel.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.middlePanel.Location = new global::System.Drawing.Point(0, 39);
            this.middlePanel.Name = "panelFilter";
            this.middlePanel.Padding = new global::System.Windows.Forms.Padding(3);
            this.middlePanel.Size = new global::System.Drawing.Size(1278, 239);
            this.middlePanel.TabIndex = 1;
            // 
            // orderEditEntity
            // 
            this.orderEditEntity.CurrentReportType = global::MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.orderEditEntity.DataSource = null;
            this.orderEditEntity.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.orderEditEntity.Location = new global::System.Drawing.Point(3, 3);
            this.orderEditEntity.Name = "editGridContols";
            this.orderEditEntity.ReadOnly = false;
            this.orderEditEntity.ShowBottomBorder = true;
            this.orderEditEntity.ShowPageControl = global::DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            this.orderEditEntity.ShowRadioButtonFilters = true;
            this.orderEditEntity.ShowRadioButtonFiltersControl = false;
            this.orderEditEntity.Size = new global::System.Drawing.Size(1272, 233);
            this.orderEditEntity.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.resultsTabControl);
            this.bottomPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new global::System.Drawing.Point(0, 306);
            this.bottomPanel.Name = "panelGrids";
            this.bottomPanel.Padding = new global::System.Windows.Forms.Padding(3);
            this.bottomPanel.Size = new global::System.Drawing.Size(1278, 384);
            this.bottomPanel.TabIndex = 3;
            // 
            // resultsTabControl
            // 
            this.resultsTabControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.resultsTabControl.Location = new global::System.Drawing.Point(3, 3);
            this.resultsTabControl.Name = "xtraTabControl1";
            this.resultsTabControl.SelectedTabPage = this.documentsTabPage;
            this.resultsTabControl.Size = new global::System.Drawing.Size(1272, 378);
            this.resultsTabControl.TabIndex = 0;
            this.resultsTabControl.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.casesTabPage,
            this.documentsTabPage,
            this.microbiologyTabPage,
            this.pageE,
            this.pageF,
            this.editResultsTabPage});
            // 
            // documentsTabPage
            // 
            this.documentsTabPage.Controls.Add(this.documentsGrid);
            this.documentsTabPage.Name = "xtraTabPageProduct";
            this.documentsTabPage.PageVisible = false;
            this.documentsTabPage.Size = new global::System.Drawing.Size(1270, 353);
            this.documentsTabPage.Text = "Product";
            // 
            // documentsGrid
            // 
            this.documentsGrid.CurrentReportType = global::MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.documentsGrid.DataSource = null;
            this.documentsGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.documentsGrid.Location = new global::System.Drawing.Point(0, 0);
            this.documentsGrid.Name = "editGridProduct";
            this.documentsGrid.ReadOnly = false;
            this.documentsGrid.ShowRadioButtonFilters = false;
            this.documentsGrid.Size = new global::System.Drawing.Size(1270, 353);
            this.documentsGrid.TabIndex = 1;
            // 
            // casesTabPage
            // 
            this.casesTabPage.Controls.Add(this.casesGrid);
            this.casesTabPage.Name = "xtraTabPageSite";
            this.casesTabPage.PageVisible = false;
            this.casesTabPage.Size = new global::System.Drawing.Size(1270, 185);
            this.casesTabPage.Text = "Site";
            // 
            // casesGrid
            // 
            this.casesGrid.CurrentReportType = global::MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.casesGrid.DataSource = null;
            this.casesGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.casesGrid.Location = new global::System.Drawing.Point(0, 0);
            this.casesGrid.Name = "editGridSite";
            this.casesGrid.ReadOnly = false;
            this.casesGrid.ShowRadioButtonFilters = false;
            this.casesGrid.Size = new global::System.Drawing.Size(1270, 185);
            this.casesGrid.TabIndex = 1;
            // 
            // microbiologyTabPage
            // 
            this.microbiologyTabPage.Controls.Add(this.editorC);
            this.microbiologyTabPage.Name = "xtraTabPageArea";
            this.microbiologyTabPage.PageVisible = false;
            this.microbiologyTabPage.Size = new global::System.Drawing.Size(1270, 185);
            this.microbiologyTabPage.Text = "Area";
            // 
            // editorC
            // 
            this.editorC.CurrentReportType = global::MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.editorC.DataSource = null;
            this.editorC.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.editorC.Location = new global::System.Drawing.Point(0, 0);
            this.editorC.Name = "editGridArea";
            this.editorC.ReadOnly = false;
            this.editorC.ShowRadioButtonFilters = false;
            this.editorC.Size = new global::System.Drawing.Size(1270, 185);
            this.editorC.TabIndex = 2;
            // 
            // pageE
            // 
            this.pageE.Controls.Add(this.editorE);
            this.pageE.Name = "xtraTabPageDept";
            this.pageE.PageVisible = false;
            this.pageE.Size = new global::System.Drawing.Size(1270, 185);
            this.pageE.Text = "Department";
            // 
            // editorE
            // 
            this.editorE.CurrentReportType = global::MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.editorE.DataSource = null;
            this.editorE.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.editorE.Location = new global::System.Drawing.Point(0, 0);
            this.editorE.Name = "editGridDept";
            this.editorE.ReadOnly = false;
            this.editorE.ShowRadioButtonFilters = false;
            this.editorE.Size = new global::System.Drawing.Size(1270, 185);
            this.editorE.TabIndex = 1;
            // 
            // pageF
            // 
            this.pageF.Controls.Add(this.editorF);
            this.pageF.Name = "xtraTabPageValue";
            this.pageF.PageVisible = false;
            this.pageF.Size = new global::System.Drawing.Size(1270, 185);
            this.pageF.Text = "Value";
            // 
            // editorF
            // 
            this.editorF.CurrentReportType = global::MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.editorF.DataSource = null;
            this.editorF.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.editorF.Location = new global::System.Drawing.Point(0, 0);
            this.editorF.Name = "editGridValue";
            this.editorF.ReadOnly = false;
            this.editorF.ShowRadioButtonFilters = false;
            this.editorF.Size = new global::System.Drawing.Size(1270, 185);
            this.editorF.TabIndex = 0;
            // 
            // editResultsTabPage
            // 
            this.editResultsTabPage.Controls.Add(this.editResultsGrid);
            this.editResultsTabPage.Name = ResourceStrings.GetString2(211059);
            this.editResultsTabPage.PageVisible = false;
            this.editResultsTabPage.Size = new global::System.Drawing.Size(1270, 185);
            this.editResultsTabPage.Text = ResourceStrings.GetString2(16960);
            // 
            // editResultsGrid
            // 
            this.editResultsGrid.CurrentReportType = global::MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.editResultsGrid.DataSource = null;
            this.editResultsGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.editResultsGrid.Location = new global::System.Drawing.Point(0, 0);
            this.editResultsGrid.Name = ResourceStrings.GetString2(211092);
            this.editResultsGrid.ReadOnly = false;
            this.editResultsGrid.ShowRadioButtonFilters = false;
            this.editResultsGrid.Size = new global::System.Drawing.Size(1270, 185);
            this.editResultsGrid.TabIndex = 1;
            // 
            // sidePanel
            // 
            this.sidePanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sidePanel.Controls.Add(this.statusLabel);
            this.sidePanel.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sidePanel.Location = new global::System.Drawing.Point(0, 278);
            this.sidePanel.Name = "barProgress";
            this.sidePanel.Size = new global::System.Drawing.Size(1278, 28);
            this.sidePanel.TabIndex = 5;
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.FontSizeDelta = 1;
            this.statusLabel.Appearance.Options.UseFont = true;
            this.statusLabel.Location = new global::System.Drawing.Point(5, 7);
            this.statusLabel.Name = "lblMessage";
            this.statusLabel.Size = new global::System.Drawing.Size(38, 14);
            this.statusLabel.TabIndex = 86;
            this.statusLabel.Text = "Label";
            // 
            // Appearance.Options
            // 
            this.Appearance.BackColor = global::System.Drawing.Color.White;
            this.Appearance.ForeColor = global::System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(1278, 690);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.sidePanel);
            this.Controls.Add(this.middlePanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "ProductCompendium";
            this.Text = "Product Compendium";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.middlePanel, 0);
            this.Controls.SetChildIndex(this.sidePanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.middlePanel)).EndInit();
            this.middlePanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.resultsTabControl)).EndInit();
            this.resultsTabControl.ResumeLayout(false);
            this.documentsTabPage.ResumeLayout(false);
            this.casesTabPage.ResumeLayout(false);
            this.microbiologyTabPage.ResumeLayout(false);
            this.pageE.ResumeLayout(false);
            this.pageF.ResumeLayout(false);
            this.editResultsTabPage.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.sidePanel)).EndInit();
            this.sidePanel.ResumeLayout(false);
            this.sidePanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'type_or_member'
}
