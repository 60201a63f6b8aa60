/*
 * Builds and drives a DevExpress grid over a list of LISDTO records, and exposes the selected and
 * loaded rows through IDataSource. Callers set it up with chained calls. SetGridControl and
 * SetGridView must come first, since almost every member reads _grid or _gridview; column methods
 * follow, then LoadItems. LoadItems builds the list on a worker thread and binds it on the UI
 * thread. _targets is the shared list bound to the grid: the item methods change it in place and
 * refresh, Reset and loads replace it, and SaveAsync copies edited values back onto its records.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Data.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Controls.DevExpressControls.GridControl;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal class GridBuilder<T> : IDataSource
        where T:LISDTO
    {
        /// <summary>
        /// Records bound as the grid's DataSource. After an in-place change, RefreshUI must run
        /// before the grid shows it.
        /// </summary>
        List<T> _targets;
        /// <summary>
        /// Enumerable behind the current and later loads. FilterBy narrows it and ReloadItemsAsync
        /// loads it again.
        /// </summary>
        IEnumerable<T> _source;
        CustomGridControl _grid;
        CustomGridView _gridview;
        /// <summary>
        /// Name of the column that Reset makes the AutoFillColumn. It is set by SetAutoFillField
        /// and matched against column Name, not FieldName.
        /// </summary>
        string _idColumnCaption;
        /// <summary>
        /// Name looked up in SortById to find the Id sort column.
        /// </summary>
        const string DbIdFieldCaption = "Database Id";
        /// <summary>
        /// Backing store for the explicit IDataSource.Source property only; no other member of this
        /// class reads it.
        /// </summary>
        IEnumerable<object> _updatedRows;
        /// <summary>
        /// Sort entries that ApplySortInfo appends to the view. It is null until a caller sets
        /// DefaultSortInfo.
        /// </summary>
        GridColumnSortInfoCollection _defaultSortInfo;

        /// <summary>
        /// Ids of the selected rows, taken from the view's selected row handles. A row that is not
        /// a LISDTO makes the cast throw.
        /// </summary>
        public IEnumerable<int> Keys { get
            => 
                _gridview.GetSelectedRows().Select(r=>((LISDTO)_gridview.GetRow(r)).Id);
        }

        /// <summary>
        /// Ids of every loaded record, whatever the grid's filter or sort.
        /// </summary>
        public IEnumerable<int> Indexes => _targets.Select(t => t.Id);

        /// <summary>
        /// Returns the loaded record list itself, not grid column objects.
        /// </summary>
        public IEnumerable<object> Columns
        {
            get => _targets;
        }

        /// <summary>
        /// Seen through the interface, Source is this stored value. The public Source below returns
        /// the selected rows instead, so the result depends on the static type used.
        /// </summary>
        IEnumerable<object> IDataSource.Source 
        {
            get => _updatedRows;
            set => _updatedRows = value;
        }

        /// <summary>
        /// Selected rows in selection order, each cast to LISDTO and boxed as object.
        /// </summary>
        public IEnumerable<object> Rows
        {
            get => _gridview.GetSelectedRows().Select(r => ((LISDTO)_gridview.GetRow(r)) as object);
        }

        public IEnumerable<object> Source
            => _gridview.GetSelectedRows().Select(r => _gridview.GetRow(r));

        /// <summary>
        /// Empties the grid and prepares it for new data. SortById runs first because it may add
        /// the hidden Id column, and the auto-fill and find-filter steps below must see that
        /// column.
        /// </summary>
        public void Reset()
        {
            SortById();
            // The Columns indexer is only used after this check confirms a column with that Name
            // exists.
            if (_gridview.Columns.Select(c => c.Name).Contains(_idColumnCaption))
            {
                _gridview.AutoFillColumn = _gridview.Columns[_idColumnCaption];
            }
            _targets = new List<T>();
            _grid.DataSource = _targets;
            _gridview.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
            // The find panel searches only columns that allow filtering. Their field names are
            // joined with a separator taken from the resource strings.
            _gridview.OptionsFind.FindFilterColumns = string.Join(ResourceStrings.GetString2(6235),
                _gridview.Columns.Where(c => c.OptionsFilter.AllowFilter).Select(c => c.FieldName));
            _gridview.InvalidValueException += OnInvalidValueException;
        }

        /// <summary>
        /// Appends a record only if it is a non-null T, is active, and no loaded record Equals it.
        /// The grid refreshes only when something was appended.
        /// </summary>
        public void AddItem(object item)
        {
            var entity = item as T;
            if (entity != null)
            {
                if (!_targets.Any(u => u.Equals(entity)))
                {
                    // Inactive records are dropped without notice.
                    if (!entity.Active)
                    {
                        return;
                    }
                    _targets.Add(entity);
                    RefreshUI();
                }
            }
        }

        /// <summary>
        /// Appends each active, non-null record that no loaded record Equals, then refreshes once.
        /// Cast&lt;T&gt; throws InvalidCastException for an item that is not a T.
        /// </summary>
        public void RemoveItems(IEnumerable<object> items)
        {
            var candidates = items.Cast<T>().Where(t => t != null).ToList();
            var inactive = candidates.Where(t => !t.Active).ToList();

            foreach (T entity in candidates.Except(inactive))
            {
                if (_targets.Any(t => t.Equals(entity)) == false)
                    _targets.Add(entity);
            }

            RefreshUI();
        }

        /// <summary>
        /// Lazily applies the selector to each visible row handle from 0 to RowCount - 1, in view
        /// order. Rows are read only when the result is enumerated, and a row that is not a TRow
        /// makes the cast throw.
        /// </summary>
        public IEnumerable<object> ProjectField<TRow>(Func<TRow, object> selector)
        {
            for (int i=0;i<_gridview.RowCount;++i)
            {
                yield return selector((TRow)_gridview.GetRow(i));
            }
        }

        /// <summary>
        /// For each T item, removes the first loaded record that Equals it. Non-T items and
        /// unmatched items are ignored, and the grid refreshes once at the end.
        /// </summary>
        public void AddItems(IEnumerable<object> items)
        {
            foreach (var item in items)
            {
                if (item is T)
                {
                    if (_targets.SingleOrDefault(u => u.Equals(item)) != null)
                        _targets.Remove((T)item);
                }
            }
            RefreshUI();
        }

        void RefreshUI()
        {
            // Tells the grid to re-read _targets after in-place changes. Replacing DataSource
            // already rebinds, so it needs no refresh.
            this._grid.RefreshDataSource();
        }

        /// <summary>
        /// Clears the bound list in place, so the grid stays bound to the same list object.
        /// </summary>
        public void Refresh()
        {
            _targets.Clear();
            RefreshUI();
        }

        public void Apply()
        {
            _gridview.ClearSelection();
        }

        /// <summary>
        /// On the grid's UI thread, copies the value of every non-read-only column from each incoming
        /// record onto the loaded record with the same Id, matching properties by column field
        /// name. Incoming records with no loaded counterpart are skipped.
        /// </summary>
        public System.Threading.Tasks.Task SaveAsync(IEnumerable<object> datasource)
        {
            // Invoke blocks the caller until the copy has run on the UI thread, so the task
            // returned below is already complete.
            _grid.Invoke(new Action(() => {
                List<T> cast = datasource.Cast<T>().ToList();
                var trg = cast.FirstOrDefault();
                // Properties come from the first record's runtime type and are reused for every
                // record, so all incoming records should share that type. An empty source leaves
                // this null, and the loop below does not run.
                PropertyInfo[] infosTrg = trg == null ? null : trg.GetType().GetProperties();

                // Deferred query, so the column list is read again for each incoming record.
                IEnumerable<string> columnsNames = this._gridview.Columns.Where(c => !c.ReadOnly).Select(c => c.FieldName);

                foreach (T cN in cast)
                {
                    // With no match, FindIndex gives -1. ElementAtOrDefault then returns null, and
                    // the record is skipped.
                    int index = _targets.FindIndex(t => t.Id == cN.Id);
                    T data = _targets.ElementAtOrDefault(index);
                    if (data == null)
                        continue;
                    foreach (var element in columnsNames)
                    {
                        // A property is copied only if its name equals the column's FieldName
                        // exactly.
                        PropertyInfo singleOrDefault = infosTrg == null
                            ? null
                            : infosTrg.SingleOrDefault(p => p.Name == element);
                        if (singleOrDefault != null)
                            singleOrDefault.SetValue(data, singleOrDefault.GetValue(cN));
                    }
                }

                this.RefreshUI();
            }));

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Must be set before ApplySortInfo is called, or that call has nothing to add.
        /// </summary>
        public GridColumnSortInfoCollection DefaultSortInfo
        {
            get => _defaultSortInfo;
            set => _defaultSortInfo = value;
        }

        #region methods

        /// <summary>
        /// Returns at once. The records appear once the background load finishes and binds them on
        /// the UI thread.
        /// </summary>
        public GridBuilder<T> LoadItems(IEnumerable<T> datasource, string idFieldCaption = "Id")
        {
            _source = datasource;
            LoadInBackground(datasource);
            
            return this;
        }

        public GridBuilder<T> MakeReadOnly()
        {
            _gridview.OptionsBehavior.ReadOnly = true;
            return this;
        }

        /// <summary>
        /// Builds a column from the binding expression and lets columnAction configure it. It then
        /// replaces any view column with the same Name and returns the builder for chaining.
        /// </summary>
        public GridBuilder<T> AddColumn<TValueColumn>(
            System.Linq.Expressions.Expression<Func<T, TValueColumn>> bindingPath,
            Action<GridColumnBuilder2<T, TValueColumn>> columnAction = null,
            Action<object, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs> customRowCellEdit = null,
            Func<TValueColumn, string> customColumnDisplayText = null,
            Func<T, string> fieldValueSelector = null)
        {
            var columnTemplate
                = new GridColumnBuilder2<T, TValueColumn>(
                    bindingPath, customColumnDisplayText, null, null, 
                        null, null, null, fieldValueSelector, true);

            columnAction?.Invoke(columnTemplate);

            if (customRowCellEdit != null)
            {
                this._gridview.CustomRowCellEdit += new CustomRowCellEditEventHandler(customRowCellEdit);
            }

            if (customColumnDisplayText != null)
            {
                // Each call adds its own handler to the view. The handler acts only on its own
                // column, so several columns can each have display text.
                _gridview.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler((sender, e) =>
                {
                    if (e.Column == columnTemplate.Column)
                    {
                        // Cells use the field value selector applied to the full row, not
                        // customColumnDisplayText. The row may arrive wrapped in a thread-safe proxy,
                        // in which case the record is read from OriginalRow.
                        int rowHandle = _gridview.GetRowHandle(e.ListSourceRowIndex);
                        // EnsureRowLoaded hands the row to the callback once it is available. With
                        // instant-feedback sources this may happen after the handler returns.
                        _gridview.EnsureRowLoaded(rowHandle, new OperationCompleted(row =>
                        {
                            e.DisplayText = columnTemplate.FieldValueSelector?.Invoke(
                                (row as ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow as T ?? row as T);
                        }));
                    }
                });
            }

            // Removes the view's column with the same Name before adding the new one, so no name
            // appears twice.
            var col=this._gridview.Columns[columnTemplate.Column.Name];
            this._gridview.Columns.Remove(col);
            this._gridview.Columns.Add(columnTemplate.Column);

            return this;
        }
        /// <summary>
        /// Same steps as AddColumn, with the template flag set to false. Its display handler casts
        /// the loaded row directly with as and does not unwrap OriginalRow.
        /// </summary>
        public GridBuilder<T> AddDisplayColumn<TValueColumn>(
                    System.Linq.Expressions.Expression<Func<T, TValueColumn>> bindingPath,
                    Action<GridColumnBuilder2<T, TValueColumn>> columnAction = null,
                    Action<object, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs> customRowCellEdit = null,
                    Func<TValueColumn, string> customColumnDisplayText = null,
                    Func<T, string> fieldValueSelector = null)
        {
            var columnTemplate
                = new GridColumnBuilder2<T, TValueColumn>(
                    bindingPath, customColumnDisplayText, null, null,
                        null, null, null, fieldValueSelector, false);

            columnAction?.Invoke(columnTemplate);

            if (customRowCellEdit != null)
            {
                this._gridview.CustomRowCellEdit += new CustomRowCellEditEventHandler(customRowCellEdit);
            }

            if (customColumnDisplayText != null)
            {
                _gridview.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler((sender, e) =>
                {
                    if (e.Column == columnTemplate.Column)
                    {
                        int rowHandle = _gridview.GetRowHandle(e.ListSourceRowIndex);
                        _gridview.EnsureRowLoaded(rowHandle, new OperationCompleted(row =>
                        {
                            e.DisplayText = columnTemplate.FieldValueSelector?.Invoke(row as T);
                        }));
                    }
                });
            }

            var col = this._gridview.Columns[columnTemplate.Column.Name];
            this._gridview.Columns.Remove(col);
            this._gridview.Columns.Add(columnTemplate.Column);

            return this;
        }

        /// <summary>
        /// Binds a nullable int property to a search lookup editor. Key and display member names
        /// come from the two lambdas, the popup view is configured by lookupTemplate, and lookup
        /// rows come from queryable through an instant-feedback source keyed by idFieldCaption.
        /// lookupTemplate is invoked without a null check, so it must be supplied.
        /// </summary>
        public GridBuilder<T> AddLookupColumn<TValueColumn>(
            System.Linq.Expressions.Expression<Func<T, int?>> bindingPath,
            System.Linq.Expressions.Expression<Func<TValueColumn, int>> keyExpression,
            System.Linq.Expressions.Expression<Func<TValueColumn, string>> displayExpression,
            Action<IQueryBuilder2<TValueColumn>> lookupTemplate,
            Action<GridColumnBuilder2<T, int?>> columnAction = null,
            IQueryable<TValueColumn> queryable = null, string idFieldCaption="Id")
            where TValueColumn : LISDTO
        {
            var columnTemplate 
                = new GridColumnBuilder2<T, int?>(
                    bindingPath, null, null, null,
                        null, null, null, null, false);

            columnAction?.Invoke(columnTemplate);

            // For example, k => k.Id gives "Id" and d => d.Name gives "Name".
            var keyExpressionString = this.GetLeftExpressionString(keyExpression);
            var displayExpressionString = this.GetLeftExpressionString(displayExpression);

            // KeyMember and ValueMember are both the key, so the cell stores the key integer while
            // the popup shows the display member.
            var repositoryItemGridLookUpEditBaseItem
                = new RepositoryItemSearchLookUpEdit
                {
                    KeyMember = keyExpressionString,
                    ValueMember = keyExpressionString,
                    DisplayMember = displayExpressionString,
                    NullText= string.Empty,
                    ShowDropDown = ShowDropDown.DoubleClick
                };

            lookupTemplate(new GridColumnBuilder3<TValueColumn>(
                    repositoryItemGridLookUpEditBaseItem.PopupView));

            var dataSource =
                 new EntityInstantFeedbackSource
                 {
                     KeyExpression = idFieldCaption,
                     DesignTimeElementType = typeof(TValueColumn)
                 };
            // The queryable is handed over only when the source asks for it, so it is not run
            // until the lookup needs data.
            dataSource.GetQueryable += (sender, e) =>
            {
                e.QueryableSource = queryable;
            };
            repositoryItemGridLookUpEditBaseItem.DataSource = dataSource;

            var col = this._gridview.Columns[columnTemplate.Column.Name];
            this._gridview.Columns.Remove(col);
            var columnTemplateColumn = columnTemplate.Column;
            columnTemplateColumn.ColumnEdit = repositoryItemGridLookUpEditBaseItem;
            this._gridview.Columns.Add(columnTemplateColumn);

            // The editor is registered with the grid's repository as well as assigned to the
            // column.
            this._grid.RepositoryItems.Add(repositoryItemGridLookUpEditBaseItem);

            return this;
        }

        /// <summary>
        /// Removes the parameter name and the dot from the lambda body's text. For x =&gt; x.Code,
        /// the body reads "x.Code", the name "x" has length 1, and Substring(2) gives "Code". A
        /// nested x.A.B gives "A.B". A body no longer than the parameter name, such as x =&gt; x,
        /// gives an empty string.
        /// </summary>
        private string GetLeftExpressionString<TValueColumn,TPropType>(System.Linq.Expressions.Expression<Func<TValueColumn, TPropType>> keyExpression)
        {
            var keyExpressionString = keyExpression.Body.ToString();
            keyExpressionString = keyExpressionString.Length > keyExpression.Parameters[0].Name.Length
                ? keyExpressionString.Substring(keyExpression.Parameters[0].Name.Length + 1)
                : string.Empty;
            return keyExpressionString;
        }

        /// <summary>
        /// Adds a column whose cell editor can change per row. A default repository item is added
        /// first, then columnAction may add more. Each item is registered with the grid, and items
        /// that carry a predicate get a handler that swaps in that editor for matching rows.
        /// </summary>
        public GridBuilder<T> AddEditorColumn<TValueColumn>(
            System.Linq.Expressions.Expression<Func<T, TValueColumn>> bindingPath,
            Action<GridColumnBuilder2<T, TValueColumn>> columnAction = null,
            Action<object, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs> customRowCellEdit = null,
            Func<TValueColumn, string> customColumnDisplayText = null,
            Func<T, string> fieldValueSelector = null)
        {

            var columnTemplate
                = new GridColumnBuilder2<T, TValueColumn>(
                    bindingPath, customColumnDisplayText, null, null,
                        null, null, null, fieldValueSelector, true);
            // Added before columnAction runs, so the default item is first in RepositoryItems.
            columnTemplate.AddRepositoryItem(CommentFlags.None, null);

            columnAction?.Invoke(columnTemplate);

            if (columnTemplate.RepositoryItems.Any())
            {

                foreach (var item in columnTemplate.RepositoryItems)
                {
                    this._grid.RepositoryItems.Add(item.Item1);
                    
                    if (item.Item2 != null)
                    {
                        // Handlers run in the order they were added. When several predicates match
                        // one row, the last matching item is the editor used.
                        this._gridview.CustomRowCellEdit
                            += new CustomRowCellEditEventHandler((sender, e) =>
                             {
                                 if (e.Column == columnTemplate.Column)
                                 {
                                     var rowRecord = (T)this._gridview.GetRow(e.RowHandle);
                                     if (rowRecord != null)
                                     {
                                         if (item.Item2(rowRecord))
                                         {
                                             e.RepositoryItem = item.Item1;
                                         }
                                     }
                                 }
                             });
                    }

                    // Any repository item makes the column editable, even when the view or
                    // template was read-only.
                    columnTemplate.Column.OptionsColumn.AllowEdit = true;
                    columnTemplate.Column.OptionsColumn.ReadOnly = false;
                }
            }

            if (customColumnDisplayText != null)
            {
                _gridview.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler((sender, e) =>
                {
                    if (e.Column == columnTemplate.Column)
                    {
                        // The record is read from the row, since the cell value is the property value.
                        e.DisplayText = columnTemplate.FieldValueSelector?.Invoke(
                            _gridview.GetRow(_gridview.GetRowHandle(e.ListSourceRowIndex)) as T);
                    }
                });
            }

            var col = this._gridview.Columns[columnTemplate.Column.Name];
            this._gridview.Columns.Remove(col);
            this._gridview.Columns.Add(columnTemplate.Column);

            return this;
        }

        public GridBuilder<T> SetMultiSelect(bool multiSelect)
        {
            _gridview.OptionsSelection.MultiSelect = multiSelect;
            return this;
        }

        public GridBuilder<T> SetColumnAutoWidth(bool allowColumnAutoWidth)
        {
            this._gridview.OptionsView.ColumnAutoWidth = allowColumnAutoWidth;

            return this;
        }

        public GridBuilder<T> SetAutoFillField(string newIdFieldCaption)
        {
            this._idColumnCaption = newIdFieldCaption;
            return this;
        }

        /// <summary>
        /// Wraps _source in a Where over AsQueryable, so repeated calls combine with AND. A load
        /// already started by LoadItems still uses the unfiltered source; the filter shows on
        /// ReloadItemsAsync.
        /// </summary>
        public GridBuilder<T> FilterBy(
            System.Linq.Expressions.Expression<Func<T, bool>> filterExpression)
        {
            _source = this._source.AsQueryable().Where(filterExpression);
            return this;
        }

        /// <summary>
        /// Adds a RowStyle handler that colours rows matching the condition. The colour comes from
        /// rowColorSelectorFunction, or red if none is given, at alpha 150. Background mode also
        /// turns the text white, and foreground mode colours only the text. A null condition adds
        /// nothing.
        /// </summary>
        public GridBuilder<T> HighlightRows(
            Func<T, bool> rowConditionFunction,
            Func<T, Color> rowColorSelectorFunction = null,
            bool backgrondColoring = true)
        {
            if(rowConditionFunction == null)
            {
                return this;
            }

            this._gridview.RowStyle += 
                new RowStyleEventHandler(
                        (sender, e)=> 
                        {
                            // Negative handles are not data rows, so GetRow would give no record.
                            if (e.RowHandle <0) 
                            { 
                                return; 
                            }
                            var view = sender as CustomGridView;
                            var rowRecord = (T)view.GetRow(e.RowHandle);
                            if (rowRecord == null) 
                            {  
                                return;
                            }
                            
                            // Selected rows are not coloured, so the selection colour stays
                            // visible.
                            if (!view.IsRowSelected(e.RowHandle) && rowConditionFunction(rowRecord))
                            {
                                if(backgrondColoring)
                                {
                                    e.Appearance.BackColor = Color.FromArgb(150,rowColorSelectorFunction?.Invoke(rowRecord)??Color.Red);
                                    e.Appearance.ForeColor = Color.White;
                                    // HighPriority lets this appearance win over other row
                                    // appearance settings.
                                    e.HighPriority = true;
                                    
                                }
                                else
                                {
                                    e.Appearance.ForeColor = Color.FromArgb(150, rowColorSelectorFunction?.Invoke(rowRecord) ?? Color.Red);
                                    e.HighPriority = true;
                                    
                                }

                                
                            }
                                
                        });

            return this;
        }

        public GridBuilder<T> SetEditable(bool editable)
        {
            _gridview.OptionsBehavior.Editable = editable;
            return this;
        }

        /// <summary>
        /// Loads the current _source again in the background and replaces _targets. Records added
        /// or removed through the item methods since the last load are discarded.
        /// </summary>
        public void ReloadItemsAsync()
        {
            LoadInBackground(_source);
        }

        /// <summary>
        /// Filters the column named "_connectStatus" using the status name as its filter string.
        /// For example, Active becomes ColumnFilterInfo("Active"), and Both gives an empty filter.
        /// Without that column nothing changes.
        /// </summary>
        public void FilterByStatus(EntityStatus entityStatus)
        {
            var foundColumn
                = this._gridview.Columns["_connectStatus"];
            if (foundColumn == null)
            {
                return;
            }

            string value="";
            switch (entityStatus)
            {
                case EntityStatus.Active:
                    value = nameof(EntityStatus.Active);
                    break;
                case EntityStatus.Inactive:
                    value = nameof(EntityStatus.Inactive);
                    break;
                case EntityStatus.Both:
                    value = "";
                    break;
                default:
                    // An enum value outside the three cases throws instead of leaving the filter
                    // unchanged.
                    throw new ArgumentOutOfRangeException("entityStatus", entityStatus, null);
            }

            foundColumn.FilterInfo = new ColumnFilterInfo(value);
        }

        /// <summary>
        /// Appends to the view's current sort rather than replacing it. DefaultSortInfo must be
        /// non-null, or ToArray throws.
        /// </summary>
        public void ApplySortInfo()
        {
            _gridview.SortInfo.AddRange(DefaultSortInfo.ToArray());
        }

        /// <summary>
        /// Finds the column by DbIdFieldCaption. If there is none, it adds a hidden Id column set
        /// to sort descending and looks again; if that lookup also fails, no sort is added.
        /// </summary>
        public void SortById()
        {
            var foundColumn
                = this._gridview.Columns[DbIdFieldCaption];
            if (foundColumn == null)
            {
                this.AddColumn<int>(o => o.Id,
                    act => act.WithCaption(ResourceStrings.GetString2(390535))
                        .WithAllowSort(true)
                        .WithSortOrder(ColumnSortOrder.Descending)
                        .WithVisible(false));

                foundColumn
                    = this._gridview.Columns[DbIdFieldCaption];
                if (foundColumn == null)
                {
                    return;
                }
            }

            // Ungroups the column, then adds a descending sort on it.
            foundColumn.GroupIndex = -1;

            this._gridview.SortInfo.Add(foundColumn, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Returns a selection of data from a transferred collection selected by the user in the table.
        /// </summary>
        /// <param name="selectCastCondition">Condition for selecting objects from the selected rows.</param>
        public IEnumerable<T> GetSelectedItems(
            System.Linq.Expressions.Expression<Func<T, bool>> selectCastCondition = null)
        {
            // The selected handles are captured now, but the rows are read and filtered with LINQ
            // to Objects only when the result is enumerated.
            IQueryable<T> sth
                = this._gridview.GetSelectedRows().Select(row => (T)this._gridview.GetRow(row)).AsQueryable();
            if (selectCastCondition != null)
            {
                sth = sth.Where(selectCastCondition);
            }
            return sth;
        }

        public void DoNothing()
        {
        }

        #endregion

        #region private helpers

        /// <summary>
        /// Shows the editor's validation error in a message dialog owned by the grid's parent form,
        /// with the event's window caption.
        /// </summary>
        private void OnInvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted, 
                MessageBoxButtons.OK, e.WindowCaption,
                    ControlExtensions.FindParentForm(this._grid));
        }

        /// <summary>
        /// Builds the list on the thread pool so a slow source does not block the UI. BeginInvoke
        /// then swaps and binds _targets on the UI thread. When loads overlap, the last one to
        /// finish wins, and an exception from ToList stays inside the task this method does not
        /// keep.
        /// </summary>
        private void LoadInBackground(IEnumerable<T> source)
        {
            Task.Run(() =>
            {
                var loadedItems = source.ToList();
                _grid.BeginInvoke(new Action(() =>
                {
                    _targets = loadedItems;
                    _grid.DataSource = _targets;
                }));
            });
        }

        #endregion

        #region Factory methods

        /// <summary>
        /// Must be called before any member that reads _grid, including loads and lookup or editor
        /// columns.
        /// </summary>
        public GridBuilder<T> SetGridControl(CustomGridControl gridControl)
        {
            this._grid = gridControl;
            return this;
        }
        /// <summary>
        /// Must be called before any column, sort, selection or option method, since they all work
        /// on this view.
        /// </summary>
        public GridBuilder<T> SetGridView(CustomGridView gridView)
        {
            this._gridview = gridView;
            return this;
        }

        #endregion

    }
}
