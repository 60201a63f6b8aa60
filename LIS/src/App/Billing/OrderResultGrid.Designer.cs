using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LIS.Express.Controls;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.Shared.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderResultGrid : ScannerForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponents()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderResultGrid));
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.lblForm = new DevExpress.XtraEditors.LabelControl();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridEditEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.centerPanel = new DevExpress.XtraEditors.PanelControl();
            this.resultTabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageDevise = new DevExpress.XtraTab.XtraTabPage();
            this.microbiologyGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.tabPageFlags = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageOrders = new DevExpress.XtraTab.XtraTabPage();
            this.generalResultsGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.ordersGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.tabPageDepuration = new DevExpress.XtraTab.XtraTabPage();
            this.toxicologyGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.tabPageFlagsEvolution = new DevExpress.XtraTab.XtraTabPage();
            this.standardTestsGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.tabPageSocialNumberSecurity = new DevExpress.XtraTab.XtraTabPage();
            this.pendingResultsGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.appointmentPanel = new DevExpress.XtraEditors.PanelControl();
            this.lblClinician = new DevExpress.XtraEditors.LabelControl();
            this.footPanel = new DevExpress.XtraEditors.PanelControl();
            this.destinationPicker = new LIS.Express.Controls.ExpressSingleDestinationPicker.ExpressSingleDestinationPicker();
            this.sendButton = new DevExpress.XtraEditors.SimpleButton();
            this.lblDestination = new DevExpress.XtraEditors.LabelControl();
            this.commentPanel = new LIS.Express.Controls.ExpressCommentPanel();
            this.commentEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblTakingDate = new DevExpress.XtraEditors.LabelControl();
            this.tabPageSurvey = new DevExpress.XtraTab.XtraTabPage();
            this.pathologyGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.centerPanel)).BeginInit();
            this.centerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultTabs)).BeginInit();
            this.resultTabs.SuspendLayout();
            this.tabPageDevise.SuspendLayout();
            this.tabPageFlags.SuspendLayout();
            this.tabPageOrders.SuspendLayout();
            this.tabPageDepuration.SuspendLayout();
            this.tabPageFlagsEvolution.SuspendLayout();
            this.tabPageSocialNumberSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.appointmentPanel)).BeginInit();
            this.appointmentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footPanel)).BeginInit();
            this.footPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentEdit.Properties)).BeginInit();
            this.tabPageSurvey.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1278, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.lblForm);
            this.topPanel.Controls.Add(this.refreshButton);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(1278, 35);
            this.topPanel.TabIndex = 0;
            // 
            // lblForm
            // 
            this.lblForm.Appearance.FontSizeDelta = 1;
            this.lblForm.Appearance.Options.UseFont = true;
            this.lblForm.Location = new System.Drawing.Point(3, 11);
            this.lblForm.Name = "lblForm";
            this.lblForm.Size = new System.Drawing.Size(36, 14);
            this.lblForm.TabIndex = 85;
            this.lblForm.Text = "label1";
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.refreshButton.Appearance.Options.UseFont = true;
            this.refreshButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.refreshButton.Location = new System.Drawing.Point(1141, 7);
            this.refreshButton.Name = "btnSearch";
            this.refreshButton.Size = new System.Drawing.Size(134, 23);
            this.refreshButton.TabIndex = 5;
            this.refreshButton.Text = "Recherche du dossier";
            this.refreshButton.Click += new System.EventHandler(this.OnSelectOrdersClicked);
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.gridEditEntity);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainPanel.Location = new System.Drawing.Point(0, 39);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(3);
            this.mainPanel.Size = new System.Drawing.Size(1278, 239);
            this.mainPanel.TabIndex = 1;
            // 
            // gridEditEntity
            // 
            this.gridEditEntity.CurrentReportType = ReportTypeEnum.Sample;
            this.gridEditEntity.DataSource = null;
            this.gridEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEditEntity.Location = new System.Drawing.Point(3, 3);
            this.gridEditEntity.Name = "mainGridControl";
            this.gridEditEntity.ReadOnly = false;
            this.gridEditEntity.ShowBottomBorder = true;
            this.gridEditEntity.ShowPageControl = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            this.gridEditEntity.ShowRadioButtonFilters = true;
            this.gridEditEntity.ShowRadioButtonFiltersControl = false;
            this.gridEditEntity.Size = new System.Drawing.Size(1272, 233);
            this.gridEditEntity.TabIndex = 0;
            // 
            // centerPanel
            // 
            this.centerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.centerPanel.Controls.Add(this.resultTabs);
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPanel.Location = new System.Drawing.Point(0, 306);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.Padding = new System.Windows.Forms.Padding(3);
            this.centerPanel.Size = new System.Drawing.Size(1278, 216);
            this.centerPanel.TabIndex = 3;
            // 
            // resultTabs
            // 
            this.resultTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultTabs.Location = new System.Drawing.Point(3, 3);
            this.resultTabs.Name = "grcTabControl";
            this.resultTabs.SelectedTabPage = this.tabPageDevise;
            this.resultTabs.Size = new System.Drawing.Size(1272, 210);
            this.resultTabs.TabIndex = 0;
            this.resultTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageOrders,
            this.tabPageFlags,
            this.tabPageDevise,
            this.tabPageDepuration,
            this.tabPageFlagsEvolution,
            this.tabPageSurvey,
            this.tabPageSocialNumberSecurity});
            // 
            // tabPageDevise
            // 
            this.tabPageDevise.Controls.Add(this.microbiologyGrid);
            this.tabPageDevise.Name = "tabPageDevise";
            this.tabPageDevise.PageVisible = false;
            this.tabPageDevise.Size = new System.Drawing.Size(1270, 185);
            this.tabPageDevise.Text = "Devises";
            // 
            // microbiologyGrid
            // 
            this.microbiologyGrid.CurrentReportType = ReportTypeEnum.Sample;
            this.microbiologyGrid.DataSource = null;
            this.microbiologyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.microbiologyGrid.Location = new System.Drawing.Point(0, 0);
            this.microbiologyGrid.Name = "deviseGridEditEntity";
            this.microbiologyGrid.ReadOnly = false;
            this.microbiologyGrid.ShowRadioButtonFilters = false;
            this.microbiologyGrid.Size = new System.Drawing.Size(1270, 185);
            this.microbiologyGrid.TabIndex = 1;
            // 
            // tabPageFlags
            // 
            this.tabPageFlags.Controls.Add(this.generalResultsGrid);
            this.tabPageFlags.Name = "tabPageFlags";
            this.tabPageFlags.PageVisible = false;
            this.tabPageFlags.Size = new System.Drawing.Size(1270, 185);
            this.tabPageFlags.Text = "Flags";
            // 
            // tabPageOrders
            // 
            this.tabPageOrders.Controls.Add(this.ordersGrid);
            this.tabPageOrders.Name = ResourceStrings.GetString2(257013);
            this.tabPageOrders.PageVisible = false;
            this.tabPageOrders.Size = new System.Drawing.Size(1270, 185);
            this.tabPageOrders.Text = ResourceStrings.GetString2(64500);
            // 
            // generalResultsGrid
            // 
            this.generalResultsGrid.CurrentReportType = ReportTypeEnum.Sample;
            this.generalResultsGrid.DataSource = null;
            this.generalResultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalResultsGrid.Location = new System.Drawing.Point(0, 0);
            this.generalResultsGrid.Name = "expressGridEditEntity1";
            this.generalResultsGrid.ReadOnly = false;
            this.generalResultsGrid.ShowRadioButtonFilters = false;
            this.generalResultsGrid.Size = new System.Drawing.Size(1270, 185);
            this.generalResultsGrid.TabIndex = 1;
            // 
            // ordersGrid
            // 
            this.ordersGrid.CurrentReportType = ReportTypeEnum.Sample;
            this.ordersGrid.DataSource = null;
            this.ordersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ordersGrid.Location = new System.Drawing.Point(0, 0);
            this.ordersGrid.Name = ResourceStrings.GetString2(257042);
            this.ordersGrid.ReadOnly = false;
            this.ordersGrid.ShowRadioButtonFilters = false;
            this.ordersGrid.Size = new System.Drawing.Size(1270, 185);
            this.ordersGrid.TabIndex = 1;
            // 
            // tabPageDepuration
            // 
            this.tabPageDepuration.Controls.Add(this.toxicologyGrid);
            this.tabPageDepuration.Name = "tabPageDepuration";
            this.tabPageDepuration.PageVisible = false;
            this.tabPageDepuration.Size = new System.Drawing.Size(1270, 185);
            this.tabPageDepuration.Text = "Dépurations";
            // 
            // toxicologyGrid
            // 
            this.toxicologyGrid.CurrentReportType = ReportTypeEnum.Sample;
            this.toxicologyGrid.DataSource = null;
            this.toxicologyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toxicologyGrid.Location = new System.Drawing.Point(0, 0);
            this.toxicologyGrid.Name = "depurationGridEditEntity";
            this.toxicologyGrid.ReadOnly = false;
            this.toxicologyGrid.ShowRadioButtonFilters = false;
            this.toxicologyGrid.Size = new System.Drawing.Size(1270, 185);
            this.toxicologyGrid.TabIndex = 2;
            // 
            // tabPageFlagsEvolution
            // 
            this.tabPageFlagsEvolution.Controls.Add(this.standardTestsGrid);
            this.tabPageFlagsEvolution.Name = "tabPageFlagsEvolution";
            this.tabPageFlagsEvolution.PageVisible = false;
            this.tabPageFlagsEvolution.Size = new System.Drawing.Size(1270, 185);
            this.tabPageFlagsEvolution.Text = "EvolutionFlag";
            // 
            // standardTestsGrid
            // 
            this.standardTestsGrid.CurrentReportType = ReportTypeEnum.Sample;
            this.standardTestsGrid.DataSource = null;
            this.standardTestsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.standardTestsGrid.Location = new System.Drawing.Point(0, 0);
            this.standardTestsGrid.Name = "flagsEvolutionGridEditEntity";
            this.standardTestsGrid.ReadOnly = false;
            this.standardTestsGrid.ShowRadioButtonFilters = false;
            this.standardTestsGrid.Size = new System.Drawing.Size(1270, 185);
            this.standardTestsGrid.TabIndex = 1;
            // 
            // tabPageSocialNumberSecurity
            // 
            this.tabPageSocialNumberSecurity.Controls.Add(this.pendingResultsGrid);
            this.tabPageSocialNumberSecurity.Name = "tabPageSocialNumberSecurity";
            this.tabPageSocialNumberSecurity.PageVisible = false;
            this.tabPageSocialNumberSecurity.Size = new System.Drawing.Size(1270, 185);
            this.tabPageSocialNumberSecurity.Text = "NumSécu";
            // 
            // pendingResultsGrid
            // 
            this.pendingResultsGrid.CurrentReportType = ReportTypeEnum.Sample;
            this.pendingResultsGrid.DataSource = null;
            this.pendingResultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pendingResultsGrid.Location = new System.Drawing.Point(0, 0);
            this.pendingResultsGrid.Name = "socialNumberSecurityGridEditEntity";
            this.pendingResultsGrid.ReadOnly = false;
            this.pendingResultsGrid.ShowRadioButtonFilters = false;
            this.pendingResultsGrid.Size = new System.Drawing.Size(1270, 185);
            this.pendingResultsGrid.TabIndex = 1;
            // 
            // appointmentPanel
            // 
            this.appointmentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.appointmentPanel.Controls.Add(this.lblClinician);
            this.appointmentPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.appointmentPanel.Location = new System.Drawing.Point(0, 278);
            this.appointmentPanel.Name = "appointmentPanel";
            this.appointmentPanel.Size = new System.Drawing.Size(1278, 28);
            this.appointmentPanel.TabIndex = 5;
            // 
            // lblClinician
            // 
            this.lblClinician.Appearance.FontSizeDelta = 1;
            this.lblClinician.Appearance.Options.UseFont = true;
            this.lblClinician.Location = new System.Drawing.Point(5, 7);
            this.lblClinician.Name = "lblClinician";
            this.lblClinician.Size = new System.Drawing.Size(38, 14);
            this.lblClinician.TabIndex = 86;
            this.lblClinician.Text = "Rendez";
            // 
            // footPanel
            // 
            this.footPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footPanel.Controls.Add(this.destinationPicker);
            this.footPanel.Controls.Add(this.sendButton);
            this.footPanel.Controls.Add(this.lblDestination);
            this.footPanel.Controls.Add(this.commentPanel);
            this.footPanel.Controls.Add(this.commentEdit);
            this.footPanel.Controls.Add(this.lblTakingDate);
            this.footPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footPanel.Location = new System.Drawing.Point(0, 522);
            this.footPanel.Name = "footPanel";
            this.footPanel.Size = new System.Drawing.Size(1278, 168);
            this.footPanel.TabIndex = 4;
            // 
            // destinationPicker
            // 
            this.destinationPicker.Location = new System.Drawing.Point(595, 10);
            this.destinationPicker.Name = "singleDestinationPicker";
            this.destinationPicker.Size = new System.Drawing.Size(505, 143);
            this.destinationPicker.TabIndex = 2;
            // 
            // sendButton
            // 
            this.sendButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.sendButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.sendButton.Appearance.Options.UseFont = true;
            this.sendButton.ImageOptions.Image = global::LIS.Properties.Resources.Sent;
            this.sendButton.Location = new System.Drawing.Point(1141, 17);
            this.sendButton.Name = "btnSendRecord";
            this.sendButton.Size = new System.Drawing.Size(134, 23);
            this.sendButton.TabIndex = 3;
            this.sendButton.Text = "Envoyer les dossiers";
            this.sendButton.Click += new System.EventHandler(this.OnRefreshClicked);
            // 
            // lblDestination
            // 
            this.lblDestination.Appearance.FontSizeDelta = 1;
            this.lblDestination.Appearance.Options.UseFont = true;
            this.lblDestination.Location = new System.Drawing.Point(43, 52);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(53, 14);
            this.lblDestination.TabIndex = 71;
            this.lblDestination.Text = "Souches";
            // 
            // commentPanel
            // 
            this.commentPanel.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commentPanel.Appearance.Options.UseFont = true;
            this.commentPanel.CommentsText = "";
            this.commentPanel.FormattedText = "";
            this.commentPanel.IgnoredOnSearch = false;
            this.commentPanel.Location = new System.Drawing.Point(102, 52);
            this.commentPanel.Name = "commentPanel1";
            this.commentPanel.PlaneText = "";
            this.commentPanel.ShowCommentButton = true;
            this.commentPanel.Size = new System.Drawing.Size(467, 104);
            this.commentPanel.TabIndex = 1;
            // 
            // commentEdit
            // 
            this.commentEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.commentEdit.Location = new System.Drawing.Point(102, 20);
            this.commentEdit.Name = "txtTakingDate";
            this.commentEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.commentEdit.SaveLiteral = true;
            this.commentEdit.Size = new System.Drawing.Size(431, 20);
            this.commentEdit.TabIndex = 0;
            // 
            // lblTakingDate
            // 
            this.lblTakingDate.Appearance.FontSizeDelta = 1;
            this.lblTakingDate.Appearance.Options.UseFont = true;
            this.lblTakingDate.Location = new System.Drawing.Point(43, 21);
            this.lblTakingDate.Name = "lblTakingDate";
            this.lblTakingDate.Size = new System.Drawing.Size(53, 14);
            this.lblTakingDate.TabIndex = 68;
            this.lblTakingDate.Text = "Date prél.";
            // 
            // tabPageSurvey
            // 
            this.tabPageSurvey.Controls.Add(this.pathologyGrid);
            this.tabPageSurvey.Name = "tabPageSurvey";
            this.tabPageSurvey.PageVisible = false;
            this.tabPageSurvey.Size = new System.Drawing.Size(1270, 185);
            this.tabPageSurvey.Text = "Sondage";
            // 
            // pathologyGrid
            // 
            this.pathologyGrid.CurrentReportType = ReportTypeEnum.Sample;
            this.pathologyGrid.DataSource = null;
            this.pathologyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathologyGrid.Location = new System.Drawing.Point(0, 0);
            this.pathologyGrid.Name = "surveyGridEditEntity";
            this.pathologyGrid.ReadOnly = false;
            this.pathologyGrid.ShowRadioButtonFilters = false;
            this.pathologyGrid.Size = new System.Drawing.Size(1270, 185);
            this.pathologyGrid.TabIndex = 0;
            // 
            // OrderResultGrid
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
            this.Controls.Add(this.centerPanel);
            this.Controls.Add(this.footPanel);
            this.Controls.Add(this.appointmentPanel);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "OrderResultGrid";
            this.Text = "Dossiers";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.Controls.SetChildIndex(this.appointmentPanel, 0);
            this.Controls.SetChildIndex(this.footPanel, 0);
            this.Controls.SetChildIndex(this.centerPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.centerPanel)).EndInit();
            this.centerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultTabs)).EndInit();
            this.resultTabs.ResumeLayout(false);
            this.tabPageDevise.ResumeLayout(false);
            this.tabPageFlags.ResumeLayout(false);
            this.tabPageOrders.ResumeLayout(false);
            this.tabPageDepuration.ResumeLayout(false);
            this.tabPageFlagsEvolution.ResumeLayout(false);
            this.tabPageSocialNumberSecurity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.appointmentPanel)).EndInit();
            this.appointmentPanel.ResumeLayout(false);
            this.appointmentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footPanel)).EndInit();
            this.footPanel.ResumeLayout(false);
            this.footPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentEdit.Properties)).EndInit();
            this.tabPageSurvey.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl topPanel;
        private LabelControl lblForm;
        private PanelControl mainPanel;
        private PanelControl centerPanel;
        private XtraTabPage tabPageFlags;
        private XtraTabPage tabPageOrders;
        private ExpressGridEditEntity ordersGrid;
        private PanelControl appointmentPanel;
        private LabelControl lblClinician;
        private XtraTabPage tabPageDevise;
        private XtraTabPage tabPageDepuration;
        private XtraTabPage tabPageFlagsEvolution;
        private XtraTabPage tabPageSocialNumberSecurity;
        private PanelControl footPanel;
        private LabelControl lblDestination;
        private LabelControl lblTakingDate;
        private XtraTabPage tabPageSurvey;
    }
}
