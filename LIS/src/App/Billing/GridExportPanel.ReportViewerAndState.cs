/*
 * Ties the grid panel's bar items, side panels and grid view options to a set of public
 * properties, and moves the control into a maximized host form and back. The open item's enabled
 * state is saved in isLoaded when a report is requested and restored when loading completes, so
 * the two handlers work as a pair. The host form in layoutSettings is created on the first
 * ShowReportViewer call and reused afterwards. CloseReportViewer takes a GridStatus column
 * snapshot before closing that form. The selected entity Id comes either from the grid's selected
 * row or from selectedEntityIdOverride, and the two lookups give these sources opposite
 * precedence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.Domain.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Enums;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MIVITIX.Core.Domain.Data.Entities;

// ReSharper disable StringLiteralTypo
// ReSharper disable IdentifierTypo

namespace App.Billing
{
	internal partial class GridExportPanel : XtraUserControl
	{

		#region control methods

		#region Events
		/// <summary>
		/// Raises onReportRequested, then saves openItem's current enabled state in isLoaded and
		/// disables the item, so it cannot be clicked again until OnOpenItemClickCompleted puts the
		/// saved state back.
		/// </summary>
		void OnOpenItemClicked(object sender, EventArgs e)
		{
			if (onReportRequested != null)
				onReportRequested(sender, e);

			isLoaded = openItem.Enabled;
			openItem.Enabled = false;
		}
		
		
		/// <summary>
		/// Raises dataLoaded, then restores openItem from isLoaded; if this runs without a
		/// preceding click, isLoaded still holds whatever the last click stored.
		/// </summary>
		void OnOpenItemClickCompleted(object sender, EventArgs e)
		{
			if (dataLoaded != null)
				dataLoaded(sender, e);

			openItem.Enabled = isLoaded;
		}
		
		
		/// <summary>
		/// for passing Grid Details to popup form
		/// </summary> 
		public void ShowReportViewer(string  popupFormText = null)
		{
			
			// The host form's caller, caption and maximized state are set only when it is first
			// created, so a different popupFormText on a later call leaves the caption unchanged.
			// Example: a first call with no text takes ParentForm's Text, or null when there is no
			// parent form.
			if (layoutSettings == null)
			{
				layoutSettings = new EmbeddedHostForm();
				
				layoutSettings.CallerForm = this.ParentForm;
				
				layoutSettings.Text = !string.IsNullOrEmpty(popupFormText) ? popupFormText : this.ParentForm?.Text;
				
				layoutSettings.WindowState = FormWindowState.Maximized;
				
			}
			
			// The report item stays hidden while the control sits in the host form;
			// HideReportViewer shows it again.
			reportItem.Visibility = BarItemVisibility.Never;
			layoutSettings.EmbedControl(this);
		}

		/// <summary>
		/// for return back from popup form to caller form
		/// </summary>
		public void HideReportViewer(string popupFormText = null)
		{
			// Needs layoutSettings to exist already, which means ShowReportViewer must have run
			// first; the form is shown as a dialog with its CallerForm as owner.
			WinFormsHelpers.ShowDialogTracked(layoutSettings, layoutSettings.CallerForm);
			
			reportItem.Visibility = BarItemVisibility.Always;
		}

		/// <summary>
		/// for closing of popup form
		/// </summary>
		public void CloseReportViewer()
		{
			// Returns without doing anything when no host form was ever created; otherwise the
			// column snapshot is taken before the form is closed.
			if (layoutSettings == null) return;
			BuildGridStatus();
			layoutSettings.Close();
		}
		
		/// <summary>
		/// for assigning columns to grid status
		/// </summary> 
		public void BuildGridStatus()
		{
			//*********initialize grid states***********
			GridStatus = new GridDefinition();
		
			// Creates one GridColumn2 per grid column, hidden ones included. Each records its
			// field name and group index, so GridStatus is a full snapshot that replaces any
			// earlier one.
			GridStatus.Columns = gridView.Columns.Select(col => new GridColumn2 { Name = col.FieldName, GroupIndex = col.GroupIndex }).ToList();
		}
		
		/// <summary>
		/// Reads ReportType, ReportFormat and OtherReportParams at call time, so these must be set
		/// before the report runs.
		/// </summary>
		public void RunReport()
		{
			dataSource.PrintReport(base.ParentForm, ReportType, ReportFormat, OtherReportParams, false);
		}

		/// <summary>
		/// The item starts checked when the column already has this fixed style; its Tag carries
		/// the column and the style, so the click handler needs no other state.
		/// </summary>
		DXMenuCheckItem CreateFixedColumnMenuItem(string caption, GridColumn gridColumn, FixedStyle fixedstyle)
		{
					
			DXMenuCheckItem dxMenuCheckItem = new DXMenuCheckItem(caption, gridColumn.Fixed == fixedstyle);
			dxMenuCheckItem.Click += OnFixedColumnMenuClick;
			dxMenuCheckItem.Tag = new ColumnFixInfo(gridColumn, fixedstyle);
					
			return dxMenuCheckItem;
		}
		
		/// <summary>
		/// Applies the style stored in the clicked item's Tag to its column; items whose Tag is not
		/// a ColumnFixInfo are ignored.
		/// </summary>
		private void OnFixedColumnMenuClick(object sender, System.EventArgs e)
		{
			DXMenuItem menuItem = (sender as DevExpress.Utils.Menu.DXMenuItem);
			ColumnFixInfo wrapper = (menuItem.Tag as ColumnFixInfo);
			if (wrapper == null) return;
			
			wrapper.Column.Fixed	=	wrapper.Style;
		}
		#endregion

		#endregion
		
		#region public members
		
		/// <summary>
		/// for passing report's parameters to reportform
		/// </summary>
		public MIVITIX.Core.Shared.Enums.ReportTypeEnum ReportType
		{
			get { return reportType; }
			set { reportType = value; }
		}
        
		
		
		public MIVITIX.Core.Shared.Enums.ReportFormat ReportFormat
		{
			get { return reportFormat; }
			set { reportFormat = value; }
		}

		public Dictionary<string, object> OtherReportParams
		{
			get { return otherReportParams; }
			set { otherReportParams = value; }
		}
		
		/// <summary>
		/// for passing of exel options
		/// </summary> 
		public void SetXlsxExportOptions(DevExpress.XtraPrinting.XlsxExportOptionsEx xls)
		{
			xlsxExportOptions = xls;
		}
		
		/// <summary>
		/// These flags read and write the live Visible or Enabled state of the panel, so changes
		/// made to the control elsewhere show up here too.
		/// </summary>
		[DefaultValue(false)]
		public bool FilterPanelVisible
		{
			get { return buttonPanel.Visible; }
			set { buttonPanel.Visible = value; }
		}
		
		[DefaultValue(true)]
		public bool ExportItemVisible
		{
			// Reads true only for Always; any other visibility state reads as false, and the
			// setter only ever writes Always or Never.
			get { return (exportItem.Visibility == BarItemVisibility.Always); }
			set { exportItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
		}
		
		[DefaultValue(true)]
		public bool PrintItemVisible
		{
			get { return (clearItem.Visibility == BarItemVisibility.Always); }
			set { clearItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
		}
		
		public bool FilterPanelEnabled
		{
			get { return buttonPanel.Enabled; }
			set { buttonPanel.Enabled = value; }
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public bool IsAutoRefresh
		{
			get { return summaryPanel.Visible; }
			set { summaryPanel.Visible = value; }
		}
		
		[DefaultValue(false)]
		public bool IsFilterEnabled
		{
			get { return navigatorPanel.Visible; }
			set { navigatorPanel.Visible = value; }
		}
		
		/// <summary>
		/// The value is kept in columnLayoutStore rather than in a field of this class.
		/// </summary>
		public SortOrder2 ColumnLayout 
		{
			get { return columnLayoutStore.State; }
			set { columnLayoutStore.State = value; }
		}


		/// <summary>
		/// Allows you to get or set the default SortingDirection.
		/// </summary>
		public SortingDirection DefaultSortingDirection
		{
			get { return sortDirection; }
			set { sortDirection = value; }
		}

		/// <summary>
		/// Allows you to get or set the PkID.
		/// </summary>
		public int? SelectedEntityId
		{
			// The grid's first selected row wins over the override. Example: a selected row with
			// Id 42 returns 42; with no selection, or when the Id cell does not hold an int,
			// selectedEntityIdOverride is returned.
			get
			{
				if (gridView.SelectedRowsCount > 0)
				{
					int rowHandle = gridView.GetSelectedRows().First();
					int? id = gridView.GetRowCellValue(rowHandle, nameof(LISEntity.Id)) as int?;

					if (id != null)
						return id;
					else
						return selectedEntityIdOverride;
				}
				else return selectedEntityIdOverride;
			}
			set
			{
				// Only stores the fallback; the getter returns it just when the grid yields no Id.
				selectedEntityIdOverride = value;
			}
		}


		/// <summary>
		/// Here the override comes first. Otherwise it returns null when no row is selected or the
		/// row is not a TEntity, and the delegate computes the key from the row.
		/// </summary>
		public int? GetSelectedEntityId<TEntity>(Func<TEntity, int> getPkIDByEntityFunc) where TEntity : LISEntity
		{
			if (selectedEntityIdOverride != null)
				return selectedEntityIdOverride;
			if (gridView.SelectedRowsCount == 0)
				return null;

			int rowHandle = gridView.GetSelectedRows()[0];
			if (!(gridView.GetRow(rowHandle) is TEntity row))
				return null;

			return getPkIDByEntityFunc(row);

		}
		
		
		/// <summary>
		/// Allows you to get or set the gridview status filters.
		/// </summary>
		public EntityStatus EntityStatusSelection
		{
			get
			{
				// Index 0 maps to Active and 1 to Inactive; every other index, including -1 for no
				// choice, reads as Both.
				switch (choiceGroup.SelectedIndex)
				{
					case 0:
						return EntityStatus.Active;
					case 1:
						return EntityStatus.Inactive;
					default:
						return EntityStatus.Both;
				}
			}
			set
			{
				switch (value)
				{
					case EntityStatus.Active:
						choiceGroup.SelectedIndex = 0;
						break;
					case EntityStatus.Inactive:
						choiceGroup.SelectedIndex = 1;
						break;
					case EntityStatus.Both:
						choiceGroup.SelectedIndex = 2;
						break;
					// Any value outside the three known statuses leaves the current choice
					// unchanged.
					default:
						break;
				}
			}
		}
		
		
		/// <summary>
		/// Allows you to Delete entities from bindinglist.
		/// </summary>
		public void RemoveSelectedEntities<TEntity>(Func<TEntity, bool> withWhereFunc = null)
		{
			// Removes every entity that passes withWhereFunc, or every entity when no filter is
			// given, whether or not it is selected. ToList copies the matches before anything is
			// removed. Removal happens only when DataSource is also an IList<TEntity>.
			var bindingList = gridView.DataSource as IEnumerable<TEntity>;
			if(withWhereFunc != null)
				bindingList = bindingList?.Where(withWhereFunc);
			foreach (var e in bindingList?.ToList() ?? new List<TEntity>()){
				if(gridView.DataSource is IList<TEntity> list) list.Remove(e);
			}
		}
		
		/// <summary>
		/// The projection is deferred, so the Ids reflect DataSource at the time the result is
		/// enumerated.
		/// </summary>
		IEnumerable<int> GetEntityIds()
		{
			var bindingList = gridView.DataSource as IEnumerable<LISEntity>;
			return bindingList.Select(entity => entity.Id);
		}
		
		/// <summary>
		/// Allows you to get or set the gridview selection mode.
		/// </summary>
		public DataGridViewSelectionMode SelectionMode {
			get {
				// RowSelect and CheckBoxRowSelect both read as FullRowSelect, so writing the value
				// back turns check-box selection into plain row selection; any other mode throws.
				switch (gridView.OptionsSelection.MultiSelectMode) {
					case GridMultiSelectMode.RowSelect:
						return DataGridViewSelectionMode.FullRowSelect;
					case GridMultiSelectMode.CellSelect:
						return DataGridViewSelectionMode.CellSelect;
					case GridMultiSelectMode.CheckBoxRowSelect:
						return DataGridViewSelectionMode.FullRowSelect;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			set {
				switch (value) {
					case DataGridViewSelectionMode.CellSelect:
						gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
						break;
					case DataGridViewSelectionMode.FullRowSelect:
						gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
						break;
					// These three modes leave the grid's mode as it is; values outside the enum
					// throw.
					case DataGridViewSelectionMode.FullColumnSelect:
						break;
					case DataGridViewSelectionMode.RowHeaderSelect:
						break;
					case DataGridViewSelectionMode.ColumnHeaderSelect:
						break;
					default:
						throw new ArgumentOutOfRangeException("value", value, null);
				}
			}
		}
		
		/// <summary>
		/// Allows you to get or set the multiselect property of gridview.
		/// </summary>
		public bool MultiSelect {
			// The getter reports gridView.IsMultiSelect, while the setter writes
			// OptionsSelection.MultiSelect.
			get { return gridView.IsMultiSelect; }
			set { gridView.OptionsSelection.MultiSelect = value; }
		}
		
		/// <summary>
		/// Allows you to get the handle of the first selected row.
		/// </summary>
		public int FirstSelectedRowHandle {
			// Returns -1 when nothing is selected, so callers must check for it before using the
			// value as a row handle.
			get {
				return gridView.SelectedRowsCount > 0
				           ? (gridView.GetSelectedRows()[0])
				           : -1;
			}
		}
		
		/// <summary>
		/// Allows you to get the number of selected rows.
		/// </summary>
		public int SelectedRowCount {
			get { return gridView.SelectedRowsCount; }
		}
		
		/// <summary>
		/// Allows you to get the number of rows.
		/// </summary>
		public int DataRowCount {
			get { return gridView.DataRowCount; }
		}


        public TextBox FirstTextBox
        {
            get { return firstTextBox; }
            set { firstTextBox = value; }
        }

        public TextBox SecondTextBox
        {
            get { return filterTextBox; }
            set { filterTextBox = value; }
        }
        
        public bool IsReady
        {
	        get { return isBusy; }
	        set { isBusy = value; }
        }


        public MIVITIX.Core.BusinessLogic.Enums.EntityStatus StatusFilter
        {
	        get { return entityStatus; }
        }



		[DefaultValue(true)]
		public bool SecondaryPanelVisible
		{
			get { return filterPanel.Visible; }
	        set { filterPanel.Visible = value; }
		}

		public bool ShowFooter
		{
			get { return gridView.OptionsView.ShowFooter; }
			set { gridView.OptionsView.ShowFooter = value; }
		}

		public bool AutoSizeColumns
		{
			get { return gridView.OptionsView.ColumnAutoWidth; }
			set { gridView.OptionsView.ColumnAutoWidth = value; }
		}

		[DefaultValue(true)]
		public bool ShowRowIndicator
		{
			get { return gridView.OptionsView.ShowIndicator; }
			set { gridView.OptionsView.ShowIndicator = value; }
		}

		/// <summary>
		/// Checks the control's own design mode first, then walks up the parent chain looking for a
		/// site in design mode. Example: a control on a form open in the designer may have no Site
		/// of its own, but a parent's Site.DesignMode is true, so the result is true. As a last
		/// check, a null entry assembly also counts as design time.
		/// </summary>
		public bool IsRunningInDesigner
		{
			get
			{
				if (DesignMode || (Site != null && Site.DesignMode))
					return true;

				for (Control parent = Parent; parent != null; parent = parent.Parent)
				{
					if (parent.Site != null && parent.Site.DesignMode)
						return true;
				}

				return System.Reflection.Assembly.GetEntryAssembly() == null;
			}
		}

		public bool ReportItemVisible
		{
			get { return (reportItem.Visibility == BarItemVisibility.Always); }
			set { reportItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
		}

        public System.Windows.Forms.Control.ControlCollection ChildControls
        {
	        get { return base.Controls; }
        }

        public bool SelectionLocked
        {
	        get { return isReadOnly; }
	        set { isReadOnly = value; }
        }

        #endregion public members

        #region private members

		private void UpdateSelectionState(int selectedCount)
		{
			int? lastVisibleRowHandle = null;
			// Finds the handle of the last row the view has laid out; it stays null when no rows
			// are laid out.
			GridViewInfo viewInfo = gridView.GetViewInfo() as GridViewInfo;
			if (viewInfo != null && viewInfo.RowsInfo.Any())
				lastVisibleRowHandle = viewInfo.RowsInfo.Last().RowHandle;

			// closeButton is enabled only when a last laid-out row exists and is not selected;
			// exportButton is disabled while row handle 0 is selected.
			closeButton.Enabled = lastVisibleRowHandle.HasValue && !gridView.GetSelectedRows().Contains(lastVisibleRowHandle.Value);
			exportButton.Enabled = !gridView.GetSelectedRows().Contains(0);
			// Example: a count of 3 shows "3" and enables open and copy; a count of 0 disables
			// both.
			searchItem.EditValue = selectedCount.ToString();

			bool hasSelection = selectedCount > 0;
			openItem.Enabled = hasSelection;
			copyItem.Enabled = hasSelection;

			// Listeners receive gridControl as the sender, not this panel.
			onSelectionChanged?.Invoke(gridControl, new SelectedRowsEventArgs(selectedCount));
		}

		public void RefreshCellValue(int columnIndex, int rowHandle)
		{
			// columnIndex is a position in gridView.Columns, which holds every column, hidden ones
			// included, not the visible order.
			gridView.RefreshRowCell(rowHandle, gridView.Columns[columnIndex]);
		}

        private void SetNavigatorHints()
        {
            gridNavigator.Buttons.First.Hint = LocalizedStrings.GridEntitiesFirstPageButton;
            gridNavigator.Buttons.Last.Hint = LocalizedStrings.GridEntitiesPreviousPageButton;
            gridNavigator.Buttons.Next.Hint = LocalizedStrings.GridEntitiesPreviousPageButton;
            gridNavigator.Buttons.Prev.Hint = LocalizedStrings.GridEntitiesPreviousPageButton;
            gridNavigator.Buttons.NextPage.Hint = LocalizedStrings.GridEntitiesNextPageButton;
            gridNavigator.Buttons.PrevPage.Hint = LocalizedStrings.GridEntitiesLastPageButton;
        }

		public void AddSettingsChangedHandler(System.Action<System.Collections.Generic.Dictionary<string, object>> handler)
		{
			// Handlers accumulate, so a handler added twice is called twice.
			onParametersChanged += handler;
		}

		public void DisableRefreshItem()
		{
			// Nothing in this part of the class enables the item again.
			refreshItem.Enabled = false;
		}

		private void ReadRowCounts()
		{
			int selectedCount = gridView.SelectedRowsCount;
			_ = gridView.RowCount;
		}
        #endregion private members

    }
    
    
}
