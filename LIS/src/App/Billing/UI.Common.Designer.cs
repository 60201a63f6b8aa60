using System;
using System.Windows.Forms;

namespace App.Billing
{
	partial class GridForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected DevExpress.XtraEditors.PanelControl topPanel;
		protected DevExpress.XtraEditors.PanelControl gridPanel;
        protected DevExpress.XtraEditors.PanelControl statusPanel;
        protected DevExpress.XtraEditors.PanelControl rightPanel;
		protected DevExpress.XtraEditors.PanelControl toolbarPanel;
		protected DevExpress.XtraEditors.PanelControl bottomPaddingPanel;


		protected LIS.Express.Controls.ExpressStatusSwitcher statusSwitcher;
		protected EditorState2 commandBar;
		protected BillingSummaryPanel reportGrid;
        private IReportPreview m_Modal;
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.topPanel = new DevExpress.XtraEditors.PanelControl();
			this.statusPanel = new DevExpress.XtraEditors.PanelControl();
			this.rightPanel = new DevExpress.XtraEditors.PanelControl();
			this.toolbarPanel = new DevExpress.XtraEditors.PanelControl();
			this.statusSwitcher = new LIS.Express.Controls.ExpressStatusSwitcher();
			this.commandBar = new EditorState2();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomPaddingPanel = new DevExpress.XtraEditors.PanelControl();
            this.reportGrid = new BillingSummaryPanel();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
			this.topPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
			this.statusPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
			this.rightPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
			this.toolbarPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Margin = new System.Windows.Forms.Padding(4);
			this.HeaderPanel.Size = new System.Drawing.Size(1052, 4);
			// 
			// topPanel
			// 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.topPanel.Controls.Add(this.rightPanel);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 4);
			this.topPanel.Name = "ultraPanelControl0";
			this.topPanel.Size = new System.Drawing.Size(1052, 256);
			this.topPanel.TabIndex = 0;
			this.topPanel.TabStop = true;
			// 
			// rightPanel
			// 
			this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rightPanel.Controls.Add(this.statusPanel);
			this.rightPanel.Controls.Add(this.toolbarPanel);
			this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightPanel.Location = new System.Drawing.Point(973, 0);
			this.rightPanel.Name = "ultraPanelControl3";
			this.rightPanel.Size = new System.Drawing.Size(79, 256);
			this.rightPanel.TabIndex = 24;
			// 
			// statusPanel
			// 
			this.statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.statusPanel.Controls.Add(this.statusSwitcher);
			this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusPanel.Location = new System.Drawing.Point(0, 153);
			this.statusPanel.Name = "ultraPanelControl1";
			this.statusPanel.Size = new System.Drawing.Size(79, 103);
			this.statusPanel.TabIndex = 0;
			// 
			// statusSwitcher
			// 
			this.statusSwitcher.Location = new System.Drawing.Point(0, 1);
			this.statusSwitcher.Name = "ucStatus";
			this.statusSwitcher.Size = new System.Drawing.Size(75, 87);
			this.statusSwitcher.Status = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
			this.statusSwitcher.TabIndex = 0;
			// 
			// toolbarPanel
			// 
			this.toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.toolbarPanel.Controls.Add(this.commandBar);
			this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
			this.toolbarPanel.Name = "ultraExpressInlineModalControlPanel2";
			this.toolbarPanel.Size = new System.Drawing.Size(79, 153);
			this.toolbarPanel.TabIndex = 1;
			this.toolbarPanel.Tag = "N";
			// 
			// commandBar
			// 
			this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.commandBar.Appearance.Options.UseBackColor = true;
			this.commandBar.Location = new System.Drawing.Point(0, 11);
			this.commandBar.Name = "MainInlineModal";
			this.commandBar.ShowResetButton(false);
			this.commandBar.Size = new System.Drawing.Size(76, 152);
			this.commandBar.TabIndex = 0;
			// 
			// gridPanel
			//            
			this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.gridPanel.Appearance.Options.UseBackColor = true;
			this.gridPanel.Appearance.Options.UseBorderColor = true;
			this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridPanel.Controls.Add(this.reportGrid);
			this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPanel.Location = new System.Drawing.Point(0, 260);
			this.gridPanel.Name = "pnlInlineModalWrapper";
			this.gridPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
			this.gridPanel.Size = new System.Drawing.Size(1052, 328);
			this.gridPanel.TabIndex = 2;
			this.gridPanel.Tag = "N";
			// 
			// reportGrid
			// 
			this.reportGrid.BeforeColumnHeaderMouseClick = null;
			this.reportGrid.BeforeResetOrderMouseClick = null;
			this.reportGrid.PrimaryTextBox = null;
			this.reportGrid.SecondaryTextBox = null;
            this.reportGrid.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Ascending;
			this.reportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportGrid.ContentEnabled = true;
			this.reportGrid.SelectedRowId = null;
			this.reportGrid.StatusFilter = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
			this.reportGrid.GridStatus = null;
			this.reportGrid.AllowSelection = false;
			this.reportGrid.IsActive = false;
			this.reportGrid.Location = new System.Drawing.Point(0, 3);
			this.reportGrid.MultiSelect = false;
			this.reportGrid.Name = "modalGridControlBindingSource1";
			this.reportGrid.OtherReportParams = null;
			this.reportGrid.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.PDF;
			this.reportGrid.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.List;
			this.reportGrid.ActiveFilter = SortOrder2.None;
			this.reportGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.reportGrid.ShowRowIndicator = false;
			this.reportGrid.Size = new System.Drawing.Size(1052, 324);
			this.reportGrid.TabIndex = 0;
			this.reportGrid.DetailItemVisible = false;
			// 
			// GridForm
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
			this.ClientSize = new System.Drawing.Size(1052, 588);
			// The 4 px strip under the grid; the subclasses' designers colour it.
			this.bottomPaddingPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPaddingPanel.Size = new System.Drawing.Size(1052, 4);
			this.Controls.Add(this.gridPanel);
			this.Controls.Add(this.bottomPaddingPanel);
			this.Controls.Add(this.topPanel);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximumSize = new System.Drawing.Size(1500, 10000);
			this.Name = "DynamicEditorForm";
			this.Text = "";
			this.Move += new System.EventHandler(GridForm_Move);
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.Controls.SetChildIndex(this.topPanel, 0);
			this.Controls.SetChildIndex(this.gridPanel, 0);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
			this.topPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
			this.statusPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
			this.rightPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
			this.toolbarPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
