/*
 * Configures a DevExpress grid of TDTO rows and feeds it from a stored entity query, a projection
 * of that query, or a list supplied directly. BindRows only records the query, the projection and
 * the data-source mode. GatherDataSource then loads everything at once into a DataTable or List,
 * or for any other mode installs an instant-feedback source whose queryable is built on demand by
 * HandleGetQueryable. ConfigureColumn and the fluent option methods shape the view and return the
 * grid for chaining. Initialize reads the columns present at that moment for sorting, grouping and
 * the find panel, wires the view events, and loads data only when auto-load is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    /// <summary>
    ///     The entity grid.
    /// </summary>
    /// <typeparam name="TEntity">
    /// </typeparam>
    /// <typeparam name="TDTO">
    /// </typeparam>
    internal partial class
        EntityGrid<TEntity, TDTO> :
        IReportHost,
        IDisposable,
        IGridPresenter<TDTO>
        where TEntity : LISEntity
        where TDTO : LISDTO
    {
        public GridControl Grid
        {
            get { return gridControl; }
        }

        public GridView View
        {
            get { return gridView; }
        }

        /// <summary>
        ///     The DefaultSortInfo.
        /// </summary>
        public GridColumnSortInfoCollection DefaultSortInfo
        {
            // Caller-supplied sort; when still null at Initialize, it is built from the columns'
            // own sort state.
            get { return sortInfo; }
            set { sortInfo = value; }
        }

        /// <summary>
        ///     The GridStatus.
        /// </summary>
        public GridDefinition GridStatus
        {
            // When set before Initialize, each grid column takes the GroupIndex of the GridStatus
            // column with the same Name.
            get { return gridContext; }
            set { gridContext = value; }
        }


        /// <summary>
        /// Rebuilds the data source from the stored query, or the stored list mode, and refreshes
        /// the grid, so in query modes BindRows must have been called first.
        /// </summary>
        public void ClearSelection6()
        {
            GatherDataSource();
            gridControl.RefreshDataSource();
        }

        public void ClearFilter()
        {
            gridView.ClearColumnsFilter();
        }


        /// <summary>
        /// Negative numbers are ignored. The visible row number is turned into a row handle,
        /// because focus and selection work on handles rather than visible positions.
        /// </summary>
        protected void SelectRowAt(int rowNumber)
        {
            if (rowNumber < 0 || rowNumber > gridView.RowCount)
            {
                return;
            }

            gridView.ClearSelection();
            var rowHandle = gridView.GetRowHandle(rowNumber);
            gridView.FocusedRowHandle = rowHandle;
            gridView.SelectRow(gridView.FocusedRowHandle);
        }

        /// <summary>
        /// Only sets the flag read by HandleDataSourceChanged. In the shown code the flag is never
        /// cleared, so every later data-source change selects the first row again.
        /// </summary>
        public void RequestFirstRowSelect()
        {
            reloadOnAsyncComplete = true;
        }

        public void Print()
        {
        }

        #region Properties

        /// <summary>
        /// Selects row 0 when a first-row select was requested, and raises AfterRefresh only when
        /// the grid is bound to a plain list.
        /// </summary>
        private void HandleDataSourceChanged(object sender, EventArgs e)
        {
            if (reloadOnAsyncComplete)
            {
                SelectRowAt(0);
            }

            if (dataSourceType == GridDataSourceType.List)
            {
                AfterRefresh?.Invoke();
            }
        }

        #endregion

        #region Public Methods

        #region "Main Methods"

        public void Initialize()
        {
            // finalize gris setup
            IEnumerable<GridColumn> defaultGridColumnSortInfoCollection;
            // Runs only when no sort was supplied. Every column with any sort order is recorded as
            // Ascending whatever its current direction, so a column sorted descending becomes an
            // ascending entry, and these entries are appended to the view's SortInfo.
            if (DefaultSortInfo is null)
            {
                DefaultSortInfo = new DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection(gridView);

                defaultGridColumnSortInfoCollection = gridView.Columns.Where(column => column.SortOrder
                                                                                          != DevExpress.Data.ColumnSortOrder.None);

                DefaultSortInfo.AddRange(
                    (from gridColumn in defaultGridColumnSortInfoCollection
                        select new DevExpress.XtraGrid.Columns.GridColumnSortInfo(
                            gridColumn,
                            DevExpress.Data.ColumnSortOrder.Ascending)).ToArray());

                gridView.SortInfo.AddRange(DefaultSortInfo.ToArray());
            }

            ResetGrouping();
            ResetLayout();

            // SingleOrDefault throws InvalidOperationException if more than one column matches
            // IsColumnNamed. With exactly one match, that column absorbs the spare width.
            if (gridView.Columns.SingleOrDefault(IsColumnNamed) is not null)
            {
                gridView.AutoFillColumn = gridView.Columns[columnName];
            }

            gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Panel;

            // setting the find panel
            gridView.OptionsFind.FindFilterColumns = string.Join(
                ";",
                from gridColumn in gridView.Columns
                where
                    gridColumn.OptionsFilter.AllowFilter
                select gridColumn.FieldName);

            // A column with no same-named GridStatus entry gets -1, which leaves it ungrouped.
            // Duplicate names in GridStatus make SingleOrDefault throw.
            if (GridStatus is not null)
            {
                foreach (GridColumn gridColumn in gridView.Columns)
                {
                    GridColumn2 gridStatusColumn =
                        GridStatus.Columns.SingleOrDefault(x => x.Name == gridColumn.Name);

                    gridColumn.GroupIndex = gridStatusColumn?.GroupIndex ?? -1;
                }
            }

            // provide tooltip information for the grid
            gridControl.ToolTipController.GetActiveObjectInfo += OnToolTipInfoRequested;

            // event-handler for handling exceptions during exiting of gridView editing form
            gridView.InvalidValueException += OnInvalidValue;

            // event-handler for complete loading of datasource
            gridView.AsyncCompleted += OnBestFitRequested;

            // fill datasource with data
            if (autoLoadEnabled)
            {
                // Without auto-load the grid stays empty until something calls GatherDataSource,
                // for example ClearSelection6.
                GatherDataSource();
            }

            HighlightSelection = false;
            gridView.SelectionChanged += OnGridSelectionChanged;
            gridView.MouseDown += OnGridMouseDown;

            // Only the Default entry is acted on. It also sorts by listKey ascending, and its
            // notifier is cast to GridRowDragController, so any other type there throws
            // InvalidCastException.
            foreach (
                KeyValuePair<GridMode, UpdateNotifierBase<TEntity, TDTO>> item in
                lookupCache)
            {
                if (item.Key == GridMode.Default)
                {
                    SortByColumn(listKey, DevExpress.Data.ColumnSortOrder.Ascending);

                    ((GridRowDragController<TEntity, TDTO>)(object)item.Value).Initialize(gridView, behaviorManager);
                }
            }

            BuildBarItems();
            // Once bars are initialized, all sorting is cleared, discarding both DefaultSortInfo
            // and the listKey sort applied above.
            if (barsInitialized)
            {
                gridView.ClearSorting();
            }
        }

        /// <summary>
        /// Stores state only and loads nothing. The default FeedBack mode leads GatherDataSource to
        /// the instant-feedback branch.
        /// </summary>
        public EntityGrid<TEntity, TDTO> BindRows(
            IQueryable<TEntity> dataSource,
            Func<IQueryable<TEntity>, IQueryable<TDTO>> dataSourceFunc,
            GridDataSourceType gridDataSourceType = GridDataSourceType.FeedBack)
        {
            dataSourceType = gridDataSourceType;
            baseQuery = dataSource;
            queryModifier = dataSourceFunc;
            return this;
        }

        /// <summary>
        /// Binds at once, with no stored query; later inserts work only if this list is a
        /// List&lt;TDTO&gt;.
        /// </summary>
        public void BindRows(IList<TDTO> entityDtoList)
        {
            dataSourceType = GridDataSourceType.List;
            gridControl.DataSource = entityDtoList;
        }

        /// <summary>
        /// Acts only in List mode, and only when the bound object really is a List&lt;TDTO&gt;; any
        /// other IList is ignored. rowindex must lie between 0 and Count, or List.Insert throws
        /// ArgumentOutOfRangeException. Reassigning the source and calling RefreshData make the
        /// view show the new row.
        /// </summary>
        public void InsertRowAt(
            TDTO entityDtoToAdd,
            int rowindex)
        {
            if (dataSourceType == GridDataSourceType.List)
            {
                List<TDTO> list = gridControl.DataSource as List<TDTO>;

                if (list != null)
                {
                    list.Insert(rowindex, entityDtoToAdd);

                    gridControl.DataSource = list;
                    gridView.RefreshData();
                }
            }
        }

        public void RemoveRow(
            TDTO entityDtoToAdd)
        {
            if (dataSourceType == GridDataSourceType.List)
            {
                List<TDTO> list = gridControl.DataSource as List<TDTO>;

                if (list != null)
                {
                    list.Add(entityDtoToAdd);

                    // BeginUpdate and BeginDataUpdate hold repainting and data processing until
                    // their matching End calls, so the reassign and refresh produce a single
                    // update.
                    gridControl.BeginUpdate();
                    gridView.BeginDataUpdate();

                    gridControl.DataSource = list;
                    gridView.RefreshData();

                    gridView.EndDataUpdate();
                    gridControl.EndUpdate();
                }
            }
            else if (dataSourceType == GridDataSourceType.DataTable)
            {
                var dataTable = gridControl.DataSource as System.Data.DataTable;
                if (dataTable != null)
                {
                    List<TDTO> newItems = new()
                    {
                        entityDtoToAdd,
                    };

                    // DataTable.Merge updates rows whose primary key matches when the tables
                    // define one, and otherwise appends the incoming rows.
                    dataTable.Merge(newItems.ConvertToDataTable());
                }
            }
        }


        #endregion

        #region "Gather Methods"

        private void GatherDataSource()
        {
            // Both eager branches run the whole projected query with ToList before binding; the
            // DataTable branch then converts the result.
            if (dataSourceType == GridDataSourceType.DataTable)
            {
                gridControl.DataSource = queryModifier.Invoke(BuildQuery()).ToList().ConvertToDataTable();
            }
            else if (dataSourceType == GridDataSourceType.List)
            {
                gridControl.DataSource = queryModifier.Invoke(BuildQuery()).ToList();
            }
            else
            {
                // Instant feedback loads rows on demand, keyed by the Id property.
                instantFeedbackSource = new EntityInstantFeedbackSource
                {
                    KeyExpression = nameof(LISDTO.Id),
                    DesignTimeElementType = typeof(TDTO),
                    AreSourceRowsThreadSafe = false,
                };

                // The queryable is not built here; HandleGetQueryable supplies it each time the
                // source asks.
                instantFeedbackSource.GetQueryable += HandleGetQueryable;

                gridControl.DataSource = instantFeedbackSource;
            }
        }

        private void HandleGetQueryable(object sender, GetQueryableEventArgs e)
        {
            // The query is rebuilt on every request, so whatever BuildQuery uses at that moment
            // applies to each reload.
            e.QueryableSource = queryModifier.Invoke(BuildQuery());
        }

        #endregion

        #region "AddColumns"

        /// <summary>
        /// Like the other option methods in this region, returns the same grid so calls can be
        /// chained before Initialize.
        /// </summary>
        public EntityGrid<TEntity, TDTO> MakeReadOnly()
        {
            gridView.OptionsBehavior.ReadOnly = true;
            return this;
        }

        public EntityGrid<TEntity, TDTO> HideGroupPanel()
        {
            gridView.OptionsView.ShowGroupPanel = false;
            return this;
        }

        public EntityGrid<TEntity, TDTO> EnableMasterView(
            bool enableMasterViewMode = true)
        {
            gridView.OptionsDetail.EnableMasterViewMode = enableMasterViewMode;
            return this;
        }


        /// <summary>
        /// Wraps the property expression in a GridColumnBuilder2, lets setupAction adjust it,
        /// applies the optional handlers, and then replaces any existing view column with the same
        /// name by the builder's column. Calling it again for the same property therefore swaps the
        /// column.
        /// </summary>
        public EntityGrid<TEntity, TDTO> ConfigureColumn<TColumn>(
            Expression<Func<TDTO, TColumn>> columnSetup,
            Action<GridColumnBuilder2<TDTO, TColumn>> setupAction = null,
            Action<object, CustomRowCellEditEventArgs> customRowCellEdit = null,
            Func<TColumn, string> customColumnDisplayText = null,
            Func<TDTO, string> customEditText = null,
            bool hideInCustomizationForm = false,
            Priority2 columnRenderType = Priority2.None,
            Func<TDTO, string> toolTip = null,
            bool useCheckedListFilter = false)
        {
            var gridColumnBehavior = new GridColumnBuilder2<TDTO, TColumn>(
                columnSetup,
                customColumnDisplayText,
                null,
                null,
                null,
                null,
                null,
                customEditText,
                true);

            if (setupAction is not null)
            {
                setupAction(gridColumnBehavior);
            }

            if (customRowCellEdit is not null)
            {
                // A new subscription is added on every call and is not removed in the shown code,
                // so the handlers accumulate.
                gridView.CustomRowCellEdit += customRowCellEdit.Invoke;
            }

            if (toolTip is not null)
            {
                // Keyed by the expression's path, so a later call for the same path overwrites the
                // earlier tooltip.
                tooltipProviders[ExpressionHelper.GetExpressionPath(columnSetup)] = toolTip;
            }

            if (customColumnDisplayText is not null || customEditText is not null)
            {
                AddCustomDisplayText(gridColumnBehavior);
            }

            GridColumn foundColumn = gridView.Columns[gridColumnBehavior.Column.Name];
            gridView.Columns.Remove(foundColumn);
            foundColumn = gridColumnBehavior.Column;

            if (hideInCustomizationForm)
            {
                foundColumn.OptionsColumn.ShowInCustomizationForm = false;
            }

            // Lowest selects a rich-text editor, Normal a text editor and Emergency a time editor,
            // each the first of that type in the control's repository items. If none exists, or
            // the value is None, the default editor stays.
            if (columnRenderType == Priority2.Lowest)
            {
                RepositoryItemRichTextEdit repositoryItem =
                    gridControl.RepositoryItems.OfType<RepositoryItemRichTextEdit>().FirstOrDefault();

                if (repositoryItem is not null)
                {
                    foundColumn.ColumnEdit = repositoryItem;
                }
            }
            else if (columnRenderType == Priority2.Normal)
            {
                RepositoryItemTextEdit repositoryItem =
                    gridControl.RepositoryItems.OfType<RepositoryItemTextEdit>().FirstOrDefault();

                if (repositoryItem is not null)
                {
                    foundColumn.ColumnEdit = repositoryItem;
                }
            }
            else if (columnRenderType == Priority2.Emergency)
            {
                RepositoryItemTimeEdit repositoryItem =
                    gridControl.RepositoryItems.OfType<RepositoryItemTimeEdit>().FirstOrDefault();

                if (repositoryItem is not null)
                {
                    foundColumn.ColumnEdit = repositoryItem;
                }
            }

            if (useCheckedListFilter)
            {
                foundColumn.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // The rebuilt column is appended at the end of the view's column collection.
            var index = gridView.Columns.Add(foundColumn);
            return this;
        }

        #endregion

        #endregion
    }
}
