/*
 * Builds the form's layout: five lookup panels in a layout grid, beside a left-docked filter panel
 * of date ranges and checked combo boxes.
 */
using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CaseOrderForm : GridForm
    {
        /// <summary>
        /// Wraps every property assignment in BeginInit/SuspendLayout and EndInit/ResumeLayout, so
        /// controls are configured without intermediate layout passes.
        /// </summary>
        private void InitializeComponent()
        {
            openFileDialog = new OpenFileDialog();
            clientPanel = new LookupPanel();
            patientGrid = new LookupPanel();
            orderPanel = new RelationSelector();
            firstGridBar = new LookupPanel();
            clientGrid = new LookupPanel();
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            statusItem = new DevExpress.XtraLayout.LayoutControlItem();
            editItem = new DevExpress.XtraLayout.LayoutControlItem();
            clientItem = new DevExpress.XtraLayout.LayoutControlItem();
            searchItem = new DevExpress.XtraLayout.LayoutControlItem();
            priorityItem = new DevExpress.XtraLayout.LayoutControlItem();
            spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            filterPanel = new DevExpress.XtraEditors.PanelControl();
            statusLabel = new DevExpress.XtraEditors.LabelControl();
            priorityLabel = new DevExpress.XtraEditors.LabelControl();
            clientFilter = new DateRangeSelector();
            dateFromFilter = new DateRangeSelector();
            dateToFilter = new DateRangeSelector();
            clientComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            physicianComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rootGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)statusItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)clientItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)priorityItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spacerItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)filterPanel).BeginInit();
            filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)clientComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)physicianComboBox.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(layoutControl);
            topPanel.Controls.Add(filterPanel);
            topPanel.Location = new System.Drawing.Point(0, 2);
            topPanel.Size = new System.Drawing.Size(1096, 313);
            topPanel.Tag = ResourceStrings.GetString2(11963);
            topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            topPanel.Controls.SetChildIndex(filterPanel, 0);
            topPanel.Controls.SetChildIndex(layoutControl, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 315);
            gridPanel.Size = new System.Drawing.Size(1096, 0);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(1007, 0);
            rightPanel.Size = new System.Drawing.Size(89, 313);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            statusPanel.Location = new System.Drawing.Point(0, 171);
            statusPanel.Size = new System.Drawing.Size(89, 142);
            // 
            // statusSwitcher
            // 
            statusSwitcher.Size = new System.Drawing.Size(73, 0);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.ShowFilterRow = true;
            reportGrid.ShowFindPanel = true;
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new System.Drawing.Size(1096, 0);
            reportGrid.Tag = ResourceStrings.GetString2(11963);
            reportGrid.ShowFooter = true;
            // 
            // headerPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1096, 2);
            // 
            // openFileDialog
            // 
            openFileDialog.DefaultExt = ResourceStrings.GetString2(162954);
            openFileDialog.Title = ResourceStrings.GetString2(162961);
            // 
            // clientPanel
            // 
            clientPanel.CaptionText = ResourceStrings.GetString2(162451);
            clientPanel.SelectAll = false;
            clientPanel.IgnoredOnSearch = true;
            clientPanel.Location = new System.Drawing.Point(242, 7);
            clientPanel.Margin = new System.Windows.Forms.Padding(0);
            clientPanel.Name = ResourceStrings.GetString2(163024);
            clientPanel.ShowCheckPanel = true;
            clientPanel.ShowSelectColumn = true;
            clientPanel.ShowRequiredMark = true;
            clientPanel.Size = new System.Drawing.Size(228, 147);
            clientPanel.TabIndex = 850;
            clientPanel.ExcludeInactive = false;
            clientPanel.UseSelectable = false;
            // 
            // patientGrid
            // 
            patientGrid.CaptionText = ResourceStrings.GetString2(18281);
            patientGrid.SelectAll = false;
            patientGrid.IgnoredOnSearch = true;
            patientGrid.Location = new System.Drawing.Point(242, 158);
            patientGrid.Margin = new System.Windows.Forms.Padding(0);
            patientGrid.Name = ResourceStrings.GetString2(108953);
            patientGrid.ShowCheckPanel = true;
            patientGrid.ShowSelectColumn = true;
            patientGrid.ShowRequiredMark = true;
            patientGrid.Size = new System.Drawing.Size(228, 148);
            patientGrid.TabIndex = 843;
            patientGrid.ExcludeInactive = false;
            patientGrid.UseSelectable = false;
            // 
            // orderPanel
            // 
            orderPanel.CheckText = ResourceStrings.GetString2(18050);
            orderPanel.IsChecked = false;
            orderPanel.IgnoredOnSearch = true;
            orderPanel.Location = new System.Drawing.Point(7, 158);
            orderPanel.Margin = new System.Windows.Forms.Padding(0);
            orderPanel.Name = ResourceStrings.GetString2(108988);
            orderPanel.CheckPanelVisible = true;
            orderPanel.ShowLoadingForm = true;
            orderPanel.WarningVisible = true;
            orderPanel.Size = new System.Drawing.Size(231, 148);
            orderPanel.TabIndex = 846;
            orderPanel.UseSelectable = false;
            // 
            // firstGridBar
            // 
            firstGridBar.CaptionText = ResourceStrings.GetString2(150042);
            firstGridBar.SelectAll = false;
            firstGridBar.IgnoredOnSearch = true;
            firstGridBar.Location = new System.Drawing.Point(474, 7);
            firstGridBar.Margin = new System.Windows.Forms.Padding(0);
            firstGridBar.Name = ResourceStrings.GetString2(163059);
            firstGridBar.ShowCheckPanel = true;
            firstGridBar.ShowSelectColumn = true;
            firstGridBar.ShowRequiredMark = true;
            firstGridBar.Size = new System.Drawing.Size(231, 147);
            firstGridBar.TabIndex = 844;
            firstGridBar.ExcludeInactive = false;
            firstGridBar.UseSelectable = false;
            // 
            // clientGrid
            // 
            clientGrid.CaptionText = ResourceStrings.GetString2(17756);
            clientGrid.SelectAll = false;
            clientGrid.IgnoredOnSearch = true;
            clientGrid.Location = new System.Drawing.Point(7, 7);
            clientGrid.Margin = new System.Windows.Forms.Padding(0);
            clientGrid.Name = ResourceStrings.GetString2(108914);
            clientGrid.ShowCheckPanel = true;
            clientGrid.ShowSelectColumn = true;
            clientGrid.ShowRequiredMark = true;
            clientGrid.Size = new System.Drawing.Size(231, 147);
            clientGrid.TabIndex = 845;
            clientGrid.ExcludeInactive = false;
            clientGrid.UseSelectable = false;
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(firstGridBar);
            layoutControl.Controls.Add(clientPanel);
            layoutControl.Controls.Add(patientGrid);
            layoutControl.Controls.Add(clientGrid);
            layoutControl.Controls.Add(orderPanel);
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(295, 0);
            layoutControl.Name = ResourceStrings.GetString2(163104);
            layoutControl.Root = rootGroup;
            layoutControl.Size = new System.Drawing.Size(712, 313);
            layoutControl.TabIndex = 851;
            layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // rootGroup
            // 
            rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            rootGroup.GroupBordersVisible = false;
            rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            statusItem,
            editItem,
            clientItem,
            searchItem,
            priorityItem,
            spacerItem});
            rootGroup.Name = ResourceStrings.GetString2(163160);
            rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            rootGroup.Size = new System.Drawing.Size(712, 313);
            rootGroup.TextVisible = false;
            // 
            // statusItem
            // 
            statusItem.Control = clientGrid;
            statusItem.Location = new System.Drawing.Point(0, 0);
            statusItem.Name = ResourceStrings.GetString2(163169);
            statusItem.Size = new System.Drawing.Size(235, 151);
            statusItem.TextSize = new System.Drawing.Size(0, 0);
            statusItem.TextVisible = false;
            // 
            // editItem
            // 
            editItem.Control = orderPanel;
            editItem.Location = new System.Drawing.Point(0, 151);
            editItem.Name = ResourceStrings.GetString2(163190);
            editItem.Size = new System.Drawing.Size(235, 152);
            editItem.TextSize = new System.Drawing.Size(0, 0);
            editItem.TextVisible = false;
            // 
            // clientItem
            // 
            clientItem.Control = clientPanel;
            clientItem.Location = new System.Drawing.Point(235, 0);
            clientItem.Name = ResourceStrings.GetString2(163213);
            clientItem.Size = new System.Drawing.Size(232, 151);
            clientItem.TextSize = new System.Drawing.Size(0, 0);
            clientItem.TextVisible = false;
            // 
            // searchItem
            // 
            searchItem.Control = firstGridBar;
            searchItem.Location = new System.Drawing.Point(467, 0);
            searchItem.Name = ResourceStrings.GetString2(163230);
            searchItem.Size = new System.Drawing.Size(235, 151);
            searchItem.TextSize = new System.Drawing.Size(0, 0);
            searchItem.TextVisible = false;
            // 
            // priorityItem
            // 
            priorityItem.Control = patientGrid;
            priorityItem.Location = new System.Drawing.Point(235, 151);
            priorityItem.Name = ResourceStrings.GetString2(163257);
            priorityItem.Size = new System.Drawing.Size(232, 152);
            priorityItem.TextSize = new System.Drawing.Size(0, 0);
            priorityItem.TextVisible = false;
            // 
            // spacerItem
            // 
            spacerItem.AllowHotTrack = false;
            spacerItem.Location = new System.Drawing.Point(467, 151);
            spacerItem.Name = ResourceStrings.GetString2(163274);
            spacerItem.Size = new System.Drawing.Size(235, 152);
            spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // filterPanel
            // 
            filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            filterPanel.Controls.Add(statusLabel);
            filterPanel.Controls.Add(priorityLabel);
            filterPanel.Controls.Add(clientFilter);
            filterPanel.Controls.Add(dateFromFilter);
            filterPanel.Controls.Add(dateToFilter);
            filterPanel.Controls.Add(clientComboBox);
            filterPanel.Controls.Add(physicianComboBox);
            filterPanel.Dock = System.Windows.Forms.DockStyle.Left;
            filterPanel.Location = new System.Drawing.Point(0, 0);
            filterPanel.Name = ResourceStrings.GetString2(163305);
            filterPanel.Size = new System.Drawing.Size(295, 313);
            filterPanel.TabIndex = 852;
            // 
            // statusLabel
            // 
            statusLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            statusLabel.Appearance.Options.UseFont = true;
            statusLabel.Location = new System.Drawing.Point(10, 32);
            statusLabel.Name = ResourceStrings.GetString2(160634);
            statusLabel.Size = new System.Drawing.Size(35, 14);
            statusLabel.TabIndex = 825;
            statusLabel.Text = ResourceStrings.GetString2(13842);
            // 
            // priorityLabel
            // 
            priorityLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            priorityLabel.Appearance.Options.UseFont = true;
            priorityLabel.Location = new System.Drawing.Point(10, 7);
            priorityLabel.Name = ResourceStrings.GetString2(160096);
            priorityLabel.Size = new System.Drawing.Size(37, 14);
            priorityLabel.TabIndex = 824;
            priorityLabel.Text = ResourceStrings.GetString2(146692);
            // 
            // clientFilter
            // 
            clientFilter.LabelWidth = 59;
            clientFilter.EndDate = default(DateTime?);
            clientFilter.Location = new System.Drawing.Point(9, 233);
            clientFilter.Margin = new System.Windows.Forms.Padding(0);
            clientFilter.Name = ResourceStrings.GetString2(163330);
            clientFilter.Size = new System.Drawing.Size(268, 74);
            clientFilter.StartDate = default(DateTime?);
            clientFilter.TabIndex = 823;
            // 
            // dateFromFilter
            // 
            dateFromFilter.LabelWidth = 59;
            dateFromFilter.EndDate = default(DateTime?);
            dateFromFilter.Location = new System.Drawing.Point(9, 146);
            dateFromFilter.Margin = new System.Windows.Forms.Padding(0);
            dateFromFilter.Name = ResourceStrings.GetString2(163365);
            dateFromFilter.Size = new System.Drawing.Size(268, 74);
            dateFromFilter.StartDate = default(DateTime?);
            dateFromFilter.TabIndex = 822;
            // 
            // dateToFilter
            // 
            dateToFilter.LabelWidth = 59;
            dateToFilter.EndDate = default(DateTime?);
            dateToFilter.Location = new System.Drawing.Point(9, 59);
            dateToFilter.Margin = new System.Windows.Forms.Padding(0);
            dateToFilter.Name = ResourceStrings.GetString2(163404);
            dateToFilter.Size = new System.Drawing.Size(268, 74);
            dateToFilter.StartDate = default(DateTime?);
            dateToFilter.TabIndex = 821;
            // 
            // clientComboBox
            // 
            clientComboBox.Location = new System.Drawing.Point(68, 30);
            clientComboBox.Name = ResourceStrings.GetString2(163433);
            clientComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            clientComboBox.Size = new System.Drawing.Size(209, 20);
            clientComboBox.TabIndex = 818;
            // 
            // physicianComboBox
            // 
            physicianComboBox.Location = new System.Drawing.Point(68, 5);
            physicianComboBox.Name = ResourceStrings.GetString2(163454);
            physicianComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            physicianComboBox.Size = new System.Drawing.Size(209, 20);
            physicianComboBox.TabIndex = 817;
            // 
            // CaseOrderForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1096, 315);
            MaximumSize = new System.Drawing.Size(1130, 3000);
            MinimumSize = new System.Drawing.Size(1130, 377);
            Name = ResourceStrings.GetString2(167158);
            Text = ResourceStrings.GetString2(167207);
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rootGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)statusItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)editItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)clientItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)priorityItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)spacerItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)filterPanel).EndInit();
            filterPanel.ResumeLayout(false);
            filterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)clientComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)physicianComboBox.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
