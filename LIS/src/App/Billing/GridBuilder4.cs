/*
 * Wraps a DevExpress grid control and view around an in-memory list of TItem rows, with a fluent
 * setup for columns, colouring, selection, editing and filters. SetGridControl and SetGridView
 * must come first; SetAutoFillColumn and SetAllowInactive should follow before Initialize, which
 * binds an empty list. LoadAsync then replaces that list with one built from a source sequence.
 * The source is kept as the query, which FilterBy narrows and RefreshAsync materializes again.
 * Each edit to the bound list is followed by RefreshDataSource, because a plain List does not
 * notify the grid of changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing;

internal class GridBuilder4<TItem> : IEntityGrid, IDisposable where TItem : LISDTO
{
	/// <summary>
	/// The list bound to the grid control. AddItem, RemoveItems, AddRange, ClearAll and SaveAsync
	/// change it in place. Initialize, LoadAsync and RefreshAsync replace it.
	/// </summary>
	private List<TItem> feedbackSource;

	/// <summary>
	/// The source sequence given to LoadAsync, kept so that FilterBy can narrow it and RefreshAsync
	/// can build the list from it again.
	/// </summary>
	private IEnumerable<TItem> query;

	private LIS.Controls.DevExpressControls.GridControl.CustomGridControl gridControl;

	private CustomGridView gridView;

	private string groupByField;

	private const string Id = "Database Id";

	private bool _allowInactive;

	private IEnumerable<object> _dataSource;

	private GridColumnSortInfoCollection defaultSortInfo;

	private List<int> _lockedRows = new List<int>();

	/// <summary>
	/// Casts every selected row to LISDTO, so the selection must hold only data rows.
	/// </summary>
	public IEnumerable<int> SelectedIds => gridView.GetSelectedRows().Select((int row) => ((LISDTO)gridView.GetRow(row)).Id);

	/// <summary>
	/// Reads the bound list, not the view, so rows hidden by a column filter or the find panel are
	/// still included.
	/// </summary>
	public IEnumerable<int> VisibleIds => feedbackSource.Select((TItem topic) => topic.Id);

	public IEnumerable<object> OriginalItems => feedbackSource;

	/// <summary>
	/// Only stores and returns the value. The public DataSource below returns the selected rows
	/// instead.
	/// </summary>
	IEnumerable<object> IEntityGrid.DataSource
	{
		get
		{
			return _dataSource;
		}
		set
		{
			_dataSource = value;
		}
	}

	public IEnumerable<object> Items => gridView.GetSelectedRows().Select((int row) => (LISDTO)gridView.GetRow(row));

	public IEnumerable<object> DataSource => gridView.GetSelectedRows().Select((int row) => gridView.GetRow(row));

	public GridColumnSortInfoCollection DefaultSortInfo
	{
		get
		{
			return defaultSortInfo;
		}
		set
		{
			defaultSortInfo = value;
		}
	}

	/// <summary>
	/// Reads gridView and gridControl, so SetGridControl and SetGridView must have been called
	/// first. groupByField comes from SetAutoFillColumn, so that call must also come before this
	/// one.
	/// </summary>
	public void Initialize()
	{
		SortById();
		GridColumnCollection columns = gridView.Columns;
		if (columns.Select((GridColumn column) => column.Name).Contains(groupByField))
		{
			gridView.AutoFillColumn = gridView.Columns[groupByField];
		}
		feedbackSource = new List<TItem>();
		gridControl.DataSource = feedbackSource;
		gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
		// Lets the find panel search only columns that allow filtering. For example, two such
		// fields Name and Code give "Name;Code".
		gridView.OptionsFind.FindFilterColumns = string.Join(";", from column in gridView.Columns
			where column.OptionsFilter.AllowFilter
			select column.FieldName);
		// Bound values the view rejects are reported in a dialog over the parent form; see
		// Custom_InvalidValueException.
		gridView.InvalidValueException += Custom_InvalidValueException;
	}

	public void AddItem(object rowItem)
	{
		if (!(rowItem is TItem))
		{
			return;
		}
		// Contains uses the item's Equals, so an item already in the list is skipped without a
		// message.
		if (feedbackSource.Contains((TItem)rowItem))
		{
			return;
		}
		TItem candidateItem = (TItem)rowItem;
		// Unless inactive items are allowed, an inactive item is refused with a message and the
		// list is not changed.
		if (!_allowInactive && !candidateItem.Active)
		{
			Form parentForm = ControlExtensions.FindParentForm(gridControl);
			MessageDialogs.ShowMessage(ResourceStrings.GetString2(369250), ReviewStage.Rejected, MessageBoxButtons.OK, "", parentForm, Array.Empty<object>());
		}
		else
		{
			feedbackSource.Add((TItem)rowItem);
			Update();
		}
	}

	/// <summary>
	/// Adds the given items to the bound list and skips any already in it. When inactive items are
	/// not allowed, they are left out and one message is shown if any were present. Every element
	/// must be a TItem, or the Cast throws.
	/// </summary>
	public void RemoveItems(IEnumerable<object> selectedItems)
	{
		List<TItem> selectedItemList = selectedItems.Cast<TItem>().ToList();
		IEnumerable<TItem> inactiveItems = selectedItemList.Where((TItem i) => !i.Active);
		if (!_allowInactive && inactiveItems.Any())
		{
			Form parentForm = ControlExtensions.FindParentForm(gridControl);
			MessageDialogs.ShowMessage(ResourceStrings.GetString2(388689), ReviewStage.Rejected, MessageBoxButtons.OK, "", parentForm, Array.Empty<object>());
		}
		foreach (TItem item in selectedItemList.Except(_allowInactive ? Enumerable.Empty<TItem>() : inactiveItems).Where((TItem candidate) => !feedbackSource.Contains(candidate)))
		{
			feedbackSource.Add(item);
		}
		Update();
	}

	/// <summary>
	/// A lazy iterator: each row object is read and passed to the selector only while the result is
	/// being enumerated. A row that is not a TRow makes the cast throw.
	/// </summary>
	public IEnumerable<object> SelectBy<TRow>(Func<TRow, object> newRowFieldValueSelector)
	{
		for (int i = 0; i < gridView.RowCount; i++)
		{
			TRow rowData = (TRow)gridView.GetRow(i);
			object fieldValue = newRowFieldValueSelector(rowData);
			yield return fieldValue;
		}
	}

	/// <summary>
	/// Removes each given TItem from the bound list and ignores elements of other types. The grid
	/// is refreshed once, after all removals.
	/// </summary>
	public void AddRange(IEnumerable<object> selectedItems)
	{
		foreach (object item in selectedItems)
		{
			if (item is TItem)
			{
				feedbackSource.Remove((TItem)item);
			}
		}
		Update();
	}

	public void ClearAll()
	{
		feedbackSource.Clear();
		Update();
	}

	public void Refresh()
	{
		gridView.ClearSelection();
	}

	/// <summary>
	/// Puts each given item at the position of the list entry with the same Id, so the list order
	/// stays the same while the entries are swapped. If no entry has that Id, FindIndex gives -1
	/// and RemoveAt throws, and that exception comes back as a faulted task.
	/// </summary>
	public Task SaveAsync(IEnumerable<object> sortedItems)
	{
		// Runs on the calling thread, which is expected to be the UI thread that owns the grid
		// control.
		return RunOnCallerThread(delegate
		{
			foreach (TItem sortedItem in sortedItems.Cast<TItem>().ToList())
			{
				int index = feedbackSource.FindIndex((TItem t) => t.Id == sortedItem.Id);
				feedbackSource.RemoveAt(index);
				feedbackSource.Insert(index, sortedItem);
			}
			Update();
		});
	}

	/// <summary>
	/// idFieldName is not read. The list is built from the sequence now, but the sequence itself is
	/// kept as the query for later rebuilds.
	/// </summary>
	public GridBuilder4<TItem> LoadAsync(IEnumerable<TItem> items, string idFieldName = "Id")
	{
		query = items;
		// The list is loaded on the calling thread and bound to the grid before this returns.
		feedbackSource = items.ToList();
		gridControl.DataSource = feedbackSource;
		return this;
	}

	public GridBuilder4<TItem> MakeReadOnly()
	{
		gridView.OptionsBehavior.ReadOnly = true;
		return this;
	}

	/// <summary>
	/// Any column with the builder's name is removed before the new one is added, so a repeated
	/// call replaces the column. Each call adds its own handlers to the view and leaves earlier
	/// ones in place.
	/// </summary>
	public GridBuilder4<TItem> AddEditableColumn<TProperty>(Expression<Func<TItem, TProperty>> fieldSelector, Action<GridColumnBuilder2<TItem, TProperty>> additionalConfig = null, Action<object, CustomRowCellEditEventArgs> rowCellEditAction = null, Func<TProperty, string> fieldValueSelector = null, Func<TItem, string> displayValueSelector = null)
	{
		GridColumnBuilder2<TItem, TProperty> columnBuilder = new GridColumnBuilder2<TItem, TProperty>(fieldSelector, fieldValueSelector, null, null, null, null, null, displayValueSelector, true);
		additionalConfig?.Invoke(columnBuilder);
		if (rowCellEditAction != null)
		{
			// The edit action is added as a handler for every column, not only this one.
			gridView.CustomRowCellEdit += rowCellEditAction.Invoke;
		}
		if (fieldValueSelector != null)
		{
			gridView.CustomColumnDisplayText += delegate(object sender, CustomColumnDisplayTextEventArgs args)
			{
				if (args.Column == columnBuilder.Column)
				{
					int rowHandle = gridView.GetRowHandle(args.ListSourceRowIndex);
					// The display text is set inside the callback, which runs when the row object
					// is available.
					gridView.EnsureRowLoaded(rowHandle, delegate(object row)
					{
						// If the row is a proxy from an async data source, the original row is
						// taken from it before the selector runs, so a non-TItem row gives the
						// selector a null argument.
						args.DisplayText = columnBuilder.FieldValueSelector?.Invoke(((row as ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow ?? row) as TItem);
					});
				}
			};
		}
		GridColumn existingColumn = gridView.Columns[columnBuilder.Column.Name];
		gridView.Columns.Remove(existingColumn);
		gridView.Columns.Add(columnBuilder.Column);
		return this;
	}

	/// <summary>
	/// Same as AddEditableColumn except for the final builder flag and the display text. Here the
	/// row is passed to the selector without unwrapping an async proxy, so a proxied row gives the
	/// selector null.
	/// </summary>
	public GridBuilder4<TItem> AddColumn<TProperty>(Expression<Func<TItem, TProperty>> fieldSelector, Action<GridColumnBuilder2<TItem, TProperty>> additionalConfig = null, Action<object, CustomRowCellEditEventArgs> rowCellEditAction = null, Func<TProperty, string> fieldValueSelector = null, Func<TItem, string> displayValueSelector = null)
	{
		GridColumnBuilder2<TItem, TProperty> columnBuilder = new GridColumnBuilder2<TItem, TProperty>(fieldSelector, fieldValueSelector, null, null, null, null, null, displayValueSelector, false);
		additionalConfig?.Invoke(columnBuilder);
		if (rowCellEditAction != null)
		{
			gridView.CustomRowCellEdit += rowCellEditAction.Invoke;
		}
		if (fieldValueSelector != null)
		{
			gridView.CustomColumnDisplayText += delegate(object sender, CustomColumnDisplayTextEventArgs args)
			{
				if (args.Column == columnBuilder.Column)
				{
					int rowHandle = gridView.GetRowHandle(args.ListSourceRowIndex);
					gridView.EnsureRowLoaded(rowHandle, delegate(object row)
					{
						args.DisplayText = columnBuilder.FieldValueSelector?.Invoke(row as TItem);
					});
				}
			};
		}
		GridColumn existingColumn = gridView.Columns[columnBuilder.Column.Name];
		gridView.Columns.Remove(existingColumn);
		gridView.Columns.Add(columnBuilder.Column);
		return this;
	}

	/// <summary>
	/// Adds a default repository item before additionalConfig runs, so RepositoryItems is not empty
	/// unless the config removes it. The column is then made editable.
	/// </summary>
	public GridBuilder4<TItem> AddColumnWithRepositoryItems<TProperty>(Expression<Func<TItem, TProperty>> fieldSelector, Action<GridColumnBuilder2<TItem, TProperty>> additionalConfig = null, Action<object, CustomRowCellEditEventArgs> rowCellEditAction = null, Func<TProperty, string> fieldValueSelector = null, Func<TItem, string> displayValueSelector = null)
	{
		GridColumnBuilder2<TItem, TProperty> columnBuilder = new GridColumnBuilder2<TItem, TProperty>(fieldSelector, fieldValueSelector, null, null, null, null, null, displayValueSelector, true);
		columnBuilder.AddRepositoryItem(CommentFlags.None, null);
		additionalConfig?.Invoke(columnBuilder);
		if (columnBuilder.RepositoryItems.Any())
		{
			foreach (Tuple<RepositoryItem, Func<TItem, bool>> repositoryItem in columnBuilder.RepositoryItems)
			{
				gridControl.RepositoryItems.Add(repositoryItem.Item1);
				if (repositoryItem.Item2 != null)
				{
					// A handler is added for each repository item that has a predicate. Handlers
					// run in the order they were added, so when several predicates match a row,
					// the last one's editor is used.
					gridView.CustomRowCellEdit += delegate(object sender, CustomRowCellEditEventArgs args)
					{
						if (args.Column == columnBuilder.Column)
						{
							TItem rowRecord = (TItem)gridView.GetRow(args.RowHandle);
							if (rowRecord != null && repositoryItem.Item2(rowRecord))
							{
								args.RepositoryItem = repositoryItem.Item1;
							}
						}
					};
				}
				columnBuilder.Column.OptionsColumn.AllowEdit = true;
				columnBuilder.Column.OptionsColumn.ReadOnly = false;
			}
		}
		if (fieldValueSelector != null)
		{
			gridView.CustomColumnDisplayText += delegate(object sender, CustomColumnDisplayTextEventArgs args)
			{
				if (args.Column == columnBuilder.Column)
				{
					// The selector receives the row item for the cell, not the cell value.
					args.DisplayText = columnBuilder.FieldValueSelector?.Invoke(gridView.GetRow(gridView.GetRowHandle(args.ListSourceRowIndex)) as TItem);
				}
			};
		}
		GridColumn existingColumn = gridView.Columns[columnBuilder.Column.Name];
		gridView.Columns.Remove(existingColumn);
		gridView.Columns.Add(columnBuilder.Column);
		return this;
	}

	public GridBuilder4<TItem> SetMultiSelect(bool value)
	{
		gridView.OptionsSelection.MultiSelect = value;
		return this;
	}

	public GridBuilder4<TItem> SetColumnAutoWidth(bool value)
	{
		gridView.OptionsView.ColumnAutoWidth = value;
		return this;
	}

	public GridBuilder4<TItem> SetAllowInactive(bool value)
	{
		_allowInactive = value;
		return this;
	}

	public GridBuilder4<TItem> SetAutoFillColumn(string value)
	{
		groupByField = value;
		return this;
	}

	/// <summary>
	/// The cast assumes the query is an IQueryable. The filter reaches the grid only after
	/// RefreshAsync builds the list again.
	/// </summary>
	public GridBuilder4<TItem> FilterBy(Expression<Func<TItem, bool>> filter)
	{
		query = (query as IQueryable<TItem>).Where(filter);
		return this;
	}

	public GridBuilder4<TItem> HighlightRows(Func<TItem, bool> filter, Func<TItem, Color> rowColorFunc = null)
	{
		if (filter == null)
		{
			return this;
		}
		// Only data rows (handle 0 or greater) are styled. A matching row gets its colour at alpha
		// 150 of 255, or Color.Red at alpha 150 when rowColorFunc is null.
		gridView.RowStyle += delegate(object sender, RowStyleEventArgs args)
		{
			if (args.RowHandle >= 0)
			{
				CustomGridView view = sender as CustomGridView;
				TItem rowRecord = (TItem)view.GetRow(args.RowHandle);
				if (rowRecord != null)
				{
					if (filter(rowRecord))
					{
						args.Appearance.BackColor = Color.FromArgb(150, rowColorFunc?.Invoke(rowRecord) ?? Color.Red);
						args.Appearance.ForeColor = Color.White;
						args.HighPriority = true;
					}
					// Selection colour runs after the match colour and overrides it. A data row
					// inside a selected group row is light sky blue; any other selected row is
					// blue.
					if (view.IsRowSelected(args.RowHandle))
					{
						int parentRowHandle = view.GetParentRowHandle(args.RowHandle);
						args.Appearance.BackColor = ((!view.IsGroupRow(args.RowHandle) && view.IsGroupRow(parentRowHandle) && view.IsRowSelected(parentRowHandle)) ? Color.LightSkyBlue : Color.Blue);
						args.Appearance.ForeColor = Color.White;
						args.HighPriority = true;
					}
				}
			}
		};
		return this;
	}

	public GridBuilder4<TItem> SetEditable(bool value)
	{
		gridView.OptionsBehavior.Editable = value;
		return this;
	}

	/// <summary>
	/// Builds the list from the query and binds it, so filters added through FilterBy take effect.
	/// LoadAsync must have set the query first.
	/// </summary>
	public void RefreshAsync()
	{
		// The list is loaded on the calling thread and bound to the grid.
		List<TItem> items = GetItemsAsync();
		gridControl.DataSource = items;
	}

	/// <summary>
	/// Does nothing when there is no column named "Active". Otherwise the column filter is
	/// replaced, and Both passes an empty string to clear it.
	/// </summary>
	public void SetStatus(EntityStatus status)
	{
		GridColumn gridColumn = gridView.Columns["Active"];
		if (gridColumn == null)
		{
			return;
		}
		string value = "";
		switch (status)
		{
		case EntityStatus.Active:
			// Rows with a null Active value count as active, because the second condition matches
			// them.
			value = "[Active] = true OR [Active] Is Null";
			break;
		case EntityStatus.Inactive:
			value = "[Active] = false";
			break;
		case EntityStatus.Both:
			value = "";
			break;
		default:
			throw new ArgumentOutOfRangeException("status", status, null);
		}
		gridColumn.FilterInfo = new ColumnFilterInfo(value);
	}

	/// <summary>
	/// Appends to the view's current sort, so calling this twice adds the default entries twice.
	/// DefaultSortInfo must be set first.
	/// </summary>
	public void ApplySortInfo()
	{
		gridView.SortInfo.AddRange(DefaultSortInfo.ToArray());
	}

	/// <summary>
	/// If the view has no "Database Id" column, a hidden Id column is added and looked up again. If
	/// it is still not found, nothing is sorted. Otherwise the column is ungrouped and a descending
	/// sort on it is added.
	/// </summary>
	public void SortById()
	{
		GridColumn gridColumn = gridView.Columns["Database Id"];
		if (gridColumn == null)
		{
			Expression<Func<TItem, int>> fieldSelector = (TItem i) => i.Id;
			AddEditableColumn(fieldSelector, delegate(GridColumnBuilder2<TItem, int> c)
			{
				c.WithCaption("Id").WithAllowSort(true).WithSortOrder(ColumnSortOrder.Descending).WithVisible(false);
			});
		}
		if (gridColumn == null)
		{
			gridColumn = gridView.Columns["Database Id"];
			if (gridColumn == null)
			{
				return;
			}
		}
		gridColumn.GroupIndex = -1;
		GridColumnSortInfo gridColumnSortInfo = gridView.SortInfo.Add(gridColumn, ColumnSortOrder.Descending);
	}

	/// <summary>
	/// The selected row handles are read now. Rows are fetched, and the filter applied, only when
	/// the result is enumerated.
	/// </summary>
	public IEnumerable<TItem> GetSelectedItems(Expression<Func<TItem, bool>> filter = null)
	{
		IQueryable<TItem> queryable = gridView.GetSelectedRows().Select((int row) => (TItem)gridView.GetRow(row)).AsQueryable();
		if (filter != null)
		{
			queryable = queryable.Where(filter);
		}
		return queryable;
	}

	private void Custom_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
	{
		Form parentForm = ControlExtensions.FindParentForm(gridControl);
		MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted, MessageBoxButtons.OK, e.WindowCaption, parentForm, Array.Empty<object>());
	}

	public GridBuilder4<TItem> SetGridControl(LIS.Controls.DevExpressControls.GridControl.CustomGridControl customGridControl)
	{
		gridControl = customGridControl;
		return this;
	}

	public GridBuilder4<TItem> SetGridView(CustomGridView view)
	{
		gridView = view;
		return this;
	}

	public bool AllowInactive
	{
		get
		{
			return _allowInactive;
		}
		set
		{
			_allowInactive = value;
		}
	}

	/// <summary>
	/// Clears and drops the lists and the query but leaves the grid control, the view and their
	/// event handlers as they are.
	/// </summary>
	public void Dispose()
	{
		feedbackSource?.Clear();
		feedbackSource = null;
		_lockedRows?.Clear();
		_lockedRows = null;
		query = null;
	}

	/// <summary>
	/// Assigns the built list to feedbackSource too, so later calls such as AddItem and ClearAll
	/// work on the list that RefreshAsync binds.
	/// </summary>
	private List<TItem> GetItemsAsync()
	{
		return feedbackSource = query.ToList();
	}

	/// <summary>
	/// Runs the action right away on the current thread. An exception is returned as a faulted task
	/// instead of being thrown, so callers only see it when they await or inspect the task.
	/// </summary>
	private static Task RunOnCallerThread(Action action)
	{
		try
		{
			action();
			return Task.CompletedTask;
		}
		catch (Exception ex)
		{
			return Task.FromException(ex);
		}
	}

	private void Update()
	{
		gridControl.RefreshDataSource();
	}
}
