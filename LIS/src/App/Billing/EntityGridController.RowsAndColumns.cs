/*
 * Wraps a DevExpress grid view and its control for one DTO type, covering row reads, selection,
 * filtering, editing the bound list, bar item registration and report or Excel output. Most
 * methods read or change the shared GridView and GridControl directly, so a change made by one,
 * such as a filter or selection, shapes what the next returns. Several paths act only when
 * DataSourceType is List and the DataSource is a List of TDTO; otherwise they do nothing, throw,
 * or return an empty list. Bar items, editability rules and registered filters go into shared
 * collections for other parts of the class to use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityGridController<TEntity, TDTO> : IReportableGrid, IDisposable, IGridController<TDTO> where TEntity : LISDTO where TDTO : LISDTO
    {
        // Methods
        public void CollapseAll()
        {
            // If the column is missing, an Id column is built and added, then looked up again; if
            // it still can't be found, the method stops without changing the view.
            GridColumn column = GridView.Columns[ResourceStrings.GetString2(82514)];

            if (column == null)
            {
                ParameterExpression parameter = Expression.Parameter(typeof(TDTO), ResourceStrings.GetString2(6503));
                // The lambda x => x.Id is built by hand from LISDTO's Id property, which works for
                // any TDTO because the type constraint guarantees that base class.
                Expression<Func<TDTO, int>> idExpression = Expression.Lambda<Func<TDTO, int>>(Expression.Property(parameter, typeof(LISDTO).GetProperty(nameof(LISDTO.Id))), parameter);
                AddColumn<int>(idExpression, ApplyIntSort, null, null, null, false, Priority2.None, null, false);

                column = GridView.Columns[ResourceStrings.GetString2(82514)];

                if (column == null)
                {
                    return;
                }
            }
            // Ungrouping comes before the sort is added, so rows are ordered by this column
            // instead of being grouped by it.
            column.GroupIndex = -1;
            GridView.SortInfo.Add(column, ColumnSortOrder.Descending);
        }

        public void PrintReport(System.Windows.Forms.Form parentForm, MIVITIX.Core.Shared.Enums.ReportTypeEnum reportType, MIVITIX.Core.Shared.Enums.ReportFormat reportFormat, Dictionary<string, object> parameters, bool useVisibleRows = false)
        {
            // With no selection the report falls back to the visible rows, so for example zero
            // selected rows still prints every row in view.
            useVisibleRows = useVisibleRows || GridView.SelectedRowsCount == 0;
            var @enum = (!useVisibleRows) ? SelectedRowIds : VisibleRowIds;
            PrintReport(parentForm, @enum, reportType, reportFormat, parameters);
        }

        public void SaveLayout()
        {
            // Clearing first and then selecting all leaves every row selected, whatever the
            // selection was before.
            GridView.ClearSelection();
            GridView.SelectAll();
        }

        public void ResetColumns()
        {
            GridView.ClearSelection();
        }

        public DevExpress.XtraBars.BarItem FindBarItem(string barItemName)
        {
            return barItems.SingleOrDefault((DevExpress.XtraBars.BarItem x) => x.Name == barItemName);
        }

        public void ClearSelection3()
        {
            BindGridData();

            GridControl.RefreshDataSource();
        }

        public void InsertAt2(TDTO item, int index)
        {
            // The pattern match both checks the type and yields the list; DataSource is set again
            // and the view refreshed so the inserted row shows. An index outside 0 to Count makes
            // List.Insert throw.
            if (DataSourceType == GridDataSourceType.List && GridControl.DataSource is List<TDTO> entities)
            {
                entities.Insert(index, item);

                GridControl.DataSource = entities;
                GridView.RefreshData();
            }
        }

        public void Append2(TDTO item)
        {
            if (DataSourceType == GridDataSourceType.List && GridControl.DataSource is List<TDTO> entities)
            {
                entities.Add(item);

                GridControl.DataSource = entities;
                GridView.RefreshData();
            }
        }

        public IEnumerable<TDTO> GetRows()
        {
            if (DataSourceType != GridDataSourceType.List)
            {
                // Without a list source, rows come through their view handles, nulls are dropped
                // and the result is copied with ToList. The list branch below is lazy, so it reads
                // the selection only when enumerated.
                return GridView.GetSelectedRows().Select(idx => GetRowByHandle(idx)).Where(x => x != null).Select(x => x as TDTO).ToList();
            }
            return LIS.Express.Core.Extensions.GridViewExtensions.GetSelectedDataRows(GridView)
                   .Select(idx => GetRowAt(idx))
                   .Where(x => x != null)
                   .Cast<TDTO>();
        }

        public IEnumerable<TDTO> GetVisibleRows()
        {
            if (DataSourceType != GridDataSourceType.List)
            {
                // Mapping view rows to list indices only works when the source is an indexable
                // list.
                throw new Exception("This method is only valid for Lists");
            }
            var dataSourceRows = GridControl.DataSource as IList<TDTO>;
            List<TDTO> visibleRows = new List<TDTO>();
            // Walking view handles in order makes the result follow the grid's sort and filter.
            // For example, with list [A,B,C] sorted descending, handle 0 maps to index 2, so C
            // comes first.
            for (int viewRowHandle = 0; viewRowHandle < GridView.DataRowCount; viewRowHandle++)
            {
                int dataSourceIndex = GridView.GetDataSourceRowIndex(viewRowHandle);
                TDTO val = dataSourceRows[dataSourceIndex];
                visibleRows.Add(val);
            }
            return visibleRows;
        }

        public IEnumerable<int> GetRowHandles()
        {
            return SelectedRowIds;
        }

        public void SelectRows(IEnumerable<int> ids)
        {
            var dataSourceRows = GridControl.DataSource as IList<TDTO>;
            for (int listIndex = 0; listIndex < dataSourceRows.Count; listIndex++)
            {
                // A row hidden by a filter gets InvalidRowHandle and is skipped. Each match is
                // focused and then selected, so the last match in list order ends up focused.
                int rowHandle = GridView.GetRowHandle(listIndex);
                if (ids.Contains(dataSourceRows[listIndex].Id) && rowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                {
                    GridView.FocusedRowHandle = rowHandle;
                    GridView.SelectRow(GridView.FocusedRowHandle);
                }
            }
        }

        public IEnumerable<TValue> GetColumnValues<TValue>(string fieldName)
        {
            // This is lazy, and Cast throws when a cell's boxed type differs from TValue, for
            // example a boxed int read as long.
            return GridView.GetSelectedRows()
                   .Select(x => GridView.GetRowCellValue(x, fieldName))
                   .Cast<TValue>();
        }

        public void SetEditabilityRule(Func<bool> rule)
        {
            // Rules are only appended; adding the same delegate twice keeps both.
            guards.Add(rule);
        }

        public void Append2(IList<TDTO> items)
        {
            if (DataSourceType == GridDataSourceType.List)
            {
                (GridControl.DataSource as List<TDTO>).AddRange(items);

                GridView.RefreshData();
            }
        }

        public void RemoveMatching(Predicate<TDTO> match)
        {
            if (DataSourceType == GridDataSourceType.List)
            {
                int removedCount = (GridControl.DataSource as List<TDTO>).RemoveAll(match);

                GridView.RefreshData();
            }
        }

        public void SetColumnFormat(string columnName, string filterString)
        {
            // The filter string replaces the column's current filter and must be DevExpress
            // criteria text.
            GridView.Columns[columnName].FilterInfo = new ColumnFilterInfo(filterString);
        }

        public void SetCellValue(string fieldName, object value)
        {
            int[] selectedRows = GridView.GetSelectedRows();
            GridColumn column = GridView.Columns[fieldName];
            // An unknown column throws before any cell is written; with no selected rows nothing
            // changes.
            if (column == null)
            {
                throw new Exception("Column is not defined in gridview");
            }
            int[] rowsToUpdate = selectedRows;
            foreach (int rowHandle in rowsToUpdate)
            {
                GridView.SetRowCellValue(rowHandle, column, value);
            }
        }

        public void SetColumnProperty(string columnName, string displayText, object value, bool clearFilters = false)
        {
            if (clearFilters)
            {
                GridView.ClearColumnsFilter();
            }
            // BinaryOperator builds the criteria columnName = value, and a null display text
            // becomes empty. The condition joins the active filter alongside existing ones unless
            // clearFilters cleared them first.
            ViewColumnFilterInfo filterInfo = new ViewColumnFilterInfo(GridView.Columns[columnName], new ColumnFilterInfo(new BinaryOperator(columnName, value).ToString(), displayText ?? ""));
            int filterIndex = GridView.ActiveFilter.Add(filterInfo);
        }

        public DevExpress.XtraGrid.Views.Grid.GridView GetGridView()
        {
            return GridView;
        }

        public IList<TDTO> GetRowList()
        {
            if (DataSourceType == GridDataSourceType.List)
            {
                // The live bound list is returned, so changes to it reach the grid after a
                // refresh. Other sources get a new empty list.
                return GridControl.DataSource as List<TDTO>;
            }
            return new List<TDTO>();
        }

        public int GetRowCount() => GridView.DataRowCount;

        /// <summary>
        /// GetVisibleRows throws for sources that are not lists, so nothing is exported then.
        /// </summary>
        public void ExportToFile(System.Windows.Forms.Form ownerForm, IEnumerable<int> selectedIds, string filePath)
        {
            // The rows in view (only the selected ids when some are given) go to an Excel file.
            GridRowsExport.ToExcel(GridView, GetVisibleRows().Where(r => !selectedIds.Any() || selectedIds.Contains(r.Id)), filePath);
        }

        public int GetVisibleRowCount()
        {
            // Returns the number of selected rows.
            return GridView.SelectedRowsCount;
        }

        public void ClearFilters()
        {
            // Only the focused row handle changes; filters are left as they are.
            GridView.FocusedRowHandle = int.MinValue;
        }

        public EntityGridController<TEntity, TDTO> AddBarItem(LISBarItem item)
        {
            // The item tree is flattened breadth first, each parent before its children, with
            // every child's ParentName set to its parent's Name. For example, A with children B
            // and C, where B has D, is added as A, B, C, D. The method returns this for chaining.
            if (!item.Children.Any())
            {
                barItemSources.Add(item);
            }
            else
            {
                Queue<LISBarItem> queue = new Queue<LISBarItem>();
                barItemSources.Add(item);
                item.Children.ForEach(delegate (LISBarItem x)
                {
                    x.ParentName = item.Name;
                    queue.Enqueue(x);
                });
                while (queue.Any())
                {
                    LISBarItem current = queue.Dequeue();
                    barItemSources.Add(current);
                    foreach (LISBarItem child in current.Children)
                    {
                        child.ParentName = current.Name;
                        queue.Enqueue(child);
                    }
                }
            }
            return this;
        }

        public EntityGridController<TEntity, TDTO> RegisterFilter<TValue>(GridMode mode, Expression<Func<TDTO, TValue>> expression, Action<IList<TDTO>> onChanged = null)
        {
            // The parameter name and its dot are cut from the body text. For x => x.Amount the
            // body is "x.Amount", and cutting 1 + 1 characters leaves "Amount"; a nested path
            // gives "Customer.Name".
            string text = expression.Body.ToString().Substring(expression.Parameters[0].Name.Length + 1);
            lastBodyText = text;
            // Only Default mode adds a tracker; other modes just record the text.
            if (mode == GridMode.Default)
            {
                entityCache.Add(mode, new GridRowDragTracker<TEntity, TDTO>(onChanged));
            }
            return this;
        }
    }
}
