/*
 * Configures a DevExpress grid editor for DTO rows. Most With* and Set* methods store an option or
 * attach a GridView event handler and return the same instance, so calls can be chained.
 * Initialize then applies the stored state: it builds a one-time default sort, ungroups the
 * resource-keyed column, applies stored group indexes, binds data unless the initial load was
 * disabled, and wires the selection, mouse, tooltip, validation and async handlers. GridStatus,
 * ColumnName, LoadGridDataFirstTime and clearSortingOnLoad are read only inside Initialize, so
 * they must be set before it runs. A nested handler scrolls to the first selected row when a
 * caller's predicate accepts the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using LIS.Express.Core.GridEditEntities;
using DevExpress.Data;
using DevExpress.Export.Xl;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace App.Billing
{
    internal partial class GridEditor2<TDto> : IReportableGrid, IDisposable, IGridIndexable, IGridController<TDto> where TDto : LISDTO
    {
        /// <summary>
        /// Finds the column by resource key. If it is missing, the method adds a bool column built
        /// from the Active getter and looks it up again. Whichever column is found is taken out of
        /// grouping.
        /// </summary>
        public void ResetColumnGroup()
        {
            var isActiveColumn = GridView.Columns[ResourceStrings.GetString2(13842)];
            if (isActiveColumn == null)
            {
                // The lambda is built by hand because TDto is only known as a LISDTO subtype,
                // so the getter is read through the base type.
                var param = Expression.Parameter(typeof(TDto), "m");
                var body = Expression
                    .Property(param, typeof(LISDTO).GetMethod($"get_{nameof(LISDTO.Active)}"));

                var activeProperty = Expression.Lambda<Func<TDto, bool>>(body, param);
                AddColumn<bool>(activeProperty, DelegateCache.Instance.ApplyDescendingSort, null, null, null, null);

                // AddColumn returns nothing here, so the column is fetched again. If the new
                // column still does not match the resource key, grouping is left untouched.
                isActiveColumn = GridView.Columns[ResourceStrings.GetString2(13842)];
                if (isActiveColumn == null)
                    return;
            }

            // Initialize calls this before it applies the GridStatus group indexes, so a stored
            // entry for this column can group it again.
            isActiveColumn.GroupIndex = -1;
        }

        public void SetActiveFilter(Expression<Func<TDto, bool>> whereClause)
        {
            // Only stores the expression; nothing in this method applies it to the grid.
            activeFilter = whereClause;
        }

        public GridEditor2<TDto> SetAutoFillColumn<TProperty>(
            Expression<Func<TDto, TProperty>> masterPropertyExpression)
        {
            // Initialize uses this path as the auto-fill column only if a column with exactly this
            // FieldName exists; otherwise it is ignored.
            ColumnName = ExpressionHelper.GetExpressionPath<TDto, TProperty>(masterPropertyExpression);
            return this;
        }

        public void Initialize()
        {
            // The default sort is built only on the first call, so calling Initialize again does
            // not add the sort entries a second time. For example, three columns shown in the
            // customization form give three ascending entries, in column order.
            if (DefaultSortInfo == null)
            {
                DefaultSortInfo = new GridColumnSortInfoCollection(GridView);
                var visibleColumns =
                    GridView.Columns.Where(c => c.OptionsColumn.ShowInCustomizationForm);
                DefaultSortInfo.AddRange(visibleColumns.Select(c => new GridColumnSortInfo(c, ColumnSortOrder.Ascending)).ToArray());
                GridView.SortInfo.AddRange(DefaultSortInfo.ToArray());
            }

            ResetColumnGroup();
            CollapseAll();
            // SingleOrDefault throws if two columns share this FieldName.
            if (GridView.Columns.SingleOrDefault(c => c.FieldName == ColumnName) != null)
                GridView.AutoFillColumn = GridView.Columns[ColumnName];
            GridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
            GridView.OptionsView.ShowDetailButtons = false;
            // The find panel searches every column except byte[] and string[] ones. Their field
            // names are joined with '|', for example "Name|Date".
            GridView.OptionsFind.FindFilterColumns = string.Join("|",
                GridView.Columns.Where(c => !(c.ColumnType == typeof(byte[]) || c.ColumnType == typeof(string[])))
                    .Select(c => c.FieldName));

            if (GridStatus != null)
            {
                foreach (var column in GridView.Columns)
                {
                    // A column with no stored entry gets -1, so afterwards only the columns named
                    // in GridStatus stay grouped. Two entries with the same name make
                    // SingleOrDefault throw.
                    var storedGridColumn = GridStatus.Columns.SingleOrDefault(gc => gc.Name == column.FieldName);
                    column.GroupIndex = storedGridColumn?.GroupIndex ?? -1;
                }
            }

            // Every handler in this method is attached with +=, so calling Initialize twice
            // attaches each one twice.
            GridControl.ToolTipController.GetActiveObjectInfo += HandleTooltipRequest;

            if (LoadGridDataFirstTime)
                BindDataSource();
            IsRefreshing = false;
            GridView.SelectionChanged += HandleSelectionChanged;
            GridView.MouseDown += HandleGridMouseDown;

            BuildBarItems();

            // This runs after the default sort and after BindDataSource, so setting the flag also
            // removes the default sort built above.
            if (clearSortingOnLoad)
                GridView.ClearSorting();
            GridView.InvalidValueException += HandleInvalidValue;

            GridView.AsyncCompleted += HandleBestFitColumns;
        }


        public void ClearColumnsFilter2()
        {
            GridView.ClearColumnsFilter();
        }

        public void Reload()
        {
            ResetSelection();
        }

        public GridEditor2<TDto> WithColumnAutoWidth(bool value)
        {
            GridView.OptionsView.ColumnAutoWidth = value;
            return this;
        }

        public GridEditor2<TDto> WithoutInitialLoad()
        {
            LoadGridDataFirstTime = false;
            return this;
        }

        public GridEditor2<TDto> WithEditable(bool allowEditing)
        {
            GridView.OptionsBehavior.Editable = allowEditing;
            return this;
        }

        public GridEditor2<TDto> WithClearSortingOnLoad()
        {
            clearSortingOnLoad = true;
            return this;
        }

        public void ConfigureView()
        {
            // Editable is forced off here, so a WithEditable call made earlier is overwritten; the
            // order of calls decides the result.
            GridView.OptionsBehavior.Editable = false;
            GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            GridView.OptionsPrint.PrintSelectedRowsOnly = true;
            GridView.OptionsView.RowAutoHeight = false;
            GridView.ColumnFilterChanged += HandleSuppressSelection;
        }

        public GridEditor2<TDto> WithoutGroupPanel()
        {
            GridView.OptionsView.ShowGroupPanel = false;
            return this;
        }

        public GridEditor2<TDto> WithRowStyle(Func<TDto, bool> highlight,
            Func<TDto, Color> customHighlight = null)
        {
            // A null predicate makes the call a no-op, and customHighlight is then ignored.
            if (highlight == null)
                return this;

            GridView.RowStyle += (sender, e) =>
            {
                // The focused row is skipped so it keeps its focus appearance.
                if (e.RowHandle == GridView.FocusedRowHandle)
                    return;

                var instance = (TDto)GridView.GetRow(e.RowHandle);
                if (instance == null)
                    return;
                if (highlight(instance))
                {
                    e.Appearance.Options.UseBackColor = true;
                    // Colour precedence is customHighlight, then HighlightColor, then Gold. When
                    // both delegates are null, the row is painted Gold.
                    e.Appearance.BackColor =
                        customHighlight?.Invoke(instance) ??
                        HighlightColor?.Invoke(instance) ??
                        Color.Gold;
                    // Setting BackColor2 equal to BackColor makes any gradient a flat fill.
                    e.Appearance.BackColor2 =
                        e.Appearance.BackColor;
                    e.HighPriority = true;
                }
            };
            return this;
        }

        public GridEditor2<TDto> WithMultiSelect(bool multiSelect)
        {
            GridView.OptionsSelection.MultiSelect = multiSelect;
            return this;
        }

        public GridEditor2<TDto> WithMasterViewMode(bool show = true)
        {
            GridView.OptionsDetail.EnableMasterViewMode = show;
            return this;
        }

        public GridEditor2<TDto> AddRowStyleHandler(RowStyleEventHandler rowStyleEventHandle)
        {
            GridView.RowStyle += rowStyleEventHandle;
            return this;
        }

        public void SetRefreshCallback(Action action)
        {
            beforeClose = action;
        }

        public GridEditor2<TDto> SetRowAction(Action<TDto, int> action)
        {
            // A second call throws even if the new action is the same one. A null action throws
            // ArgumentNullException and leaves the field unset.
            if (onRowLoaded != null)
                throw new InvalidOperationException("Only one action could be declared");

            onRowLoaded = action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public void SetRowsChangedHandler(Action<int> action)
        {
            SelectedCountChanged = action;
        }

        public void SetSavedHandler(Action action)
        {
            onSaved = action;
        }

        public GridEditor2<TDto> WithPrintWhenSelected(bool visible)
        {
            PrintWhenSelected = visible;
            return this;
        }

        public void AddInitializeHandler(Action action)
        {
            // Handlers are appended in call order. Duplicates are not filtered out.
            initializeHandlers.Add(action);
        }

        public void AddDisposeHandler(Action action)
        {
            disposeHandlers.Add(action);
        }

        public void RefreshData4()
        {
            GridView.RefreshData();
        }

        /// <summary>
        ///     This methods removes any expression bound to the grid.
        /// </summary>
        public void ClearActiveFilter()
        {
            activeFilter = null;
        }

        public GridEditor2<TDto> WithEditorShownHandler()
        {
            GridView.ShownEditor += HandleDeferredSelectAll;
            return this;
        }

        public void MarkDataChanged()
        {
            SelectFirstOnLoad = true;
        }

        public void SetBarManager(BarManager myBarManager, Bar myBar)
        {
            barManager = myBarManager;
            bar = myBar;
        }

        public GridEditor2<TDto> WithCellFormatter(Func<string, XlCellFormatting> xlcellStyle)
        {
            cellFormatFactory = xlcellStyle;
            return this;
        }

        public GridEditor2<TDto> WithDataSource(object gridData)
        {
            dataSource = gridData;
            return this;
        }

        public GridEditor2<TDto> WithFilters(params Expression<Func<TDto, bool>>[] searchMenuItems)
        {
            // Replaces any earlier filters and drops null entries; calling with no arguments
            // leaves the list empty.
            Filters.Clear();
            foreach (var searchMenuItem in searchMenuItems.Where(m => m != null))
                Filters.Add(searchMenuItem);
            return this;
        }

        public GridEditor2<TDto> WithGroupColumn(string columnName, int groupIndex)
        {
            // GridStatus is created lazily, so this also works when no stored grid state was
            // loaded.
            if (GridStatus == null)
            {
                GridStatus = new GridDefinition();
                GridStatus.Columns = new List<GridColumn2>();
            }

            // The entry is recorded only if the column already exists, so columns must be added
            // before this call. Adding the same name twice makes the SingleOrDefault in Initialize
            // throw.
            if (GridView.Columns[columnName] != null)
                GridStatus.Columns.Add(
                    new GridColumn2 {Name = columnName, GroupIndex = groupIndex});

            return this;
        }

        public GridEditor2<TDto> WithReadOnly()
        {
            GridView.OptionsBehavior.ReadOnly = true;
            return this;
        }

        public GridEditor2<TDto> SetAfterLoadHandler(Action callback)
        {
            afterLoad = callback;
            return this;
        }

        public GridEditor2<TDto> WithShowButtonMode(ShowButtonModeEnum showButtonMode)
        {
            GridView.OptionsView.ShowButtonMode = showButtonMode;
            return this;
        }

        public GridEditor2<TDto> WithAsyncHandler(
            Func<IEnumerable<TDto>, bool> scroolableFunc,
            string topRowVariable)
        {
            // One handler instance serves both events, so the check runs after each async load and
            // each time the top row changes.
            EventHandler handler =
                new AsyncCompletedHandler(scroolableFunc, topRowVariable).CheckVisibleRows;

            GridView.AsyncCompleted += handler;
            GridView.TopRowChanged += handler;
            return this;
        }


        public GridEditor2<TDto> AddRowIndicatorDraw(RowIndicatorCustomDrawEventHandler handler)
        {
            GridView.CustomDrawRowIndicator += handler;

            return this;
        }
        #region Binded Async Event

        /// <summary>
        /// Bind custom event to AsyncCompleted event
        /// </summary>
        private class AsyncCompletedHandler
        {
            private readonly Func<IEnumerable<TDto>, bool> ResultPredicate;
            private readonly string MessageText;


            public AsyncCompletedHandler(
                Func<IEnumerable<TDto>, bool> scrollableFunc,
                string scrollablePropertyExpressionString)
            {
                ResultPredicate = scrollableFunc;
                MessageText =
                    scrollablePropertyExpressionString;
            }

            /// <summary>
            /// Gets the selected rows, keeps only those that are TDto instances, and passes them to
            /// the predicate. If it returns true, the grid scrolls to the first of them.
            /// </summary>
            public void CheckVisibleRows(object sender, EventArgs eventArgs)
            {
                var gridView = (GridView) sender;
                var selectedRows = gridView.GetSelectedRows().Select(gridView.GetRow).OfType<TDto>().ToList();
                if (!ResultPredicate(selectedRows))
                    return;

                var index =
                    selectedRows.FirstOrDefault();
                
                // Lets pending window messages run before the scroll is issued.
                Application.DoEvents();
                gridView.ScrollToRow(gridView.FindRow(index));
            }
        }

        #endregion
    }
}
