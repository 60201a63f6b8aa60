/*
 * Exports grid data to an Excel file on a background thread, fills column display text from DTO
 * selectors, and shows, hides, enables or looks up toolbar items by name. The export either loads
 * the listed ids in batches or loads the whole query narrowed by the grid's active filter, then
 * writes only the visible columns. The path helpers search flatBarItems or barManager.Items and
 * add matches to a queue the caller owns.
 */
using DevExpress.Data.Async.Helpers;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Helpers;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class EntityGrid<TEntity, TDTO> : IReportHost, IDisposable, IGridPresenter<TDTO>
        where TEntity : LISEntity
        where TDTO : LISDTO
    {
        private async Task ExportDataAsync(
            IQueryable<TEntity> query,
            List<int> idList,
            string fileName,
            ICriteriaToExpressionConverter filterConverter)
        {
            await Task.Run(async () =>
            {
                IEnumerable<TDTO> data;
                // With ids, they are queried in chunks of 1000, so 2500 ids give three queries of
                // 1000, 1000 and 500; the grid filter is not applied here, and the chunk queries
                // run only when the export enumerates data.
                if (idList.Any())
                    data = EnumerableHelper.Split(idList, 1000).SelectMany(ids => queryModifier(query.Where(e => ids.Contains(e.Id))).ToList());
                else
                    data = (await queryModifier(query)
                        .AppendWhere(filterConverter, gridView.ActiveFilterCriteria)
                        .ToListAsync())
                        .Cast<TDTO>();

                // Captions and field names come from the same filter in the same order, so entry i
                // of each describes one column.
                var captions = gridView.Columns.Where(c => c.Visible).Select(c => c.Caption).ToList();
                var columns = gridView.Columns.Where(c => c.Visible).Select(c => c.FieldName).ToList();
                OfficeFileApiHelper.ExcelExport<TDTO>(data, captions, columns, fileName, 150, cellFormatter);
            });
        }

        private void AddCustomDisplayText<TValue>(GridColumnBuilder2<TDTO, TValue> column)
        {
            gridView.CustomColumnDisplayText += (sender, e) =>
            {
                // A separate handler is added for each column, so each one skips every column but
                // its own.
                if (e.Column != column.Column)
                    return;

                var rowHandle = gridView.GetRowHandle(e.ListSourceRowIndex);
                if (!gridView.IsDataRow(rowHandle))
                    return;

                gridView.EnsureRowLoaded(rowHandle, row =>
                {
                    // List sources pass the DTO itself; other sources pass a proxy whose
                    // OriginalRow holds the DTO.
                    if (dataSourceType == GridDataSourceType.List)
                    {
                        e.DisplayText = column.FieldValueSelector?.Invoke(row as TDTO);
                        return;
                    }

                    e.DisplayText = column.FieldValueSelector?.Invoke(
                        ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row)?.OriginalRow as TDTO);
                });
            };
        }

        private void SetItemsVisibility(
            IEnumerable<string> captions,
            BarItemVisibility visibility)
        {
            // Items are matched by Name against the given strings.
            var items = barManager
                .Items
                .Where(s => captions.Contains(s.Name));

            foreach (var item in items)
                item.Visibility = visibility;
        }

        private void DisableItems(
            IEnumerable<string> items,
            bool isEnabled)
        {
            // Passing false disables the matched items and true enables them.
            var list = barManager
                .Items
                .Where(s => items.Contains(s.Name));

            foreach (var item in list)
                item.Enabled = isEnabled;
        }

        private void EnqueueBarItemWithChildrenAsPath(
            string nextElementPath,
            Queue<LISBarItem> queue)
        {
            // First throws if no item has a child with this name; otherwise every child of that
            // parent is queued, the named item included.
            var nextElement = flatBarItems.First(bo =>
                bo.Children != null &&
                bo.Children.Any(bt => bt.Name == nextElementPath));

            nextElement.Children.ForEach(queue.Enqueue);
        }

        private void EnqueueBarItemAsPath(
            string nextElementPath,
            Queue<LISBarItem> queue)
        {
            var nextElement = flatBarItems.First(bo => bo.Name == nextElementPath);
            queue.Enqueue(nextElement);
        }

        private BarItem GetBarItem(string nextElementPath)
        {
            // Throws if barManager has no item with this name.
            return barManager.Items.First(bt => bt.Name == nextElementPath);
        }
    }
}
