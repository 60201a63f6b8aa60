namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportTransmitter));
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.orderCountLabel = new DevExpress.XtraEditors.LabelControl();
            this.loadButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.orderGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.commentSectionPanel = new DevExpress.XtraEditors.PanelControl();
            this.resultTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.extraPage = new DevExpress.XtraTab.XtraTabPage();
            this.microbiologyGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.chemistryPage = new DevExpress.XtraTab.XtraTabPage();
            this.chemistryGrid2 = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.cytologyPage = new DevExpress.XtraTab.XtraTabPage();
            this.cytologyGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.chemistryTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.chemistryGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.fifthPage = new DevExpress.XtraTab.XtraTabPage();
            this.microbiologyGrid2 = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.destinationPanel = new DevExpress.XtraEditors.PanelControl();
            this.destinationPicker = new LIS.Express.Controls.ExpressSingleDestinationPicker.ExpressSingleDestinationPicker();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.resultLabel = new DevExpress.XtraEditors.LabelControl();
            this.commentPanel = new LIS.Express.Controls.ExpressCommentPanel();
            this.commentTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.commentLabel = new DevExpress.XtraEditors.LabelControl();
            this.fourthPage = new DevExpress.XtraTab.XtraTabPage();
            this.hematologyGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentSectionPanel)).BeginInit();
            this.commentSectionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultTabControl)).BeginInit();
            this.resultTabControl.SuspendLayout();
            this.extraPage.SuspendLayout();
            this.chemistryPage.SuspendLayout();
            this.cytologyPage.SuspendLayout();
            this.chemistryTabPage.SuspendLayout();
            this.fifthPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            this.footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.destinationPanel)).BeginInit();
            this.destinationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextEdit.Properties)).BeginInit();
            this.fourthPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1278, 4);
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.orderCountLabel);
            this.headerPanel.Controls.Add(this.loadButton);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 4);
            this.headerPanel.Name = ResourceStrings.GetString2(158335);
            this.headerPanel.Size = new System.Drawing.Size(1278, 35);
            this.headerPanel.TabIndex = 0;
            // 
            // orderCountLabel
            // 
            this.orderCountLabel.Appearance.FontSizeDelta = 1;
            this.orderCountLabel.Appearance.Options.UseFont = true;
            this.orderCountLabel.Location = new System.Drawing.Point(3, 11);
            this.orderCountLabel.Name = ResourceStrings.GetString2(187994);
            this.orderCountLabel.Size = new System.Drawing.Size(36, 14);
            this.orderCountLabel.TabIndex = 85;
            this.orderCountLabel.Text = ResourceStrings.GetString2(17015);
            // 
            // loadButton
            // 
            this.loadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loadButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.loadButton.Appearance.Options.UseFont = true;
            this.loadButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.loadButton.Location = new System.Drawing.Point(1141, 7);
            this.loadButton.Name = ResourceStrings.GetString2(169358);
            this.loadButton.Size = new System.Drawing.Size(134, 23);
            this.loadButton.TabIndex = 5;
            this.loadButton.Text = ResourceStrings.GetString2(61887);
            this.loadButton.Click += new System.EventHandler(this.OnRefreshClicked);
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.orderGrid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridPanel.Location = new System.Drawing.Point(0, 39);
            this.gridPanel.Name = ResourceStrings.GetString2(210600);
            this.gridPanel.Padding = new System.Windows.Forms.Padding(3);
            this.gridPanel.Size = new System.Drawing.Size(1278, 239);
            this.gridPanel.TabIndex = 1;
            // 
            // orderGrid
            // 
            this.orderGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.NoReport;
            this.orderGrid.DataSource = null;
            this.orderGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderGrid.Location = new System.Drawing.Point(3, 3);
            this.orderGrid.Name = ResourceStrings.GetString2(210625);
            this.orderGrid.ReadOnly = false;
            this.orderGrid.ShowBottomBorder = true;
            this.orderGrid.ShowPageControl = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            this.orderGrid.ShowRadioButtonFilters = true;
            this.orderGrid.ShowRadioButtonFiltersControl = false;
            this.orderGrid.Size = new System.Drawing.Size(1272, 233);
            this.orderGrid.TabIndex = 0;
            // 
            // commentSectionPanel
            // 
            this.commentSectionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.commentSectionPanel.Controls.Add(this.resultTabControl);
            this.commentSectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentSectionPanel.Location = new System.Drawing.Point(0, 306);
            this.commentSectionPanel.Name = ResourceStrings.GetString2(210646);
            this.commentSectionPanel.Padding = new System.Windows.Forms.Padding(3);
            this.commentSectionPanel.Size = new System.Drawing.Size(1278, 216);
            this.commentSectionPanel.TabIndex = 3;
            // 
            // resultTabControl
            // 
            this.resultTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultTabControl.Location = new System.Drawing.Point(3, 3);
            this.resultTabControl.Name = ResourceStrings.GetString2(210677);
            this.resultTabControl.SelectedTabPage = this.extraPage;
            this.resultTabControl.Size = new System.Drawing.Size(1272, 210);
            this.resultTabControl.TabIndex = 0;
            this.resultTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.chemistryPage,
            this.extraPage,
            this.cytologyPage,
            this.chemistryTabPage,
            this.fourthPage,
            this.fifthPage});
            // 
            // extraPage
            // 
            this.extraPage.Controls.Add(this.microbiologyGrid);
            this.extraPage.Name = ResourceStrings.GetString2(210722);
            this.extraPage.PageVisible = false;
            this.extraPage.Size = new System.Drawing.Size(1270, 185);
            this.extraPage.Text = ResourceStrings.GetString2(17059);
            // 
            // microbiologyGrid
            // 
            this.microbiologyGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.NoReport;
            this.microbiologyGrid.DataSource = null;
            this.microbiologyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.microbiologyGrid.Location = new System.Drawing.Point(0, 0);
            this.microbiologyGrid.Name = ResourceStrings.GetString2(210761);
            this.microbiologyGrid.ReadOnly = false;
            this.microbiologyGrid.ShowRadioButtonFilters = false;
            this.microbiologyGrid.Size = new System.Drawing.Size(1270, 185);
            this.microbiologyGrid.TabIndex = 1;
            // 
            // chemistryPage
            // 
            this.chemistryPage.Controls.Add(this.chemistryGrid2);
            this.chemistryPage.Name = ResourceStrings.GetString2(187427);
            this.chemistryPage.PageVisible = false;
            this.chemistryPage.Size = new System.Drawing.Size(1270, 185);
            this.chemistryPage.Text = ResourceStrings.GetString2(187458);
            // 
            // chemistryGrid2
            // 
            this.chemistryGrid2.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.NoReport;
            this.chemistryGrid2.DataSource = null;
            this.chemistryGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chemistryGrid2.Location = new System.Drawing.Point(0, 0);
            this.chemistryGrid2.Name = ResourceStrings.GetString2(210794);
            this.chemistryGrid2.ReadOnly = false;
            this.chemistryGrid2.ShowRadioButtonFilters = false;
            this.chemistryGrid2.Size = new System.Drawing.Size(1270, 185);
            this.chemistryGrid2.TabIndex = 1;
            // 
            // cytologyPage
            // 
            this.cytologyPage.Controls.Add(this.cytologyGrid);
            this.cytologyPage.Name = ResourceStrings.GetString2(210819);
            this.cytologyPage.PageVisible = false;
            this.cytologyPage.Size = new System.Drawing.Size(1270, 185);
            this.cytologyPage.Text = ResourceStrings.GetString2(210237);
            // 
            // cytologyGrid
            // 
            this.cytologyGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.NoReport;
            this.cytologyGrid.DataSource = null;
            this.cytologyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cytologyGrid.Location = new System.Drawing.Point(0, 0);
            this.cytologyGrid.Name = ResourceStrings.GetString2(210868);
            this.cytologyGrid.ReadOnly = false;
            this.cytologyGrid.ShowRadioButtonFilters = false;
            this.cytologyGrid.Size = new System.Drawing.Size(1270, 185);
            this.cytologyGrid.TabIndex = 2;
            // 
            // chemistryTabPage
            // 
            this.chemistryTabPage.Controls.Add(this.chemistryGrid);
            this.chemistryTabPage.Name = ResourceStrings.GetString2(210911);
            this.chemistryTabPage.PageVisible = false;
            this.chemistryTabPage.Size = new System.Drawing.Size(1270, 185);
            this.chemistryTabPage.Text = ResourceStrings.GetString2(16057);
            // 
            // chemistryGrid
            // 
            this.chemistryGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.NoReport;
            this.chemistryGrid.DataSource = null;
            this.chemistryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chemistryGrid.Location = new System.Drawing.Point(0, 0);
            this.chemistryGrid.Name = ResourceStrings.GetString2(210946);
            this.chemistryGrid.ReadOnly = false;
            this.chemistryGrid.ShowRadioButtonFilters = false;
            this.chemistryGrid.Size = new System.Drawing.Size(1270, 185);
            this.chemistryGrid.TabIndex = 1;
            // 
            // fifthPage
            // 
            this.fifthPage.Controls.Add(this.microbiologyGrid2);
            this.fifthPage.Name = ResourceStrings.GetString2(211059);
            this.fifthPage.PageVisible = false;
            this.fifthPage.Size = new System.Drawing.Size(1270, 185);
            this.fifthPage.Text = ResourceStrings.GetString2(16960);
            // 
            // microbiologyGrid2
            // 
            this.microbiologyGrid2.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.NoReport;
            this.microbiologyGrid2.DataSource = null;
            this.microbiologyGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.microbiologyGrid2.Location = new System.Drawing.Point(0, 0);
            this.microbiologyGrid2.Name = ResourceStrings.GetString2(211092);
            this.microbiologyGrid2.ReadOnly = false;
            this.microbiologyGrid2.ShowRadioButtonFilters = false;
            this.microbiologyGrid2.Size = new System.Drawing.Size(1270, 185);
            this.microbiologyGrid2.TabIndex = 1;
            // 
            // footerPanel
            // 
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footerPanel.Controls.Add(this.statusLabel);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.footerPanel.Location = new System.Drawing.Point(0, 278);
            this.footerPanel.Name = ResourceStrings.GetString2(211119);
            this.footerPanel.Size = new System.Drawing.Size(1278, 28);
            this.footerPanel.TabIndex = 5;
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.FontSizeDelta = 1;
            this.statusLabel.Appearance.Options.UseFont = true;
            this.statusLabel.Location = new System.Drawing.Point(5, 7);
            this.statusLabel.Name = ResourceStrings.GetString2(160634);
            this.statusLabel.Size = new System.Drawing.Size(38, 14);
            this.statusLabel.TabIndex = 86;
            this.statusLabel.Text = ResourceStrings.GetString2(16656);
            // 
            // destinationPanel
            // 
            this.destinationPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.destinationPanel.Controls.Add(this.destinationPicker);
            this.destinationPanel.Controls.Add(this.saveButton);
            this.destinationPanel.Controls.Add(this.resultLabel);
            this.destinationPanel.Controls.Add(this.commentPanel);
            this.destinationPanel.Controls.Add(this.commentTextEdit);
            this.destinationPanel.Controls.Add(this.commentLabel);
            this.destinationPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.destinationPanel.Location = new System.Drawing.Point(0, 522);
            this.destinationPanel.Name = ResourceStrings.GetString2(213003);
            this.destinationPanel.Size = new System.Drawing.Size(1278, 168);
            this.destinationPanel.TabIndex = 4;
            // 
            // destinationPicker
            // 
            this.destinationPicker.Location = new System.Drawing.Point(595, 10);
            this.destinationPicker.Name = ResourceStrings.GetString2(254641);
            this.destinationPicker.Size = new System.Drawing.Size(505, 143);
            this.destinationPicker.TabIndex = 2;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.saveButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.saveButton.Appearance.Options.UseFont = true;
            this.saveButton.ImageOptions.Image = global::LIS.Properties.Resources.Sent;
            this.saveButton.Location = new System.Drawing.Point(1141, 17);
            this.saveButton.Name = ResourceStrings.GetString2(254704);
            this.saveButton.Size = new System.Drawing.Size(134, 23);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = ResourceStrings.GetString2(254719);
            this.saveButton.Click += new System.EventHandler(this.OnSettingsChanged);
            // 
            // resultLabel
            // 
            this.resultLabel.Appearance.FontSizeDelta = 1;
            this.resultLabel.Appearance.Options.UseFont = true;
            this.resultLabel.Location = new System.Drawing.Point(43, 52);
            this.resultLabel.Name = ResourceStrings.GetString2(193332);
            this.resultLabel.Size = new System.Drawing.Size(53, 14);
            this.resultLabel.TabIndex = 71;
            this.resultLabel.Text = ResourceStrings.GetString2(13781);
            // 
            // commentPanel
            // 
            this.commentPanel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(202076), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commentPanel.Appearance.Options.UseFont = true;
            this.commentPanel.CommentsText = "";
            this.commentPanel.FormattedText = "";
            this.commentPanel.IgnoredOnSearch = false;
            this.commentPanel.Location = new System.Drawing.Point(102, 52);
            this.commentPanel.Name = ResourceStrings.GetString2(254728);
            this.commentPanel.PlaneText = ResourceStrings.GetString2(105620);
            this.commentPanel.ShowCommentButton = true;
            this.commentPanel.Size = new System.Drawing.Size(467, 104);
            this.commentPanel.TabIndex = 1;
            // 
            // commentTextEdit
            // 
            this.commentTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.commentTextEdit.Location = new System.Drawing.Point(102, 20);
            this.commentTextEdit.Name = ResourceStrings.GetString2(254769);
            this.commentTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.commentTextEdit.SaveLiteral = true;
            this.commentTextEdit.Size = new System.Drawing.Size(431, 20);
            this.commentTextEdit.TabIndex = 0;
            // 
            // commentLabel
            // 
            this.commentLabel.Appearance.FontSizeDelta = 1;
            this.commentLabel.Appearance.Options.UseFont = true;
            this.commentLabel.Location = new System.Drawing.Point(43, 21);
            this.commentLabel.Name = ResourceStrings.GetString2(187967);
            this.commentLabel.Size = new System.Drawing.Size(53, 14);
            this.commentLabel.TabIndex = 68;
            this.commentLabel.Text = ResourceStrings.GetString2(254794);
            // 
            // fourthPage
            // 
            this.fourthPage.Controls.Add(this.hematologyGrid);
            this.fourthPage.Name = ResourceStrings.GetString2(210975);
            this.fourthPage.PageVisible = false;
            this.fourthPage.Size = new System.Drawing.Size(1270, 185);
            this.fourthPage.Text = ResourceStrings.GetString2(210274);
            // 
            // hematologyGrid
            // 
            this.hematologyGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.NoReport;
            this.hematologyGrid.DataSource = null;
            this.hematologyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hematologyGrid.Location = new System.Drawing.Point(0, 0);
            this.hematologyGrid.Name = ResourceStrings.GetString2(211020);
            this.hematologyGrid.ReadOnly = false;
            this.hematologyGrid.ShowRadioButtonFilters = false;
            this.hematologyGrid.Size = new System.Drawing.Size(1270, 185);
            this.hematologyGrid.TabIndex = 0;
            // 
            // ReportTransmitter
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
            this.ClientSize = new System.Drawing.Size(1278, 690);
            this.Controls.Add(this.commentSectionPanel);
            this.Controls.Add(this.destinationPanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.headerPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(254813))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(254900);
            this.Text = ResourceStrings.GetString2(129522);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            this.Controls.SetChildIndex(this.footerPanel, 0);
            this.Controls.SetChildIndex(this.destinationPanel, 0);
            this.Controls.SetChildIndex(this.commentSectionPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.commentSectionPanel)).EndInit();
            this.commentSectionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultTabControl)).EndInit();
            this.resultTabControl.ResumeLayout(false);
            this.extraPage.ResumeLayout(false);
            this.chemistryPage.ResumeLayout(false);
            this.cytologyPage.ResumeLayout(false);
            this.chemistryTabPage.ResumeLayout(false);
            this.fifthPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.footerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.destinationPanel)).EndInit();
            this.destinationPanel.ResumeLayout(false);
            this.destinationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextEdit.Properties)).EndInit();
            this.fourthPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
