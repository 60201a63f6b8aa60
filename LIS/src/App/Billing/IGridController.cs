/*
 * Controller contract for a DevExpress grid of LISDTO rows. It inserts rows at an index or appends
 * one or many, reads rows, handles and column values, and removes rows by predicate. It also
 * changes selection, column format, properties and visibility, bar item visibility and filters,
 * and exposes the underlying GridView. RowSelected notifies subscribers, and SetEditabilityRule
 * takes a parameterless bool callback as the rule.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal interface IGridController<TDto> : IDisposable where TDto : LISDTO
    {
        void InsertAt2(TDto row, int index);

        void Append2(TDto row);

        void Append2(IList<TDto> rows);

        IEnumerable<TDto> GetRows();

        IEnumerable<int> GetRowHandles();

        /// <summary>
        /// The method is generic, so the caller picks the type of the values read from the named
        /// field.
        /// </summary>
        IEnumerable<TValue> GetColumnValues<TValue>(string fieldName);

        void RemoveMatching(Predicate<TDto> match);

        IEnumerable<TDto> GetVisibleRows();

        void SetCellValue(string fieldName, object value);

        /// <summary>
        /// Called with no argument, it passes true.
        /// </summary>
        void ToggleGrouping(bool enabled = true);

        void SelectRows(IEnumerable<int> ids);

        void ClearSelection3();

        void SetColumnFormat(string columnName, string format);

        void SetColumnProperty(string columnName, string propertyName, object value, bool applyToAll = false);

        IList<TDto> GetRowList();

        int GetRowCount();

        int GetVisibleRowCount();

        void CollapseAll();

        GridView GetGridView();

        void SetColumnsVisible(bool visible, IEnumerable<string> columnNames);

        void SetBarItemVisibility(BarItemVisibility value, IEnumerable<string> itemNames);

        BarItem FindBarItem(string name);

        event EventHandler<RowselectedEventArgs> RowSelected;

        void ClearFilters();

        void SetEditabilityRule(Func<bool> rule);
    }
}
