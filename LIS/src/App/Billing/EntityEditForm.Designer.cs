namespace App.Billing
{
	partial class EntityEditForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected DevExpress.XtraEditors.PanelControl topPanel;
		protected DevExpress.XtraEditors.PanelControl gridPanel;
		protected DevExpress.XtraEditors.PanelControl rightPanel;
		protected DevExpress.XtraEditors.PanelControl toolbarPanel;
		protected DevExpress.XtraEditors.PanelControl statusPanel;
		protected LIS.Express.Controls.ExpressStatusSwitcher statusSwitcher;
		protected SearchPanel toolbar;
		protected GridExportPanel grid;

        #region Ui

        private void InitializeComponent()
        {
            topPanel = new DevExpress.XtraEditors.PanelControl();
            rightPanel = new DevExpress.XtraEditors.PanelControl();
            statusPanel = new DevExpress.XtraEditors.PanelControl();
            statusSwitcher = new LIS.Express.Controls.ExpressStatusSwitcher();
            toolbarPanel = new DevExpress.XtraEditors.PanelControl();
            toolbar = new SearchPanel();
            gridPanel = new DevExpress.XtraEditors.PanelControl();
            grid = new GridExportPanel();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ruleExpressCtrl
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            HeaderPanel.Size = new System.Drawing.Size(1052, 4);
            // 
            // panelControl1
            // 
            topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            topPanel.Controls.Add(rightPanel);
            topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            topPanel.Location = new System.Drawing.Point(0, 4);
            topPanel.Name = "panelControl1";
            topPanel.Size = new System.Drawing.Size(1052, 256);
            topPanel.TabIndex = 0;
            topPanel.TabStop = true;
            // 
            // panelControl2
            // 
            rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            rightPanel.Controls.Add(statusPanel);
            rightPanel.Controls.Add(toolbarPanel);
            rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            rightPanel.Location = new System.Drawing.Point(973, 0);
            rightPanel.Name = "panelControl2";
            rightPanel.Size = new System.Drawing.Size(79, 256);
            rightPanel.TabIndex = 24;
            // 
            // panelControl3
            // 
            statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            statusPanel.Controls.Add(statusSwitcher);
            statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            statusPanel.Location = new System.Drawing.Point(0, 153);
            statusPanel.Name = "panelControl3";
            statusPanel.Size = new System.Drawing.Size(79, 103);
            statusPanel.TabIndex = 0;
            // 
            // expressStatusSwitcher1
            // 
            statusSwitcher.Location = new System.Drawing.Point(0, 1);
            statusSwitcher.Name = "expressStatusSwitcher1";
            statusSwitcher.Size = new System.Drawing.Size(75, 87);
            statusSwitcher.Status = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            statusSwitcher.TabIndex = 0;
            // 
            // panelControl4
            // 
            toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            toolbarPanel.Controls.Add(toolbar);
            toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            toolbarPanel.Location = new System.Drawing.Point(0, 0);
            toolbarPanel.Name = "panelControl4";
            toolbarPanel.Size = new System.Drawing.Size(79, 153);
            toolbarPanel.TabIndex = 1;
            toolbarPanel.Tag = ReportPart.Totals;
            // 
            // ruleExpressActions
            // 
            toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;
            toolbar.Location = new System.Drawing.Point(0, 11);
            toolbar.Name = "ruleExpressActions";
            toolbar.IsEditing = false;
            toolbar.Size = new System.Drawing.Size(76, 152);
            toolbar.TabIndex = 0;
            // 
            // containerAction
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridPanel.Controls.Add(grid);
            gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            gridPanel.Location = new System.Drawing.Point(0, 260);
            gridPanel.Name = "containerAction";
            gridPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
            gridPanel.Size = new System.Drawing.Size(1052, 328);
            gridPanel.TabIndex = 2;
            gridPanel.Tag = ReportPart.Totals;
            // 
            // _expressGrid
            // 
            grid.BeforeColumnHeaderMouseClick = null;
            grid.BeforeResetOrderMouseClick = null;
            grid.FirstTextBox = null;
            grid.SecondTextBox = null;
            grid.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Descending;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.FilterPanelEnabled = true;
            grid.SelectedEntityId = null;
            grid.EntityStatusSelection = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            grid.GridStatus = null;
            grid.SelectionLocked = false;
            grid.IsReady = false;
            grid.Location = new System.Drawing.Point(0, 3);
            grid.MultiSelect = false;
            grid.Name = "_expressGrid";
            grid.OtherReportParams = null;
            grid.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.excel;
            grid.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.def;
            grid.ColumnLayout = SortOrder2.None;
            grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            grid.ShowRowIndicator = false;
            grid.Size = new System.Drawing.Size(1052, 324);
            grid.TabIndex = 0;
            grid.ReportItemVisible = false;
            // 
            // EntityEditForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1052, 588);
            Controls.Add(gridPanel);
            Controls.Add(topPanel);
            Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            MaximumSize = new System.Drawing.Size(1500, 10000);
            Name = "ExpressForm";
            Text = "RailControlPopup";
            Move += new System.EventHandler(OnFormMove);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(topPanel, 0);
            Controls.SetChildIndex(gridPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
	}
}
