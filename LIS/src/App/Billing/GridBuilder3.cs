/*
 * Binds a list of data-transfer objects to a DevExpress grid, configures the grid through chained
 * builder calls, and exposes the selection and contents through IEntityGrid. SetGridControl and
 * SetGridView must run first, because every other member reads those two fields. Column, sort and
 * option calls then shape the view, and Initialize binds a fresh empty list to the grid. After
 * that, the list is changed by AddItem, RemoveItems, AddRange, ClearAll, SaveAsync, LoadFrom or
 * LoadItems. Edits in place end with RefreshDataSource so the bound grid shows them. Dispose
 * clears and releases the shared lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Controls.DevExpressControls.GridControl;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.DataTransferObjects;
using System.Drawing;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace App.Billing
{
    internal class GridBuilder3<TLISDTO> : IEntityGrid, IDisposable where TLISDTO : LISDTO
    {
        #region [ Fields ]

        /// <summary>
        /// Bound to the grid by Initialize, and the list that every add, remove and replace acts
        /// on.
        /// </summary>
        private List<TLISDTO> feedbackSource;
        /// <summary>
        /// Source that LoadItems copies from; set by LoadFrom and narrowed by FilterSource.
        /// </summary>
        private IEnumerable<TLISDTO> queryableSource;

        private CustomGridControl gridControl;
        private CustomGridView gridView;

        /// <summary>
        /// Name of the column to stretch to fill the view, stored by SetAutoFillColumn and used
        /// only inside Initialize.
        /// </summary>
        private string groupByField;
        /// <summary>
        /// Backs only the explicit IEntityGrid.DataSource and is independent of the public
        /// DataSource property.
        /// </summary>
        private IEnumerable<object> rows;
        private List<int> oldIndices = new List<int>();

        private const string IdName = "Database Id";

        #endregion

        #region [ Constructor ]

        public GridBuilder3()
        {
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Maps each selected row handle to its row object and reads its Id, so a selected row that
        /// is not a LISDTO throws on enumeration.
        /// </summary>
        public IEnumerable<int> SelectedIds
        {
            get
            {
                return gridView.GetSelectedRows().Select(p => ((LISDTO)gridView.GetRow(p)).Id);
            }
        }

        /// <summary>
        /// Reads the whole bound list, not the grid's current view, so rows hidden by a filter are
        /// still included.
        /// </summary>
        public IEnumerable<int> VisibleIds
        {
            get
            {
                return feedbackSource.Select(x => x.Id);
            }
        }

        public IEnumerable<object> OriginalItems
        {
            get
            {
                return feedbackSource;
            }
        }

        IEnumerable<object> IEntityGrid.DataSource
        {
            get => rows;
            set => rows = value;
        }

        /// <summary>
        /// Casts each selected row to LISDTO; the public DataSource below returns the same rows
        /// without the cast.
        /// </summary>
        public IEnumerable<object> Items
        {
            get
            {
                return gridView.GetSelectedRows().Select(p => (LISDTO)gridView.GetRow(p));
            }
        }

        public IEnumerable<object> DataSource
        {
            get
            {
                return gridView.GetSelectedRows().Select(p => gridView.GetRow(p));
            }
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Requires the grid control and view to be set, and should follow the column and
        /// SetAutoFillColumn calls. The find filter list is built from the columns present at this
        /// point.
        /// </summary>
        public void Initialize()
        {
            SortById();

            // The auto-fill column is applied only if a column with that name already exists, so
            // an unknown name is ignored.
            if (gridView.Columns.Select(p => p.Name).Contains(groupByField))
            {
                gridView.AutoFillColumn = gridView.Columns[groupByField];
            }

            // Replaces any list loaded earlier with a new empty one before binding.
            feedbackSource = new List<TLISDTO>();

            gridControl.DataSource = feedbackSource;

            gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
            // Builds a semicolon-separated list of field names from columns whose filtering is
            // allowed. Columns from AddEditableColumn and AddColumnWithEditors qualify; AddColumn
            // columns do not.
            gridView.OptionsFind.FindFilterColumns = string.Join(";", gridView.Columns.Where(p => p.OptionsFilter.AllowFilter).Select(p => p.FieldName));

            gridView.InvalidValueException += HandleGridInvalidValueException;
        }

        /// <summary>
        /// Adds the entity only if it is a TLISDTO that the list does not already contain, with
        /// Contains deciding duplicates by Equals.
        /// </summary>
        public void AddItem(object entity)
        {

            if ((entity as TLISDTO) != null)
            {
                if (!feedbackSource.Contains((TLISDTO)entity))
                {
                    // An inactive entity shows a message owned by the grid's parent form and is
                    // not added.
                    if (!((LISDTO)entity).Active)
                    {
                        System.Windows.Forms.Form TopForm = gridControl.FindParentForm();
                        MessageDialogs.ShowMessage("Selected record is inactive.", ReviewStage.Rejected, MessageBoxButtons.OK, string.Empty, TopForm);
                        return;
                    }

                    feedbackSource.Add((TLISDTO)entity);
                    SetupPersonAssessmentGridDataSource();
                }
            }
        }

        /// <summary>
        /// Despite the name, this adds to the bound list: each active entity not already present is
        /// appended, and inactive ones are skipped. Every entity must cast to TLISDTO or Cast
        /// throws during ToList.
        /// </summary>
        public void RemoveItems(IEnumerable<object> entities)
        {
            List<TLISDTO> listToAdd = entities.Cast<TLISDTO>().ToList();

            var newList = listToAdd.ToList();

            // Collects the inactive entities; if there are any, one message is shown and the
            // active ones are still added.
            var activeEntities = newList.Where(p => !p.Active).ToList();
            if (activeEntities.Any())
            {
                System.Windows.Forms.Form TopForm = gridControl.FindParentForm();
                MessageDialogs.ShowMessage("Selected records have inactive records in them.", ReviewStage.Rejected, MessageBoxButtons.OK, string.Empty, TopForm);
            }

            foreach (var notExistingEntity in newList.Except(activeEntities).Where(p => !feedbackSource.Contains(p)))
            {
                feedbackSource.Add(notExistingEntity);
            }

            SetupPersonAssessmentGridDataSource();
        }

        /// <summary>
        /// Lazily yields the selector's result for each row in the view's current order, up to
        /// RowCount. Every row must cast to TEntity.
        /// </summary>
        public IEnumerable<object> SelectBy<TEntity>(Func<TEntity, object> selector)
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                yield return selector((TEntity)gridView.GetRow(i));
            }
        }

        /// <summary>
        /// Removes each matching TLISDTO from the bound list; other objects and items not in the
        /// list are passed over.
        /// </summary>
        public void AddRange(IEnumerable<object> entities)
        {
            foreach (var entity in entities)
            {
                if (entity is TLISDTO)
                    feedbackSource.Remove((TLISDTO)entity);
            }

            SetupPersonAssessmentGridDataSource();
        }

        /// <summary>
        /// The list is bound directly, so the grid re-reads it only when RefreshDataSource is
        /// called.
        /// </summary>
        private void SetupPersonAssessmentGridDataSource()
        {
            gridControl.RefreshDataSource();
        }

        public void ClearAll()
        {
            feedbackSource.Clear();

            SetupPersonAssessmentGridDataSource();
        }

        public void Refresh()
        {
            gridView.ClearSelection();
        }

        /// <summary>
        /// Runs on a worker task and swaps each item into the slot of the entry with the same Id,
        /// keeping its position. Each item's Id is expected to be in the list already, since
        /// FindIndex returns -1 otherwise and RemoveAt then throws.
        /// </summary>
        public Task SaveAsync(IEnumerable<object> items)
        {
            var myTask = Task.Run(() =>
            {
                var itemList = items.Cast<TLISDTO>().ToList();
                foreach (var item in itemList)
                {
                    var oldIndex = feedbackSource.FindIndex(p => p.Id == item.Id);
                    feedbackSource.RemoveAt(oldIndex);
                    feedbackSource.Insert(oldIndex, item);
                }
                SetupPersonAssessmentGridDataSource();
            });
            return myTask;
        }

        public GridColumnSortInfoCollection DefaultSortInfo { get; set; }

        /// <summary>
        /// Stores the collection for FilterSource and LoadItems, then builds the bound list on a
        /// worker task. The method returns at once without waiting for that assignment.
        /// </summary>
        public GridBuilder3<TLISDTO> LoadFrom(IEnumerable<TLISDTO> entityCollection, string idName = "Id")
        {
            queryableSource = entityCollection;

            var task = Task.Run(() => feedbackSource = entityCollection.ToList());

            return this;
        }
        public GridBuilder3<TLISDTO> MakeReadOnly()
        {
            gridView.OptionsBehavior.ReadOnly = true;

            return this;
        }

        /// <summary>
        /// Builds the column from the property expression, enables its filtering and then runs the
        /// caller's configuration. It registers optional edit and display-text handlers, and
        /// replaces any existing column of the same name.
        /// </summary>
        public GridBuilder3<TLISDTO> AddEditableColumn<TResult>(Expression<Func<TLISDTO, TResult>> e, Action<GridColumnBuilder2<TLISDTO, TResult>> columnConfigurationFunc = null, Action<object, CustomRowCellEditEventArgs> customRowCellEditFunc = null, Func<TResult, string> valueDisplayTextSelector = null,
            Func<TLISDTO, string> fieldValueSelector = null)
        {
            var sortedColumn = new GridColumnBuilder2<TLISDTO, TResult>(e, valueDisplayTextSelector, null, null, null, null, null, fieldValueSelector, true);
            sortedColumn.Column.OptionsFilter.AllowFilter = true;
            if (columnConfigurationFunc != null)
            {
                columnConfigurationFunc(sortedColumn);
            }

            if (customRowCellEditFunc != null)
            {
                // Each call adds another handler; earlier handlers stay subscribed.
                gridView.CustomRowCellEdit += customRowCellEditFunc.Invoke;
            }

            if (valueDisplayTextSelector != null)
            {
                gridView.CustomColumnDisplayText += (o, args) =>
                {
                    if (args.Column == sortedColumn.Column)
                    {
                        // The display-text event gives a list source index, which is turned into a
                        // row handle so the row can be loaded through the view.
                        var rowHandle = gridView.GetRowHandle(args.ListSourceRowIndex);
                        // The loaded row is read as a thread-safe proxy, and its original row is
                        // passed to the field value selector. The text is null if the selector is
                        // null.
                        gridView.EnsureRowLoaded(rowHandle,
                            loadedRow => { args.DisplayText = sortedColumn.FieldValueSelector?.Invoke(((ReadonlyThreadSafeProxyForObjectFromAnotherThread)loadedRow)?.OriginalRow as TLISDTO); });
                    }
                };
            }

            // Remove GridColumn with ColumnName == e.Name
            var existedColumn = gridView.Columns[sortedColumn.Column.Name];
            // Removing the column with the same name first lets a repeated call, such as SortById
            // adding the Id column, replace that column instead of duplicating it.
            gridView.Columns.Remove(existedColumn);
            var result = gridView.Columns.Add(sortedColumn.Column);


            return this;
        }

        /// <summary>
        /// Same flow as AddEditableColumn, but filtering is turned off and the display text
        /// selector receives the loaded row cast straight to TLISDTO.
        /// </summary>
        public GridBuilder3<TLISDTO> AddColumn<TResult>(Expression<Func<TLISDTO, TResult>> e, Action<GridColumnBuilder2<TLISDTO, TResult>> columnConfigurationFunc = null, Action<object, CustomRowCellEditEventArgs> customRowCellEditFunc = null, Func<TResult, string> valueDisplayTextSelector = null,
            Func<TLISDTO, string> fieldValueSelector = null)
        {
            var plainColumn = new GridColumnBuilder2<TLISDTO, TResult>(e, valueDisplayTextSelector, null, null, null, null, null, fieldValueSelector, true);
            plainColumn.Column.OptionsFilter.AllowFilter = false;
            if (columnConfigurationFunc != null)
            {
                columnConfigurationFunc(plainColumn);
            }

            if (customRowCellEditFunc != null)
            {
                gridView.CustomRowCellEdit += customRowCellEditFunc.Invoke;
            }

            if (valueDisplayTextSelector != null)
            {
                gridView.CustomColumnDisplayText += (o, args) =>
                {
                    if (args.Column == plainColumn.Column)
                    {
                        var rowHandle = gridView.GetRowHandle(args.ListSourceRowIndex);
                        gridView.EnsureRowLoaded(rowHandle,
                            loadedRow => { args.DisplayText = plainColumn.FieldValueSelector?.Invoke(loadedRow as TLISDTO); });
                    }
                };
            }

            var existedColumn = gridView.Columns[plainColumn.Column.Name];
            gridView.Columns.Remove(existedColumn);
            var result = gridView.Columns.Add(plainColumn.Column);

            return this;
        }

        /// <summary>
        /// Adds a default repository item before the caller's configuration runs, so the column
        /// always has at least one editor besides any added in the callback.
        /// </summary>
        public GridBuilder3<TLISDTO> AddColumnWithEditors<TResult>(
            Expression<Func<TLISDTO, TResult>> e,
            Action<GridColumnBuilder2<TLISDTO, TResult>> columnConfigurationFunc = null,
            Action<object, CustomRowCellEditEventArgs> customRowCellEditFunc = null, Func<TResult, string> valueDisplayTextSelector = null,
            Func<TLISDTO, string> fieldValueSelector = null)
        {
            var column = new GridColumnBuilder2<TLISDTO, TResult>(e, valueDisplayTextSelector, null, null, null, null, null, fieldValueSelector, true);
            column.Column.OptionsFilter.AllowFilter = true;

            column.AddRepositoryItem(CommentFlags.None, null);

            columnConfigurationFunc?.Invoke(column);

            // Each repository item is registered with the grid control. Item2 is an optional row
            // predicate.
            column.RepositoryItems.ForEach(selector =>
            {
                gridControl.RepositoryItems.Add(selector.Item1);
                if (selector.Item2 != null)
                {
                    // When the predicate holds for the row being edited in this column, that row
                    // gets this editor. If several predicates hold, the handler subscribed last
                    // sets the editor, because each handler overwrites it.
                    gridView.CustomRowCellEdit += (o, args) =>
                    {
                        if (args.Column == column.Column)
                        {
                            var entity = gridView.GetRow(args.RowHandle) as TLISDTO;

                            if (entity != null)
                            {
                                if (selector.Item2(entity))
                                {
                                    args.RepositoryItem = selector.Item1;
                                }
                            }
                        }


                    };
                }
                // Editing is switched on for the column once per repository item, and the default
                // item makes sure this runs at least once.
                column.Column.OptionsColumn.AllowEdit = true;
                column.Column.OptionsColumn.ReadOnly = false;

            });

            if (valueDisplayTextSelector != null)
            {
                gridView.CustomColumnDisplayText += (o, args) =>
                {
                    if (args.Column == column.Column)
                    {
                        // Here the display text comes from the cell value cast to the row type,
                        // not from a loaded row.
                        args.DisplayText = column.FieldValueSelector?.Invoke((TLISDTO)args.Value);
                    }
                };
            }


            var existedColumn = gridView.Columns[column.Column.Name];
            gridView.Columns.Remove(existedColumn);
            gridView.Columns.Add(column.Column);

            return this;
        }

        public GridBuilder3<TLISDTO> SetMultiSelect(bool multiSelect)
        {
            gridView.OptionsSelection.MultiSelect = multiSelect;

            return this;
        }

        public GridBuilder3<TLISDTO> SetColumnAutoWidth(bool columnAutoWidth)
        {
            gridView.OptionsView.ColumnAutoWidth = columnAutoWidth;

            return this;
        }

        /// <summary>
        /// Only stores the name; it takes effect if Initialize runs afterwards.
        /// </summary>
        public GridBuilder3<TLISDTO> SetAutoFillColumn(string autoFillColumnName)
        {
            groupByField = autoFillColumnName;

            return this;
        }

        public GridBuilder3<TLISDTO> FilterSource(Expression<Func<TLISDTO, bool>> filterExpression)
        {
            // An in-memory source is filtered with the compiled delegate and then wrapped as
            // queryable. A real IQueryable gets the expression added to its query instead, and
            // repeated calls stack filters. The bound list changes only when LoadItems runs.
            queryableSource = queryableSource as IQueryable<TLISDTO> == null ? queryableSource.Where(filterExpression.Compile()).AsQueryable() : queryableSource.AsQueryable().Where(filterExpression);

            return this;
        }

        /// <summary>
        /// A null filter adds no handler. Otherwise every call adds a separate RowStyle handler.
        /// </summary>
        public GridBuilder3<TLISDTO> HighlightRows(Func<TLISDTO, bool> filterFunction, Func<TLISDTO, Color> colorSelector = null)
        {
            if (filterFunction == null)
                return this;

            gridView.RowStyle += (sender, args) =>
           {
               // Negative row handles have no entity to test and are skipped.
               if (args.RowHandle < 0)
               {
                   return;
               }

               var gridView = sender as CustomGridView;
               var entity = (TLISDTO)gridView.GetRow(args.RowHandle);

               if (entity == null)
               {
                   return;
               }

               if (filterFunction(entity))
               {
                   // Matching rows get the selector's color, or red by default, with alpha set to
                   // 150 of 255, over white text.
                   args.Appearance.BackColor = Color.FromArgb(150, colorSelector?.Invoke(entity) ?? Color.Red);
                   args.Appearance.ForeColor = Color.White;
                   args.HighPriority = true;
               }

               // The selection check runs after the match check, so a selected row always ends up
               // with the selection colors.
               if (gridView.IsRowSelected(args.RowHandle))
               {
                   var parentRow = gridView.GetParentRowHandle(args.RowHandle);
                   // LightSkyBlue is used when the row is not a group row and its parent is a
                   // selected group row; every other selected row is blue.
                   args.Appearance.BackColor = !gridView.IsGroupRow(args.RowHandle) && gridView.IsGroupRow(parentRow) && gridView.IsRowSelected(parentRow) ? Color.LightSkyBlue : Color.Blue;
                   args.Appearance.ForeColor = Color.White;
                   args.HighPriority = true;
               }
           };

            return this;
        }

        public GridBuilder3<TLISDTO> SetEditable(bool editable)
        {
            gridView.OptionsBehavior.Editable = editable;

            return this;
        }

        /// <summary>
        /// Copies the possibly filtered source into a new bound list on a worker task without
        /// waiting for it. The grid stays bound to the old list until Initialize binds again.
        /// </summary>
        public void LoadItems()
        {
            var task = Task.Run(() =>
                feedbackSource = queryableSource.ToList()
            );
        }

        /// <summary>
        /// Filters the column named Active by text. When the column is missing, nothing happens.
        /// </summary>
        public void SetStatus(EntityStatus entityStatus)
        {
            var gridColumn = gridView.Columns["Active"];
            if (gridColumn == null)
                return;

            var txt = "";

            switch (entityStatus)
            {
                case EntityStatus.Active:
                    txt = "Active";
                    break;
                case EntityStatus.Inactive:
                    txt = "Inactive";
                    break;
                case EntityStatus.Both:
                    // Empty filter text is used for Both.
                    txt = "";
                    break;
                // Any value outside the three handled statuses throws.
                default:
                    throw new ArgumentOutOfRangeException("entityStatus", entityStatus, null);
            }

            gridColumn.FilterInfo = new ColumnFilterInfo(txt);
        }

        /// <summary>
        /// DefaultSortInfo must be set before this call, since ToArray is called on it directly.
        /// </summary>
        public void ApplyDefaultSort()
        {
            gridView.SortInfo.AddRange(DefaultSortInfo.ToArray());
        }

        /// <summary>
        /// Makes sure an Id column exists, then ungroups it and adds a descending sort on it.
        /// </summary>
        public void SortById()
        {
            var column = gridView.Columns["Id"];


            if (column == null)
            {
                // Builds the expression e => e.Id by reflection so the Id column can be added for
                // any TLISDTO.
                var parameterExpression = Expression.Parameter(typeof(TLISDTO), "e");

                // The added column is hidden, sortable and sorted descending; its caption comes
                // from resource strings.
                this.AddEditableColumn(Expression.Lambda<Func<TLISDTO, int>>(
                        Expression.Property(parameterExpression, typeof(LISDTO).GetMethod("get_Id")), parameterExpression),
                    x => x.WithCaption(ResourceStrings.GetString2(390535)).WithAllowSort(true).WithSortOrder(ColumnSortOrder.Descending).WithVisible(false));


                // Looked up again because the column's name comes from the builder; if it is still
                // not found under Id, no sort is added.
                column = gridView.Columns["Id"];

                if (column == null)
                {
                    return;
                }
            }

            // A GroupIndex of -1 removes any grouping on the column before it is used for sorting.
            column.GroupIndex = -1;

            var gridColumnSortInfo = gridView.SortInfo.Add(column, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Wraps the selected rows as an in-memory query, so the optional filter runs against
        /// objects in memory, not a database.
        /// </summary>
        public IEnumerable<TLISDTO> GetSelectedQuery(Expression<Func<TLISDTO, bool>> filterExpression = null)
        {
            var result = Items.Cast<TLISDTO>().AsQueryable();

            return filterExpression != null ? result.Where(filterExpression) : result;
        }

        #endregion

        #region [ Events ]

        /// <summary>
        /// Shows the grid's validation error text, with its window caption, in a dialog owned by
        /// the grid's parent form.
        /// </summary>
        private void HandleGridInvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            System.Windows.Forms.Form TopForm = gridControl.FindParentForm();
            MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted, MessageBoxButtons.OK, e.WindowCaption, TopForm);
        }

        #endregion

        #region [ Implicit Interface Implementation ]

        /// <summary>
        /// Must be called before Initialize and any member that refreshes the data or reads the
        /// parent form.
        /// </summary>
        public GridBuilder3<TLISDTO> SetGridControl(CustomGridControl ChargeGrid)
        {
            gridControl = ChargeGrid;

            return this;
        }

        public GridBuilder3<TLISDTO> SetGridView(CustomGridView grid)
        {
            gridView = grid;

            return this;
        }

        /// <summary>
        /// After disposal the bound list is null, so any later member that reads it throws.
        /// </summary>
        public void Dispose()
        {
            feedbackSource?.Clear();
            feedbackSource = null;
            oldIndices?.Clear();
            oldIndices = null;
            queryableSource = null;
        }

        #endregion
    }
}
