/*
 * Shows selected records in a grid and sets toolbar item visibility and filter flags from the
 * current selection and user. The constructor builds the layout, then wires grid events. Loading
 * data reruns UpdateBarItemState, and row filtering passes false to ApplyColumnFilter for two
 * items. A toolbar save calls HandleLoad, which does nothing here and can be overridden.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.Shared;
using MIVITIX.Core.DataTransferObjects;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace App.Billing
{
	internal class BarItemsForm : EntityEditForm
	{
		protected const string BarItemChangesName = "barItemChanges";
		protected const string BarItemEditName = "barItemEdit";
		protected const string BarItemRemoveName = "barItemRemove";
		private System.ComponentModel.IContainer components;
		protected DevExpress.XtraEditors.PanelControl MainPanel;
		public BarItemsForm()
		{
			InitializeComponent();
			// Must run after InitializeComponent, which creates grid and sets IsAutoRefresh to
			// true; setting it false here overrides that value.
			InitializeGrid();
			toolbar.Saved += new StatusChangedHandler3(HandleLoad);
		}
		private void InitializeGrid()
		{
			grid.IsAutoRefresh = false;
			grid.ShowRowIndicator = true;
			grid.GridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.Toolbar;
			grid.RowFiltered += new GridExportPanel.ReportRequestedHandler(OnRowFiltered);
			grid.DataLoaded += new GridExportPanel.DataLoadedHandler(OnDataLoaded);
		}
		protected virtual void HandleLoad(object sender, EventArgs e)
		{
		}
		protected virtual void OnSelectionChanged(object sender, SelectedRowsEventArgs e)
		{
			UpdateBarItemState();
		}
		protected virtual void UpdateBarItemState()
		{
			if (!grid.HasGridView)
			{
				return;
			}
			GridExportPanel c = grid;
			DevExpress.XtraBars.BarItemVisibility f;
			// Anonymous users get Always and all other users get Never, applied to one item.
			if (!UserAuthenticator.IsAnonymousUser)
			{
				f = DevExpress.XtraBars.BarItemVisibility.Never;
			}
			else
			{
				f = DevExpress.XtraBars.BarItemVisibility.Always;
			}
			c.ApplyBarItemVisibility(f, new string[] { ResourceStrings.GetString2(159656) });
			// True only when exactly one row handle is selected and HasSelectedRows2(false) holds,
			// so two selected rows give false.
			bool b = grid.SelectedRowHandles.Count() == 1 && grid.HasSelectedRows2(false);
			// The non-short-circuit & still evaluates HasSelectedItems, but the result matches &&.
			grid.ApplyColumnFilter(!grid.HasSelectedItems(false) & b, new string[] { ResourceStrings.GetString2(159720) });
			grid.ApplyColumnFilter(!grid.HasSelectedItems(false) && grid.HasSelectedRows2(false), new string[] { ResourceStrings.GetString2(159656) });
		}
		protected List<int> GetDistinctIds()
		{
			// Duplicate Ids among the selected entities collapse, so selected Ids 3, 3, 5 yield
			// two entries, 3 and 5.
			return (from entity in grid.GetSelectedEntities<LISDTO>()
			select entity.Id).Distinct().ToList();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components can still be null here, and ?. skips the call in that case.
				components?.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager b = new System.ComponentModel.ComponentResourceManager(typeof(BarItemsForm));
			MainPanel = new DevExpress.XtraEditors.PanelControl();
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
			((System.ComponentModel.ISupportInitialize)MainPanel).BeginInit();
			base.SuspendLayout();
			topPanel.Controls.Add(MainPanel);
			topPanel.Size = new System.Drawing.Size(816, 168);
			topPanel.Controls.SetChildIndex(rightPanel, 0);
			topPanel.Controls.SetChildIndex(MainPanel, 0);
			gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			gridPanel.Appearance.Options.UseBackColor = true;
			gridPanel.Appearance.Options.UseBorderColor = true;
			gridPanel.Location = new System.Drawing.Point(0, 172);
			gridPanel.Size = new System.Drawing.Size(816, 316);
			rightPanel.Location = new System.Drawing.Point(726, 0);
			rightPanel.Size = new System.Drawing.Size(90, 168);
			toolbarPanel.Size = new System.Drawing.Size(90, 76);
			toolbarPanel.TabIndex = 0;
			statusPanel.Location = new System.Drawing.Point(0, 76);
			statusPanel.Size = new System.Drawing.Size(90, 92);
			statusPanel.TabIndex = 1;
			statusSwitcher.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			statusSwitcher.Appearance.Options.UseFont = true;
			statusSwitcher.Location = new System.Drawing.Point(16, 0);
			statusSwitcher.Size = new System.Drawing.Size(74, 0);
			toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
			toolbar.Appearance.Options.UseBackColor = true;
			toolbar.Location = new System.Drawing.Point(14, 10);
			toolbar.State = CommentPermissions.Export;
			toolbar.Size = new System.Drawing.Size(76, 134);
			grid.Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			grid.SecondaryPanelVisible = true;
			grid.Size = new System.Drawing.Size(816, 312);
			grid.IsAutoRefresh = true;
			HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			HeaderPanel.Appearance.Options.UseBackColor = true;
			HeaderPanel.Size = new System.Drawing.Size(816, 4);
			MainPanel.Appearance.BackColor = System.Drawing.Color.White;
			MainPanel.Appearance.Options.UseBackColor = true;
			MainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			MainPanel.Location = new System.Drawing.Point(0, 0);
			MainPanel.Name = ResourceStrings.GetString2(159749);
			MainPanel.Size = new System.Drawing.Size(726, 168);
			MainPanel.TabIndex = 0;
			base.Appearance.BackColor = System.Drawing.Color.White;
			base.Appearance.ForeColor = System.Drawing.Color.Black;
			base.Appearance.Options.UseBackColor = true;
			base.Appearance.Options.UseFont = true;
			base.Appearance.Options.UseForeColor = true;
			base.Appearance.Options.UseTextOptions = true;
			base.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(816, 488);
			FormHelpSection = new ErrorCode?(ErrorCode.Code153);
			base.IconOptions.Icon = (System.Drawing.Icon)b.GetObject(ResourceStrings.GetString2(160388));
			base.IconOptions.ShowIcon = false;
			base.MaximumSize = new System.Drawing.Size(850, 3000);
			base.MinimumSize = new System.Drawing.Size(850, 550);
			Source = CommentPermissions.Export;
			base.Name = ResourceStrings.GetString2(160441);
			base.Text = ResourceStrings.GetString2(16023);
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
			((System.ComponentModel.ISupportInitialize)MainPanel).EndInit();
			base.ResumeLayout(false);
		}
		private void OnRowFiltered(object sender, EventArgs args)
		{
			if (grid.HasGridView)
			{
				grid.ApplyColumnFilter(false, new string[] { ResourceStrings.GetString2(159720), ResourceStrings.GetString2(159656) });
			}
		}
		private void OnDataLoaded(object sender, EventArgs args)
		{
			UpdateBarItemState();
		}
	}
}
