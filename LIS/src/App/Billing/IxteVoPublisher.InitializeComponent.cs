/*
 * Builds the form's filter area: editors docked left, and lookup panels in a three-by-two layout
 * grid.
 */
namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        /// <summary>
        /// Layout is suspended until every property is set, then resumed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.FilterPanelTwo = new LookupPanel();
            this.FilterPanelThree = new LookupPanel();
            this.ResultGrid = new RelationSelector();
            this.FilterPanelOne = new LookupPanel();
            this.FilterPanelFour = new LookupPanel();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.testItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.clientItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.physicianItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.patientItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.physicianLabel = new DevExpress.XtraEditors.LabelControl();
            this.testLabel = new DevExpress.XtraEditors.LabelControl();
            this.startDateEditor = new DateRangeSelector();
            this.endDateEditor = new DateRangeSelector();
            this.clientLookup = new DateRangeSelector();
            this.physicianComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.priorityFilterEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.physicianItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.physicianComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityFilterEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.layoutControl);
            this.topPanel.Controls.Add(this.filterPanel);
            this.topPanel.Location = new System.Drawing.Point(0, 2);
            this.topPanel.Tag = ResourceStrings.GetString2(11963);
            this.topPanel.Size = new System.Drawing.Size(1096, 313);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.filterPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.layoutControl, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 315);
            this.gridPanel.Size = new System.Drawing.Size(1096, 0);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1007, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 313);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 142);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Size = new System.Drawing.Size(73, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Permissions = CommentPermissions.Read;
            // 
            // reportGrid
            // 
            this.reportGrid.ShowFilterRow = true;
            this.reportGrid.ShowGroupPanel = true;
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1096, 0);
            this.reportGrid.Tag = ResourceStrings.GetString2(11963);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1096, 2);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = ResourceStrings.GetString2(162954);
            this.openFileDialog.Title = ResourceStrings.GetString2(162961);
            // 
            // FilterPanelTwo
            // 
            this.FilterPanelTwo.CaptionText = ResourceStrings.GetString2(162451);
            this.FilterPanelTwo.SelectAll = false;
            this.FilterPanelTwo.IgnoredOnSearch = true;
            this.FilterPanelTwo.Location = new System.Drawing.Point(242, 7);
            this.FilterPanelTwo.Margin = new System.Windows.Forms.Padding(0);
            this.FilterPanelTwo.Name = ResourceStrings.GetString2(163024);
            this.FilterPanelTwo.ShowCheckPanel = true;
            this.FilterPanelTwo.ShowSelectColumn = true;
            this.FilterPanelTwo.ShowRequiredMark = true;
            this.FilterPanelTwo.Size = new System.Drawing.Size(228, 147);
            this.FilterPanelTwo.TabIndex = 850;
            this.FilterPanelTwo.ExcludeInactive = false;
            this.FilterPanelTwo.UseSelectable = false;
            // 
            // FilterPanelThree
            // 
            this.FilterPanelThree.CaptionText = ResourceStrings.GetString2(18281);
            this.FilterPanelThree.SelectAll = false;
            this.FilterPanelThree.IgnoredOnSearch = true;
            this.FilterPanelThree.Location = new System.Drawing.Point(242, 158);
            this.FilterPanelThree.Margin = new System.Windows.Forms.Padding(0);
            this.FilterPanelThree.Name = ResourceStrings.GetString2(108953);
            this.FilterPanelThree.ShowCheckPanel = true;
            this.FilterPanelThree.ShowSelectColumn = true;
            this.FilterPanelThree.ShowRequiredMark = true;
            this.FilterPanelThree.Size = new System.Drawing.Size(228, 148);
            this.FilterPanelThree.TabIndex = 843;
            this.FilterPanelThree.ExcludeInactive = false;
            this.FilterPanelThree.UseSelectable = false;
            // 
            // ResultGrid
            // 
            this.ResultGrid.CheckText = ResourceStrings.GetString2(18050);
            this.ResultGrid.IsChecked = false;
            this.ResultGrid.IgnoredOnSearch = true;
            this.ResultGrid.Location = new System.Drawing.Point(7, 158);
            this.ResultGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ResultGrid.Name = ResourceStrings.GetString2(108988);
            this.ResultGrid.CheckPanelVisible = true;
            this.ResultGrid.ShowLoadingForm = true;
            this.ResultGrid.WarningVisible = true;
            this.ResultGrid.Size = new System.Drawing.Size(231, 148);
            this.ResultGrid.TabIndex = 846;
            this.ResultGrid.UseSelectable = false;
            // 
            // FilterPanelOne
            // 
            this.FilterPanelOne.CaptionText = ResourceStrings.GetString2(150042);
            this.FilterPanelOne.SelectAll = false;
            this.FilterPanelOne.IgnoredOnSearch = true;
            this.FilterPanelOne.Location = new System.Drawing.Point(474, 7);
            this.FilterPanelOne.Margin = new System.Windows.Forms.Padding(0);
            this.FilterPanelOne.Name = ResourceStrings.GetString2(163059);
            this.FilterPanelOne.ShowCheckPanel = true;
            this.FilterPanelOne.ShowSelectColumn = true;
            this.FilterPanelOne.ShowRequiredMark = true;
            this.FilterPanelOne.Size = new System.Drawing.Size(231, 147);
            this.FilterPanelOne.TabIndex = 844;
            this.FilterPanelOne.ExcludeInactive = false;
            this.FilterPanelOne.UseSelectable = false;
            // 
            // FilterPanelFour
            // 
            this.FilterPanelFour.CaptionText = ResourceStrings.GetString2(17756);
            this.FilterPanelFour.SelectAll = false;
            this.FilterPanelFour.IgnoredOnSearch = true;
            this.FilterPanelFour.Location = new System.Drawing.Point(7, 7);
            this.FilterPanelFour.Margin = new System.Windows.Forms.Padding(0);
            this.FilterPanelFour.Name = ResourceStrings.GetString2(108914);
            this.FilterPanelFour.ShowCheckPanel = true;
            this.FilterPanelFour.ShowSelectColumn = true;
            this.FilterPanelFour.ShowRequiredMark = true;
            this.FilterPanelFour.Size = new System.Drawing.Size(231, 147);
            this.FilterPanelFour.TabIndex = 845;
            this.FilterPanelFour.ExcludeInactive = false;
            this.FilterPanelFour.UseSelectable = false;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.FilterPanelOne);
            this.layoutControl.Controls.Add(this.FilterPanelTwo);
            this.layoutControl.Controls.Add(this.FilterPanelThree);
            this.layoutControl.Controls.Add(this.FilterPanelFour);
            this.layoutControl.Controls.Add(this.ResultGrid);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(295, 0);
            this.layoutControl.Name = ResourceStrings.GetString2(163104);
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(712, 313);
            this.layoutControl.TabIndex = 851;
            this.layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // rootGroup
            // 
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.testItem,
            this.clientItem,
            this.searchItem,
            this.physicianItem,
            this.patientItem,
            this.spacerItem});
            this.rootGroup.Name = ResourceStrings.GetString2(163160);
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.rootGroup.Size = new System.Drawing.Size(712, 313);
            this.rootGroup.TextVisible = false;
            // 
            // testItem
            // 
            this.testItem.Control = this.FilterPanelFour;
            this.testItem.Location = new System.Drawing.Point(0, 0);
            this.testItem.Name = ResourceStrings.GetString2(163169);
            this.testItem.Size = new System.Drawing.Size(235, 151);
            this.testItem.TextSize = new System.Drawing.Size(0, 0);
            this.testItem.TextVisible = false;
            // 
            // clientItem
            // 
            this.clientItem.Control = this.ResultGrid;
            this.clientItem.Location = new System.Drawing.Point(0, 151);
            this.clientItem.Name = ResourceStrings.GetString2(163190);
            this.clientItem.Size = new System.Drawing.Size(235, 152);
            this.clientItem.TextSize = new System.Drawing.Size(0, 0);
            this.clientItem.TextVisible = false;
            // 
            // searchItem
            // 
            this.searchItem.Control = this.FilterPanelTwo;
            this.searchItem.Location = new System.Drawing.Point(235, 0);
            this.searchItem.Name = ResourceStrings.GetString2(163213);
            this.searchItem.Size = new System.Drawing.Size(232, 151);
            this.searchItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchItem.TextVisible = false;
            // 
            // physicianItem
            // 
            this.physicianItem.Control = this.FilterPanelOne;
            this.physicianItem.Location = new System.Drawing.Point(467, 0);
            this.physicianItem.Name = ResourceStrings.GetString2(163230);
            this.physicianItem.Size = new System.Drawing.Size(235, 151);
            this.physicianItem.TextSize = new System.Drawing.Size(0, 0);
            this.physicianItem.TextVisible = false;
            // 
            // patientItem
            // 
            this.patientItem.Control = this.FilterPanelThree;
            this.patientItem.Location = new System.Drawing.Point(235, 151);
            this.patientItem.Name = ResourceStrings.GetString2(163257);
            this.patientItem.Size = new System.Drawing.Size(232, 152);
            this.patientItem.TextSize = new System.Drawing.Size(0, 0);
            this.patientItem.TextVisible = false;
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.Location = new System.Drawing.Point(467, 151);
            this.spacerItem.Name = ResourceStrings.GetString2(163274);
            this.spacerItem.Size = new System.Drawing.Size(235, 152);
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.physicianLabel);
            this.filterPanel.Controls.Add(this.testLabel);
            this.filterPanel.Controls.Add(this.startDateEditor);
            this.filterPanel.Controls.Add(this.endDateEditor);
            this.filterPanel.Controls.Add(this.clientLookup);
            this.filterPanel.Controls.Add(this.physicianComboBox);
            this.filterPanel.Controls.Add(this.priorityFilterEdit);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Name = ResourceStrings.GetString2(163305);
            this.filterPanel.Size = new System.Drawing.Size(295, 313);
            this.filterPanel.TabIndex = 852;
            // 
            // physicianLabel
            // 
            this.physicianLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.physicianLabel.Appearance.Options.UseFont = true;
            this.physicianLabel.Location = new System.Drawing.Point(10, 32);
            this.physicianLabel.Name = ResourceStrings.GetString2(160634);
            this.physicianLabel.Size = new System.Drawing.Size(35, 14);
            this.physicianLabel.TabIndex = 825;
            this.physicianLabel.Text = ResourceStrings.GetString2(13842);
            // 
            // testLabel
            // 
            this.testLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.testLabel.Appearance.Options.UseFont = true;
            this.testLabel.Location = new System.Drawing.Point(10, 7);
            this.testLabel.Name = ResourceStrings.GetString2(160096);
            this.testLabel.Size = new System.Drawing.Size(37, 14);
            this.testLabel.TabIndex = 824;
            this.testLabel.Text = ResourceStrings.GetString2(146692);
            // 
            // startDateEditor
            // 
            this.startDateEditor.LabelWidth = 59;
            this.startDateEditor.EndDate = default(System.Nullable<System.DateTime>);
            this.startDateEditor.Location = new System.Drawing.Point(9, 233);
            this.startDateEditor.Margin = new System.Windows.Forms.Padding(0);
            this.startDateEditor.Name = ResourceStrings.GetString2(163330);
            this.startDateEditor.Size = new System.Drawing.Size(268, 74);
            this.startDateEditor.StartDate = default(System.Nullable<System.DateTime>);
            this.startDateEditor.TabIndex = 823;
            // 
            // endDateEditor
            // 
            this.endDateEditor.LabelWidth = 59;
            this.endDateEditor.EndDate = default(System.Nullable<System.DateTime>);
            this.endDateEditor.Location = new System.Drawing.Point(9, 146);
            this.endDateEditor.Margin = new System.Windows.Forms.Padding(0);
            this.endDateEditor.Name = ResourceStrings.GetString2(163365);
            this.endDateEditor.Size = new System.Drawing.Size(268, 74);
            this.endDateEditor.StartDate = default(System.Nullable<System.DateTime>);
            this.endDateEditor.TabIndex = 822;
            // 
            // clientLookup
            // 
            this.clientLookup.LabelWidth = 59;
            this.clientLookup.EndDate = default(System.Nullable<System.DateTime>);
            this.clientLookup.Location = new System.Drawing.Point(9, 59);
            this.clientLookup.Margin = new System.Windows.Forms.Padding(0);
            this.clientLookup.Name = ResourceStrings.GetString2(163404);
            this.clientLookup.Size = new System.Drawing.Size(268, 74);
            this.clientLookup.StartDate = default(System.Nullable<System.DateTime>);
            this.clientLookup.TabIndex = 821;
            // 
            // physicianComboBox
            // 
            this.physicianComboBox.Location = new System.Drawing.Point(68, 30);
            this.physicianComboBox.Name = ResourceStrings.GetString2(163433);
            this.physicianComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.physicianComboBox.Size = new System.Drawing.Size(209, 20);
            this.physicianComboBox.TabIndex = 818;
            // 
            // priorityFilterEdit
            // 
            this.priorityFilterEdit.Location = new System.Drawing.Point(68, 5);
            this.priorityFilterEdit.Name = ResourceStrings.GetString2(163454);
            this.priorityFilterEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.priorityFilterEdit.Size = new System.Drawing.Size(209, 20);
            this.priorityFilterEdit.TabIndex = 817;
            // 
            // IxteVoPublisher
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
            this.ClientSize = new System.Drawing.Size(1096, 315);
            this.MaximumSize = new System.Drawing.Size(1130, 3000);
            this.MinimumSize = new System.Drawing.Size(1130, 377);
            this.Name = ResourceStrings.GetString2(163479);
            this.Text = ResourceStrings.GetString2(163518);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.physicianItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.physicianComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityFilterEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
