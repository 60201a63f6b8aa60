/*
 * Builds the form's left frequency and date-range panel beside a layout grid of lookup filters.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace App.Billing {
    internal partial class OrderEntrySortHelpers : GridForm
    {

        private void InitializeComponent()
        {
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.checkedFrequencyBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label = new DevExpress.XtraEditors.LabelControl();
            this.filterPanel = new DateRangeSelector();
            this.frequencyRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.customerFilter = new LookupPanel();
            this.procedureCodesList = new LookupPanel();
            this.dateFilter = new RelationSelector();
            this.deliveryFilter = new LookupPanel();
            this.accountFilter = new LookupPanel();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.documentsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.editItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.auditsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.frequencyItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.casesItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.checkedFrequencyBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frequencyRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frequencyItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.casesItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.layoutControl);
            this.topPanel.Controls.Add(this.buttonPanel);
            this.topPanel.Location = new System.Drawing.Point(0, 2);
            this.topPanel.Size = new System.Drawing.Size(1076, 313);
            this.topPanel.Tag = ResourceStrings.GetString2(11963);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.buttonPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.layoutControl, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 315);
            this.gridPanel.Size = new System.Drawing.Size(1076, 0);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(987, 0);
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
            // 
            // reportGrid
            // 
            this.reportGrid.ShowGroupPanel = true;
            this.reportGrid.ShowFilterRow = true;
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1076, 0);
            this.reportGrid.Tag = ResourceStrings.GetString2(11963);
            this.reportGrid.ShowFooter = true;
            // 
            // headerPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1076, 2);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = ResourceStrings.GetString2(162954);
            this.openFileDialog.Title = ResourceStrings.GetString2(162961);
            // 
            // checkedFrequencyBox
            // 
            this.checkedFrequencyBox.Location = new System.Drawing.Point(105, 11);
            this.checkedFrequencyBox.Name = ResourceStrings.GetString2(185662);
            this.checkedFrequencyBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedFrequencyBox.Size = new System.Drawing.Size(171, 20);
            this.checkedFrequencyBox.TabIndex = 25;
            // 
            // label
            // 
            this.label.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.label.Appearance.Options.UseFont = true;
            this.label.Location = new System.Drawing.Point(10, 13);
            this.label.Name = ResourceStrings.GetString2(160096);
            this.label.Size = new System.Drawing.Size(89, 14);
            this.label.TabIndex = 27;
            this.label.Text = ResourceStrings.GetString2(185699);
            // 
            // filterPanel
            // 
            this.filterPanel.LabelWidth = 65;
            this.filterPanel.EndDate = null;
            this.filterPanel.Location = new System.Drawing.Point(9, 43);
            this.filterPanel.Margin = new System.Windows.Forms.Padding(0);
            this.filterPanel.Name = ResourceStrings.GetString2(108477);
            this.filterPanel.Size = new System.Drawing.Size(267, 74);
            this.filterPanel.StartDate = null;
            this.filterPanel.TabIndex = 40;
            // 
            // frequencyRadioGroup
            // 
            this.frequencyRadioGroup.EditValue = true;
            this.frequencyRadioGroup.Location = new System.Drawing.Point(5, 129);
            this.frequencyRadioGroup.Name = ResourceStrings.GetString2(185728);
            this.frequencyRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frequencyRadioGroup.Properties.ColumnIndent = 15;
            this.frequencyRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(8854)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(185761)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(167691))});
            this.frequencyRadioGroup.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Column;
            this.frequencyRadioGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.frequencyRadioGroup.Size = new System.Drawing.Size(230, 25);
            this.frequencyRadioGroup.TabIndex = 41;
            this.frequencyRadioGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFrequencyRadioMouseDown);
            // 
            // customerFilter
            // 
            this.customerFilter.CaptionText = ResourceStrings.GetString2(162451);
            this.customerFilter.SelectAll = false;
            this.customerFilter.IgnoredOnSearch = true;
            this.customerFilter.Location = new System.Drawing.Point(235, 7);
            this.customerFilter.Margin = new System.Windows.Forms.Padding(0);
            this.customerFilter.Name = ResourceStrings.GetString2(163024);
            this.customerFilter.ShowCheckPanel = true;
            this.customerFilter.ShowSelectColumn = true;
            this.customerFilter.ShowRequiredMark = true;
            this.customerFilter.Size = new System.Drawing.Size(222, 147);
            this.customerFilter.TabIndex = 850;
            this.customerFilter.ExcludeInactive = false;
            this.customerFilter.UseSelectable = false;
            // 
            // procedureCodesList
            // 
            this.procedureCodesList.CaptionText = ResourceStrings.GetString2(18281);
            this.procedureCodesList.SelectAll = false;
            this.procedureCodesList.IgnoredOnSearch = true;
            this.procedureCodesList.Location = new System.Drawing.Point(235, 158);
            this.procedureCodesList.Margin = new System.Windows.Forms.Padding(0);
            this.procedureCodesList.Name = ResourceStrings.GetString2(108953);
            this.procedureCodesList.ShowCheckPanel = true;
            this.procedureCodesList.ShowSelectColumn = true;
            this.procedureCodesList.ShowRequiredMark = true;
            this.procedureCodesList.Size = new System.Drawing.Size(222, 148);
            this.procedureCodesList.TabIndex = 843;
            this.procedureCodesList.ExcludeInactive = false;
            this.procedureCodesList.UseSelectable = false;
            // 
            // dateFilter
            // 
            this.dateFilter.CheckText = ResourceStrings.GetString2(18050);
            this.dateFilter.IsChecked = false;
            this.dateFilter.IgnoredOnSearch = true;
            this.dateFilter.Location = new System.Drawing.Point(7, 158);
            this.dateFilter.Margin = new System.Windows.Forms.Padding(0);
            this.dateFilter.Name = ResourceStrings.GetString2(108988);
            this.dateFilter.CheckPanelVisible = true;
            this.dateFilter.ShowLoadingForm = true;
            this.dateFilter.WarningVisible = true;
            this.dateFilter.Size = new System.Drawing.Size(224, 148);
            this.dateFilter.TabIndex = 846;
            this.dateFilter.UseSelectable = false;
            // 
            // deliveryFilter
            // 
            this.deliveryFilter.CaptionText = ResourceStrings.GetString2(150042);
            this.deliveryFilter.SelectAll = false;
            this.deliveryFilter.IgnoredOnSearch = true;
            this.deliveryFilter.Location = new System.Drawing.Point(461, 7);
            this.deliveryFilter.Margin = new System.Windows.Forms.Padding(0);
            this.deliveryFilter.Name = ResourceStrings.GetString2(163059);
            this.deliveryFilter.ShowCheckPanel = true;
            this.deliveryFilter.ShowSelectColumn = true;
            this.deliveryFilter.ShowRequiredMark = true;
            this.deliveryFilter.Size = new System.Drawing.Size(224, 147);
            this.deliveryFilter.TabIndex = 844;
            this.deliveryFilter.ExcludeInactive = false;
            this.deliveryFilter.UseSelectable = false;
            // 
            // accountFilter
            // 
            this.accountFilter.CaptionText = ResourceStrings.GetString2(17756);
            this.accountFilter.SelectAll = false;
            this.accountFilter.IgnoredOnSearch = true;
            this.accountFilter.Location = new System.Drawing.Point(7, 7);
            this.accountFilter.Margin = new System.Windows.Forms.Padding(0);
            this.accountFilter.Name = ResourceStrings.GetString2(108914);
            this.accountFilter.ShowCheckPanel = true;
            this.accountFilter.ShowSelectColumn = true;
            this.accountFilter.ShowRequiredMark = true;
            this.accountFilter.Size = new System.Drawing.Size(224, 147);
            this.accountFilter.TabIndex = 845;
            this.accountFilter.ExcludeInactive = false;
            this.accountFilter.UseSelectable = false;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.deliveryFilter);
            this.layoutControl.Controls.Add(this.customerFilter);
            this.layoutControl.Controls.Add(this.procedureCodesList);
            this.layoutControl.Controls.Add(this.accountFilter);
            this.layoutControl.Controls.Add(this.dateFilter);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(295, 0);
            this.layoutControl.Name = ResourceStrings.GetString2(163104);
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(692, 313);
            this.layoutControl.TabIndex = 851;
            this.layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // rootGroup
            // 
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.documentsItem,
            this.editItem,
            this.auditsItem,
            this.frequencyItem,
            this.casesItem,
            this.spacerItem});
            this.rootGroup.Name = ResourceStrings.GetString2(163160);
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.rootGroup.Size = new System.Drawing.Size(692, 313);
            this.rootGroup.TextVisible = false;
            // 
            // documentsItem
            // 
            this.documentsItem.Control = this.accountFilter;
            this.documentsItem.Location = new System.Drawing.Point(0, 0);
            this.documentsItem.Name = ResourceStrings.GetString2(163169);
            this.documentsItem.Size = new System.Drawing.Size(228, 151);
            this.documentsItem.TextSize = new System.Drawing.Size(0, 0);
            this.documentsItem.TextVisible = false;
            // 
            // editItem
            // 
            this.editItem.Control = this.dateFilter;
            this.editItem.Location = new System.Drawing.Point(0, 151);
            this.editItem.Name = ResourceStrings.GetString2(163190);
            this.editItem.Size = new System.Drawing.Size(228, 152);
            this.editItem.TextSize = new System.Drawing.Size(0, 0);
            this.editItem.TextVisible = false;
            // 
            // auditsItem
            // 
            this.auditsItem.Control = this.customerFilter;
            this.auditsItem.Location = new System.Drawing.Point(228, 0);
            this.auditsItem.Name = ResourceStrings.GetString2(163213);
            this.auditsItem.Size = new System.Drawing.Size(226, 151);
            this.auditsItem.TextSize = new System.Drawing.Size(0, 0);
            this.auditsItem.TextVisible = false;
            // 
            // frequencyItem
            // 
            this.frequencyItem.Control = this.deliveryFilter;
            this.frequencyItem.Location = new System.Drawing.Point(454, 0);
            this.frequencyItem.Name = ResourceStrings.GetString2(163230);
            this.frequencyItem.Size = new System.Drawing.Size(228, 151);
            this.frequencyItem.TextSize = new System.Drawing.Size(0, 0);
            this.frequencyItem.TextVisible = false;
            // 
            // casesItem
            // 
            this.casesItem.Control = this.procedureCodesList;
            this.casesItem.Location = new System.Drawing.Point(228, 151);
            this.casesItem.Name = ResourceStrings.GetString2(163257);
            this.casesItem.Size = new System.Drawing.Size(226, 152);
            this.casesItem.TextSize = new System.Drawing.Size(0, 0);
            this.casesItem.TextVisible = false;
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.Location = new System.Drawing.Point(454, 151);
            this.spacerItem.Name = ResourceStrings.GetString2(163274);
            this.spacerItem.Size = new System.Drawing.Size(228, 152);
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.label);
            this.buttonPanel.Controls.Add(this.checkedFrequencyBox);
            this.buttonPanel.Controls.Add(this.frequencyRadioGroup);
            this.buttonPanel.Controls.Add(this.filterPanel);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = ResourceStrings.GetString2(163305);
            this.buttonPanel.Size = new System.Drawing.Size(295, 313);
            this.buttonPanel.TabIndex = 852;
            // 
            // OrderEntrySortHelpers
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
            this.ClientSize = new System.Drawing.Size(1076, 315);
            this.MaximumSize = new System.Drawing.Size(1110, 377);
            this.MinimumSize = new System.Drawing.Size(1110, 377);
            this.Name = ResourceStrings.GetString2(185776);
            this.Text = ResourceStrings.GetString2(112922);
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
            ((System.ComponentModel.ISupportInitialize)(this.checkedFrequencyBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frequencyRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frequencyItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.casesItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
