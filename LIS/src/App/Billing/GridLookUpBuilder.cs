/*
 * Binds a DevExpress SearchLookUpEdit to a queryable source of T and hands rows back to callers as
 * TView through the mapper. AttachLookUp must run first, because every other configuration method
 * reads lookUpEdit or gridView. Callers then set the source, columns and options through the
 * fluent methods. Initialize sorts by Id, picks the searchable columns and starts LoadItems on the
 * thread pool, which fills the shared items cache. LoadAsync, SaveAsync, GetItemsByIds and Toggle
 * wait on loadTask and then bind items as the DataSource.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
	internal class GridLookUpBuilder<TView, T> : ISelectionPanel where TView : LISDTO where T : LISDTO
	{
		/// <summary>
		/// Cache bound directly as the DataSource. LoadItems and SetItems replace it, and SaveAsync
		/// patches it in place.
		/// </summary>
		private List<T> items;
		/// <summary>
		/// Stays null until Initialize, Toggle or SaveAsync runs. IsLoaded treats null as not
		/// loaded, but LoadAsync and GetItemsByIds call Wait on it and need it set.
		/// </summary>
		private Task loadTask;
		/// <summary>
		/// Set by WithSource and narrowed by FilterSource. It is the base for full loads, SaveAsync
		/// reloads and GetSortedEntities.
		/// </summary>
		private IQueryable<T> query;
		/// <summary>
		/// Applied only inside LoadItems and never stored into query, so SaveAsync and
		/// GetSortedEntities ignore it.
		/// </summary>
		private Expression<Func<T, bool>> filter;
		private GridView gridView;
		private SearchLookUpEdit lookUpEdit;
		private string autoFillColumnName;

		private const string DatabaseIdCaption = "Database Id";

		private readonly Func<T, TView> mapper;
		/// <summary>
		/// WithMultiSelect invokes this only if it was registered before that call.
		/// </summary>
		private Action<bool, GridMultiSelectMode> selectionCallback;

		public GridLookUpBuilder(Func<T, TView> mapper)
		{
			this.mapper = mapper;
		}

		/// <summary>
		/// A finished load is not enough: it also needs the DataSource bound, so a completed task
		/// reports false until LoadAsync or another binding call runs.
		/// </summary>
		public bool IsLoaded => loadTask is { IsCompleted: true } && lookUpEdit.Properties.DataSource != null;
		public object CurrentItem
		{
			get
			{
				object row = lookUpEdit.EditValue;
				// EditValue holds the key (the ValueMember, Id unless overridden), and this
				// resolves it back to the bound row object.
				object rowByKeyValue = lookUpEdit.Properties.GetRowByKeyValue(row);
				var typedRowByKeyValue = (T)rowByKeyValue;
				return mapper(typedRowByKeyValue);
			}
		}
		public IEnumerable<object> Entries
		{
			get
			{
				var view = lookUpEdit.Properties.View;
                // ToList takes a snapshot of the selection at the moment of the call rather than a
                // lazy view.
                IEnumerable<TView> selectedList = view.GetSelectedRows().Select(handle => view.GetRow(handle)).Cast<T>().Select(item => mapper(item)).ToList();

                return selectedList;
            }
		}
		public object SelectedItem
		{
			get
			{
				// Returns the raw key value, not the row.
				return lookUpEdit.EditValue;
            }
			set
			{
				lookUpEdit.EditValue = value;
			}
		}
		public void Initialize()
		{
			// Runs before the column lists below are read, so a hidden Id column it adds takes
			// part in them.
			SortById();
            var tViewColumns = gridView.Columns;
            var columns = gridView.Columns.Select(column => column.Name);
            var gridCol = tViewColumns.Where(column => column.OptionsFilter.AllowFilter).Select(column => column.FieldName);

			// Compares against each column's Name, not its FieldName.
			if (columns.Contains(autoFillColumnName))
			{
				gridView.AutoFillColumn = gridView.Columns[autoFillColumnName];
			}

			gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Panel;
			// Semicolon-joined field names of the columns that allow filtering, for example
			// "Id;Name", which limits the find panel to those fields.
			gridView.OptionsFind.FindFilterColumns = string.Join(";", gridCol);

			// Each call to Initialize adds another handler.
			gridView.AsyncCompleted += (sender, e) => gridView.BestFitColumns();
			loadTask = Task.Run(() => LoadItems());
		}
		public GridLookUpBuilder<TView, T> AttachLookUp(SearchLookUpEdit edit)
		{
			lookUpEdit = edit;
			// Defaults the key to Id; WithValueMember can override it afterwards.
			lookUpEdit.Properties.ValueMember = nameof(LISDTO.Id);
			gridView = lookUpEdit.Properties.View;

			return this;
		}
        public GridLookUpBuilder<TView, T> WithDisplayMember(string displayMember)
        {
            lookUpEdit.Properties.DisplayMember = displayMember;

			return this;
		}
        public GridLookUpBuilder<TView, T> WithValueMember(string valueMember)
        {
            lookUpEdit.Properties.ValueMember = valueMember;

			return this;
		}
        public GridLookUpBuilder<TView, T> WithSource(IQueryable<T> source, Expression<Func<T, bool>> predicate = null, string keyName = "Id")
        {

			query = source;
			// The predicate becomes part of query, so it also applies to SaveAsync and
			// GetSortedEntities.
			if (predicate != null)
			query = query.Where(predicate);
			return this;
		}
        public GridLookUpBuilder<TView, T> WithFilter(Expression<Func<T, bool>> predicate)
        {
            filter = predicate;

			return this;
		}
        public GridLookUpBuilder<TView, T> WithReadOnly()
        {
            gridView.OptionsBehavior.ReadOnly = true;

			return this;
		}
        public GridLookUpBuilder<TView, T> AddColumn<TValue>(
			Expression<Func<T, TValue>> selector, 
			Action<GridColumnBuilder2<T, TValue>> configure = null,
			Action<object, CustomRowCellEditEventArgs> customRowCellEdit = null,
			Func<TValue, string> displayTextSelector = null,
			Func<T, string> fieldValueSelector = null)
        {
			var builder = new GridColumnBuilder2<T, TValue>(selector, displayTextSelector, null, null, null, null, null, fieldValueSelector, true);
			// configure can adjust the column before it is placed in the grid.
			configure?.Invoke(builder);

			if (customRowCellEdit != null) 
				gridView.CustomRowCellEdit += customRowCellEdit.Invoke;

			if (displayTextSelector != null)
			{
				gridView.CustomColumnDisplayText += (sender, e) =>
				{
					// The shared event fires for every column, so the handler acts only on the
					// column this call created.
					if (e.Column == builder.Column)
						e.DisplayText = builder.FieldValueSelector?.Invoke((T)gridView.GetRow(gridView.GetRowHandle(e.ListSourceRowIndex)));
				};
			}
			// A column already in the grid under this name is taken out, so the grid ends up
			// holding the builder's column.
			var column = gridView.Columns[builder.Column.Name];
			gridView.Columns.Remove(column);
			gridView.Columns.Add(builder.Column);

			return this;
		}
        public GridLookUpBuilder<TView, T> WithMultiSelect(bool multiSelect, GridMultiSelectMode mode = GridMultiSelectMode.RowSelect)
        {
            gridView.OptionsSelection.MultiSelect = multiSelect;
			gridView.OptionsSelection.MultiSelectMode = mode;

			selectionCallback?.Invoke(multiSelect, mode);

			return this;
		}
        public GridLookUpBuilder<TView, T> WithColumnAutoWidth(bool autoWidth)
        {
            gridView.OptionsView.ColumnAutoWidth = autoWidth;

			return this;
		}

		public GridLookUpBuilder<TView, T> WithAutoFillColumn(string columnName)
		{
			autoFillColumnName = columnName;

			return this;
		}
		public GridLookUpBuilder<TView, T> FilterSource(Expression<Func<T, bool>> predicate)
		{
			// Stacks onto the existing query, so repeated calls AND their predicates. It needs
			// WithSource to have run first.
			query = query.Where(predicate);

			return this;
		}

		public GridLookUpBuilder<TView, T> WithRowHighlight(Func<T, bool> rowFilter, Func<T, Color> rowColor = null)
		{
            if (rowFilter == null)
				return this;

			gridView.RowStyle += (sender, e) =>
			{
				// Negative handles are not data rows, so the handler returns before both the
				// highlight and the selection coloring.
				if (e.RowHandle < 0)
					return;

				var view = sender as GridView;
                
				if (view != null)
				{
					var item = (T)view.GetRow(e.RowHandle);
					if (item == null)
						return;
					
					if (rowFilter(item))
					{
						// Alpha 150 over the row colour; with no rowColor the row gets a
						// semi-transparent red.
						e.Appearance.BackColor = Color.FromArgb(150, rowColor?.Invoke(item) ?? Color.Red);
						e.Appearance.ForeColor = Color.White;
						e.HighPriority = true;
					}
        }

                //Handle multiselect Color:
                if (view != null)
                {
                    // Runs after the highlight, so a selected row's BackColor overrides any
                    // highlight colour.
                    var isRowSelected = view.IsRowSelected(e.RowHandle);
                    if (isRowSelected)
                    {
						var parentGroupRowHandle = view.GetParentRowHandle(e.RowHandle);

						var color           = Color.Blue;
						var appearanceColor = e.Appearance;
						if (!view.IsGroupRow(e.RowHandle))
						{
							// A selected data row under a selected group row gets LightSkyBlue;
							// any other selected row gets Blue.
							if (view.IsGroupRow(parentGroupRowHandle))
								color = view.IsRowSelected(parentGroupRowHandle)
									? Color.LightSkyBlue
									: Color.Blue;
						}
						appearanceColor.BackColor      = color;
                        e.Appearance.ForeColor = Color.White;
                        e.HighPriority         = true;
                    }
                }
            };

			return this;
		}

		public GridLookUpBuilder<TView, T> WithEditable(bool editable)
		{
			gridView.OptionsBehavior.Editable = editable;

			return this;
		}
		public Task LoadAsync()
		{
			// Blocks the calling thread until the load finishes, then binds; the returned task is
			// already complete.
			loadTask.Wait();
			lookUpEdit.Properties.DataSource = items;

			return loadTask;
		}
		public async Task LoadFilteredAsync(Func<T, bool> predicate)
		{
			// Filters the cache on the thread pool without re-querying, and binds a new list, so
			// items keeps every row.
			var list = await Task.Run(() => items.Where(predicate).ToList());
			lookUpEdit.Properties.DataSource = list;
		}
		private void LoadItems()
		{
			var source = query;
			if (filter != null)
				source = source.Where(filter);
			
			// Replaces the cache with query plus filter, evaluated once.
			items = source.ToList();
		}
		public Task SaveAsync(IEnumerable<int> ids)
        {
			// This reloads only the given ids from the source query. Each fresh record is swapped
			// into the same position in the cached list, so row order and the other rows are kept.
			// A record not yet in the cached list is appended.
			loadTask = Task.Run(() =>
			{
				var typedQuery = query;
				foreach (var item in typedQuery.Where(entity => ids.Contains(entity.Id)).ToList())
				{
					var index = items.FindIndex(entity => entity.Id == item.Id);
					if (index < 0)
					{
						items.Add(item);
						continue;
					}
				
                    items.RemoveAt(index);
					items.Insert(index, item);
				}
			});

			// Blocks until the patch finishes so the rebinding shows the updated rows.
			loadTask.Wait();
			lookUpEdit.Properties.DataSource = items;

			return loadTask;
		}

		public IEnumerable<object> GetItemsByIds(IEnumerable<int> ids)
		{
			if (!IsLoaded)
			{
				// Waits for an unfinished load and binds it, so the lookup below reads a filled
				// cache.
				loadTask.Wait();
				lookUpEdit.Properties.DataSource = items;
            }

			// Results follow cache order, not the order of ids; ids missing from the cache are
			// skipped.
			var selectedList = items.Where(entity => ids.Contains(entity.Id))
				.Select(item => mapper(item));
			return selectedList.ToList();

        }
		public void Clear()
		{
			lookUpEdit.EditValue = null;
		}
		public void Toggle()
		{
			// Starts a full reload from query and filter, then LoadAsync waits for it and binds
			// the new list.
			loadTask = Task.Run(() => LoadItems());

			this.LoadAsync();
        }
		public void FilterByStatus(EntityStatus status)
		{
			var gridColumn = gridView.Columns["Status"];

            // A grid without a Status column leaves filtering unchanged.
            if (gridColumn == null)
                return;

            switch (status)
            {
                case EntityStatus.Active:
                    // Compares Status to the enum's byte value. Both clears the criterion, and any
                    // other value throws.
                    gridColumn.FilterInfo = new ColumnFilterInfo($"[{"Status"}]={(byte)EntityStatus.Active}");
                    break;
            
                case EntityStatus.Inactive:
                    gridColumn.FilterInfo = new ColumnFilterInfo($"[{"Status"}]={(byte)EntityStatus.Inactive}");
                    break;
            
                case EntityStatus.Both:
                    gridColumn.FilterInfo = new ColumnFilterInfo("");
                    break;
            
                default: throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }
		public void SortById()
		{
			var gridColumn = gridView.Columns[nameof(LISDTO.Id)];
			if (gridColumn == null)
			{
				// Adds a hidden, sortable Id column with a descending sort when the grid has none.
				AddColumn<int>(entity => entity.Id, builder => builder
					.WithCaption(DatabaseIdCaption)
					.WithAllowSort(true)
					.WithSortOrder(ColumnSortOrder.Descending)
					.WithVisible(false));
				gridColumn = gridView.Columns[nameof(LISDTO.Id)];

				if (gridColumn == null)
					return;
			}
			// Ungroups the column so it acts as a plain sort column.
			gridColumn.GroupIndex = -1;
			gridView.SortInfo.Add(gridColumn, ColumnSortOrder.Descending);
		}

		public IEnumerable<int> SelectedRowHandles =>
			gridView.GetSelectedRows().Select(handle => ((LISDTO)gridView.GetRow(handle)).Id);

		public IEnumerable<int> DataSourceIds =>
			(gridView.DataSource as IEnumerable<LISDTO>)?
				.Select(item => item.Id) ?? Enumerable.Empty<int>();

		public IEnumerable<T> SelectedEntities =>
			gridView.GetSelectedRows()
			.Select(handle => gridView.GetRow(handle)).Cast<T>();

		public IEnumerable<T> GetSortedEntities(Expression<Func<T, bool>> predicate)
		{
			// Rebuilds the grid's view as a query: the active filter criteria become a Where, the
			// first sort column becomes the OrderBy, and predicate is applied last. It reads
			// SortInfo[0], so it needs at least one sort, which SortById supplies.
			var rowIndexes = 
				gridView.GetSelectedRows()
					.Select(handle => gridView.GetDataSourceRowIndex(handle))
					.Distinct()
					.ToList();

			var converter = new CriteriaToExpressionConverter();
			var filteredQuery = query.AppendWhere(converter, gridView.ActiveFilterCriteria);

			var sortedColumn = gridView.SortInfo[0].Column;
			var query1 = (IQueryable<T>)filteredQuery.MakeOrderBy(converter, new ServerModeOrderDescriptor(new OperandProperty(sortedColumn.FieldName), sortedColumn.SortOrder == ColumnSortOrder.Descending));

			if (predicate != null) 
				query1 = query1.Where(predicate);
			// When every data row is selected, the whole ordered query is returned.
			if (gridView.SelectedRowsCount == gridView.DataRowCount) 
				return query1;

			var idList = query1.Select(entity => entity.Id).ToList();
			// Each selected row's data-source index selects the Id at that position. For example,
			// indexes 0 and 2 over ordered Ids [9, 7, 4] give 9 and 4.
			var selectedIndexes = rowIndexes.Select(index => idList[index]);

			return query1.Where(val => selectedIndexes.Contains(val.Id));
		}
		public void Initialize2()
		{
		}
		public void Commit()
		{
			// Empties the cache and clears the edit value, then Toggle reloads and rebinds.
			items.Clear();
			
            this.Clear();
			this.Toggle();
		}
		public void SetItems(IEnumerable<object> newItems)
		{
			// Cast throws InvalidCastException if any element is not a T.
			items = newItems.Cast<T>().ToList();
			lookUpEdit.Properties.DataSource = items;
		}
		public void Refresh()
		{
            // Clears only the grid selection and does not reload data.
            gridView.ClearSelection();
        }
		public void RegisterSelectionCallback(Action<bool, GridMultiSelectMode> callback)
		{
			// Keeps a single callback; a later registration replaces the earlier one.
			selectionCallback = callback;
		}
	}
}
