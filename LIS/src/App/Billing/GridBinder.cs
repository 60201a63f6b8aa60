/*
 * Shows filtered repository rows in a DevExpress grid through an EntityInstantFeedbackSource and
 * exposes the selection and the set of visible Ids. SetGridControl and SetGridView must be called
 * before any other member, because almost every member reads gridControl or gridView. Reset then
 * creates feedbackSource, which RefreshGrid and the methods that change the Id set need. For each
 * fetch, the feedback source asks GetQueryable for a query from a new repository; the repository
 * is kept in the event Tag and disposed in DismissQueryable. Rows appear only when their Id is in
 * _autoFilterIds and they pass every filter added with AddFilter.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Automapper;
using LIS.Controls.DevExpressControls.GridControl;
using MIVITIX.Core.BusinessLogic.Archive.Repository;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper.QueryableExtensions;
using MIVITIX.LIS.Environment;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace App.Billing
{
    internal partial class GridBinder<TEntity, TDto> : IInvoiceSelection, IDisposable
        where TEntity : LISDTO
        where TDto : LISDTO
    {
        #region Constructors
        public GridBinder()
        {
            _RepositoryOptionalsFilters = new List<Expression<Func<TEntity, bool>>>();
            _autoFilterIds = new HashSet<int>();
        }
        #endregion Constructors

        #region Private fields
        private const string ID = "Database Id";
        /// <summary>
        /// Created in BindGridWithData during Reset; RefreshGrid calls Refresh on it, so it must
        /// exist before any method that refreshes.
        /// </summary>
        private EntityInstantFeedbackSource feedbackSource;
        /// <summary>
        /// Predicates added through AddFilter. They are applied to the TEntity query before
        /// projection, so they can use any entity member.
        /// </summary>
        private readonly List<Expression<Func<TEntity, bool>>> _RepositoryOptionalsFilters;
        /// <summary>
        /// Whitelist of row Ids: the query keeps only rows whose Id is in this set, so an empty set
        /// shows no rows.
        /// </summary>
        private readonly HashSet<int> _autoFilterIds;
        #endregion Private fields

        #region Public Properties
        private CustomGridControl gridControl;
        private CustomGridView gridView;
        private string groupByField;

        private GridColumnSortInfoCollection defaultSortInfo;
        private IEnumerable<object> _selection;

        public GridColumnSortInfoCollection DefaultSortInfo
        {
            get => defaultSortInfo;
            set => defaultSortInfo = value;
        }

        /// <summary>
        /// The selected row handles are read when the property is accessed, and each row is fetched
        /// from the grid as the result is enumerated. In instant feedback mode these are usually
        /// thread-safe proxy objects, not DTOs.
        /// </summary>
        public IEnumerable<object> Selection => gridView.GetSelectedRows().Select(GetGridSelectedObjects);

        public IEnumerable<object> Headers
        {
            get
            {
                // ToList runs inside the using block so the query executes before the repository
                // is disposed.
                using (var services = GetRepository())
                {
                    var dataSource = GetGridDataSource(services);

                    return dataSource.ToList();
                }
            }
        }
        public IEnumerable<int> AvailableIds
        {
            get
            {
                // With an empty Id set the query would match no rows, so the repository is not
                // created at all.
                if (!_autoFilterIds.Any())
                {
                    return Enumerable.Empty<int>();
                }

                using (var services = GetRepository())
                {
                    var dataSource = GetGridDataSource(services);

                    return dataSource
                        .Select(d => d.Id).ToList();
                }
            }
        }
        public IEnumerable<LISDTO> Items => gridView.GetSelectedRows().Select(GetSelectedDto);
        public IEnumerable<int> SelectedIds => gridView.GetSelectedRows().Select(GetSelectedDto).Select(d => d.Id);

        /// <summary>
        /// Explicit implementation keeps a separate stored value, independent of the live grid
        /// selection returned by the public Selection property.
        /// </summary>
        IEnumerable<object> IInvoiceSelection.Selection
        {
            get => _selection;
            set => _selection = value;
        }
        #endregion Public Properties

        #region Private methods
        /// <summary>
        /// Builds the query but does not run it: the optional filters first, then the Id whitelist,
        /// then an AutoMapper projection to TDto. The result stays tied to services, so callers
        /// must run it before that service is disposed.
        /// </summary>
        private IQueryable<TDto> GetGridDataSource(IBasicOperationService<TEntity> services)
        {
            var getQuery = RepositoryHelpers.Where(services.GetAll(), _RepositoryOptionalsFilters)
                .Where(e => _autoFilterIds.Contains(e.Id))
                .ProjectTo<TDto>(LISMapper.Instance.ConfigurationProvider);


            return getQuery ;
        }

		/// <summary>
		/// Each call creates a new service, and the caller owns it: Headers and AvailableIds
		/// dispose theirs with using, and GetQueryable hands its service to DismissQueryable.
		/// </summary>
		private IBasicOperationService<TEntity> GetRepository() =>  GlobalConfiguration.Current.Services
			.Get<IProviderService>()
			.CreateBasicOperationService<TEntity>();

        /// <summary>
        /// Throws if Reset has not yet created feedbackSource.
        /// </summary>
        private void RefreshGrid() => feedbackSource.Refresh();

        private void BindGridWithData()
        {
            // Id is the key for the instant-feedback source. Because AreSourceRowsThreadSafe is
            // false, the grid wraps rows in ReadonlyThreadSafeProxyForObjectFromAnotherThread,
            // which is why other methods unwrap OriginalRow.
            feedbackSource = new EntityInstantFeedbackSource()
            {
                KeyExpression = nameof(LISDTO.Id),
                DesignTimeElementType = typeof (TDto),
                AreSourceRowsThreadSafe = false
            };

            // Both handlers must be attached before the source is assigned to the grid, so the
            // first query already gets its repository and later releases it.
            feedbackSource.GetQueryable += EntityInstantFeedbackSource_GetQueryable;
            feedbackSource.DismissQueryable += EntityInstantFeedbackSource_DismissQueryable;

            gridControl.DataSource = feedbackSource;
        }

        private void OnInvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted, MessageBoxButtons.OK, e.WindowCaption, null);
        }

        /// <summary>
        /// Releases the repository that GetQueryable stored in Tag, once the grid is finished with
        /// that query.
        /// </summary>
        private void EntityInstantFeedbackSource_DismissQueryable(object sender, GetQueryableEventArgs e)
        {
            (e.Tag as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Every query request gets its own repository. It is kept in Tag so the DismissQueryable
        /// handler can dispose it later.
        /// </summary>
        private void EntityInstantFeedbackSource_GetQueryable(object sender, GetQueryableEventArgs e)
        {
            var repo = GetRepository();

            e.QueryableSource = GetGridDataSource(repo);
            e.Tag = repo;
        }

        private object GetGridSelectedObjects(int selectedRowHandle)
        {
            return gridView.GetRow(selectedRowHandle);
        }

        private LISDTO GetSelectedDto(int selectedRowHandle)
        {
            return (LISDTO)gridView.GetRow(selectedRowHandle);
        }
        #endregion Private methods

        #region Public methods
        public void Dispose()
        {
        }

        /// <summary>
        /// Starts the binding and must run after SetGridControl and SetGridView. Each call adds
        /// another InvalidValueException handler and builds a new feedback source.
        /// </summary>
        public void Reset()
        {
            // Sort orders already set on the columns are added to SortInfo, so they stay in effect
            // together with the Id sort added next.
            foreach (var sortedColumn in gridView.Columns.Where(c => c.SortOrder != ColumnSortOrder.None))
                gridView.SortInfo.Add(sortedColumn, sortedColumn.SortOrder);

            SortByIdDescending();

            // groupByField is set by AutoFillColumn; it is used only when a column with that Name
            // exists.
            if (gridView.Columns.Select(c => c.Name).Contains(groupByField))
                gridView.AutoFillColumn = gridView.Columns[groupByField];

            BindGridWithData();

            gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
            // The find panel searches only columns that allow filtering. Their FieldNames are
            // joined with a separator read from resources.
            gridView.OptionsFind.FindFilterColumns = string.Join(ResourceStrings.GetString2(6235),
                gridView.Columns.Where(c => c.OptionsFilter.AllowFilter).Select(c => c.FieldName));
            gridView.InvalidValueException += OnInvalidValueException;
        }

        /// <summary>
        /// Adds the Id to the whitelist so the row becomes visible. If the Id is already there,
        /// nothing changes and no refresh is made.
        /// </summary>
        public void SelectItem(int id)
        {
            if (_autoFilterIds.Contains(id))
                return;

            _autoFilterIds.Add(id);
            RefreshGrid();
        }

        /// <summary>
        /// The given Ids are added to the same whitelist that SelectItem uses, and the grid is then
        /// refreshed once.
        /// </summary>
        public void ExcludeIds(IEnumerable<int> ids)
        {
            _autoFilterIds.UnionWith(ids);
            RefreshGrid();
        }

        /// <summary>
        /// Runs lazily: rows are read only while the result is enumerated, over handles 0 to
        /// RowCount-1, so a grid with 3 rows yields 3 values. The cast fails if a row is not a
        /// TRow.
        /// </summary>
        public IEnumerable<object> ProjectColumn<TRow>(Func<TRow, object> selector)
        {
            for (var rowHandle = 0; rowHandle < gridView.RowCount; rowHandle++)
                yield return selector((TRow)gridView.GetRow(rowHandle));
        }

        /// <summary>
        /// Removes the Ids from the whitelist, which hides those rows after the refresh.
        /// </summary>
        public void SelectItems(IEnumerable<int> ids)
        {
            foreach (var id in ids)
                _autoFilterIds.Remove(id);

            RefreshGrid();
        }

        /// <summary>
        /// Clearing the whitelist leaves the query with no matching rows until Ids are added again.
        /// </summary>
        public void Refresh()
        {
            _autoFilterIds.Clear();
            RefreshGrid();
        }

        public void Apply()
        {
            gridView.ClearSelection();
        }

        /// <summary>
        /// The refresh runs on a thread-pool thread through Task.Run.
        /// </summary>
        public Task SaveAsync(IEnumerable<object> items)
        {
            return Task.Run(() => RefreshGrid());
        }

        /// <summary>
        /// BeginSort and EndSort group the changes so the grid re-sorts once, with only the
        /// resource-named column in ascending order when that column exists.
        /// </summary>
        public void Commit()
        {
            gridView.BeginSort();
            gridView.ClearSorting();
            if (gridView.Columns.ColumnByName(ResourceStrings.GetString2(160931)) != null)
                gridView.Columns[ResourceStrings.GetString2(160931)].SortOrder = ColumnSortOrder.Ascending;
            gridView.EndSort();
        }

        public void Close()
        {
        }

        /// <summary>
        /// Adds a column bound to a DTO member and returns this for chaining. Each call adds new
        /// handlers to the view's events.
        /// </summary>
        public GridBinder<TEntity, TDto> AddColumn<TColumnType>(Expression<Func<TDto, TColumnType>> expression, Action<GridColumnBuilder2<TDto, TColumnType>> setPropertiesAction = null, Action<object, CustomRowCellEditEventArgs> customRowCellEdit = null,
            Func<TColumnType, string> customColumnDisplayText = null, Func<TDto, string> fieldValueSelector = null)
        {
            var gridViewColumnBuilder = new GridColumnBuilder2<TDto, TColumnType>(expression, customColumnDisplayText, null, null, null, null, null, fieldValueSelector, true);

            setPropertiesAction?.Invoke(gridViewColumnBuilder);

            // This handler is not limited to the new column; it runs for every cell in the view.
            if (customRowCellEdit != null)
                gridView.CustomRowCellEdit += (_, args) => customRowCellEdit(_, args);
            if (customColumnDisplayText != null)
                gridView.CustomColumnDisplayText += (_, args) =>
                {
                    if (args.Column != gridViewColumnBuilder.Column)
                    {
                        return;
                    }

                    // EnsureRowLoaded is given a callback that sets the display text from the
                    // proxy's OriginalRow as a TDto. If the row is not a TDto, the selector
                    // receives null.
                    gridView.EnsureRowLoaded(args.ListSourceRowIndex, dtoObj =>
                        args.DisplayText = gridViewColumnBuilder.FieldValueSelector?.Invoke(
                            ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)dtoObj)?.OriginalRow as TDto));
                };

            // A column already registered under the builder's column name is removed, and the
            // builder's column is added in its place.
            var column = gridView.Columns[gridViewColumnBuilder.Column.Name];

            gridView.Columns.Remove(column);
            gridView.Columns.Add(gridViewColumnBuilder.Column);
            return this;
        }

        /// <summary>
        /// Like AddColumn, but bound to entity members, and it can give single rows their own
        /// editor through repository items.
        /// </summary>
        public GridBinder<TEntity, TDto> AddColumnWithChangeHandler<TColumnType>(Expression<Func<TEntity, TColumnType>> expression, Action<GridColumnBuilder2<TEntity, TColumnType>> setPropertiesAction = null, Action<object, CustomRowCellEditEventArgs> customRowCellEdit = null, 
            Action<object, CellValueChangedEventArgs> cellValueChanged = null, 
            Func<TColumnType, string> customColumnDisplayText = null, Func<TEntity, string> fieldValueSelector = null)
        {
            var gridViewColumnBuilder = new GridColumnBuilder2<TEntity, TColumnType>(expression, customColumnDisplayText, null, null, null, null, null, fieldValueSelector, true);

            // Adds a default repository item before setPropertiesAction runs, so the caller's
            // configuration can add more items or adjust them.
            gridViewColumnBuilder.AddRepositoryItem(CommentFlags.None, null);

            setPropertiesAction?.Invoke(gridViewColumnBuilder);

            // Each tuple pairs an editor with an optional per-row predicate. The editor is
            // registered with the grid control so the view can use it.
            if (gridViewColumnBuilder.RepositoryItems.Any())
            {
                foreach (var repositoryItemTuple in gridViewColumnBuilder.RepositoryItems)
                {
                    gridControl.RepositoryItems.Add(repositoryItemTuple.Item1);

                    // When a predicate is present, the editor is used only for this column's cells
                    // whose row unwraps to a TEntity that matches the predicate.
                    if (repositoryItemTuple.Item2 != null)
                        gridView.CustomRowCellEdit += (_, args) =>
                            {

                                if (args.Column != gridViewColumnBuilder.Column)
                                    return;

                                var entity = Unwrap(gridView.GetRow(args.RowHandle));
                                if (entity != null)
                                {
                                    if (repositoryItemTuple.Item2.Invoke(entity))
                                        args.RepositoryItem = repositoryItemTuple.Item1;
                                }

                            };

                    // Any repository item makes the column editable, even when the predicate of
                    // that item matches no row.
                    gridViewColumnBuilder.Column.OptionsColumn.AllowEdit = true;
                    gridViewColumnBuilder.Column.OptionsColumn.ReadOnly = false;
                }
            }

            // The callback is attached to the whole view and is not filtered by column.
            if (cellValueChanged != null)
                gridView.CellValueChanged += (_, args) => cellValueChanged(_, args);
            if (customColumnDisplayText != null)
                gridView.CustomColumnDisplayText += (_, args) =>
                {
                    if (args.Column != gridViewColumnBuilder.Column)
                    {
                        return;
                    }

                    gridView.EnsureRowLoaded(args.ListSourceRowIndex, entityObj =>
                        args.DisplayText = gridViewColumnBuilder.FieldValueSelector?.Invoke(Unwrap(entityObj)));
                };
            var column = gridView.Columns[gridViewColumnBuilder.Column.Name];

            gridView.Columns.Remove(column);
            gridView.Columns.Add(gridViewColumnBuilder.Column);

            return this;
        }

        /// <summary>
        /// Filters build up across calls and are used on the next query the grid requests, so call
        /// RefreshGrid or Reset to apply them.
        /// </summary>
        public GridBinder<TEntity, TDto> AddFilter(Expression<Func<TEntity, bool>> filter)
        {
            _RepositoryOptionalsFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// Same flow as AddColumn but over entity members, and the builder gets false as its last
        /// argument instead of true.
        /// </summary>
        public GridBinder<TEntity, TDto> AddReadOnlyColumn<TColumnType>(Expression<Func<TEntity, TColumnType>> expression, Action<GridColumnBuilder2<TEntity, TColumnType>> setPropertiesAction = null, Action<object, CustomRowCellEditEventArgs> customRowCellEdit = null,
            Func<TColumnType, string> customColumnDisplayText = null, Func<TEntity, string> fieldValueSelector = null)
        {
            var gridViewColumnBuilder = new GridColumnBuilder2<TEntity, TColumnType>(expression, customColumnDisplayText, null, null, null, null, null, fieldValueSelector, false);

            setPropertiesAction?.Invoke(gridViewColumnBuilder);

            if (customRowCellEdit != null)
                gridView.CustomRowCellEdit += (_, args) => customRowCellEdit(_, args);
            if (customColumnDisplayText != null)
                gridView.CustomColumnDisplayText += (_, args) =>
                {
                    if (args.Column != gridViewColumnBuilder.Column)
                    {
                        return;
                    }

                    gridView.EnsureRowLoaded(args.ListSourceRowIndex, entityObj =>
                        args.DisplayText = gridViewColumnBuilder.FieldValueSelector?.Invoke(Unwrap(entityObj)));
                };

            var column = gridView.Columns[gridViewColumnBuilder.Column.Name];

            gridView.Columns.Remove(column);
            gridView.Columns.Add(gridViewColumnBuilder.Column);

            return this;
        }

        /// <summary>
        /// Only stores the column name; Reset later looks it up by Name and sets it as the view's
        /// AutoFillColumn.
        /// </summary>
        public GridBinder<TEntity, TDto> AutoFillColumn(string columnName)
        {
            groupByField = columnName;
            return this;
        }
        public GridBinder<TEntity, TDto> SetColumnAutoWidth(bool columnAutoWidth)
        {
            gridView.OptionsView.ColumnAutoWidth = columnAutoWidth;
            return this;
        }
        public GridBinder<TEntity, TDto> DisableMasterView()
        {
            gridView.OptionsDetail.EnableMasterViewMode = false;
            return this;
        }
        public GridBinder<TEntity, TDto> SetEditable(bool editable)
        {
            gridView.OptionsBehavior.Editable = editable;
            return this;
        }


        /// <summary>
        /// Rows that are not proxies, or whose OriginalRow is not a TEntity, are dropped. The
        /// optional predicate is then applied in memory over the selected rows.
        /// </summary>
        public IEnumerable<TEntity> GetSelectedEntities(Expression<Func<TEntity, bool>> predicate = null )
        {
            var query = gridView.GetSelectedRows().Select(GetGridSelectedObjects)
                .OfType<ReadonlyThreadSafeProxyForObjectFromAnotherThread>()
                .Select(p => p.OriginalRow).OfType<TEntity>().AsQueryable();

            if (predicate != null)
                query = query.Where(predicate);

            return query;
        }

        /// <summary>
        /// A null predicate adds no handler. Each other call adds a new RowStyle handler, so
        /// several styles can apply to the same row.
        /// </summary>
        public GridBinder<TEntity, TDto> AddRowStyle(Func<TEntity, bool> predicate, Func<TEntity, Color> backColor = null)
        {
            if (predicate == null)
                return this;
            gridView.RowStyle += (_, args) =>
            {
                // Only rows with a non-negative handle are styled, and only when the row unwraps
                // to a TEntity; otherwise the selection colours below are skipped too.
                if (args.RowHandle >= 0)
                {
                    var grid = _ as CustomGridView;
                    TEntity lisEntity = Unwrap(grid.GetRow(args.RowHandle));
                    if (lisEntity == null)
                        return;

                    if (predicate(lisEntity))
                    {
                        // An alpha of 150 out of 255 lets the background partly show through.
                        // Without a backColor function the colour is semi-transparent red.
                        args.Appearance.BackColor = Color.FromArgb(150, backColor?.Invoke(lisEntity) ?? Color.Red);
                        args.Appearance.ForeColor = Color.White;
                        args.HighPriority = true;
                    }

                    // Selection is checked after the predicate, so a selected row's colours
                    // replace the predicate colours.
                    if (grid.IsRowSelected(args.RowHandle))
                    {
                        var parentrow = grid.GetParentRowHandle(args.RowHandle);
                        // Example: a selected data row whose parent group row is also selected
                        // turns LightSkyBlue, while a row selected on its own turns Blue.
                        args.Appearance.BackColor = !grid.IsGroupRow(args.RowHandle) &&
                                                    grid.IsGroupRow(parentrow) &&
                                                    grid.IsRowSelected(parentrow)
                            ? Color.LightSkyBlue
                            : Color.Blue;
                        args.Appearance.ForeColor = Color.White;
                        args.HighPriority = true;
                    }
                }
            };
            return this;
        }

        public GridBinder<TEntity, TDto> SetMultiSelect(bool multiSelect)
        {
            gridView.OptionsSelection.MultiSelect = multiSelect;
            return this;
        }

        /// <summary>
        /// DefaultSortInfo must be set first; a null value makes ToArray throw.
        /// </summary>
        public void ApplyDefaultSort()
        {
            gridView.SortInfo.AddRange(DefaultSortInfo.ToArray());
        }

        public GridBinder<TEntity, TDto> SetGridControl(CustomGridControl ChargeGrid)
        {
            gridControl = ChargeGrid;
            return this;
        }
        public GridBinder<TEntity, TDto> SetGridView(CustomGridView grid)
        {
            gridView = grid;
            return this;
        }
        public GridBinder<TEntity, TDto> SetReadOnly()
        {
            gridView.OptionsBehavior.ReadOnly = true;
            return this;
        }
        /// <summary>
        /// Does nothing when the view has no RowStatus column. Otherwise the chosen criteria text
        /// replaces that column's filter.
        /// </summary>
        public void ApplyStatusFilter(EntityStatus status)
        {
            var column = gridView.Columns["RowStatus"];
            if (column == null)
                return;
            string theValue = "";

            switch (status)
            {
                case EntityStatus.Active:
                    theValue = "EQ (iif(EQ (IsDeleted(),true), 'ActiveR', 'Active'),'ActiveR')";
                    break;
                case EntityStatus.Inactive:
                    theValue = "EQ (iif(EQ (IsDeleted(),true), 'InactiveR', 'Inactive'),'InactiveR')";
                    break;
                // Both passes an empty criteria string instead of a status condition.
                case EntityStatus.Both:
                    theValue = "";
                    break;
                default:
                    // A value outside the three handled cases throws instead of leaving the filter
                    // unchanged.
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
            column.FilterInfo = new ColumnFilterInfo(theValue);
        }

        /// <summary>
        /// When there is no Id column, a hidden one sorted descending is added through AddColumn
        /// and looked up again. If it still cannot be found, the method returns without sorting.
        /// </summary>
        public void SortByIdDescending()
        {
            var column = gridView.Columns["Id"];
            if (column == null)
            {
                AddColumn<int>(a => a.Id, builder => builder.WithCaption(ResourceStrings.GetString2(390535))
                    .WithAllowSort(true)
                    .WithSortOrder(ColumnSortOrder.Descending)
                    .WithVisible(false), null, null, null);
                column = gridView.Columns["Id"];
                if (column == null)
                    return;
            }

            // The column is taken out of grouping before the sort is added, so it sorts rows
            // rather than group levels.
            column.GroupIndex = -1;
            var info = gridView.SortInfo.Add(column,ColumnSortOrder.Descending);
        }
        #endregion Public methods

        /// <summary>The entity behind a row of the instant-feedback grid, or null for any other row.</summary>
        private static TEntity Unwrap(object row) => (row as ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow as TEntity;
    }
}
