/*
 * Builds six docked tab pages above a bottom strip with OK and Cancel buttons.
 */
#region Using directives

using System;

#endregion

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm : ScannerForm
    {
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MicrobiologyResultsForm));
            this.sourcePanel = new DevExpress.XtraEditors.PanelControl();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.resultTabs = new DevExpress.XtraTab.XtraTabControl();
            this.organismTab = new DevExpress.XtraTab.XtraTabPage();
            this.cultureQuantityPanel = new DevExpress.XtraEditors.PanelControl();
            this.sourceColumnFilter = new BillingReportControl();
            this.sourceTab = new DevExpress.XtraTab.XtraTabPage();
            this.organismPanel = new DevExpress.XtraEditors.PanelControl();
            this.findingColumnFilter = new BillingReportControl();
            this.findingTab = new DevExpress.XtraTab.XtraTabPage();
            this.contentPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.sourceGroup = new DevExpress.XtraEditors.GroupControl();
            this.organismColumnFilter = new BillingReportControl();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.slowGrowthPanel = new DevExpress.XtraEditors.PanelControl();
            this.slowGrowthCheck = new DevExpress.XtraEditors.CheckEdit();
            this.cultureQuantityTab = new DevExpress.XtraTab.XtraTabPage();
            this.summaryPanel = new DevExpress.XtraEditors.PanelControl();
            this.flagComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.resultFlagTab = new DevExpress.XtraTab.XtraTabPage();
            this.commentsTab = new DevExpress.XtraTab.XtraTabPage();
            this.commentEntry = new CommentEditor();
            this.organismCommentEntry = new CommentEditor();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourcePanel)).BeginInit();
            this.sourcePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultTabs)).BeginInit();
            this.resultTabs.SuspendLayout();
            this.organismTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cultureQuantityPanel)).BeginInit();
            this.cultureQuantityPanel.SuspendLayout();
            this.sourceTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.organismPanel)).BeginInit();
            this.organismPanel.SuspendLayout();
            this.findingTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceGroup)).BeginInit();
            this.sourceGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slowGrowthPanel)).BeginInit();
            this.slowGrowthPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slowGrowthCheck.Properties)).BeginInit();
            this.cultureQuantityTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryPanel)).BeginInit();
            this.summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagComboBox.Properties)).BeginInit();
            this.resultFlagTab.SuspendLayout();
            this.commentsTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Margin = new System.Windows.Forms.Padding(2);
            this.HeaderPanel.Size = new System.Drawing.Size(849, 4);
            // 
            // sourcePanel
            // 
            this.sourcePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sourcePanel.Controls.Add(this.addButton);
            this.sourcePanel.Controls.Add(this.removeButton);
            this.sourcePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sourcePanel.Location = new System.Drawing.Point(0, 319);
            this.sourcePanel.Name = ResourceStrings.GetString2(109585);
            this.sourcePanel.Size = new System.Drawing.Size(849, 27);
            this.sourcePanel.TabIndex = 3;
            // 
            // addButton
            // 
            this.addButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.addButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.addButton.Location = new System.Drawing.Point(643, 2);
            this.addButton.Name = ResourceStrings.GetString2(246495);
            this.addButton.Size = new System.Drawing.Size(100, 23);
            this.addButton.TabIndex = 3;
            this.addButton.Text = ResourceStrings.GetString2(69289);
            this.addButton.Click += new System.EventHandler(this.OnOkClick);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.removeButton.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.removeButton.Location = new System.Drawing.Point(749, 2);
            this.removeButton.Name = ResourceStrings.GetString2(109711);
            this.removeButton.Size = new System.Drawing.Size(100, 23);
            this.removeButton.TabIndex = 2;
            this.removeButton.Text = ResourceStrings.GetString2(106295);
            this.removeButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.resultTabs);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPanel.Location = new System.Drawing.Point(0, 4);
            this.buttonPanel.Name = ResourceStrings.GetString2(246909);
            this.buttonPanel.Size = new System.Drawing.Size(849, 315);
            this.buttonPanel.TabIndex = 4;
            // 
            // resultTabs
            // 
            this.resultTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultTabs.Location = new System.Drawing.Point(0, 0);
            this.resultTabs.Name = ResourceStrings.GetString2(246918);
            this.resultTabs.SelectedTabPage = this.organismTab;
            this.resultTabs.Size = new System.Drawing.Size(849, 315);
            this.resultTabs.TabIndex = 0;
            this.resultTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.organismTab,
            this.sourceTab,
            this.findingTab,
            this.cultureQuantityTab,
            this.resultFlagTab,
            this.commentsTab});
            // 
            // organismTab
            // 
            this.organismTab.Controls.Add(this.cultureQuantityPanel);
            this.organismTab.Name = ResourceStrings.GetString2(246953);
            this.organismTab.Size = new System.Drawing.Size(847, 290);
            this.organismTab.Text = ResourceStrings.GetString2(17419);
            // 
            // cultureQuantityPanel
            // 
            this.cultureQuantityPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cultureQuantityPanel.Controls.Add(this.sourceColumnFilter);
            this.cultureQuantityPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cultureQuantityPanel.Location = new System.Drawing.Point(0, 0);
            this.cultureQuantityPanel.Name = ResourceStrings.GetString2(246976);
            this.cultureQuantityPanel.Size = new System.Drawing.Size(847, 290);
            this.cultureQuantityPanel.TabIndex = 1;
            // 
            // sourceColumnFilter
            // 
            this.sourceColumnFilter.BeforeColumnHeaderMouseClick = null;
            this.sourceColumnFilter.BeforeResetOrderMouseClick = null;
            this.sourceColumnFilter.ControlFieldSearchLeft = null;
            this.sourceColumnFilter.ControlFieldSearchRight = null;
            this.sourceColumnFilter.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Ascending;
            this.sourceColumnFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceColumnFilter.SearchPanelEnabled = true;
            this.sourceColumnFilter.SelectedId = null;
            this.sourceColumnFilter.Status = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            this.sourceColumnFilter.GridStatus = null;
            this.sourceColumnFilter.IgnoreActiveCheckedChange = false;
            this.sourceColumnFilter.IsLeft = false;
            this.sourceColumnFilter.Location = new System.Drawing.Point(0, 0);
            this.sourceColumnFilter.MultiSelect = false;
            this.sourceColumnFilter.Name = ResourceStrings.GetString2(246999);
            this.sourceColumnFilter.OtherReportParams = null;
            this.sourceColumnFilter.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.None;
            this.sourceColumnFilter.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.ACCESSIONED_LABEL;
            this.sourceColumnFilter.ReportOptions = SortOrder2.None;
            this.sourceColumnFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sourceColumnFilter.ShowRowIndicator = false;
            this.sourceColumnFilter.IsInitialized = false;
            this.sourceColumnFilter.Size = new System.Drawing.Size(847, 290);
            this.sourceColumnFilter.TabIndex = 1;
            this.sourceColumnFilter.PrimaryButtonVisible = true;
            this.sourceColumnFilter.AutoRefresh = false;
            // 
            // sourceTab
            // 
            this.sourceTab.Controls.Add(this.organismPanel);
            this.sourceTab.Name = ResourceStrings.GetString2(247022);
            this.sourceTab.Size = new System.Drawing.Size(847, 290);
            this.sourceTab.Text = ResourceStrings.GetString2(218946);
            // 
            // organismPanel
            // 
            this.organismPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.organismPanel.Controls.Add(this.findingColumnFilter);
            this.organismPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.organismPanel.Location = new System.Drawing.Point(0, 0);
            this.organismPanel.Name = ResourceStrings.GetString2(247063);
            this.organismPanel.Size = new System.Drawing.Size(847, 290);
            this.organismPanel.TabIndex = 2;
            // 
            // findingColumnFilter
            // 
            this.findingColumnFilter.BeforeColumnHeaderMouseClick = null;
            this.findingColumnFilter.BeforeResetOrderMouseClick = null;
            this.findingColumnFilter.ControlFieldSearchLeft = null;
            this.findingColumnFilter.ControlFieldSearchRight = null;
            this.findingColumnFilter.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Ascending;
            this.findingColumnFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.findingColumnFilter.SearchPanelEnabled = true;
            this.findingColumnFilter.SelectedId = null;
            this.findingColumnFilter.Status = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            this.findingColumnFilter.GridStatus = null;
            this.findingColumnFilter.IgnoreActiveCheckedChange = false;
            this.findingColumnFilter.IsLeft = false;
            this.findingColumnFilter.Location = new System.Drawing.Point(0, 0);
            this.findingColumnFilter.MultiSelect = false;
            this.findingColumnFilter.Name = ResourceStrings.GetString2(247108);
            this.findingColumnFilter.OtherReportParams = null;
            this.findingColumnFilter.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.None;
            this.findingColumnFilter.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.ACCESSIONED_LABEL;
            this.findingColumnFilter.ReportOptions = SortOrder2.None;
            this.findingColumnFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.findingColumnFilter.ShowRowIndicator = false;
            this.findingColumnFilter.TertiaryButtonVisible = false;
            this.findingColumnFilter.IsInitialized = false;
            this.findingColumnFilter.SecondaryButtonVisible = false;
            this.findingColumnFilter.Size = new System.Drawing.Size(847, 290);
            this.findingColumnFilter.TabIndex = 1;
            this.findingColumnFilter.PrimaryButtonVisible = true;
            this.findingColumnFilter.AutoRefresh = false;
            // 
            // findingTab
            // 
            this.findingTab.Controls.Add(this.contentPanel);
            this.findingTab.Name = ResourceStrings.GetString2(247153);
            this.findingTab.Size = new System.Drawing.Size(847, 290);
            this.findingTab.Text = ResourceStrings.GetString2(219016);
            // 
            // contentPanel
            // 
            this.contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.contentPanel.Controls.Add(this.bottomPanel);
            this.contentPanel.Controls.Add(this.slowGrowthPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = ResourceStrings.GetString2(247182);
            this.contentPanel.Size = new System.Drawing.Size(847, 290);
            this.contentPanel.TabIndex = 2;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.layoutControl);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 23);
            this.bottomPanel.Name = ResourceStrings.GetString2(247215);
            this.bottomPanel.Size = new System.Drawing.Size(847, 267);
            this.bottomPanel.TabIndex = 1;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.sourceGroup);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = ResourceStrings.GetString2(247248);
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(847, 267);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // sourceGroup
            // 
            this.sourceGroup.Controls.Add(this.organismColumnFilter);
            this.sourceGroup.Location = new System.Drawing.Point(2, 2);
            this.sourceGroup.Name = ResourceStrings.GetString2(247299);
            this.sourceGroup.Size = new System.Drawing.Size(841, 263);
            this.sourceGroup.TabIndex = 0;
            this.sourceGroup.Text = ResourceStrings.GetString2(51379);
            // 
            // organismColumnFilter
            // 
            this.organismColumnFilter.BeforeColumnHeaderMouseClick = null;
            this.organismColumnFilter.BeforeResetOrderMouseClick = null;
            this.organismColumnFilter.ControlFieldSearchLeft = null;
            this.organismColumnFilter.ControlFieldSearchRight = null;
            this.organismColumnFilter.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Ascending;
            this.organismColumnFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.organismColumnFilter.SearchPanelEnabled = false;
            this.organismColumnFilter.SelectedId = null;
            this.organismColumnFilter.Status = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            this.organismColumnFilter.GridStatus = null;
            this.organismColumnFilter.IgnoreActiveCheckedChange = false;
            this.organismColumnFilter.IsLeft = false;
            this.organismColumnFilter.Location = new System.Drawing.Point(2, 22);
            this.organismColumnFilter.MultiSelect = false;
            this.organismColumnFilter.Name = ResourceStrings.GetString2(247326);
            this.organismColumnFilter.OtherReportParams = null;
            this.organismColumnFilter.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.None;
            this.organismColumnFilter.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.ACCESSIONED_LABEL;
            this.organismColumnFilter.ReportOptions = SortOrder2.None;
            this.organismColumnFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.organismColumnFilter.ShowRowIndicator = false;
            this.organismColumnFilter.TertiaryButtonVisible = false;
            this.organismColumnFilter.IsInitialized = false;
            this.organismColumnFilter.SecondaryButtonVisible = false;
            this.organismColumnFilter.Size = new System.Drawing.Size(837, 239);
            this.organismColumnFilter.TabIndex = 1;
            this.organismColumnFilter.PrimaryButtonVisible = true;
            this.organismColumnFilter.AutoRefresh = false;
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridLayoutItem});
            this.rootLayoutGroup.Name = ResourceStrings.GetString2(163160);
            this.rootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootLayoutGroup.Size = new System.Drawing.Size(847, 267);
            this.rootLayoutGroup.TextVisible = false;
            // 
            // gridLayoutItem
            // 
            this.gridLayoutItem.Control = this.sourceGroup;
            this.gridLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.gridLayoutItem.Name = ResourceStrings.GetString2(247353);
            this.gridLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 4, 2, 2);
            this.gridLayoutItem.Size = new System.Drawing.Size(847, 267);
            this.gridLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.gridLayoutItem.TextVisible = false;
            // 
            // slowGrowthPanel
            // 
            this.slowGrowthPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.slowGrowthPanel.Controls.Add(this.slowGrowthCheck);
            this.slowGrowthPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.slowGrowthPanel.Location = new System.Drawing.Point(0, 0);
            this.slowGrowthPanel.Name = ResourceStrings.GetString2(247404);
            this.slowGrowthPanel.Size = new System.Drawing.Size(847, 23);
            this.slowGrowthPanel.TabIndex = 2;
            // 
            // slowGrowthCheck
            // 
            this.slowGrowthCheck.Location = new System.Drawing.Point(2, 4);
            this.slowGrowthCheck.Name = ResourceStrings.GetString2(247451);
            this.slowGrowthCheck.Properties.Caption = ResourceStrings.GetString2(238736);
            this.slowGrowthCheck.Size = new System.Drawing.Size(81, 19);
            this.slowGrowthCheck.TabIndex = 0;
            // 
            // cultureQuantityTab
            // 
            this.cultureQuantityTab.Controls.Add(this.summaryPanel);
            this.cultureQuantityTab.Name = ResourceStrings.GetString2(247482);
            this.cultureQuantityTab.Size = new System.Drawing.Size(847, 290);
            this.cultureQuantityTab.Text = ResourceStrings.GetString2(145293);
            // 
            // summaryPanel
            // 
            this.summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.summaryPanel.Controls.Add(this.flagComboBox);
            this.summaryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryPanel.Location = new System.Drawing.Point(0, 0);
            this.summaryPanel.Name = ResourceStrings.GetString2(247497);
            this.summaryPanel.Size = new System.Drawing.Size(847, 290);
            this.summaryPanel.TabIndex = 1;
            // 
            // flagComboBox
            // 
            this.flagComboBox.Location = new System.Drawing.Point(11, 12);
            this.flagComboBox.Name = ResourceStrings.GetString2(247516);
            this.flagComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.flagComboBox.Size = new System.Drawing.Size(191, 20);
            this.flagComboBox.TabIndex = 0;
            // 
            // resultFlagTab
            // 
            this.resultFlagTab.Controls.Add(this.commentEntry);
            this.resultFlagTab.Name = ResourceStrings.GetString2(247533);
            this.resultFlagTab.Size = new System.Drawing.Size(847, 290);
            this.resultFlagTab.Text = ResourceStrings.GetString2(247566);
            // 
            // commentsTab
            // 
            this.commentsTab.Controls.Add(this.organismCommentEntry);
            this.commentsTab.Name = ResourceStrings.GetString2(247609);
            this.commentsTab.Size = new System.Drawing.Size(847, 290);
            this.commentsTab.Text = ResourceStrings.GetString2(247648);
            // 
            // commentEntry
            // 
            this.commentEntry.ToolbarsVisible = false;
            this.commentEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentEntry.HtmlContent = "";
            this.commentEntry.Location = new System.Drawing.Point(0, 0);
            this.commentEntry.Name = ResourceStrings.GetString2(247683);
            this.commentEntry.QuickCustomizationAllowed = true;
            this.commentEntry.Size = new System.Drawing.Size(847, 290);
            this.commentEntry.TabIndex = 0;
            // 
            // organismCommentEntry
            // 
            this.organismCommentEntry.ToolbarsVisible = false;
            this.organismCommentEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.organismCommentEntry.HtmlContent = "";
            this.organismCommentEntry.Location = new System.Drawing.Point(0, 0);
            this.organismCommentEntry.Name = ResourceStrings.GetString2(247720);
            this.organismCommentEntry.QuickCustomizationAllowed = true;
            this.organismCommentEntry.Size = new System.Drawing.Size(847, 290);
            this.organismCommentEntry.TabIndex = 1;
            // 
            // MicrobiologyResultsForm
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
            this.ClientSize = new System.Drawing.Size(849, 346);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.sourcePanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(247763))));
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximumSize = new System.Drawing.Size(883, 408);
            this.MinimumSize = new System.Drawing.Size(883, 408);
            this.Name = ResourceStrings.GetString2(247848);
            this.Text = ResourceStrings.GetString2(215970);
            this.Controls.SetChildIndex(this.sourcePanel, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourcePanel)).EndInit();
            this.sourcePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultTabs)).EndInit();
            this.resultTabs.ResumeLayout(false);
            this.organismTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cultureQuantityPanel)).EndInit();
            this.cultureQuantityPanel.ResumeLayout(false);
            this.sourceTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.organismPanel)).EndInit();
            this.organismPanel.ResumeLayout(false);
            this.findingTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sourceGroup)).EndInit();
            this.sourceGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slowGrowthPanel)).EndInit();
            this.slowGrowthPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.slowGrowthCheck.Properties)).EndInit();
            this.cultureQuantityTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.summaryPanel)).EndInit();
            this.summaryPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flagComboBox.Properties)).EndInit();
            this.resultFlagTab.ResumeLayout(false);
            this.commentsTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
