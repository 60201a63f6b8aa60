/*
 * Sets up the form's layout in the designer's style. It fills the top panel with paired labels and
 * lookups, a four-choice filling-direction radio group and a pivot grid with all headers and
 * totals hidden. It also wires three handlers: a changed lookup value triggers EnableControls, and
 * the toolbar buttons run ClearSlotOrders and SaveRack.
 */
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using LIS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderSlotAssigner : GridForm
    {
        private DevExpress.XtraEditors.SimpleButton clearButton;
        /// <summary>
        /// Item values run from 0 to 3, and 0 is selected at start.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup fillingDirectionGroup;
        private LabeledStatusBox firstEdit;
        private SearchLookUpControl firstLookup;
        private SearchLookUpControl locationBus;
        private DevExpress.XtraEditors.GroupControl optionsGroup;
        private DevExpress.XtraPivotGrid.PivotGridControl pivotGrid;
        private LabeledStatusBox rackLoader;
        /// <summary>
        /// Starts disabled and saves through SaveRack when clicked.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        /// <summary>
        /// Every BeginInit and SuspendLayout here is matched by an EndInit and ResumeLayout at the
        /// end, so the properties are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderSlotAssigner));
            this.firstEdit = new LabeledStatusBox();
            this.firstLookup = new SearchLookUpControl();
            this.locationBus = new SearchLookUpControl();
            this.rackLoader = new LabeledStatusBox();
            this.optionsGroup = new DevExpress.XtraEditors.GroupControl();
            this.fillingDirectionGroup = new DevExpress.XtraEditors.RadioGroup();
            this.pivotGrid = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).BeginInit();
            this.optionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fillingDirectionGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.pivotGrid);
            this.topPanel.Controls.Add(this.optionsGroup);
            this.topPanel.Controls.Add(this.locationBus);
            this.topPanel.Controls.Add(this.rackLoader);
            this.topPanel.Controls.Add(this.firstLookup);
            this.topPanel.Controls.Add(this.firstEdit);
            this.topPanel.Margin = new System.Windows.Forms.Padding(6);
            this.topPanel.Size = new System.Drawing.Size(1166, 531);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.firstEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.firstLookup, 0);
            this.topPanel.Controls.SetChildIndex(this.rackLoader, 0);
            this.topPanel.Controls.SetChildIndex(this.locationBus, 0);
            this.topPanel.Controls.SetChildIndex(this.optionsGroup, 0);
            this.topPanel.Controls.SetChildIndex(this.pivotGrid, 0);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Controls.Add(this.clearButton);
            this.toolbarPanel.Controls.Add(this.refreshButton);
            this.toolbarPanel.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.toolbarPanel.Size = new System.Drawing.Size(79, 76);
            this.toolbarPanel.Controls.SetChildIndex(this.refreshButton, 0);
            this.toolbarPanel.Controls.SetChildIndex(this.commandBar, 0);
            this.toolbarPanel.Controls.SetChildIndex(this.clearButton, 0);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 76);
            this.statusPanel.Margin = new System.Windows.Forms.Padding(6);
            this.statusPanel.Size = new System.Drawing.Size(79, 455);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Enabled = false;
            this.commandBar.Location = new System.Drawing.Point(-82, 17);
            this.commandBar.Margin = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.commandBar.Visible = false;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Location = new System.Drawing.Point(0, 6);
            this.reportGrid.Margin = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.reportGrid.Size = new System.Drawing.Size(1166, 395);
            this.reportGrid.ShowFooter = true;
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 535);
            this.gridPanel.Margin = new System.Windows.Forms.Padding(6);
            this.gridPanel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 2);
            this.gridPanel.Size = new System.Drawing.Size(1166, 403);
            // 
            // headerPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.HeaderPanel.Size = new System.Drawing.Size(1166, 4);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1087, 0);
            this.rightPanel.Margin = new System.Windows.Forms.Padding(6);
            this.rightPanel.Size = new System.Drawing.Size(79, 531);
            // 
            // firstEdit
            // 
            this.firstEdit.LabelText = ResourceStrings.GetString2(186527);
            this.firstEdit.Location = new System.Drawing.Point(17, 30);
            this.firstEdit.Margin = new System.Windows.Forms.Padding(12);
            this.firstEdit.Name = ResourceStrings.GetString2(186540);
            this.firstEdit.BadgeVisible = true;
            this.firstEdit.ShowLabelToolTips = true;
            this.firstEdit.Size = new System.Drawing.Size(74, 20);
            this.firstEdit.TabIndex = 63;
            this.firstEdit.TabStop = false;
            this.firstEdit.LabelToolTip = "";
            this.firstEdit.LabelUseMnemonic = false;
            // 
            // firstLookup
            // 
            this.firstLookup.DesignTimeElementType = null;
            this.firstLookup.SelectedId = null;
            this.firstLookup.IgnoredOnSearch = false;
            this.firstLookup.Location = new System.Drawing.Point(97, 26);
            this.firstLookup.Margin = new System.Windows.Forms.Padding(12);
            this.firstLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            this.firstLookup.MinimumSize = new System.Drawing.Size(100, 24);
            this.firstLookup.Name = ResourceStrings.GetString2(186559);
            this.firstLookup.Size = new System.Drawing.Size(313, 24);
            this.firstLookup.TabIndex = 64;
            this.firstLookup.ToolTipText = "";
            this.firstLookup.ValueChanged += (sender, e) => this.EnableControls();
            // 
            // locationBus
            // 
            this.locationBus.DesignTimeElementType = null;
            this.locationBus.SelectedId = null;
            this.locationBus.IgnoredOnSearch = false;
            this.locationBus.Location = new System.Drawing.Point(97, 66);
            this.locationBus.Margin = new System.Windows.Forms.Padding(12);
            this.locationBus.MaximumSize = new System.Drawing.Size(1000, 24);
            this.locationBus.MinimumSize = new System.Drawing.Size(100, 24);
            this.locationBus.Name = ResourceStrings.GetString2(186580);
            this.locationBus.Size = new System.Drawing.Size(313, 24);
            this.locationBus.TabIndex = 66;
            this.locationBus.ToolTipText = "";
            // 
            // rackLoader
            // 
            this.rackLoader.LabelText = ResourceStrings.GetString2(186609);
            this.rackLoader.Location = new System.Drawing.Point(17, 70);
            this.rackLoader.Margin = new System.Windows.Forms.Padding(12);
            this.rackLoader.Name = ResourceStrings.GetString2(158997);
            this.rackLoader.BadgeVisible = false;
            this.rackLoader.ShowLabelToolTips = true;
            this.rackLoader.Size = new System.Drawing.Size(74, 20);
            this.rackLoader.TabIndex = 65;
            this.rackLoader.TabStop = false;
            this.rackLoader.LabelToolTip = "";
            this.rackLoader.LabelUseMnemonic = false;
            // 
            // optionsGroup
            // 
            this.optionsGroup.Controls.Add(this.fillingDirectionGroup);
            this.optionsGroup.Location = new System.Drawing.Point(448, 3);
            this.optionsGroup.Name = ResourceStrings.GetString2(186628);
            this.optionsGroup.Size = new System.Drawing.Size(238, 100);
            this.optionsGroup.TabIndex = 67;
            this.optionsGroup.Text = ResourceStrings.GetString2(186655);
            // 
            // fillingDirectionGroup
            // 
            this.fillingDirectionGroup.EditValue = 0;
            this.fillingDirectionGroup.Location = new System.Drawing.Point(9, 21);
            this.fillingDirectionGroup.Name = ResourceStrings.GetString2(186690);
            this.fillingDirectionGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fillingDirectionGroup.Properties.Columns = 2;
            this.fillingDirectionGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, ResourceStrings.GetString2(186719)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, ResourceStrings.GetString2(186744)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, ResourceStrings.GetString2(186765)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, ResourceStrings.GetString2(186792))});
            this.fillingDirectionGroup.Size = new System.Drawing.Size(222, 73);
            this.fillingDirectionGroup.TabIndex = 68;
            // 
            // pivotGrid
            // 
            this.pivotGrid.Location = new System.Drawing.Point(17, 127);
            this.pivotGrid.Name = ResourceStrings.GetString2(186815);
            this.pivotGrid.OptionsData.DataProcessingEngine = DevExpress.XtraPivotGrid.PivotDataProcessingEngine.Optimized;
            this.pivotGrid.OptionsView.ShowColumnGrandTotalHeader = false;
            this.pivotGrid.OptionsView.ShowColumnGrandTotals = false;
            this.pivotGrid.OptionsView.ShowColumnHeaders = false;
            this.pivotGrid.OptionsView.ShowColumnTotals = false;
            this.pivotGrid.OptionsView.ShowDataHeaders = false;
            this.pivotGrid.OptionsView.ShowFilterHeaders = false;
            this.pivotGrid.OptionsView.ShowFilterSeparatorBar = false;
            this.pivotGrid.OptionsView.ShowRowGrandTotalHeader = false;
            this.pivotGrid.OptionsView.ShowRowGrandTotals = false;
            this.pivotGrid.OptionsView.ShowRowHeaders = false;
            this.pivotGrid.OptionsView.ShowRowTotals = false;
            this.pivotGrid.Size = new System.Drawing.Size(1061, 379);
            this.pivotGrid.TabIndex = 68;
            // 
            // clearButton
            // 
            this.clearButton.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
            this.clearButton.Location = new System.Drawing.Point(0, 47);
            this.clearButton.Name = ResourceStrings.GetString2(108433);
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 70;
            this.clearButton.Text = ResourceStrings.GetString2(158215);
            this.clearButton.ToolTip = ResourceStrings.GetString2(159328);
            this.clearButton.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.clearButton.ToolTipTitle = ResourceStrings.GetString2(159349);
            this.clearButton.Click += (sender, e) => this.ClearSlotOrders();
            // 
            // refreshButton
            // 
            this.refreshButton.Enabled = false;
            this.refreshButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.refreshButton.Location = new System.Drawing.Point(0, 17);
            this.refreshButton.Name = ResourceStrings.GetString2(149803);
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 69;
            this.refreshButton.Text = ResourceStrings.GetString2(186834);
            this.refreshButton.ToolTip = ResourceStrings.GetString2(186849);
            this.refreshButton.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.refreshButton.ToolTipTitle = ResourceStrings.GetString2(159349);
            this.refreshButton.Click += (sender, e) => this.SaveRack();
            // 
            // OrderSlotAssigner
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
            this.ClientSize = new System.Drawing.Size(1166, 938);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(186874))));
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.MaximumSize = new System.Drawing.Size(1200, 3000);
            this.MinimumSize = new System.Drawing.Size(1200, 1000);
            this.Name = ResourceStrings.GetString2(186945);
            this.Text = ResourceStrings.GetString2(127552);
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
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).EndInit();
            this.optionsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fillingDirectionGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGrid)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
