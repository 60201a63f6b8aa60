/*
 * Turns grid selections into data row handles. Group rows are walked recursively through their
 * child handles until only non-group rows remain. GetSelectedDataRows and GetSelectedDataRowsOf
 * expand each selected group through the matching walker, merge the result with directly selected
 * rows and drop duplicates. The GridView and CustomGridView variants follow the same steps. A
 * separate helper turns the grid's callback-based cell read into a Task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Billing;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace LIS.Express.Core.Extensions
{
    public static class GridViewExtensions
    {
        public static IEnumerable<int> GetAllGroupChildren(this DevExpress.XtraGrid.Views.Grid.GridView gridView,
            int groupRowHandle)
        {
            // This is an iterator method, so the ArgumentNullException is thrown only when
            // enumeration starts, not when the method is called.
            if (gridView is null)
            {
                throw new ArgumentNullException(nameof(gridView));
            }

            // A handle that is invalid or belongs to a data row yields an empty sequence, so a
            // plain row handle passed here is not returned itself.
            if (!gridView.IsValidRowHandle(groupRowHandle) || !gridView.IsGroupRow(groupRowHandle))
            {
                yield break;
            }

            var childRowCount = gridView.GetChildRowCount(groupRowHandle);
            for (var i = 0; i < childRowCount; i++)
            {
                var rowHandle = gridView.GetChildRowHandle(groupRowHandle, i); // Получаем дочерний handle
                // Nested groups are descended one level per recursive call, so only leaf data rows
                // reach the caller.
                if (gridView.IsGroupRow(rowHandle))
                {
                    // Рекурсивный вызов
                    foreach (var childRowHandle in gridView.GetAllGroupChildren(rowHandle))
                    {
                        yield return childRowHandle;
                    }
                }
                else
                {
                    yield return rowHandle;
                }
            }
        }

        internal static IEnumerable<int> GetAllGroupChildrenOf(this CustomGridView grid, int groupRowHandle)
        {
            if (grid is null)
            {
                throw new ArgumentNullException(nameof(grid));
            }

            // Same rule as the GridView walker: anything that is not a valid group row yields
            // nothing.
            if (!grid.IsValidRowHandle(groupRowHandle) || !grid.IsGroupRow(groupRowHandle))
            {
                yield break;
            }

            var childRowCount = grid.GetChildRowCount(groupRowHandle);
            for (var i = 0; i < childRowCount; i++)
            {
                var rowHandle = grid.GetChildRowHandle(groupRowHandle, i);
                if (grid.IsGroupRow(rowHandle))
                {
                    foreach (var childRowHandle in grid.GetAllGroupChildrenOf(rowHandle))
                    {
                        yield return childRowHandle;
                    }
                }
                else
                {
                    yield return rowHandle;
                }
            }
        }

        public static IEnumerable<int> GetSelectedDataRows(this DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            if (gridView is null)
            {
                throw new ArgumentNullException(nameof(gridView));
            }

            // The selection can hold a group and some of its own children at once, so the expanded
            // list may repeat handles.
            var originalParams = gridView.GetSelectedRows();
            var list = new List<int>();
            foreach (var item in originalParams)
            {
                if (gridView.IsGroupRow(item))
                {
                    list.AddRange(gridView.GetAllGroupChildren(item));
                    continue;
                }

                list.Add(item);
            }

            // Distinct keeps the first occurrence of each handle. For example, a selected group
            // with children 3 and 5 plus a selected row 5 gives 3, 5, 5, which becomes 3, 5.
            return list.Distinct();
        }

        internal static IEnumerable<int> GetSelectedDataRowsOf(this CustomGridView grid)
        {
            if (grid is null)
            {
                throw new ArgumentNullException(nameof(grid));
            }

            var originalParams = grid.GetSelectedRows();
            var list = new List<int>();
            foreach (var item in originalParams)
            {
                if (grid.IsGroupRow(item))
                {
                    list.AddRange(grid.GetAllGroupChildrenOf(item));
                    continue;
                }

                list.Add(item);
            }

            return list.Distinct();
        }

        public static async Task<T> GetRowCellValueAsync<T>(this GridView gridView, int rowHandle, string fieldName)
        {
            var tcs = new TaskCompletionSource<T>();

            // When the value is not loaded yet, the grid returns a placeholder and later delivers
            // the value through the callback, which casts it to T and completes the task.
            object result = gridView.GetRowCellValue(rowHandle, fieldName, t => tcs.SetResult((T) t));

            // A real value is available at once, so the task is completed here and the await below
            // returns without waiting.
            if (!(result is DevExpress.Data.NotLoadedObject))
            {
                tcs.SetResult((T) result);
            }

            return await tcs.Task;
        }
    }
}
