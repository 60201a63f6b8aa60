namespace App.Billing
{
    partial class CallOrdersForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
	    private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelControlFilter = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.groupControlCallTime = new DevExpress.XtraEditors.GroupControl();
            this.dateFilterControlCallData = new DateRangeSelector();
            this.lookUpEditTests = new EntityLookupControl();
            this.lookUpEditPatient = new EntityLookupControl();
            this.lookUpEditCorporate = new EntityLookupControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.btnResetFilter = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gridView = new GridExportPanel();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFilter)).BeginInit();
            this.panelControlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCallTime)).BeginInit();
            this.groupControlCallTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(827, 4);
            // 
            // panelControlFilter
            // 
            this.panelControlFilter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFilter.Controls.Add(this.panelControl2);
            this.panelControlFilter.Controls.Add(this.panelControl3);
            this.panelControlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlFilter.Location = new System.Drawing.Point(0, 4);
            this.panelControlFilter.Name = "panelControlFilter";
            this.panelControlFilter.Size = new System.Drawing.Size(827, 292);
            this.panelControlFilter.TabIndex = 1;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.groupControlCallTime);
            this.panelControl2.Controls.Add(this.lookUpEditTests);
            this.panelControl2.Controls.Add(this.lookUpEditPatient);
            this.panelControl2.Controls.Add(this.lookUpEditCorporate);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(737, 292);
            this.panelControl2.TabIndex = 0;
            // 
            // groupControlCallTime
            // 
            this.groupControlCallTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlCallTime.Controls.Add(this.dateFilterControlCallData);
            this.groupControlCallTime.Location = new System.Drawing.Point(351, 149);
            this.groupControlCallTime.Name = "groupControlCallTime";
            this.groupControlCallTime.Size = new System.Drawing.Size(331, 128);
            this.groupControlCallTime.TabIndex = 3;
            this.groupControlCallTime.Text = "Date of call";
            // 
            // dateFilterControlCallData
            // 
            this.dateFilterControlCallData.LabelWidth = 90;
            this.dateFilterControlCallData.EndDate = null;
            this.dateFilterControlCallData.Location = new System.Drawing.Point(2, 22);
            this.dateFilterControlCallData.Margin = new System.Windows.Forms.Padding(0);
            this.dateFilterControlCallData.Name = "dateFilterControlCallData";
            this.dateFilterControlCallData.Size = new System.Drawing.Size(313, 70);
            this.dateFilterControlCallData.StartDate = null;
            this.dateFilterControlCallData.TabIndex = 0;
            // 
            // lookUpEditTests
            // 
            this.lookUpEditTests.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lookUpEditTests.Caption = ResourceStrings.GetString2(245686);
            this.lookUpEditTests.DesignTimeElementType = null;
            this.lookUpEditTests.Location = new System.Drawing.Point(8, 148);
            this.lookUpEditTests.Name = "lookUpEditTests";
            this.lookUpEditTests.Size = new System.Drawing.Size(334, 129);
            this.lookUpEditTests.TabIndex = 2;
            this.lookUpEditTests.UseSelectable = true;
            // 
            // lookUpEditPatient
            // 
            this.lookUpEditPatient.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lookUpEditPatient.Caption = ResourceStrings.GetString2(245686);
            this.lookUpEditPatient.DesignTimeElementType = null;
            this.lookUpEditPatient.Location = new System.Drawing.Point(348, 8);
            this.lookUpEditPatient.Name = "lookUpEditPatient";
            this.lookUpEditPatient.Size = new System.Drawing.Size(334, 134);
            this.lookUpEditPatient.TabIndex = 1;
            this.lookUpEditPatient.UseSelectable = true;
            // 
            // lookUpEditCorporate
            // 
            this.lookUpEditCorporate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lookUpEditCorporate.Caption = ResourceStrings.GetString2(245686);
            this.lookUpEditCorporate.DesignTimeElementType = null;
            this.lookUpEditCorporate.Location = new System.Drawing.Point(8, 8);
            this.lookUpEditCorporate.Name = "lookUpEditCorporate";
            this.lookUpEditCorporate.Size = new System.Drawing.Size(334, 134);
            this.lookUpEditCorporate.TabIndex = 0;
            this.lookUpEditCorporate.UseSelectable = true;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.btnResetFilter);
            this.panelControl3.Controls.Add(this.btnSearch);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl3.Location = new System.Drawing.Point(737, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(90, 292);
            this.panelControl3.TabIndex = 1;
            // 
            // btnResetFilter
            // 
            this.btnResetFilter.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
            this.btnResetFilter.Location = new System.Drawing.Point(6, 46);
            this.btnResetFilter.Name = "btnResetFilter";
            this.btnResetFilter.Size = new System.Drawing.Size(75, 23);
            this.btnResetFilter.TabIndex = 7;
            this.btnResetFilter.Text = "&Reset";
            this.btnResetFilter.ToolTip = "Reset all fields of the filter";
            this.btnResetFilter.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.btnResetFilter.ToolTipTitle = "Reset";
            this.btnResetFilter.Click += new System.EventHandler(this.btnResetFilterClick);
            // 
            // btnSearch
            // 
            this.btnSearch.ImageOptions.Image = global::LIS.Properties.Resources.Search_Dark;
            this.btnSearch.Location = new System.Drawing.Point(6, 17);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "&Search";
            this.btnSearch.ToolTip = "Start a search";
            this.btnSearch.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.btnSearch.ToolTipTitle = "Reset";
            this.btnSearch.Click += new System.EventHandler(this.btnRefreshClick);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gridView);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 296);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(827, 275);
            this.panelControl1.TabIndex = 2;
            // 
            // gridView
            // 
            this.gridView.BeforeColumnHeaderMouseClick = null;
            this.gridView.BeforeResetOrderMouseClick = null;
            this.gridView.FirstTextBox = null;
            this.gridView.SecondTextBox = null;
            this.gridView.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Desc;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.FilterPanelEnabled = true;
            this.gridView.SelectedEntityId = null;
            this.gridView.EntityStatusSelection = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            this.gridView.GridStatus = null;
            this.gridView.SelectionLocked = false;
            this.gridView.IsReady = false;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.Name = "CallEditableGridForm";
            this.gridView.OtherReportParams = null;
            this.gridView.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.None;
            this.gridView.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.gridView.ColumnLayout = SortOrder2.None;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.ShowRowIndicator = false;
            this.gridView.Size = new System.Drawing.Size(827, 275);
            this.gridView.TabIndex = 0;
            // 
            // CallOrdersForm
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
            this.ClientSize = new System.Drawing.Size(827, 571);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControlFilter);
            this.Name = "InquiryOrder";
            this.Text = "Calls";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelControlFilter, 0);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFilter)).EndInit();
            this.panelControlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCallTime)).EndInit();
            this.groupControlCallTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
