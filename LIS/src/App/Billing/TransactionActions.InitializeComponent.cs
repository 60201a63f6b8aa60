/*
 * Builds and places the search filter controls on the form's inherited panels.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;

namespace App.Billing
{
  [AreaAttribute(typeof(LocaleEntry63))]
  internal partial class TransactionActions : GridForm
  {
    /// <summary>
    /// Controls are configured between BeginInit/SuspendLayout and EndInit/ResumeLayout, so layout
    /// waits until all values are set.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionActions));
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.statusComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
      this.clientLabel = new DevExpress.XtraEditors.LabelControl();
      this.searchEdit = new DevExpress.XtraEditors.TextEdit();
      this.filterLabel = new DevExpress.XtraEditors.LabelControl();
      this.billingTypeFilter = new LookupPanel();
      this.dateFilter = new RelationSelector();
      this.amountFilter = new LookupPanel();
      this.adjustmentLookup = new LookupPanel();
      this.transactionGrid = new DateRangeSelector();
      this.statusRadioGroup = new DevExpress.XtraEditors.RadioGroup();
      this.adjustmentCodeBox = new SearchLookUpControl();
      this.remarkCodeLabel = new DevExpress.XtraEditors.LabelControl();
      this.remarkCodeBox = new SearchLookUpControl();
      this.adjustmentCodeLabel = new DevExpress.XtraEditors.LabelControl();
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
      ((System.ComponentModel.ISupportInitialize)(this.statusComboBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusRadioGroup.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // topPanel
      // 
      this.topPanel.Controls.Add(this.remarkCodeBox);
      this.topPanel.Controls.Add(this.adjustmentCodeLabel);
      this.topPanel.Controls.Add(this.adjustmentCodeBox);
      this.topPanel.Controls.Add(this.remarkCodeLabel);
      this.topPanel.Controls.Add(this.transactionGrid);
      this.topPanel.Controls.Add(this.billingTypeFilter);
      this.topPanel.Controls.Add(this.dateFilter);
      this.topPanel.Controls.Add(this.amountFilter);
      this.topPanel.Controls.Add(this.adjustmentLookup);
      this.topPanel.Controls.Add(this.filterLabel);
      this.topPanel.Controls.Add(this.searchEdit);
      this.topPanel.Controls.Add(this.clientLabel);
      this.topPanel.Controls.Add(this.statusComboBox);
      this.topPanel.Location = new System.Drawing.Point(0, 2);
      this.topPanel.Size = new System.Drawing.Size(1107, 335);
      this.topPanel.Tag = ResourceStrings.GetString2(11963);
      this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
      this.topPanel.Controls.SetChildIndex(this.statusComboBox, 0);
      this.topPanel.Controls.SetChildIndex(this.clientLabel, 0);
      this.topPanel.Controls.SetChildIndex(this.searchEdit, 0);
      this.topPanel.Controls.SetChildIndex(this.filterLabel, 0);
      this.topPanel.Controls.SetChildIndex(this.adjustmentLookup, 0);
      this.topPanel.Controls.SetChildIndex(this.amountFilter, 0);
      this.topPanel.Controls.SetChildIndex(this.dateFilter, 0);
      this.topPanel.Controls.SetChildIndex(this.billingTypeFilter, 0);
      this.topPanel.Controls.SetChildIndex(this.transactionGrid, 0);
      this.topPanel.Controls.SetChildIndex(this.remarkCodeLabel, 0);
      this.topPanel.Controls.SetChildIndex(this.adjustmentCodeBox, 0);
      this.topPanel.Controls.SetChildIndex(this.adjustmentCodeLabel, 0);
      this.topPanel.Controls.SetChildIndex(this.remarkCodeBox, 0);
      // 
      // gridPanel
      // 
      this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
      this.gridPanel.Appearance.Options.UseBackColor = true;
      this.gridPanel.Appearance.Options.UseBorderColor = true;
      this.gridPanel.Controls.Add(this.statusRadioGroup);
      this.gridPanel.Location = new System.Drawing.Point(0, 337);
      this.gridPanel.Size = new System.Drawing.Size(1107, 355);
      this.gridPanel.Controls.SetChildIndex(this.reportGrid, 0);
      this.gridPanel.Controls.SetChildIndex(this.statusRadioGroup, 0);
      // 
      // rightPanel
      // 
      this.rightPanel.Location = new System.Drawing.Point(1018, 0);
      this.rightPanel.Size = new System.Drawing.Size(89, 335);
      // 
      // toolbarPanel
      // 
      this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
      // 
      // statusPanel
      // 
      this.statusPanel.Location = new System.Drawing.Point(0, 171);
      this.statusPanel.Size = new System.Drawing.Size(89, 164);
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
      this.reportGrid.ShowFindPanel = true;
      this.reportGrid.ShowFilterRow = true;
      this.reportGrid.AutoSizeColumns = true;
      this.reportGrid.Size = new System.Drawing.Size(1107, 351);
      this.reportGrid.Tag = ResourceStrings.GetString2(11963);
      this.reportGrid.ShowFooter = true;
      // 
      // HeaderPanel
      // 
      this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
      this.HeaderPanel.Appearance.Options.UseBackColor = true;
      this.HeaderPanel.Size = new System.Drawing.Size(1107, 2);
      // 
      // openFileDialog
      // 
      this.openFileDialog.DefaultExt = ResourceStrings.GetString2(162954);
      this.openFileDialog.Title = ResourceStrings.GetString2(162961);
      // 
      // statusComboBox
      // 
      this.statusComboBox.Enabled = false;
      this.statusComboBox.Location = new System.Drawing.Point(103, 33);
      this.statusComboBox.Name = ResourceStrings.GetString2(332723);
      this.statusComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      this.statusComboBox.Size = new System.Drawing.Size(258, 20);
      this.statusComboBox.TabIndex = 25;
      // 
      // clientLabel
      // 
      this.clientLabel.Location = new System.Drawing.Point(14, 36);
      this.clientLabel.Name = ResourceStrings.GetString2(160096);
      this.clientLabel.Size = new System.Drawing.Size(83, 13);
      this.clientLabel.TabIndex = 27;
      this.clientLabel.Text = ResourceStrings.GetString2(332690);
      // 
      // searchEdit
      // 
      this.searchEdit.Location = new System.Drawing.Point(103, 7);
      this.searchEdit.Name = ResourceStrings.GetString2(183360);
      this.searchEdit.Size = new System.Drawing.Size(258, 20);
      this.searchEdit.TabIndex = 30;
      // 
      // filterLabel
      // 
      this.filterLabel.Location = new System.Drawing.Point(14, 10);
      this.filterLabel.Name = ResourceStrings.GetString2(159249);
      this.filterLabel.Size = new System.Drawing.Size(70, 13);
      this.filterLabel.TabIndex = 31;
      this.filterLabel.Text = ResourceStrings.GetString2(332661);
      // 
      // billingTypeFilter
      // 
      this.billingTypeFilter.CaptionText = ResourceStrings.GetString2(18067);
      this.billingTypeFilter.SelectAll = false;
      this.billingTypeFilter.IgnoredOnSearch = true;
      this.billingTypeFilter.Location = new System.Drawing.Point(696, 7);
      this.billingTypeFilter.Margin = new System.Windows.Forms.Padding(0);
      this.billingTypeFilter.Name = ResourceStrings.GetString2(332581);
      this.billingTypeFilter.ShowCheckPanel = true;
      this.billingTypeFilter.ShowSelectColumn = true;
      this.billingTypeFilter.ShowRequiredMark = true;
      this.billingTypeFilter.Size = new System.Drawing.Size(310, 150);
      this.billingTypeFilter.TabIndex = 33;
      this.billingTypeFilter.ExcludeInactive = false;
      this.billingTypeFilter.UseSelectable = false;
      // 
      // dateFilter
      // 
      this.dateFilter.CheckText = ResourceStrings.GetString2(18050);
      this.dateFilter.IsChecked = false;
      this.dateFilter.IgnoredOnSearch = true;
      this.dateFilter.Location = new System.Drawing.Point(696, 171);
      this.dateFilter.Margin = new System.Windows.Forms.Padding(0);
      this.dateFilter.Name = ResourceStrings.GetString2(108988);
      this.dateFilter.CheckPanelVisible = true;
      this.dateFilter.ShowLoadingForm = true;
      this.dateFilter.WarningVisible = true;
      this.dateFilter.Size = new System.Drawing.Size(310, 150);
      this.dateFilter.TabIndex = 35;
      this.dateFilter.UseSelectable = false;
      // 
      // amountFilter
      // 
      this.amountFilter.CaptionText = ResourceStrings.GetString2(17756);
      this.amountFilter.SelectAll = false;
      this.amountFilter.IgnoredOnSearch = true;
      this.amountFilter.Location = new System.Drawing.Point(374, 171);
      this.amountFilter.Margin = new System.Windows.Forms.Padding(0);
      this.amountFilter.Name = ResourceStrings.GetString2(108914);
      this.amountFilter.ShowCheckPanel = true;
      this.amountFilter.ShowSelectColumn = true;
      this.amountFilter.ShowRequiredMark = true;
      this.amountFilter.Size = new System.Drawing.Size(310, 150);
      this.amountFilter.TabIndex = 34;
      this.amountFilter.ExcludeInactive = false;
      this.amountFilter.UseSelectable = false;
      // 
      // adjustmentLookup
      // 
      this.adjustmentLookup.CaptionText = ResourceStrings.GetString2(17694);
      this.adjustmentLookup.SelectAll = false;
      this.adjustmentLookup.IgnoredOnSearch = true;
      this.adjustmentLookup.Location = new System.Drawing.Point(374, 7);
      this.adjustmentLookup.Margin = new System.Windows.Forms.Padding(0);
      this.adjustmentLookup.Name = ResourceStrings.GetString2(332618);
      this.adjustmentLookup.ShowCheckPanel = true;
      this.adjustmentLookup.ShowSelectColumn = true;
      this.adjustmentLookup.ShowRequiredMark = true;
      this.adjustmentLookup.Size = new System.Drawing.Size(310, 150);
      this.adjustmentLookup.TabIndex = 32;
      this.adjustmentLookup.ExcludeInactive = false;
      this.adjustmentLookup.UseSelectable = false;
      // 
      // transactionGrid
      // 
      this.transactionGrid.LabelWidth = 90;
      this.transactionGrid.EndDate = null;
      this.transactionGrid.Location = new System.Drawing.Point(13, 56);
      this.transactionGrid.Margin = new System.Windows.Forms.Padding(0);
      this.transactionGrid.Name = ResourceStrings.GetString2(108477);
      this.transactionGrid.Size = new System.Drawing.Size(348, 70);
      this.transactionGrid.StartDate = null;
      this.transactionGrid.TabIndex = 40;
      // 
      // statusRadioGroup
      // 
      this.statusRadioGroup.EditValue = true;
      this.statusRadioGroup.Location = new System.Drawing.Point(909, 6);
      this.statusRadioGroup.Name = ResourceStrings.GetString2(167658);
      this.statusRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.statusRadioGroup.Properties.ColumnIndent = 15;
      this.statusRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
      new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(62598)),
      new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(67413)),
      new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(6093))});
      this.statusRadioGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.statusRadioGroup.Size = new System.Drawing.Size(198, 30);
      this.statusRadioGroup.TabIndex = 2;
      this.statusRadioGroup.Visible = false;
      this.statusRadioGroup.SelectedIndexChanged += new System.EventHandler(this.FilterBySendingStatus);
      // 
      // adjustmentCodeBox
      // 
      this.adjustmentCodeBox.DesignTimeElementType = null;
      this.adjustmentCodeBox.SelectedId = null;
      this.adjustmentCodeBox.IgnoredOnSearch = false;
      this.adjustmentCodeBox.Location = new System.Drawing.Point(105, 215);
      this.adjustmentCodeBox.MaximumSize = new System.Drawing.Size(1000, 24);
      this.adjustmentCodeBox.MinimumSize = new System.Drawing.Size(100, 24);
      this.adjustmentCodeBox.Name = ResourceStrings.GetString2(332375);
      this.adjustmentCodeBox.Size = new System.Drawing.Size(258, 24);
      this.adjustmentCodeBox.TabIndex = 42;
      this.adjustmentCodeBox.ToolTipText = ResourceStrings.GetString2(19547);
      // 
      // remarkCodeLabel
      // 
      this.remarkCodeLabel.Location = new System.Drawing.Point(14, 220);
      this.remarkCodeLabel.Name = ResourceStrings.GetString2(160634);
      this.remarkCodeLabel.Size = new System.Drawing.Size(88, 13);
      this.remarkCodeLabel.TabIndex = 41;
      this.remarkCodeLabel.Text = ResourceStrings.GetString2(17642);
      // 
      // remarkCodeBox
      // 
      this.remarkCodeBox.DesignTimeElementType = null;
      this.remarkCodeBox.SelectedId = null;
      this.remarkCodeBox.IgnoredOnSearch = false;
      this.remarkCodeBox.Location = new System.Drawing.Point(105, 247);
      this.remarkCodeBox.MaximumSize = new System.Drawing.Size(1000, 24);
      this.remarkCodeBox.MinimumSize = new System.Drawing.Size(100, 24);
      this.remarkCodeBox.Name = ResourceStrings.GetString2(332334);
      this.remarkCodeBox.Size = new System.Drawing.Size(258, 24);
      this.remarkCodeBox.TabIndex = 44;
      this.remarkCodeBox.ToolTipText = ResourceStrings.GetString2(19547);
      // 
      // adjustmentCodeLabel
      // 
      this.adjustmentCodeLabel.Location = new System.Drawing.Point(33, 251);
      this.adjustmentCodeLabel.Name = ResourceStrings.GetString2(161377);
      this.adjustmentCodeLabel.Size = new System.Drawing.Size(69, 13);
      this.adjustmentCodeLabel.TabIndex = 43;
      this.adjustmentCodeLabel.Text = ResourceStrings.GetString2(18130);
      // 
      // TransactionActions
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
      this.ClientSize = new System.Drawing.Size(1107, 692);
      this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(333677))));
      this.IconOptions.ShowIcon = false;
      this.MaximumSize = new System.Drawing.Size(1141, 3000);
      this.MinimumSize = new System.Drawing.Size(1141, 754);
      this.Name = ResourceStrings.GetString2(333766);
      this.Text = ResourceStrings.GetString2(333821);
      ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
      this.topPanel.ResumeLayout(false);
      this.topPanel.PerformLayout();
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
      ((System.ComponentModel.ISupportInitialize)(this.statusComboBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusRadioGroup.Properties)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
