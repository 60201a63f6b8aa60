/*
 * Configures a DevExpress SearchLookUpEdit through a chain of calls, then feeds its dropdown grid
 * from a LINQ queryable through an instant-feedback source. BindTo must be called first, because
 * every other configuration method uses the editor or its view. LoadData stores the entity query
 * and the DTO projection, and Open then applies sorting, find columns and tooltips before binding.
 * Every data path rebuilds the same pipeline: the entity source with any source filters, then the
 * DTO transform, then the optional DTO filter. BindView, BuildRows, AllIds and GetOrderedSelection
 * each follow it, while the selection helpers read grid rows back as TDto. Dispose releases the
 * feedback source and any unit of work that LoadData created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Data;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    using LIS.Properties;

    /// <summary>
    /// Builder pattern class for configuring SearchLookUpEdit controls bound to  grid views.
    /// </summary>
    /// <typeparam name="TEntity">Type of the entity used to populate the SearchLookUpEdit</typeparam>
    /// <typeparam name="TDto">Type of the DTO used to populate the SearchLookUpEdit</typeparam>
    internal class LookUpGridBinder<TEntity, TDto> : IRecordSession, IDisposable
        where TEntity : LISEntity
        where TDto : LISDTO
    {
        /// <summary>
        /// A new source is created on every BindView and assigned as the editor's data source; only
        /// the latest one is disposed in Dispose.
        /// </summary>
        private EntityInstantFeedbackSource _entityInstantFeedbackSource;
        /// <summary>
        /// Entity query before projection. LoadData and WithSourceFilter narrow it with Where, so
        /// each filter is combined with the earlier ones as an AND condition.
        /// </summary>
        private IQueryable<TEntity> _contextQueryable;
        private Func<IQueryable<TEntity>, IQueryable<TDto>> _dtoTransformAction;
        /// <summary>
        /// DTO-level condition, applied after the projection. WithFilter overwrites it, so only the
        /// most recent filter counts.
        /// </summary>
        private Expression<Func<TDto, bool>> _initialFilterExpression;
        private GridView _gridView;
        private SearchLookUpEdit _searchLookUpEdit;
        /// <summary>
        /// Compared with GridColumn.Name, not the caption, when Open picks the auto-fill column.
        /// </summary>
        private string _autoFillColumnName;

        /// <summary>
        /// Used only as the caption of the hidden Id column that SortById adds when the view has
        /// none.
        /// </summary>
        private const string AutoFillColumnName = "Database Id";

        /// <summary>
        /// Set only when LoadData opens its own unit of work, which the binder then owns until
        /// Dispose.
        /// </summary>
        IUnitOfWork _iUnitOfWork;

        /// <summary>
        /// Must come before every other call. It sets ValueMember to "Id" so EditValue holds a
        /// row's Id, and WithValueMember can change that afterwards.
        /// </summary>
        public LookUpGridBinder<TEntity, TDto> BindTo(SearchLookUpEdit searchLookUpEdit)
        {
            _searchLookUpEdit = searchLookUpEdit;
            _searchLookUpEdit.Properties.ValueMember = "Id";
            _gridView = _searchLookUpEdit.Properties.View;

            return this;
        }

        /// <summary>
        /// Returns true if the data source of the <see cref="SearchLookUpEdit"/> is not null
        /// </summary>
        public bool IsReady => _searchLookUpEdit.Properties.DataSource != null;

        /// <summary>
        /// Sets the DisplayMember of the the data source of the <see cref="SearchLookUpEdit"/>
        /// </summary>
        public LookUpGridBinder<TEntity, TDto> WithDisplayMember(string value)
        {
            _searchLookUpEdit.Properties.DisplayMember = value;

            return this;
        }

        /// <summary>
        /// Sets the ValueMember of the the data source of the <see cref="SearchLookUpEdit"/>
        /// </summary>
        public LookUpGridBinder<TEntity, TDto> WithValueMember(string value)
        {
            _searchLookUpEdit.Properties.ValueMember = value;

            return this;
        }

        /// <summary>
        /// Gets the row of the <see cref="SearchLookUpEdit"/> that matches its edit value
        /// </summary>
        public object Owner
        {
            get
            {
                var value = _searchLookUpEdit.EditValue;
                // The row is found by matching EditValue against the ValueMember in the editor's
                // data source, so the result depends on which member BindTo or WithValueMember
                // set.
                return _searchLookUpEdit.Properties.GetRowByKeyValue(value);
            }
        }

        /// <summary>
        /// Gets the selected rows of the <see cref="SearchLookUpEdit"/> as an IEnumerable
        /// </summary>
        public IEnumerable<object> Items
        {
            get
            {
                var view = _searchLookUpEdit.Properties.View;
                // Row handles are read when GetSelectedRows is called, but each row object is
                // fetched lazily as the sequence is enumerated.
                return view.GetSelectedRows().Select(index => view.GetRow(index));
            }
        }

        public object Selected
        {
            // Exposes the raw key stored as EditValue, not the row object. Use Owner for the row.
            get => _searchLookUpEdit.EditValue;
            set => _searchLookUpEdit.EditValue = value;
        }
        /// <summary>
        /// Sets up the <see cref="SearchLookUpEdit"/>'s gridview
        /// </summary>
        public void Open()
        {
            // Runs before the find columns are computed, because it may add the hidden Id column
            // to the view.
            SortById();

            // The auto-fill column is set only if a column with exactly this Name exists. If
            // WithAutoFillColumn was never called, the name is null and normally matches nothing.
            if (_gridView.Columns.Select(x => x.Name).Contains(_autoFillColumnName))
            {
                _gridView.AutoFillColumn = _gridView.Columns[_autoFillColumnName];
            }

            _gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Panel;

            // For example, filterable columns with FieldNames Code and Name give "Code;Name", so
            // the find panel searches only those fields.
            _gridView.OptionsFind.FindFilterColumns = string.Join(";", _gridView.Columns.Where(x => x.OptionsFilter.AllowFilter).Select(x => x.FieldName));

            // Instant-feedback rows arrive asynchronously, so column widths are fitted after
            // loading finishes. Each Open call adds another handler.
            _gridView.AsyncCompleted += (sender, e) => _gridView.BestFitColumns();

            // Each Open creates a new controller, and it replaces any controller already set on
            // the grid control.
            var toolTipController = new ToolTipController();
            toolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;

            _gridView.GridControl.ToolTipController = toolTipController;

            // Binding happens last so the data source attaches to a view that is already
            // configured.
            BindView();
        }

        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The hit test uses the mouse position in grid control coordinates.
            GridHitInfo info = _gridView.CalcHitInfo(e.ControlMousePosition);

            // Only the auto-filter row gets a tooltip. Elsewhere e.Info stays unset, so no tooltip
            // appears.
            if (info.RowHandle == GridControl.AutoFilterRowHandle)
            {
                string toolTipTitle = $"{Resources.SearchCriteriaTooltip}";
                string toolTipData = $"RowHandle = {info.RowHandle}\nColumn = {info.Column}";
                e.Info = new ToolTipControlInfo(toolTipData, toolTipTitle);
            }
        }

        /// <summary>
        /// Set's the underlying source for the <see cref="SearchLookUpEdit"/>'s dropdown.
        /// </summary>
        /// <param name="dtoTransformAction">Action that is performed with an IQueryable to apply paging, filtering or sorting and convert to the DTO</param>
        /// <param name="contextQueryable">Source data IQuerybale</param>
        /// <param name="initialFilterExpression">Initial Expression that the IQueryable will be filtered with.</param>
        public LookUpGridBinder<TEntity, TDto> LoadData(
            Func<IQueryable<TEntity>, IQueryable<TDto>> dtoTransformAction,
            IQueryable<TEntity> contextQueryable = null,
            Expression<Func<TEntity, bool>> initialFilterExpression = null,
            string valueMember = "Id"
        )
        {
            // Without a caller-supplied queryable, the binder opens its own unit of work from the
            // global services and reads the whole repository through it.
            if (contextQueryable == null)
            {
                _iUnitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
                _contextQueryable = _iUnitOfWork.GetRepository<TEntity>().GetAll(false);
            }
            else
            {
                _contextQueryable = contextQueryable;
            }

            if (initialFilterExpression != null)
            {
                // Where only composes the query; nothing is executed against the data source here.
                _contextQueryable = _contextQueryable.Where(initialFilterExpression);
            }

            // The projection is stored, not run. It is applied each time BindView, BuildRows,
            // AllIds or GetOrderedSelection rebuild the pipeline.
            _dtoTransformAction = dtoTransformAction;

            return this;
        }

        public LookUpGridBinder<TEntity, TDto> WithFilter(Expression<Func<TDto, bool>> initialFilterExpression)
        {
            // Takes effect at the next BindView, so calling it after Open needs Reload before the
            // grid reflects it.
            _initialFilterExpression = initialFilterExpression;
            return this;
        }

        /// <summary>
        /// Set's the <see cref="SearchLookUpEdit"/>'s gridview ReadOnly
        /// </summary>
        public LookUpGridBinder<TEntity, TDto> MakeReadOnly()
        {
            _gridView.OptionsBehavior.ReadOnly = true;

            return this;
        }

        /// <summary>
        /// Add a column to <see cref="SearchLookUpEdit"/>
        /// </summary>
        /// <param name="fieldValueSelector">Expression that defines a delegate that returns the value of the field specified for the column</param>
        public LookUpGridBinder<TEntity, TDto> AddCustomColumn<T>(Expression<Func<TDto, T>>  field,
            Action<GridColumnBuilder2<TDto, T>> initialiseColumn = null,
            Action<object, CustomRowCellEditEventArgs> customStyleFormatEvent = null,
            Func<T, string> customDisplayTextEvent = null,
            Func<TDto, string> fieldValueSelector = null)
        {
            // The builder creates the GridColumn for this field. The caller's initialiser then
            // customises it before the column is inserted into the view.
            var col = new GridColumnBuilder2<TDto, T>(field, customDisplayTextEvent, null, null, null, null, null, fieldValueSelector, true);

            initialiseColumn?.Invoke(col);

            if(customStyleFormatEvent != null)
            {
                // The handler is attached to the whole view, so it fires for every cell in every
                // column and must check e.Column itself.
                _gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(customStyleFormatEvent.Invoke);
            }

            if(customDisplayTextEvent != null)
            {
                // The text comes from the builder's FieldValueSelector. customDisplayTextEvent
                // only decides here whether this handler is attached, and it is also handed to the
                // builder.
                _gridView.CustomColumnDisplayText += (sender, e) =>
                {
                    if (e.Column == col.Column)
                    {
                        // The list source index is turned into a row handle to fetch the DTO. If
                        // that row is not a TDto, the selector receives null.
                        e.DisplayText = col.FieldValueSelector?.Invoke(_gridView.GetRow(_gridView.GetRowHandle(e.ListSourceRowIndex)) as TDto);
                    }
                };
            }

            // Any existing column with the same Name is removed before the new one is added, so
            // the view keeps a single column under that name.
            var currentCol = _gridView.Columns[col.Column.Name];
            _gridView.Columns.Remove(currentCol);
            _gridView.Columns.Add(col.Column);

            return this;
        }

        /// <summary>
        /// Set the <see cref="SearchLookUpEdit"/>'s gridview to allow multiple row selection
        /// </summary>
        public LookUpGridBinder<TEntity, TDto> SetMultiSelect(bool state, GridMultiSelectMode gridMultiSelectMode = GridMultiSelectMode.RowSelect)
        {
            _gridView.OptionsSelection.MultiSelect = state;
            _gridView.OptionsSelection.MultiSelectMode = gridMultiSelectMode;

            return this;
        }

        /// <summary>
        /// Sets the <see cref="SearchLookUpEdit"/> gridview's columns to auto size width
        /// </summary>
        public LookUpGridBinder<TEntity, TDto> SetColumnAutoWidth(bool autoFit)
        {
            _gridView.OptionsView.ColumnAutoWidth = autoFit;

            return this;
        }

        public LookUpGridBinder<TEntity, TDto> WithAutoFillColumn(string columnName)
        {
            // Read only by Open, so it must be set before Open is called.
            _autoFillColumnName = columnName;
            return this;
        }

        public LookUpGridBinder<TEntity, TDto> WithSourceFilter(Expression<Func<TEntity, bool>> initialFilterExpression)
        {
            // _contextQueryable must already be set by LoadData. After Open, the new filter only
            // shows up following Reload, because BindView captured the earlier query.
            _contextQueryable = _contextQueryable.Where(initialFilterExpression);
            return this;
        }

        /// <summary>
        /// Highlights the rows of the <see cref="SearchLookUpEdit"/>'s gridview that meet a condition.
        /// </summary>   
        /// <param name="expression">Condition a row must meet to be highlighted.</param>
        /// <param name="colourFunction">Users pass in a Style Format Rule function that highlights the row if it meets a condition </param>
        public LookUpGridBinder<TEntity, TDto> WithRowHighlight(Func<TDto, bool> expression, Func<TDto, Color> colourFunction = null)
        {
            // With no condition, no RowStyle handler is attached at all, so the selection
            // colouring below is skipped as well.
            if (expression == null)
                return this;

            _gridView.RowStyle += (sender, e) =>
            {
                // Negative handles belong to group and special rows, such as the auto-filter row,
                // and these are left unstyled.
                if (e.RowHandle < 0)
                    return;

                // Colours the row if it meets the condition.
                if (sender is GridView gridview)
                {
                    var dtoObj = gridview.GetRow(e.RowHandle) as TDto;

                    if (dtoObj == null)
                        return;

                    if (expression(dtoObj))
                    {
                        // Alpha 150 tints the row. For example, a colour function returning Green
                        // gives ARGB(150, 0, 128, 0), and red is used when no function is given.
                        e.Appearance.BackColor = Color.FromArgb(150, colourFunction?.Invoke(dtoObj) ?? Color.Red);
                        e.Appearance.ForeColor = Color.White;
                        e.HighPriority = true;
                    }
                }

                // Colours the row if it is selected.
                if (sender is GridView gridView)
                {
                    // Selection colouring runs after the condition colouring, so a selected row
                    // that matches the condition shows selection colours.
                    if (gridView.IsRowSelected(e.RowHandle))
                    {
                        var parentRowHandle = gridView.GetParentRowHandle(e.RowHandle);
                        // A data row inside a selected group row gets light sky blue, and any
                        // other selected row gets blue.
                        e.Appearance.BackColor = !gridView.IsGroupRow(e.RowHandle) &&
                        gridView.IsGroupRow(parentRowHandle) &&
                        gridView.IsRowSelected(parentRowHandle) ? Color.LightSkyBlue : Color.Blue;

                        e.Appearance.ForeColor = Color.White;
                        e.HighPriority = true;
                    }
                }
            };

            return this;
        }

        /// <summary>
        /// Sets whether the <see cref="SearchLookUpEdit"/>'s gridview allows editing
        /// </summary>
        public LookUpGridBinder<TEntity, TDto> SetEditable(bool canEdit)
        {
            _gridView.OptionsBehavior.Editable = canEdit;

            return this;
        }

        public Task FilterAsync(Func<TDto, bool> expression)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the underlying source for the <see cref="SearchLookUpEdit"/>'s dropdown
        /// </summary>
        private void BindView()
        {
            // The projected and filtered query is built now and captured by the GetQueryable
            // closure. Source filters added later therefore need Reload.
            var tempDataSource = _dtoTransformAction(_contextQueryable);

            if (_initialFilterExpression != null)
                tempDataSource = tempDataSource.Where(_initialFilterExpression);

            try
            {
                // AreSourceRowsThreadSafe lets the source hand out rows that are read off the UI
                // thread.
                _entityInstantFeedbackSource = new EntityInstantFeedbackSource
                {
                    AreSourceRowsThreadSafe = true
                };

                // The source raises GetQueryable whenever it needs data and always receives the
                // captured queryable.
                _entityInstantFeedbackSource.GetQueryable += (sender, e) =>
                {
                    e.QueryableSource = tempDataSource;
                };

                _searchLookUpEdit.Properties.DataSource = _entityInstantFeedbackSource;
            }
            catch (Exception e)
            {
                // On failure the error is logged and the previous DataSource stays in place, so
                // IsReady may remain false.
                LISLogger.WriteErrorLog(e);
            }
        }

        public async Task RemoveAsync(IEnumerable<int> ids)
        {
            await Task.Delay(1);
        }

        /// <summary>
        /// Returns the rows of the <see cref="SearchLookUpEdit"/>'s source whose ids are in the given collection.
        /// </summary>
        public IEnumerable<object> BuildRows(IEnumerable<int> ids)
        {
            if (!IsReady)
            {
                // Reattaches the most recently built feedback source. This is null if BindView has
                // never run.
                _searchLookUpEdit.Properties.DataSource = _entityInstantFeedbackSource;
            }

            var filteredQueryable = _dtoTransformAction(_contextQueryable);

            if (_initialFilterExpression != null)
                filteredQueryable = filteredQueryable.Where(_initialFilterExpression);

            // Returns a deferred query, so the id filter is evaluated only when the result is
            // enumerated.
            return filteredQueryable.Where(item => ids.Contains(item.Id));
        }

        public async Task SaveAsync()
        {
            await Task.Delay(1);
        }

        /// <summary>
        /// Reset the value that the <see cref="SearchLookUpEdit"/> has selected.
        /// </summary>
        public void Detach()
        {
            // Clears the chosen key and then the popup view's selection. The data source is left
            // untouched.
            _searchLookUpEdit.EditValue = null;
            _searchLookUpEdit.Properties.View.ClearSelection();
        }

        /// <summary>
        /// Refresh the <see cref="SearchLookUpEdit"/>'s gridview with data from the database
        /// </summary>
        public void Reload()
        {
            // Builds a new feedback source and sets it as the data source, picking up any source
            // or DTO filters added since the last bind.
            BindView();
        }

        public void SetStatus(EntityStatus entityStatus)
        {
            // Does nothing unless the view has a column named "Status".
            var statusColumn = _gridView.Columns["Status"];

            if(statusColumn == null)
            {
                return;
            }

            // Removes the column from the customization form so users cannot show it again from
            // there.
            statusColumn.OptionsColumn.ShowInCustomizationForm = false;

            string activeRemovedValue = "";
            string activeRemovedDescription = "";

            // Create a ColumnFilterInfo object that filters column values. 
            switch (entityStatus)
            {
                // Both, and any unlisted value, produce an empty filter string, which places no
                // restriction on Status.
                case EntityStatus.Both:
                default:
                    activeRemovedValue = "";
                    break;

                case EntityStatus.Active:
                    // For example, a row whose Status is 'Open' passes, and a row whose Status is
                    // 'Removed' is hidden.
                    activeRemovedValue = "[Status] <> 'Removed'";
                    activeRemovedDescription = "Show active rows";
                    break;
                case EntityStatus.Inactive:

                    activeRemovedValue = "[Status] = 'Removed'";
                    activeRemovedDescription = "Show removed rows";
                    break;
            }

            var filter = new ColumnFilterInfo(activeRemovedValue, activeRemovedDescription);

            // Create a ViewColumnFilterInfo object that contains information 
            // about the filter.
            var vCFilterInfo = new ViewColumnFilterInfo(statusColumn, filter);

            // Add the created filter to the grid's active filter collection 
            int filterIndex = _gridView.ActiveFilter.Add(vCFilterInfo);
            // Hiding the filter panel keeps users from seeing or clearing the status filter in the
            // grid.
            _gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;

            // Selection is cleared because previously selected rows may now be filtered out.
            _gridView.ClearSelection();
        }

        public void SortById()
        {
            var idColumn = _gridView.Columns["Id"];

            if (idColumn == null)
            {
                // If there is no Id column, a hidden column captioned with AutoFillColumnName and
                // sorted descending is added. The second lookup checks that a column named "Id"
                // now exists.
                AddCustomColumn(x => x.Id, column => column.WithCaption(AutoFillColumnName).WithAllowSort(true).WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending).WithVisible(false));
                idColumn = _gridView.Columns["Id"];

                if (idColumn == null)
                {
                    return;
                }
            }

            // Remove column from GroupInfo collection.
            idColumn.GroupIndex = -1;

            // Sort the grid by the column in descending order
            _gridView.SortInfo.Add(idColumn, DevExpress.Data.ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Returns the Id's of the selected rows
        /// </summary>
        /// <returns>List of IDs</returns>
        public IEnumerable<int> SelectedIds
        {
            get
            {
                // Each selected row is cast to TDto and its Id read lazily, once for each
                // enumerated handle.
                return _gridView.GetSelectedRows().Select(i => ((TDto)_gridView.GetRow(i)).Id);
            }
        }

        /// <summary>
        /// Returns the Id's of all rows in the gridview's data source
        /// </summary>
        public IEnumerable<int> AllIds
        {
            get
            {
                // If the view's DataSource is not a DTO list, the ids come from re-running the
                // query pipeline instead. With no transform set either, the result is empty.
                var dtos = _gridView.DataSource as IEnumerable<LISDTO>;

                if (dtos == null && _dtoTransformAction != null)
                {
                    var source = _dtoTransformAction(_contextQueryable);

                    if (_initialFilterExpression != null)
                        source = source.Where(_initialFilterExpression);

                    return source.Select(x => x.Id);
                }

                if (dtos == null)
                {
                    return Enumerable.Empty<int>();
                }

                return dtos.Select(x => x.Id);
            }
        }

        /// <summary>
        /// Returns the Dto's of the selected rows
        /// </summary>
        /// <returns>List of Dtos</returns>
        public IEnumerable<TDto> SelectedEntities
        {
            get
            {
                return _gridView.GetSelectedRows().Select(i => _gridView.GetRow(i)).Cast<TDto>();
            }
        }

        /// <summary>
        /// Returns the selected Dto's as they appear on the gridview. 
        /// Filters selection based off the selRows that are visible
        /// </summary>
        /// <param name="expression"></param>
        /// <returns>List of selectedDtos</returns>
        public IEnumerable<TDto> GetOrderedSelection(Expression<Func<TDto, bool>> expression)
        {
            // Maps selected row handles to data-source indices, and Distinct drops any repeats.
            var visibleGridSelectedRows = _gridView.GetSelectedRows()
                .Select(i => _gridView.GetDataSourceRowIndex(i))
                .Distinct()
                .ToList();

            // Converts DevExpress criteria into LINQ expressions so the grid's filter can be
            // applied to the queryable.
            var criteriaOperator = new DevExpress.Data.Linq.CriteriaToExpressionConverter();

            IQueryable data = _dtoTransformAction(_contextQueryable);

            // Applies the view's active filter criteria, such as the Status filter that SetStatus
            // adds, to the projected query.
            data = data.AppendWhere(criteriaOperator, _gridView.ActiveFilterCriteria);

            // Needs at least one sort entry. SortById in Open supplies the Id sort used here.
            var column = _gridView.SortInfo[0].Column;
            var orderByData = (IQueryable<TDto>)data.MakeOrderBy(criteriaOperator, new[] { new ServerModeOrderDescriptor(new OperandProperty(column.FieldName), column.SortOrder == ColumnSortOrder.Descending) });
            var unfilteredOrderByData = orderByData;

            if (expression != null)
            {
                orderByData = orderByData.Where(expression);
            }

            // When every data row is selected, the whole filtered and ordered query is returned
            // without any id matching.
            if (_gridView.SelectedRowsCount == _gridView.DataRowCount)
                return orderByData;

            // Loads the ids of all filtered, ordered rows, so position i matches data-source index
            // i.
            var visibleDataSourceIndices = unfilteredOrderByData.Select(x => x.Id).ToList();

            // For example, selected indices [0, 2] over ids [17, 9, 4] give ids 17 and 4.
            var visibleDataFilteredSelectedRowHandles = visibleGridSelectedRows.Select(i => visibleDataSourceIndices[i]);

            // The selection is matched by id against the ordered query, which keeps grid order and
            // also applies the caller's expression.
            return orderByData.Where(dto => visibleDataFilteredSelectedRowHandles.Contains(dto.Id));
        }

        public void RefreshAndReset()
        {
            // Requires a prior bind, because the feedback source is dereferenced directly. Refresh
            // reloads the rows, and Detach then clears the value and selection.
            _entityInstantFeedbackSource.Refresh();
            Detach();
        }

        public void Close()
        {
            // Only clears the selection. The data source and its query stay bound.
            _gridView.ClearSelection();
        }

        public void Dispose()
        {
            // Disposes the feedback source and any owned unit of work. The query fields are then
            // nulled, so any later BindView or query helper would fail.
            _entityInstantFeedbackSource?.Dispose();
            (_iUnitOfWork as IDisposable)?.Dispose();
            _contextQueryable = null;
            _dtoTransformAction = null;
            _initialFilterExpression = null;
        }
    }
}
