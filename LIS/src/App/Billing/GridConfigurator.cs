/*
 * Binds a DevExpress grid control and view to an in-memory list of DTOs of type T, and configures
 * both through fluent setters that return the same instance. Both SetControlView overloads must be
 * called before anything else, because almost every member dereferences the stored control or
 * view. The list held in _items is the grid's data source, and the add, remove, save and clear
 * members edit it in place and then refresh the control. Initialize binds a new empty list, while
 * FillGridWithSourceData binds the contents of the source given to SetSubItems after any
 * AddFiltering predicates. Cell edits are routed to per-field callbacks through a dictionary keyed
 * by column field name.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Controls.DevExpressControls.GridControl;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class GridConfigurator<T> : ICommentGridController, IDisposable where T : LISDTO
	{
		/// <summary>
		/// The list the control is bound to; members that change it call RefreshDataSource so the
		/// grid picks up the change.
		/// </summary>
		private List<T> _items;
		/// <summary>
		/// Query set by SetSubItems and narrowed by AddFiltering; it is only enumerated when
		/// FillGridWithSourceData runs.
		/// </summary>
		private IEnumerable<T> _source;
		private CustomGridControl _currentControl;
		private CustomGridView _currentView;

		private string _autoFillColumnName;

		private const string ColumnIdName = "Database Id";

		/// <summary>
		/// When set by CollapseRows, Initialize skips adding the default descending Id sort.
		/// </summary>
		private bool _defaultSortColumnSetted;

		/// <summary>
		/// Maps a column field name to the callback that CurrentView_CellValueChanged invokes for
		/// that column.
		/// </summary>
		private Dictionary<string, Action<object, CellValueChangedEventArgs>> _cellChangedDelegates;

		private IEnumerable<object> subItems;
		public GridColumnSortInfoCollection DefaultSortInfo { get; set; }

		public GridConfigurator()
        {
			_cellChangedDelegates = new Dictionary<string, Action<object, CellValueChangedEventArgs>>();
		}

		/// <summary>
		/// Maps selected row handles to their row objects and reads each Id, in selection order.
		/// </summary>
		public IEnumerable<int> SelectedIds => _currentView.GetSelectedRows().Select(r => ((LISDTO)_currentView.GetRow(r)).Id);

		/// <summary>
		/// Reads the bound list rather than the view, so rows hidden by a grid filter are still
		/// included.
		/// </summary>
		public IEnumerable<int> VisibleIds => _items.Select(obj => obj.Id);

		public IEnumerable<object> OriginalItems => _items;

		IEnumerable<object> ICommentGridController.DataSource
		{
            get
            {
                return subItems;
			}
            set
            {
                subItems = value;
            }
		}

		public IEnumerable<LISDTO> Items => _currentView.GetSelectedRows().Select(index => (LISDTO)_currentView.GetRow(index));

		public IEnumerable<object> DataSource => _currentView.GetSelectedRows().Select(index => _currentView.GetRow(index));
		
		public void CollapseRows()
		{
			_defaultSortColumnSetted = true;
        }

		/// <summary>
		/// Call after the columns are added: it copies each column's own SortOrder into the view's
		/// SortInfo and adds the Id sort unless CollapseRows ran first. It then binds a new empty
		/// list, which discards anything set by SetSubItems.
		/// </summary>
		public void Initialize()
		{

			var columnsWithSorting = _currentView.Columns.Where(col => col.SortOrder != ColumnSortOrder.None);

			foreach (var column in columnsWithSorting)
				_currentView.SortInfo.Add(column, column.SortOrder);

			if (!_defaultSortColumnSetted)
			{
				SetDefaultSortingByIdDescending();
			}

			// Check that the given column name is in the view
			if (_currentView.Columns.Select(col => col.Name).Contains(_autoFillColumnName))
				_currentView.AutoFillColumn = _currentView.Columns[_autoFillColumnName];

			_items = new List<T>();
			_currentControl.DataSource = _items;
			_currentView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;

			// The find panel searches only columns that allow filtering, joined by semicolons, for
			// example "Name;Active".
			_currentView.OptionsFind.FindFilterColumns = string.Join(";",
                _currentView.Columns.Where(r => r.OptionsFilter.AllowFilter)
								   .Select(c => c.FieldName));

			_currentView.InvalidValueException += CurrentView_InvalidValueException;
		}

		/// <summary>
		/// Adds an item only when it is a T, its Id is not already in the list, and it is active;
		/// for example, a second item with Id 7 or an inactive item leaves the list and the grid
		/// unchanged.
		/// </summary>
		public void AddItem(object item)
		{
			if (item is T)
			{
				if (!_items.Select(r=>r.Id).Contains(((T)item).Id))
				{
					if (!((T)item).Active)
							return;
					_items.Add((T)item);
					RefreshDataSource();
				}
			}
		}

		/// <summary>
		/// Adds rather than removes: each item whose Id is not yet in the list is appended, and
		/// inactive items are skipped unless includeInVisible is true. Cast&lt;T&gt; throws once
		/// enumeration reaches an element that is not a T.
		/// </summary>
		public void RemoveItems(IEnumerable<object> itemList, bool includeInVisible = false)
		{
			IEnumerable<T> list = itemList.ToList().Cast<T>();

			foreach (var item in includeInVisible ? list : list.Where(r => r.Active == true))
			{
				if (!_items.Select(r => r.Id).Contains((item).Id))
				{
					_items.Add(item);
				}
			}
			RefreshDataSource();
		}

		/// <summary>
		/// Lazy iterator over the view's current rows in display order; each row is cast to TValue,
		/// so a row of another type throws while enumerating.
		/// </summary>
		public IEnumerable<object> SelectBy<TValue>(Func<TValue, object> selector)
		{
			for (int i = 0; i < _currentView.RowCount; i++)
			{
				yield return selector((TValue)_currentView.GetRow(i));
			}
		}

		/// <summary>
		/// Removes each T from the list by the list's equality test, ignores non-T entries, and
		/// refreshes once at the end.
		/// </summary>
		public void AddRange(IEnumerable<object> itemList)
		{
			foreach (var entity in itemList)
			{
				if (entity is T)
				{
					_items.Remove((T)entity);
				}
			}

			RefreshDataSource();
		}

		/// <summary>
		/// Removes every item whose Id is in idItems; ToList takes a snapshot first, because
		/// removing from _items while enumerating a query over it would throw.
		/// </summary>
		public void AddRange(IEnumerable<int> idItems)
		{
			foreach (var item in _items.Where(t => idItems.Contains(t.Id)).ToList())
			{
				if (item is not null)
                {
					_items.Remove(item);
                }
			}

			RefreshDataSource();
		}

		private void RefreshDataSource()
		{
			_currentControl.RefreshDataSource();
		}

		public void ClearAll()
		{
			_items.Clear();
			RefreshDataSource();
		}

		/// <summary>
		/// Only clears the selection; the data source is not reloaded.
		/// </summary>
		public void Refresh()
		{
			_currentView.ClearSelection();
		}

		/// <summary>
		/// Replaces each item in place by Id so the row keeps its position. An Id not in the list
		/// makes FindIndex return -1 and RemoveAt throw; the exception comes back as a faulted
		/// task, items replaced before it stay replaced, and no refresh happens.
		/// </summary>
		public  Task SaveAsync(IEnumerable<object> updatedItemList)
        {
			Task task;
			try
			{
				foreach (var updatedEntity in updatedItemList.Cast<T>().ToList())
				{
					var index = _items.FindIndex(r => r.Id == updatedEntity.Id);
					_items.RemoveAt(index);
					_items.Insert(index, updatedEntity);
				}
				RefreshDataSource();
				task = Task.CompletedTask;
			}
			catch (Exception ex)
			{
				task = Task.FromException(ex);
			}

			return task;
		}

		public GridConfigurator<T> SetSubItems(IEnumerable<T> list, string value = "Id")
		{
			_source = list;
			// _items is replaced at once and, if the grid is already bound, rebound to the new list.
			_items = list.ToList();
			// The value parameter is not read by the body.
			if (_currentControl?.DataSource is not null)
				_currentControl.DataSource = _items;
			return this;
		}

		public GridConfigurator<T> SetIsReadOnly()
		{
			_currentView.OptionsBehavior.ReadOnly = true;
			return this;
		}

		public GridConfigurator<T> DisableMasterViewMode()
		{
			_currentView.OptionsDetail.EnableMasterViewMode = false;
			return this;
		}

		public GridConfigurator<T> AddColumn<TValue>(Expression<Func<T, TValue>> expression,
			Action<GridColumnBuilder2<T, TValue>> configuratorAction = null,
			Action<object, CustomRowCellEditEventArgs> cell_Edit = null,
			Func<TValue, string> displayTextGetter = null,
			Func<T, string> fieldValueSelector = null)
        {
			// The final true argument differs from AddEditableColumn, which passes false.
			var configurator = new GridColumnBuilder2<T, TValue>(expression, displayTextGetter, null, null, null, null, null, fieldValueSelector, true);

			configuratorAction?.Invoke(configurator);

			if (cell_Edit is not null)
				_currentView.CustomRowCellEdit += new CustomRowCellEditEventHandler(cell_Edit);

			// The handler is only attached when displayTextGetter is given, yet it fills the text
			// from FieldValueSelector. Each call adds one more handler to the view.
			if (displayTextGetter is not null)
				_currentView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler((sender, e) =>
				{
					if (e.Column == configurator.Column)
					{
						// get the source row
						int rowHandle = _currentView.GetRowHandle(e.ListSourceRowIndex);
						_currentView.EnsureRowLoaded(rowHandle, row =>
						{
							// Rows loaded through the async helpers arrive wrapped in this proxy,
							// so the DTO is taken from OriginalRow before the selector runs.
							if (row is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy)
							{
								e.DisplayText = configurator.FieldValueSelector?.Invoke(proxy.OriginalRow as T);
								return;
							}
							e.DisplayText = configurator.FieldValueSelector?.Invoke(row as T);
						});
					}
				});

			// Any column already registered under the builder's column name is removed first, so
			// the builder's column replaces it.
			var tempColumn = _currentView.Columns[configurator.Column.Name];
			_currentView.Columns.Remove(tempColumn);
			_currentView.Columns.Add(configurator.Column);
			
			return this;
		}

		public GridConfigurator<T> AddEditableColumn<TValue>(
			Expression<Func<T, TValue>> expression,
			Action<GridColumnBuilder2<T, TValue>> configuratorAction = null,
			Action<object, CustomRowCellEditEventArgs> cell_Edit = null,
			Func<TValue, string> displayTextGetter = null,
			Func<T, string> fieldValueSelector = null)
		{
			var configurator = new GridColumnBuilder2<T, TValue>(expression, displayTextGetter, null, null, null, null, null, fieldValueSelector, false);

			configuratorAction?.Invoke(configurator);

			if (cell_Edit is not null)
				_currentView.CustomRowCellEdit += new CustomRowCellEditEventHandler(cell_Edit);

			if (displayTextGetter is not null)
				_currentView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler((sender, e) =>
				{
					if (e.Column == configurator.Column)
					{
						// get the source row
						int rowHandle = _currentView.GetRowHandle(e.ListSourceRowIndex);
						_currentView.EnsureRowLoaded(rowHandle, row =>
						{
							e.DisplayText = configurator.FieldValueSelector?.Invoke(row as T);
						});
					}
				});

			var tempColumn = _currentView.Columns[configurator.Column.Name];
			_currentView.Columns.Remove(tempColumn);
			_currentView.Columns.Add(configurator.Column);

			return this;
		}
		
		public GridConfigurator<T> AddDisplayingColumn<TValue>(
		Expression<Func<T, TValue>> expression,
		Action<GridColumnBuilder2<T, TValue>> configuratorAction = null,
		Action<object, CustomRowCellEditEventArgs> cell_Edit = null,
		Action<object, CellValueChangedEventArgs> cell_Changed = null,
		Func<TValue, string> displayTextGetter = null,
		Func<T, string> fieldValueSelector = null)
		{
			var configurator = new GridColumnBuilder2<T, TValue>(expression, displayTextGetter, null, null, null, null, null, fieldValueSelector, true);

			// A default repository item is added before the caller's configuratorAction runs, so
			// the caller can add more after it.
			configurator.AddRepositoryItem(CommentFlags.None, null);

			configuratorAction?.Invoke(configurator);

			var rif = configurator.RepositoryItems;

			if (rif.Any())
            {
				// Each repository item is registered with the control, and an item with a
				// predicate gets its own CustomRowCellEdit handler that assigns it to this
				// column's cell only for rows where the predicate is true.
				foreach (var i in configurator.RepositoryItems)
				{
					_currentControl.RepositoryItems.Add(i.Item1);

					if (i.Item2 is not null)
						_currentView.CustomRowCellEdit += new CustomRowCellEditEventHandler((sender, e) =>
						{
							if (e.Column == configurator.Column)
							{
								var sx = (T)_currentView.GetRow(e.RowHandle);
								if (sx != null)
								{
									if (i.Item2(sx))
									{
										e.RepositoryItem = i.Item1;
									}
								}
							}
						});

					// Having repository items makes the column editable even though the builder
					// was created with the same final argument as AddColumn.
					configurator.Column.OptionsColumn.AllowEdit = true;
					configurator.Column.OptionsColumn.ReadOnly = false;
				}
			}

			if (displayTextGetter is not null)
				_currentView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler((sender, e) =>
			{
				if (e.Column == configurator.Column)
					e.DisplayText = configurator.FieldValueSelector?.Invoke(_currentView.GetRow(_currentView.GetRowHandle(e.ListSourceRowIndex)) as T);
			});

			var tempColumn = _currentView.Columns[configurator.Column.Name];
			_currentView.Columns.Remove(tempColumn);

			var column = configurator.Column;

			// Registering twice for the same field name throws, because AddHandlerChangedCell uses
			// Dictionary.Add.
			if (cell_Changed is not null)
				AddHandlerChangedCell(column.FieldName, cell_Changed);

			_currentView.Columns.Add(column);

			return this;
		}

		public GridConfigurator<T> AddSelectable(bool value)
		{			
			_currentView.OptionsSelection.MultiSelect = value;
			return this;
		}

		public GridConfigurator<T> SetViewColumnAutoWidth(bool value)
		{
			_currentView.OptionsView.ColumnAutoWidth = value;
			return this;
		}

		public GridConfigurator<T> SetAutoFillColumn(string columnName)
		{
			_autoFillColumnName = columnName;
			return this;
		}

		/// <summary>
		/// Requires SetSubItems first, since _source would otherwise be null. Successive calls
		/// combine as AND, and the grid only changes once FillGridWithSourceData runs.
		/// </summary>
		public GridConfigurator<T> AddFiltering(Expression<Func<T, bool>> predicate)
		{
			_source = _source.AsQueryable().Where(predicate);
			return this;
		}

        public GridConfigurator<T> WithHighlight(Func<T, bool> ConditionalAppearanceHighlightingRows, Func<T, Color> colorHighlightingRows = null)
        {
			if (ConditionalAppearanceHighlightingRows is null) 
				return this;

            _currentView.RowStyle += new RowStyleEventHandler((sender, e) =>
            {
                // Negative handles are skipped, so only data rows with a non-negative handle are
                // styled.
                if (e.RowHandle < 0)
					return;
				
				var currentView = sender as CustomGridView;
				var currentRow = (T)currentView.GetRow(e.RowHandle);

				if (currentRow is null)
					return;

				if (ConditionalAppearanceHighlightingRows(currentRow))
				{
					// The highlight colour gets alpha 150, and red is used when no colour function
					// is given.
					e.Appearance.BackColor = Color.FromArgb(150, colorHighlightingRows?.Invoke(currentRow) ?? Color.Red);
					e.Appearance.ForeColor = Color.White;
					e.HighPriority = true;
				}

				// Selection is checked after the highlight, so a selected row always ends with the
				// selection colours: light sky blue for a data row whose parent group row is also
				// selected, blue otherwise.
				if (currentView.IsRowSelected(e.RowHandle))
				{
					int focusedRowHandle = currentView.GetParentRowHandle(e.RowHandle);

                    e.Appearance.BackColor = !currentView.IsGroupRow(e.RowHandle) && currentView.IsGroupRow(focusedRowHandle) && currentView.IsRowSelected(focusedRowHandle)
                                                    ? Color.LightSkyBlue : Color.Blue;
					e.Appearance.ForeColor = Color.White;
					e.HighPriority = true;
				}
			});

            return this;
		}

		public GridConfigurator<T> SetEditable(bool value)
        {
			_currentView.OptionsBehavior.Editable = value;
            return this;
        }

        /// <summary>
        /// _items is replaced with the source contents and bound to the grid before this returns.
        /// </summary>
        public void FillGridWithSourceData()
		{
			_items = _source.ToList();
			_currentControl.DataSource = _items;
		}

		public void ApplyColumnStatusFilter(EntityStatus status)
		{
			GridColumn targetColumn = _currentView.Columns["Active"];

			if (targetColumn == null)
				return;

			string expressionString;

			// Active and Inactive filter on the boolean Active column; any value not listed here
			// throws.
			switch (status)
			{
				case EntityStatus.Active:
					expressionString = "[Active] = True";
					break;
				case EntityStatus.Inactive:
					expressionString = "[Active] = False";
					break;
				case EntityStatus.Both:
					expressionString = "";
					break;
				default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }

			targetColumn.FilterInfo = new ColumnFilterInfo(expressionString);
		}

		/// <summary>
		/// Throws if DefaultSortInfo was never set, since ToArray is called on it directly.
		/// </summary>
		public void ApplyDefaultSortedInfo()
		{
			_currentView.SortInfo.AddRange(DefaultSortInfo.ToArray());
		}

		public void SetDefaultSortingByIdDescending()
		{
			GridColumn targetColumn = _currentView.Columns[ColumnIdName];

			// With no Id column present, one is built from the expression c => c.Id and added
			// hidden with descending sort, then looked up again by the same name; if it still
			// cannot be found, no sort is applied.
			if (targetColumn == null)
			{
				var parameter = Expression.Parameter(typeof(T), "c");
				var lambda = Expression.Lambda<Func<T, int>>(Expression.Property(parameter, typeof(LISDTO).GetMethod("get_Id")), parameter);
				AddColumn(lambda, conf => conf.WithCaption(ResourceStrings.GetString2(390535)).WithAllowSort(true).WithSortOrder(ColumnSortOrder.Descending).WithVisible(false));

				targetColumn = _currentView.Columns[ColumnIdName];
				if (targetColumn == null)
					return;
			}

			// The column is taken out of grouping before it is added as a sort column.
			targetColumn.GroupIndex = -1;

			var newColumnSortInfo = _currentView.SortInfo.Add(targetColumn, ColumnSortOrder.Descending);
		}

        public IEnumerable<T> GetSelectedItem(Expression<Func<T, bool>> predicate = null)
        {
            // GetRow runs only when the result is enumerated, so the rows read are those at the
            // selected handles at that time. The predicate is compiled and run in memory.
            var ss = _currentView.GetSelectedRows().Select(index => (T)_currentView.GetRow(index)).AsQueryable();

			if (predicate is not null)
				ss = ss.Where(predicate);
			
			return ss;
        }

        private void CurrentView_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
		{
			// Shows the grid's validation text in a dialog whose owner is the form that contains
			// the grid control.
			DialogResult msg =
				MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted,
					MessageBoxButtons.OK, e.WindowCaption, ControlExtensions.FindParentForm(_currentControl), Array.Empty<object>());
		}

		public GridConfigurator<T> SetControlView(CustomGridControl customGridControl)
		{
			_currentControl = customGridControl;
			return this;
		}

		public GridConfigurator<T> SetControlView(CustomGridView gridViewControl)
		{
			_currentView = gridViewControl;
			// Subscribing here means cell callbacks work only for the view passed to this
			// overload.
			_currentView.CellValueChanged += CurrentView_CellValueChanged;
			return this;
		}

		/// <summary>
		/// Clears all sorting and, when a column named "Name" exists, sorts it ascending. BeginSort
		/// and EndSort batch the changes into a single re-sort.
		/// </summary>
		public void ExpandRows()
        {
			_currentView.BeginSort();

			_currentView.ClearSorting();

			if (_currentView.Columns.ColumnByName("Name") is not null)
			{
				_currentView.Columns["Name"].SortOrder = ColumnSortOrder.Ascending;
			}

			_currentView.EndSort();
		}

		/// <summary>
		/// After this the list and source are null, so list members such as AddItem or VisibleIds
		/// would throw if called.
		/// </summary>
		public void Dispose()
		{
			_items?.Clear();
			_items = null;
			_source = null;
		}

		public void AddHandlerChangedCell(string name, Action<object, CellValueChangedEventArgs> cellChangedDelegate)
        {
			_cellChangedDelegates.Add(name, cellChangedDelegate);
		}

		private void CurrentView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Dispatch is keyed by the column's FieldName, which is the key AddDisplayingColumn
			// uses when it registers a callback.
			if(_cellChangedDelegates.ContainsKey(e.Column.FieldName))
				_cellChangedDelegates[e.Column.FieldName].Invoke(sender, e);
		}
	}
}
