using App.Billing;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace LIS.Express.Core.ExpressGridEditEntity
{
    public partial class ExpressGridEditEntity : DevExpress.XtraEditors.XtraUserControl
    {
        #region #Field
        /// <summary>
        /// Created on first full-screen request and reused afterwards, so the title and caller form
        /// are fixed by that first call.
        /// </summary>
        EmbeddedHostForm fullScreenForm;
        Dictionary<string, object> reportParams;
        IReportHost gridPresenter;
        Action<Dictionary<string, object>> printClickHandler;
        ReportTypeEnum reportType;
        GridDefinition gridStatus;
        #endregion

        #region #Constructor
        public ExpressGridEditEntity()
        {
            // The scanner indicator starts hidden; hosts opt in through UseScannerIndicator.
            DesignTimeInitializeComponent();
            this.gridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.GroupPanel;
            this.UseScannerIndicator = false;
            this.gridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.GroupPanel;
            this.gridView.SelectionChanged += this.gridView_SelectionChanged;
        }
        #endregion

        #region #Event

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>
        /// This event triggle when user call method ReloadData or press the Reload button
        /// This event should use when gridview load difference columns structures or types for each press Reload button
        /// </summary>
        public event EventHandler Reload;

        /// <summary>
        /// This event should use when customize update and remove error when user change value on each cell
        /// </summary>
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidationCells;


        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        internal event RowSelectedHandler RowSelected;

        internal event ValueChangedHandler ValueChanged;

        internal event EventHandler FilterChanged;

        /// <summary>
        /// Raised on every selection change of the grid view (sender = the GridView), for hosts that
        /// follow the selection itself rather than the RowSelected summary.
        /// </summary>
        internal event EventHandler SelectionChanged;

        /// <summary>Raised when the grid's data source changes (rows bound, edited or removed), after the row count is updated.</summary>
        internal event EventHandler DataChanged;

        internal delegate void ValueChangedHandler(object sender, SelectedValueEventArgs args);

        internal delegate void RowSelectedHandler(object sender, RowselectedEventArgs args);

        #endregion

        #region #Property
        public IEnumerable<int> SelectedEntityIds
        {
            get
            {
                List<int> lstResult = new List<int>();
                // Negative handles are group rows and carry no entity, so only data rows are read.
                foreach (int handle in this.gridView.GetSelectedRows().Where(x => x >= 0))
                {
                    // In asynchronous sources a selected row may not be fetched yet; such rows are
                    // left out of the result rather than read as empty.
                    if (this.gridView.IsRowLoaded(handle))
                    {
                        // Every bound row must expose an int "Id" column, because the value is
                        // unboxed straight to int.
                        var temp = (int)this.gridView.GetRowCellValue(handle, "Id");
                        lstResult.Add(temp);
                    }
                }
                return lstResult;
            }
        }
        /// <summary>
        /// Get list of currently SelectedRows
        /// Use this method when you need implement for CRUD action
        /// </summary>
        /// <returns>List of DTO were bind in grid </returns>
        internal IList<TDataSource> GetSelectedRows<TDataSource>() where TDataSource : LISDTO
        {
            // For a plain list, grid handles follow the current sort and filter. Each handle is
            // mapped back to its index in the source list before the DTO is taken.
            if (this.gridPresenter.DataSourceType == GridDataSourceType.List)
            {
                var radTest = this.gridControl.DataSource as IList<TDataSource>;

                List<TDataSource> selectedList = new List<TDataSource>();

                foreach (int row in this.gridView.GetSelectedRows().Where(x => x >= 0))
                {
                    int actualIndex = this.gridView.GetDataSourceRowIndex(row);
                    selectedList.Add(radTest[actualIndex]);
                }

                return selectedList;
            }

            // In other source modes the rows come back as thread-safe proxies. Placeholders for
            // rows not yet loaded are dropped, and the DTO is read from OriginalRow.
            return this.gridView.GetSelectedRows() // Selected index of grid, not index orginal the datasource
                .Select(rowHandle => this.gridView.GetRow(rowHandle))
                .Where(row => !(row is NotLoadedObject)) //Check data after query onto datasource
                .Select(raw => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)raw)?.OriginalRow as TDataSource)
                .ToList();

        }

        /// <summary>
        /// Hide container radio button list
        /// </summary>
        public bool ShowRadioButtonFilters
        {
            get { return this.filterLayout.Visible; }
            set { this.filterLayout.Visible = value; }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        public bool ShowAutoFilterRow
        {
            get { return this.gridView.OptionsView.ShowAutoFilterRow; }
            set { this.gridView.OptionsView.ShowAutoFilterRow = value; }
        }

        /// <summary>
        /// Hide container radio button list
        /// </summary>
        [DefaultValue(true)]
        public bool ShowRadioButtonFiltersControl
        {
            get { return this.radioGroupLayoutItem.ContentVisible; }
            set
            {
                // Both flags are set so that hiding the item also frees its slot in the layout,
                // not just its content.
                this.radioGroupLayoutItem.ContentVisible = value;
                this.radioGroupLayoutItem.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Visibility of the page size control
        /// </summary>
        [DefaultValue(DevExpress.XtraLayout.Utils.LayoutVisibility.Never)]
        public DevExpress.XtraLayout.Utils.LayoutVisibility ShowPageControl
        {
            get { return this.pageComboLayoutItem.Visibility; }
            set { this.pageComboLayoutItem.Visibility = value; }
        }


        [DefaultValue(false)]
        public bool ShowBottomBorder
        {
            get
            {
                return this.bottomBorderPanel.Visible;
            }
            set
            {
                this.bottomBorderPanel.Visible = value;
            }
        }

        public void ClearRadioButtons()
        {
            this.filterRadioGroup.Properties.Items.Clear();
        }

        /// <summary>
        /// Allow view in ReadOnly
        /// </summary>
        public bool ReadOnly
        {
            get { return this.gridView.OptionsBehavior.ReadOnly; }
            set { this.gridView.OptionsBehavior.ReadOnly = value; }
        }

        /// <summary>
        /// Allow Editable
        /// </summary>
        [DefaultValue(true)]
        public bool Editable
        {
            get { return this.gridView.OptionsBehavior.Editable; }
            set { this.gridView.OptionsBehavior.Editable = value; }
        }

        /// <summary>
        /// Show Footer Grid
        /// </summary>
        [DefaultValue(false)]
        public bool ShowFooter
        {
            get { return this.gridView.OptionsView.ShowFooter; }
            set { this.gridView.OptionsView.ShowFooter = value; }
        }

        public ReportTypeEnum CurrentReportType { get => reportType; set => reportType = value; }

        [DefaultValue(false)]
        public bool UseScannerIndicator
        {
            get { return scannerPanel.Visible; }
            set { this.scannerPanel.Visible = value; }
        }

        internal SortOrder2 ScannerState
        {
            get { return this.scannerIndicator.State; }
            set { this.scannerIndicator.State = value; }
        }

        public object DataSource
        {
            get { return this.gridControl.DataSource; }
            set
            {
                this.gridControl.DataSource = value;
                // Forces the grid to rebind even when the same collection instance is assigned
                // again.
                this.gridControl.RefreshDataSource();
            }
        }

        internal ScannerForm FullScreenHost
        {
            get { return this.fullScreenForm; }
        }

        internal IReportHost GridPresenter
        {
            get { return this.gridPresenter; }
        }

        #endregion
        private GridDefinition GridStatus
        {
            get { return gridStatus; }
            set { gridStatus = value; }
        }

        #region #Public Interface
        public void SetBarItemEnabled(bool enable, IEnumerable<string> barItemNames)
        {
            // Forwarded to the presenter, so this needs CreateGridBuilder to have run first.
            this.gridPresenter.SetColumnsVisibility(enable, barItemNames);
        }

        /// <summary>
        /// Begin DataView
        /// </summary>
        public void BeginDataUpdate()
        {
            this.gridView.BeginDataUpdate();
        }

        /// <summary>
        /// End DataView
        /// </summary>
        public void EndDataUpdate()
        {
            this.gridView.EndDataUpdate();
        }

        /// <summary>
        /// Apply filter grid, cannot apply queryable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="columnSelector"></param>
        /// <param name="filter"></param>
        public void AddColumnFilter<T, TProperty>(Expression<Func<T, TProperty>> columnSelector, CriteriaOperator filter)
        {
            var propertyName = ExpressionHelper.GetExpressionPath(columnSelector);


            var column = this.gridView.Columns[propertyName];
            // A selector whose path matches no grid column is ignored without error.
            if (column == null)
                return;

            // This replaces any filter already on that column rather than combining with it.
            column.FilterInfo = new ColumnFilterInfo(filter);
        }

        public void SetReportParams(Dictionary<string, object> reportParams)
        {
            this.reportParams = reportParams;
        }

        public void OnPrintClick(Action<Dictionary<string, object>> onPrintClick)
        {
            // Handlers accumulate. Each call adds another one, and every handler runs with the
            // same report parameters on print.
            this.printClickHandler += onPrintClick;
        }

        /// <summary>
        /// Allows or forbids filtering on every column of the grid.
        /// </summary>
        public void SetAllColumnFilterStatus(bool allowFilter)
        {
            foreach (GridColumn column in this.gridView.Columns)
                column.OptionsFilter.AllowFilter = allowFilter;
        }

        public void RestoreDefaultLayout()
        {
            // The default layout is only restored when a saved layout was built and applied;
            // otherwise the current layout stays untouched.
            if (this.layoutSelector.Active && this.layoutSelector.AppliedLayout)
            {
                this.layoutSelector.RestoreDefaultLayout();
            }
        }
        #endregion
    }
}
