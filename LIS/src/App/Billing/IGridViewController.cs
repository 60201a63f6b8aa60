/*
 * Declares the contract for a controller that drives a Windows Forms data grid, covering sorting,
 * paging, selection, row expansion, editing and saving of entities, and status tracking. Callers
 * read state such as the sort column, id bounds, row count and the busy or dirty flags. Callers
 * learn of changes through the SelectionChanged and StatusChanged events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    interface IGridViewController : IDisposable
    {
        DataGridViewColumn SortColumn { get; }
        SortingDirection SortDirection { get; }
        EntityStatus Status { get; }
        bool IsSortable { get; }
        int CurrentPage { get; set; }
        bool IsReadOnly { get; set; }
        int? MinId { get; }
        int? MaxId { get; }
        int? LowerBound { get; }
        int? UpperBound { get; }
        int RowCount { get; }
        bool IsDirty { get; }
        bool IsBusy { get; }
        MIVITIX.Core.Shared.Enums.ReportTypeEnum ReportType { get; set; }
        MIVITIX.Core.Shared.Enums.ReportFormat OutputFormat { get; set; }
        /// <summary>
        /// Set-only, so callers can replace the map of string keys to value-producing functions but
        /// cannot read it back through this interface.
        /// </summary>
        Dictionary<string, Func<string>> ColumnResolvers { set; }
        bool IsVisible { get; set; }
        void SetEnabledCondition(Func<bool> condition);
        void SetRefreshAction(Action refreshAction);
        void SelectRow(int id);
        void DeselectRow(int id);
        void ClearSelection();
        void Refresh();
        void ExpandAll();
        void CollapseAll();
        void Recalculate();
        void Reset();
        void SetStatus(EntityStatus status);
        /// <summary>
        /// Omitting direction passes the zero value of SortingDirection, because that is what
        /// default(SortingDirection) evaluates to.
        /// </summary>
        bool IsSortedBy(DataGridViewColumn column, SortingDirection direction = default(SortingDirection));
        void ApplySort(DataGridViewColumn column, SortingDirection direction = default(SortingDirection), bool silent = false);
        void SetSortDirection(SortingDirection direction);
        void SetSortDirection();
        bool TryExpandRow(int rowIndex, bool refresh = true);
        bool HasChanges();
        bool CanEdit();
        bool CanDelete();
        bool IsValid();
        /// <summary>
        /// A plain Reload() call passes force as false and refresh as true.
        /// </summary>
        void Reload(bool force = false, bool refresh = true);
        void SetEditable(bool editable);
        void OpenEditor(Form owner, LISEntity entity = null, bool readOnly = false);
        void Save();
        void ShowRecord(int recordId);
        void HideRecord(int recordId);
        event EventHandler SelectionChanged;
        event StatusChangedHandler StatusChanged;
        void Execute();
        bool TryMoveTo(int position, bool select);
        bool ContainsAll(IEnumerable<int> ids);
        IQueryable<int> GetQueryableIds();
    }
}
