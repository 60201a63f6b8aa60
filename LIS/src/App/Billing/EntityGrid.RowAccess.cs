/*
 * Provides the grid presenter's row-level operations on the DevExpress grid view: showing or
 * hiding columns, emptying the bound data, selecting rows by Id, and reading rows, cells and
 * DataRows through row handles. Unbind and SelectRowsWhere depend on which kind of data source is
 * bound, tracked by dataSourceType, and handle only a list of TDTO or a DataTable.
 * NotifyRowChanged unwraps async proxy rows before raising RowActivated with the DTO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraGrid.Columns;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Utils;

namespace App.Billing
{
    internal partial class EntityGrid<TEntity, TDTO> : IReportHost, IDisposable, IGridPresenter<TDTO>
        where TDTO : LISDTO
        where TEntity : LISEntity
    {
        public void SortByColumn<TProp>(System.Linq.Expressions.Expression<Func<TDTO, TProp>> property, bool isVisible)
        {
            // The lambda's property name is used as the column key, so a column with that field
            // name must exist; only its visibility changes.
            string propertyName = TypeUtils.GetPropertyName(property);
            gridView.Columns[propertyName].Visible = isVisible;
        }

        public void Unbind()
        {
            // List mode swaps in a new empty list. DataTable mode empties the bound table in place
            // and keeps its columns. Any other mode, or DataTable mode whose source is not a
            // DataTable, ends at the exception.
            if (dataSourceType == GridDataSourceType.List)
            {
                Grid.DataSource = new List<TDTO>();
                return;
            }
            else if (dataSourceType == GridDataSourceType.DataTable)
            {
                var dtSource = gridControl.DataSource as DataTable;

                if (dtSource != null)
                {
                    dtSource.Clear();
                    return;
                }
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Проверка доступности инструмента
        /// </summary>
        public bool CanClose(GridMode mode)
        {
            // True only when a lookup entry is cached for this mode.
            return lookupCache.ContainsKey(mode);
        }

        /// <summary>
        /// Выделить записи из данных грида по списку Id
        /// </summary>
        public void SelectRowsWhere(IEnumerable<int> ids, System.Predicate<TDTO> filter)
        {
            // The set makes each Id test constant-time and folds duplicate Ids into one.
            var idList = new HashSet<int>(ids);

            IList<TDTO> items = gridControl.DataSource as IList<TDTO>;
            // Any other kind of data source leaves the current selection untouched.
            if (items == null)
            {
                return;
            }

            // The update lock batches all selection changes into one repaint, and the finally
            // block releases it even if the filter throws.
            gridView.BeginUpdate();
            try
            {
                gridView.ClearSelection();
                gridView.OptionsSelection.MultiSelect = true;
                for (int index = 0; index < items.Count; index++)
                {
                    TDTO item = items[index];
                    if (!idList.Contains(item.Id))
                    {
                        continue;
                    }

                    if (filter != null && !filter(item))
                    {
                        continue;
                    }

                    // Maps the data-source index to a row handle, and negative handles are
                    // skipped. For example, ids {3,7} with a null filter over items with Ids 1, 3
                    // and 7 selects the rows at indices 1 and 2.
                    int rowHandle = gridView.GetRowHandle(index);
                    if (rowHandle >= 0)
                    {
                        gridView.SelectRow(rowHandle);
                    }
                }
            }
            finally
            {
                gridView.EndUpdate();
            }
        }

        private bool IsColumnNamed(GridColumn gridColumn)
        {
            // Case-sensitive, ordinal comparison against the columnName field.
            return gridColumn.Name.Equals(columnName);
        }

        /// <summary>
        /// Подогнать размер колонок
        /// </summary>
        private void OnBestFitRequested(object sender, EventArgs e)
        {
            gridView.BestFitColumns();
        }

        private DataRow GetDataRowByHandle(int rowHandle)
        {
            return gridView.GetDataRow(rowHandle);
        }

        private void NotifyRowChanged(object row)
        {
            // A null row raises nothing.
            if (row != null)
            {
                // This cast throws if the row is not an async proxy. A proxy whose original row is
                // not a TDTO raises no event.
                var dto = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow as TDTO;
                if (dto != null)
                {
                    // Raised only when a handler is attached.
                    RowActivated?.Invoke(dto);
                }
            }
        }

        private object GetCellValue(int x)
        {
            // Reads the Id column of the row at handle x, returned as a boxed object.
            return gridView.GetRowCellValue(x, nameof(LISDTO.Id));
        }

        private object GetRowObject(int rowHandle)
        {
            return gridView.GetRow(rowHandle);
        }

        private DataRow GetDataRowByIndex(int p)
        {
            // Passes p to GetDataRow as a row handle, exactly as GetDataRowByHandle does.
            return gridView.GetDataRow(p);
        }

        private object GetRowObjectByIndex(int rowHandle)
        {
            return gridView.GetRow(rowHandle);
        }
    }
}
