namespace LIS.Express.Forms.Results.Microbiology
{
	partial class MicrobiologyResultDetails
	{
		/// <summary>
		/// Builds the controls the other pieces declare and use: the edit check box above a details tab control whose
		/// four pages (workflow, collection site, preliminary result, final result) hold the six result grids; the grids
		/// themselves are set up by Init.
		/// </summary>
		private void InitializeComponent()
		{
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.checkLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.gridLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.allowEditCheck = new DevExpress.XtraEditors.CheckEdit();
			this.mainPanel = new DevExpress.XtraEditors.PanelControl();
			this.detailsLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.detailsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.tabsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.panelLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.footerPanel = new DevExpress.XtraEditors.PanelControl();
			this.detailsTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.detailsTab = new DevExpress.XtraTab.XtraTabPage();
			this.collectionSiteTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.preliminaryResultTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.finalResultTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.workflowPanel = new DevExpress.XtraEditors.PanelControl();
			this.actionPanel = new DevExpress.XtraEditors.PanelControl();
			this.collectionSitePanel = new DevExpress.XtraEditors.PanelControl();
			this.preliminaryPanel = new DevExpress.XtraEditors.PanelControl();
			this.finalPanel = new DevExpress.XtraEditors.PanelControl();
			this.sourceGroup = new DevExpress.XtraEditors.GroupControl();
			this.collectionSiteGroup = new DevExpress.XtraEditors.GroupControl();
			this.cultureGroup = new DevExpress.XtraEditors.GroupControl();
			this.antibioticGroup = new DevExpress.XtraEditors.GroupControl();
			this.detailGrid = new App.Billing.BillingReportControl();
			this.antibioticGrid = new App.Billing.BillingReportControl();
			this.collectionSiteGrid = new App.Billing.BillingReportControl();
			this.preliminaryFindingGrid = new App.Billing.BillingReportControl();
			this.cultureGrid = new App.Billing.BillingReportControl();
			this.antibioticOrganismGrid = new App.Billing.BillingReportControl();
			this.SuspendLayout();
			// 
			// workflow page: procedures above, their antibiotics below
			// 
			this.detailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailGrid.Name = "detailGrid";
			this.sourceGroup.Controls.Add(this.detailGrid);
			this.sourceGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sourceGroup.Name = "sourceGroup";
			this.antibioticGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.antibioticGrid.Name = "antibioticGrid";
			this.actionPanel.Controls.Add(this.antibioticGrid);
			this.actionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.actionPanel.Name = "actionPanel";
			this.actionPanel.Size = new System.Drawing.Size(800, 180);
			this.workflowPanel.Controls.Add(this.sourceGroup);
			this.workflowPanel.Controls.Add(this.actionPanel);
			this.workflowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.workflowPanel.Name = "workflowPanel";
			this.detailsTab.Controls.Add(this.workflowPanel);
			this.detailsTab.Name = "detailsTab";
			this.detailsTab.Text = "Workflow";
			// 
			// collection site page
			// 
			this.collectionSiteGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collectionSiteGrid.Name = "collectionSiteGrid";
			this.collectionSiteGroup.Controls.Add(this.collectionSiteGrid);
			this.collectionSiteGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collectionSiteGroup.Name = "collectionSiteGroup";
			this.collectionSitePanel.Controls.Add(this.collectionSiteGroup);
			this.collectionSitePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collectionSitePanel.Name = "collectionSitePanel";
			this.collectionSiteTabPage.Controls.Add(this.collectionSitePanel);
			this.collectionSiteTabPage.Name = "collectionSiteTabPage";
			this.collectionSiteTabPage.Text = "Collection Site";
			// 
			// preliminary result page
			// 
			this.preliminaryFindingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.preliminaryFindingGrid.Name = "preliminaryFindingGrid";
			this.preliminaryPanel.Controls.Add(this.preliminaryFindingGrid);
			this.preliminaryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.preliminaryPanel.Name = "preliminaryPanel";
			this.preliminaryResultTabPage.Controls.Add(this.preliminaryPanel);
			this.preliminaryResultTabPage.Name = "preliminaryResultTabPage";
			this.preliminaryResultTabPage.Text = "Preliminary Result";
			// 
			// final result page: organisms above, their antibiotic sensitivities below
			// 
			this.cultureGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cultureGrid.Name = "cultureGrid";
			this.cultureGroup.Controls.Add(this.cultureGrid);
			this.cultureGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cultureGroup.Name = "cultureGroup";
			this.antibioticOrganismGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.antibioticOrganismGrid.Name = "antibioticOrganismGrid";
			this.antibioticGroup.Controls.Add(this.antibioticOrganismGrid);
			this.antibioticGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.antibioticGroup.Name = "antibioticGroup";
			this.antibioticGroup.Size = new System.Drawing.Size(800, 180);
			this.finalPanel.Controls.Add(this.cultureGroup);
			this.finalPanel.Controls.Add(this.antibioticGroup);
			this.finalPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.finalPanel.Name = "finalPanel";
			this.finalResultTabPage.Controls.Add(this.finalPanel);
			this.finalResultTabPage.Name = "finalResultTabPage";
			this.finalResultTabPage.Text = "Final Result";
			// 
			// detailsTabControl
			// 
			this.detailsTabControl.Name = "detailsTabControl";
			this.detailsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.detailsTab,
			this.collectionSiteTabPage,
			this.preliminaryResultTabPage,
			this.finalResultTabPage});
			// 
			// details layout: the tab control over the footer panel
			// 
			this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.footerPanel.Name = "footerPanel";
			this.tabsLayoutItem.Control = this.detailsTabControl;
			this.tabsLayoutItem.Name = "tabsLayoutItem";
			this.tabsLayoutItem.TextVisible = false;
			this.panelLayoutItem.Control = this.footerPanel;
			this.panelLayoutItem.Name = "panelLayoutItem";
			this.panelLayoutItem.TextVisible = false;
			this.detailsLayoutGroup.GroupBordersVisible = false;
			this.detailsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.tabsLayoutItem,
			this.panelLayoutItem});
			this.detailsLayoutGroup.Name = "detailsLayoutGroup";
			this.detailsLayoutGroup.TextVisible = false;
			this.detailsLayoutControl.Controls.Add(this.detailsTabControl);
			this.detailsLayoutControl.Controls.Add(this.footerPanel);
			this.detailsLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailsLayoutControl.Name = "detailsLayoutControl";
			this.detailsLayoutControl.Root = this.detailsLayoutGroup;
			this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.mainPanel.Controls.Add(this.detailsLayoutControl);
			this.mainPanel.Name = "mainPanel";
			// 
			// root layout: the edit check box over the details
			// 
			this.allowEditCheck.Name = "allowEditCheck";
			this.allowEditCheck.Properties.Caption = "Allow Edit";
			this.checkLayoutItem.Control = this.allowEditCheck;
			this.checkLayoutItem.Name = "checkLayoutItem";
			this.checkLayoutItem.TextVisible = false;
			this.gridLayoutItem.Control = this.mainPanel;
			this.gridLayoutItem.Name = "gridLayoutItem";
			this.gridLayoutItem.TextVisible = false;
			this.rootLayoutGroup.GroupBordersVisible = false;
			this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.checkLayoutItem,
			this.gridLayoutItem});
			this.rootLayoutGroup.Name = "Root";
			this.rootLayoutGroup.TextVisible = false;
			this.layoutControl.Controls.Add(this.allowEditCheck);
			this.layoutControl.Controls.Add(this.mainPanel);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.rootLayoutGroup;
			// 
			// MicrobiologyResultDetails
			// 
			this.Controls.Add(this.layoutControl);
			this.Name = "MicrobiologyResultDetails";
			this.Size = new System.Drawing.Size(800, 600);
			this.ResumeLayout(false);
		}
	}
}
