/*
 * Feeds a DevExpress SearchLookUpEdit from a LINQ query through an instant-feedback server source,
 * and configures the editor's popup grid view through chainable builder methods. A caller first
 * calls BindTo to capture the editor and its view, then sets the query with WithQuery (optionally
 * narrowed by WithQueryFilter), adds columns and styling, and finally calls Show. Show assigns the
 * server source as the editor's data source, and the source's GetQueryable event then pulls
 * whatever query is stored at that moment. Selection members read rows back from the grid view,
 * and GetFilteredSelection rebuilds a server query from the grid's active filter, first sort
 * column and selected ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data;

namespace App.Billing
{
    /// <summary>
    /// The LISDTO constraint is what lets the selection members and GetFilteredSelection read an
    /// integer Id from each row.
    /// </summary>
    internal class LookUpDataSource<TDataTransferObject> : IEntityEditor, IDisposable
        where TDataTransferObject : LISDTO
    {
        #region Private Fields

        /// <summary>
        /// Created once in the constructor and handed to the editor by Show; it asks for its data
        /// through GetQueryable rather than holding a query itself.
        /// </summary>
        private readonly EntityInstantFeedbackSource serverDataSource;


        /// <summary>
        /// Read by HasChanges and returned by SaveAsync; while it is null, HasChanges reports false
        /// and SaveAsync returns null.
        /// </summary>
        private Task loadDataAsyncTask;


        /// <summary>
        /// Set by WithQuery and narrowed by WithQueryFilter; while it is null, CreateDataSource
        /// substitutes an empty sequence.
        /// </summary>
        private IQueryable<TDataTransferObject> dataSourceQuery;


        /// <summary>
        /// Set by the single-expression WithFilter overload and cleared in Dispose; kept apart from
        /// whereFilterCollection.
        /// </summary>
        private Expression<Func<TDataTransferObject, bool>> IdentityExpression;


        /// <summary>
        /// Taken from the editor's popup view in BindTo; every grid-configuring method dereferences
        /// it, so BindTo has to run before them.
        /// </summary>
        private GridView gridView;


        private SearchLookUpEdit searchLookUp;


        private string lastClickedColumnName = null;

        /// <summary>
        /// SortById looks up a column under this name first and falls back to "Id" only when no
        /// such column exists.
        /// </summary>
        private const string IDColumnCaption = "Database Id";


        private IUnitOfWork unitOfWork;


        /// <summary>
        /// Replaced as a whole by the params WithFilter overload and exposed unchanged through
        /// SearchFilters.
        /// </summary>
        private List<System.Linq.Expressions.Expression<Func<TDataTransferObject, bool>>> whereFilterCollection;

        #endregion


        #region Constructor

        public LookUpDataSource()
        {
            this.whereFilterCollection = new List<Expression<Func<TDataTransferObject, bool>>>();

            // KeyExpression "Id" matches the ValueMember that BindTo sets, so EditValue holds a
            // row's Id and GetRowByKeyValue can find that row again.
            this.serverDataSource = new EntityInstantFeedbackSource
            {
                KeyExpression = "Id",

                DesignTimeElementType = typeof(TDataTransferObject)
            };

            // Subscribing here means that every later request from the source, including
            // re-queries after sorting or filtering in the popup, reads the current
            // dataSourceQuery.
            serverDataSource.GetQueryable += this.ServerDataSource_GetQueryable;
        }


        #endregion


        #region Private Event Handlers           


        /// <summary>
        /// Invoked by the server source whenever it needs data, so a query replaced after Show is
        /// picked up on the source's next request.
        /// </summary>
        private void ServerDataSource_GetQueryable(object sender, GetQueryableEventArgs e)
        {
            e.QueryableSource = this.CreateDataSource();
        }

        #endregion


        #region Private Methods (Helper)


        /// <summary>
        /// Replaces the stored list rather than appending to it, and drops null entries:
        /// WithFilter(a, null, b) leaves [a, b], and a call with no arguments empties the list.
        /// Unlike the other builders it returns void, so it ends a chain.
        /// </summary>
        public void WithFilter(params Expression<Func<TDataTransferObject, bool>>[] whereFilterMany)
        {
            this.whereFilterCollection.Clear();

            foreach (Expression<Func<TDataTransferObject, bool>> item in whereFilterMany.Where(w => w != null))
            {
                this.whereFilterCollection.Add(item);
            }
        }


        /// <summary>
        /// Supplies an empty in-memory queryable so the server source still has something to query
        /// when WithQuery was never called.
        /// </summary>
        private IQueryable<TDataTransferObject> CreateDataSource()
        {
            return this.dataSourceQuery ?? new List<TDataTransferObject>().AsQueryable();
        }

        #endregion


        #region Public Properties


        /// <summary>
        /// Gets the filter expressions which we applied.
        /// </summary>
        public List<System.Linq.Expressions.Expression<Func<TDataTransferObject, bool>>> SearchFilters => this.whereFilterCollection;


        /// <summary>
        /// True only once the task exists and has completed and the editor has a data source
        /// attached; ClearDataSource turns it back to false.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                bool dataLoaded = false;

                if (this.loadDataAsyncTask != null)
                {
                    dataLoaded = this.loadDataAsyncTask.IsCompleted && this.searchLookUp.Properties.DataSource != null;
                }

                return dataLoaded;
            }
        }


        /// <summary>
        /// Resolves the editor's current key value to the full row object through the editor's own
        /// key lookup.
        /// </summary>
        public object DataSource
        {
            get
            {
                object selectedItem = this.searchLookUp.EditValue;
                return this.searchLookUp.Properties.GetRowByKeyValue(selectedItem);
            }
        }


        /// <summary>
        /// Reads and writes the raw EditValue, which is the row's Id unless WithValueMember chose
        /// another member.
        /// </summary>
        public object Tag
        {
            get => this.searchLookUp.EditValue;

            set => this.searchLookUp.EditValue = value;
        }

        #endregion


        #region Public Methods


        /// <summary>
        /// Turns on the grid's loading indicator before attaching the server source, so the popup
        /// shows it while rows are fetched.
        /// </summary>
        public void Show()
        {
            this.gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
            // Binds to the parameterless private overload, which attaches the source; the public
            // async overload taking a filter is not called here.
            this.LoadDataAsync();
        }


        /// <summary>
        /// Must be the first call in a chain, because it captures the editor and the gridView that
        /// all grid builders use.
        /// </summary>
        public LookUpDataSource<TDataTransferObject> BindTo(SearchLookUpEdit searchLookUp)
        {
            this.searchLookUp = searchLookUp;
            this.searchLookUp.Properties.ValueMember = "Id";

            this.searchLookUp.Properties.ValueMember = "Id";

            this.gridView = this.searchLookUp.Properties.View;
            return this;
        }


        public LookUpDataSource<TDataTransferObject> WithDisplayMember(string displayMember)
        {
            this.searchLookUp.Properties.DisplayMember = displayMember;
            return this;
        }


        public LookUpDataSource<TDataTransferObject> WithValueMember(string valueMember)
        {
            this.searchLookUp.Properties.ValueMember = valueMember;
            return this;
        }


        /// <summary>
        /// Replaces any earlier query, so filters added before by WithQueryFilter are discarded;
        /// the optional filter is applied once to the new query.
        /// </summary>
        public LookUpDataSource<TDataTransferObject> WithQuery(IQueryable<TDataTransferObject> dataSource,
                                                         Expression<Func<TDataTransferObject, bool>> filter = null,
                                                         string primaryKeyName = "Id")
        {
            this.dataSourceQuery = dataSource;

            if (filter != null)
            {
                this.dataSourceQuery = this.dataSourceQuery.Where(filter);
            }

            return this;
        }


        /// <summary>
        /// Stores the expression in IdentityExpression only; the query and whereFilterCollection
        /// stay as they are, and the method returns this for chaining.
        /// </summary>
        public LookUpDataSource<TDataTransferObject> WithFilter(Expression<Func<TDataTransferObject, bool>> whereFilter)
        {
            this.IdentityExpression = whereFilter;
            return this;
        }


        public LookUpDataSource<TDataTransferObject> WithReadOnly()
        {
            this.gridView.OptionsBehavior.ReadOnly = true;
            return this;
        }


        /// <summary>
        /// Builds a column with GridColumnBuilder2, lets the caller configure it, optionally wires
        /// view-wide event handlers, and then puts the column into the view in place of any
        /// existing column with the same name.
        /// </summary>
        public LookUpDataSource<TDataTransferObject> AddColumn<TResult>(Expression<Func<TDataTransferObject, TResult>> keySelector,
                                                                            Action<GridColumnBuilder2<TDataTransferObject, TResult>> gridColumnSettings = null,
                                                                            Action<object, CustomRowCellEditEventArgs> customRowCellEditEventHandler = null,
                                                                            Func<TResult, string> columnDataDisplayTeRightClickxtCustomization = null,
                                                                            Func<TDataTransferObject, string> displayMemberSelector = null)
        {
            GridColumnBuilder2<TDataTransferObject, TResult> gridColumnBuilder = new GridColumnBuilder2<TDataTransferObject, TResult>(keySelector,
                                                                                                                                      columnDataDisplayTeRightClickxtCustomization,
                                                                                                                                      null,
                                                                                                                                      null,
                                                                                                                                      null,
                                                                                                                                      null,
                                                                                                                                      null,
                                                                                                                                      displayMemberSelector,
                                                                                                                                      true);
            // Settings are applied before the column is added to the view, so they are in place
            // from the column's first use.
            gridColumnSettings?.Invoke(gridColumnBuilder);

            if (customRowCellEditEventHandler != null)
            {
                // The handler is attached to the whole view, so it fires for cells of every
                // column, not only the one added here.
                this.gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(customRowCellEditEventHandler.Invoke);
            }


            // Add eventHandler only if we have a custom valueProvider (columnFilter).
            if (columnDataDisplayTeRightClickxtCustomization != null)
            {
                // The lambda captures this builder and compares columns, so each AddColumn call
                // that passes a display function only rewrites text in its own column.
                this.gridView.CustomColumnDisplayText += (sender, e) =>
                {
                    if (e.Column == gridColumnBuilder.Column)
                    {
                        e.DisplayText = gridColumnBuilder.FieldValueSelector?.Invoke((TDataTransferObject)this.gridView.GetRow(e.ListSourceRowIndex));
                    }
                };
            }

            // Removing a column of the same name first lets AddColumn be called again for a field
            // without leaving two columns for it.
            GridColumn histoTestGridColumn = this.gridView.Columns[gridColumnBuilder.Column.Name];
            this.gridView.Columns.Remove(histoTestGridColumn);

            int columnAddIndex = this.gridView.Columns.Add(gridColumnBuilder.Column);
            return this;
        }


        public LookUpDataSource<TDataTransferObject> WithMultiSelect(bool multiSelect,
                                                                        GridMultiSelectMode multiSelectMode = GridMultiSelectMode.RowSelect)
        {
            this.gridView.OptionsSelection.MultiSelect = multiSelect;
            this.gridView.OptionsSelection.MultiSelectMode = multiSelectMode;
            return this;
        }


        public LookUpDataSource<TDataTransferObject> WithColumnAutoWidth(bool columnAutoWidth)
        {
            this.gridView.OptionsView.ColumnAutoWidth = columnAutoWidth;
            return this;
        }


        public LookUpDataSource<TDataTransferObject> WithCaption(string lastClickedColumnName)
        {
            this.lastClickedColumnName = lastClickedColumnName;
            return this;
        }


        /// <summary>
        /// Needs WithQuery to have run, since it calls Where on dataSourceQuery; repeated calls
        /// stack, so each added predicate is combined with the earlier ones by AND.
        /// </summary>
        public LookUpDataSource<TDataTransferObject> WithQueryFilter(Expression<Func<TDataTransferObject, bool>> whereFilter)
        {
            this.dataSourceQuery = this.dataSourceQuery.Where(whereFilter);
            return this;
        }


        /// <summary>
        /// Returns without subscribing when no criterion is given; otherwise it hooks RowStyle so
        /// that rows matching the criterion are tinted and selected rows are recoloured afterwards.
        /// </summary>
        public LookUpDataSource<TDataTransferObject> WithRowStyle(Func<TDataTransferObject, bool> cellColorCriteria, Func<TDataTransferObject, Color> cellColor = null)
        {
            if (cellColorCriteria == null)
            {
                return this;
            }

            this.gridView.RowStyle += (sender, e) =>
            {
                // Negative handles belong to group rows and other special rows, which have no row
                // object to test against the criterion.
                if (e.RowHandle < 0)
                {
                    return;
                }

                if (sender is GridView gridView)
                {
                    TDataTransferObject gridItem = (TDataTransferObject)gridView.GetRow(e.RowHandle);
                    if (gridItem == null)
                    {
                        return;
                    }

                    if (cellColorCriteria(gridItem))
                    {
                        // Alpha 150 of 255 keeps the chosen colour, or red by default, partly
                        // transparent; HighPriority lets this appearance take precedence over the
                        // view's own row appearance.
                        e.Appearance.BackColor = Color.FromArgb(150, cellColor?.Invoke(gridItem) ?? Color.Red);
                        e.Appearance.ForeColor = Color.White;
                        e.HighPriority = true;
                    }
                }

                // Runs after the criterion block, so on a selected row the selection colours
                // replace the criterion colours.
                if (sender is GridView view)
                    if (view.IsRowSelected(e.RowHandle))
                    {
                        int parentHandle = view.GetParentRowHandle(e.RowHandle);
                        AppearanceObject appearance = e.Appearance;
                        // A selected data row whose parent group row is also selected gets light
                        // sky blue; any other selected row gets blue.
                        if (!view.IsGroupRow(e.RowHandle) &&
                            view.IsGroupRow(parentHandle) && view.IsRowSelected(parentHandle))
                        {
                            appearance.BackColor = Color.LightSkyBlue;
                        } else
                        {
                            appearance.BackColor = Color.Blue;
                        }
                        e.Appearance.ForeColor = Color.White;
                        e.HighPriority = true;
                    }
            };

            return this;
        }


        public LookUpDataSource<TDataTransferObject> WithEditable(bool editable)
        {
            this.gridView.OptionsBehavior.Editable = editable;
            return this;
        }


        /// <summary>
        /// Attaching the server source is what makes the editor start requesting data through
        /// GetQueryable.
        /// </summary>
        private void LoadDataAsync()
        {
            this.searchLookUp.Properties.DataSource = this.serverDataSource;
        }


        /// <summary>
        /// Returns the stored task as it is, which is null while loadDataAsyncTask is unset.
        /// </summary>
        public Task SaveAsync()
        {
            return this.loadDataAsyncTask;
        }


        public async Task LoadDataAsync(Func<TDataTransferObject, bool> filterExpression)
        {
        }


        /// <summary>
        /// Only clears the selected value; the data source and the query stay as they are.
        /// </summary>
        public void Refresh()
        {
            this.searchLookUp.EditValue = null;
        }


        /// <summary>
        /// Detaching the source also makes HasChanges report false.
        /// </summary>
        public void ClearDataSource()
        {
            this.searchLookUp.Properties.DataSource = null;
        }


        /// <summary>
        /// The null-conditional calls make this do nothing when BindTo has not run yet.
        /// </summary>
        public void Cancel()
        {
            GridView gridView = this.gridView;
            gridView?.Columns?.Clear();
        }


        public void Clear3()
        {
        }


        /// <summary>
        /// Does nothing unless the view has an "IsDeleted" column; otherwise it hides that column
        /// from the customization form and adds a column filter chosen by the status, for example
        /// "[IsDeleted] = 0" for Active and an empty filter for Both.
        /// </summary>
        public void SetStatus(EntityStatus entityState)
        {
            GridColumn stateGridColumn = this.gridView.Columns["IsDeleted"];

            if (stateGridColumn == null) { return; }

            stateGridColumn.OptionsColumn.ShowInCustomizationForm = false;

            string filterString = "";
            string operator_ = "";

            switch (entityState)
            {
                case EntityStatus.Active:
                    filterString = "[IsDeleted] = 0";
                    operator_ = "AND";
                    break;
                case (EntityStatus.Inactive):
                    filterString = "[IsDeleted] = needsToBeImplementedForClassesMissingIsDeleteFieldFromCore";
                    operator_ = "OR";
                    break;
                case EntityStatus.Both:
                    filterString = "";
                    break;
            }

            var filteringValues = new ColumnFilterInfo(filterString, operator_);
            var columnFilterInfo = new DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo(stateGridColumn, filteringValues);
            this.gridView.ActiveFilter.Add(columnFilterInfo);
            // Hiding the filter panel keeps the status filter out of the user's view, so the user
            // cannot see or remove it there.
            this.gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
        }


        public bool IsValid()
        {
            // Reports whether the view's active filter string differs from the empty string, that
            // is, whether any filter is applied.
            return gridView.ActiveFilterString != "";
        }


        /// <summary>
        /// Looks up the column by caption name first, then by "Id", and returns without sorting
        /// when neither column exists.
        /// </summary>
        public void SortById()
        {
            GridColumn gridColumn = this.gridView.Columns[IDColumnCaption];

            if (gridColumn == null)
            {
                gridColumn = this.gridView.Columns["Id"];
                if (gridColumn == null)
                    return;
            }

            // A GroupIndex of -1 ungroups the column, so it sorts as an ordinary column.
            gridColumn.GroupIndex = -1;

            // Adds to the existing sort info instead of replacing it, so the Id sort comes after
            // any sort already set.
            GridColumnSortInfo sortInfo = this.gridView.SortInfo.Add(gridColumn, ColumnSortOrder.Descending);
        }


        public IEnumerable<int> SelectedIds3
        {
            get
            {
                // Casts each selected row to LISDTO to read its Id; the sequence is evaluated
                // lazily, each time it is enumerated.
                return this.gridView.GetSelectedRows().Select(rowHandle => ((LISDTO)this.gridView.GetRow(rowHandle)).Id);
            }
        }


        /// <summary>
        /// The result is copied into a list when the getter runs, and any cell value that is not a
        /// boxed int is dropped by OfType.
        /// </summary>
        public IEnumerable<int> SelectedIds
        {
            get
            {
                // Reads the "Id" value of each selected row, which also works with the
                // instant-feedback source.
                return this.gridView.GetSelectedRows().Select(rowHandle => this.gridView.GetRowCellValue(rowHandle, "Id")).OfType<int>().ToList();
            }
        }


        public IEnumerable<TDataTransferObject> SelectedItems
        {
            get
            {
                // Evaluated lazily, so the rows are read from the view each time the sequence is
                // enumerated, not when the property is read.
                return this.gridView.GetSelectedRows().Select(rowHandle => (TDataTransferObject)this.gridView.GetRow(rowHandle));
            }
        }


        public IEnumerable<TDataTransferObject> GetFilteredSelection(Expression<Func<TDataTransferObject, bool>> getDataTransferObject)
        {
            // Ids of the selected rows, captured before any server query runs.
            List<int> allSelectedRowIds = this.SelectedIds.ToList();

            // The converter turns the grid's criteria into LINQ expressions, and AppendWhere adds
            // the popup's active filter to the stored query so the server sees the same filter as
            // the grid.
            CriteriaToExpressionConverter criteriaToExpressionConverter = new CriteriaToExpressionConverter();
            IQueryable dataQueryable = this.dataSourceQuery.AppendWhere(criteriaToExpressionConverter, this.gridView.ActiveFilterCriteria);

            // add order according to the way they were ordered in the grid before we get them from server.
            // that's why we use gridView.SortInfo
            GridColumn sortingColumn = this.gridView.SortInfo.Count > 0 ? this.gridView.SortInfo[0].Column : null;

            // Only the first sort column is carried over; secondary sort columns in the grid are
            // ignored. Without a sort column the query is left unordered.
            IQueryable<TDataTransferObject> orderedDataQueryable = sortingColumn == null ? (IQueryable<TDataTransferObject>)dataQueryable : (IQueryable<TDataTransferObject>)dataQueryable.MakeOrderBy(
                                                                                    criteriaToExpressionConverter,
                                                                                    new ServerModeOrderDescriptor(
                                                                                            new OperandProperty(sortingColumn.FieldName),
                                                                                            sortingColumn.SortOrder == ColumnSortOrder.Descending));
            // The caller's extra predicate is applied after ordering and can drop rows.
            if (getDataTransferObject != null)
            {
                orderedDataQueryable = orderedDataQueryable.Where(getDataTransferObject);
            }

            // When every data row is selected, the id restriction is skipped; for example, with 40
            // of 40 rows selected the query carries no id list.
            if (this.gridView.SelectedRowsCount == this.gridView.DataRowCount)
            {
                return orderedDataQueryable;
            }

            // Keeps the server ordering while restricting the result to the selected ids.
            return orderedDataQueryable.Where(x => allSelectedRowIds.Contains(x.Id));
        }


        public void OnDataChanged()
        {
        }


        public void ClearRowSelection()
        {
            // Clears only the selection in the popup view; the editor's value is left as it is.
            this.gridView.ClearSelection();
        }


        public void Dispose()
        {
            // Disposes the server source and the unit of work before dropping references; after
            // this, SearchFilters returns null and a GetQueryable request would receive the empty
            // fallback sequence.
            this.serverDataSource?.Dispose();
            this.unitOfWork?.Dispose();
            this.whereFilterCollection?.Clear();

            this.whereFilterCollection = null;
            this.dataSourceQuery       = null;
            this.IdentityExpression    = null;
        }

        #endregion
    }
}
