/*
 * Declares the contracts, flag enums and delegates for billing screens that store internal
 * comments and show them, and other entities, in grids and selection panels. These contracts pass
 * rows between each other mostly as integer ids. Grids expose visible and selected ids, and
 * members such as ExportByIds, ShowSelected, GetItemsByIds and the selection panel's SaveAsync
 * take id collections back. Generic constraints tie comment types to LISInternalComments and DTO
 * types to LISDTO, so callers choose the concrete subtype on each call. Most of the contracts
 * extend IDisposable, so whoever holds one must dispose it.
 */
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Windows.Forms;
namespace App.Billing
{
    /// <summary>
    /// Read-only pair of an item count and a decimal sum; because it is IDisposable, whoever
    /// obtains a snapshot should dispose it.
    /// </summary>
    internal interface ITotalsSnapshot : IDisposable
    {
        int ItemCount { get; }
        decimal TotalAmount { get; }
    }
    /// <summary>
    /// Comment persistence contract. Each generic member constrains TComment to
    /// LISInternalComments, so a derived comment type can be read or saved without casting, while
    /// the non-generic FindComment returns the base type. It also exposes its IUnitOfWork to
    /// callers.
    /// </summary>
    internal interface IInternalCommentStore : IDisposable
    {
        TComment FindComment<TComment>(string key) where TComment : MIVITIX.Core.Domain.Data.Entities.Common.Comments.LISInternalComments;
        MIVITIX.Core.Domain.Data.Entities.Common.Comments.LISInternalComments FindComment(string key);
        void ClearComments();
        /// <summary>
        /// force defaults to false, so a plain SaveComments(list) call takes the non-forced path.
        /// </summary>
        void SaveComments<TComment>(System.Collections.Generic.IEnumerable<TComment> comments, bool force = false) where TComment : MIVITIX.Core.Domain.Data.Entities.Common.Comments.LISInternalComments;
        /// <summary>
        /// activeOnly defaults to true here, on the three sibling loaders and on GetCommentKeys, so
        /// leaving out the argument requests the active set and false must be passed explicitly.
        /// </summary>
        System.Collections.Generic.IEnumerable<TComment> LoadComments<TComment>(bool activeOnly = true) where TComment : MIVITIX.Core.Domain.Data.Entities.Common.Comments.LISInternalComments;
        System.Collections.Generic.IEnumerable<TComment> LoadArchivedComments<TComment>(bool activeOnly = true) where TComment : MIVITIX.Core.Domain.Data.Entities.Common.Comments.LISInternalComments;
        System.Collections.Generic.IEnumerable<TComment> LoadPendingComments<TComment>(bool activeOnly = true) where TComment : MIVITIX.Core.Domain.Data.Entities.Common.Comments.LISInternalComments;
        System.Collections.Generic.IEnumerable<TComment> LoadDeletedComments<TComment>(bool activeOnly = true) where TComment : MIVITIX.Core.Domain.Data.Entities.Common.Comments.LISInternalComments;
        System.Collections.Generic.IEnumerable<string> GetCommentKeys(bool activeOnly = true);
        MIVITIX.Core.Domain.Data.IUnitOfWork UnitOfWork { get; }
        bool IgnoreDisposingContext { get; set; }
    }
    /// <summary>
    /// Each member is a single distinct bit, so values combine with OR, e.g. Read | Write = 6. No
    /// member is 0 and none uses bit 1, so default(CommentPermissions) matches no named value and
    /// an empty set has to be tested as zero.
    /// </summary>
    [Flags]
    internal enum CommentPermissions
    {
        Read = 2,
        Write = 4,
        Delete = 8,
        Export = 16,
        Print = 32,
        Approve = 64,
    }
    /// <summary>
    /// Off is 0, so an uninitialised field of this type reads as Off.
    /// </summary>
    internal enum ToggleState2
    {
        Off,
        On,
    }
    /// <summary>
    /// Has the same shape as EventHandler and carries nothing beyond EventArgs, so handlers learn
    /// about the change only through the sender.
    /// </summary>
    internal delegate void CommentChangedHandler(object sender, EventArgs args);
    /// <summary>
    /// Combines the IProcessor contract and IDisposable with refreshing and text filtering.
    /// </summary>
    internal interface ICommentFilterView : IProcessor, IDisposable
    {
        /// <summary>
        /// force defaults to false, so Refresh() with no argument takes the non-forced path.
        /// </summary>
        void Refresh(bool force = false);
        void ApplyFilter(string filterText);
        void Reset3();
    }
    /// <summary>
    /// Pinned (1) and Urgent (32) are separate bits and PinnedUrgent is their OR, 33, so
    /// HasFlag(PinnedUrgent) is true only when both bits are set.
    /// </summary>
    [Flags]
    internal enum CommentFlags
    {
        None = 0,
        Pinned = 1,
        Urgent = 32,
        PinnedUrgent = Urgent | Pinned,
        All = 65,
    }
    /// <summary>
    /// Unlike CommentChangedHandler, passes a ModeHolder as its argument instead of EventArgs.
    /// </summary>
    internal delegate void CommentEventHandler(object sender, ModeHolder args);
    /// <summary>
    /// FullAccess is 7, the OR of ReadOnly (1), WriteOnly (2) and ExecuteOnly (4), so
    /// FullAccess.HasFlag holds for each single member; ReadOnly | WriteOnly gives 3, which has no
    /// name.
    /// </summary>
    [Flags]
    internal enum PermissionFlags2
    {
        ReadOnly = 1,
        WriteOnly = 2,
        ExecuteOnly = 4,
        FullAccess = 7,
    }
    /// <summary>
    /// Default is 0, so an unset value means Default rather than Ascending.
    /// </summary>
    internal enum CommentSortOrder
    {
        Default,
        Ascending,
        Descending,
    }
    /// <summary>
    /// Resolve is limited to IdentifierDataBase types. ConfirmAction is a factory returning
    /// Task&lt;bool&gt;, so the delegate must be invoked and the task awaited to get the answer.
    /// </summary>
    internal interface INotificationService
    {
        bool IsReady();
        void Notify();
        T Resolve<T>() where T : IdentifierDataBase;
        Func<System.Threading.Tasks.Task<bool>> ConfirmAction { get; }
        bool Notifying { get; set; }
        bool Enabled { get; set; }
        LIS.Services.Notifications.NotificationType Type { get; set; }
    }
    /// <summary>
    /// Adds access to an underlying WinForms Control on top of IPendingTracker.
    /// </summary>
    internal interface IControlHost : IPendingTracker
    {
        Control GetHostControl();
    }

    /// <summary>
    /// Comment grid addressed by integer row ids; GetGridRows yields InternalCommentGridDTO rows,
    /// and SaveRows accepts a list of that type or any subtype.
    /// </summary>
    internal interface IInternalCommentGrid : IDisposable
    {
        void DeleteById(int id);
        void Reload();
        void ApplySearch(string ClientName);
        void ExportByIds(System.Collections.Generic.IList<int> ids, string ClientName);
        bool HasChanges();
        System.Collections.Generic.IEnumerable<LIS.Express.ViewModels.InternalComments.InternalCommentGridDTO> GetGridRows();
        void SaveRows<T>(System.Collections.Generic.IList<T> rows) where T : LIS.Express.ViewModels.InternalComments.InternalCommentGridDTO;
    }
    /// <summary>
    /// ShowSelected takes the id collection together with an owning Control.
    /// </summary>
    internal interface IGridSelectionHost : IDisposable
    {
        void ShowSelected(System.Collections.Generic.ICollection<int> ids, Control owner);
        bool Updated { get; set; }
    }
    /// <summary>
    /// Entry and exit of search mode are separate calls, alongside a settable IgnoredOnSearch flag.
    /// </summary>
    internal interface ISearchModeToggle
    {
        bool IgnoredOnSearch { get; set; }
        void CancelSearchMode();
        void ToSearchMode();
    }

    /// <summary>
    /// Untyped entity grid: items are handled as object while VisibleIds and SelectedIds are ints,
    /// and Items and OriginalItems are exposed separately.
    /// </summary>
    internal interface IEntityGrid : IDisposable
    {
        System.Collections.Generic.IEnumerable<int> VisibleIds { get; }
        System.Collections.Generic.IEnumerable<int> SelectedIds { get; }
        System.Collections.Generic.IEnumerable<object> DataSource { get; set; }
        void AddRange(System.Collections.Generic.IEnumerable<object> items);
        System.Collections.Generic.IEnumerable<object> Items { get; }
        System.Collections.Generic.IEnumerable<object> OriginalItems { get; }
        void ClearAll();
        void AddItem(object item);
        void SetStatus(MIVITIX.Core.BusinessLogic.Enums.EntityStatus status);
        void Refresh();
        System.Threading.Tasks.Task SaveAsync(System.Collections.Generic.IEnumerable<object> items);
        void Initialize();
        System.Collections.Generic.IEnumerable<object> SelectBy<T>(System.Func<T, object> selector);
        void RemoveItems(System.Collections.Generic.IEnumerable<object> items);
    }
    /// <summary>
    /// Id is a Guid; Fetch takes a JobProgressHandler and a CancellationToken, so a long load can
    /// report progress and be cancelled.
    /// </summary>
    internal interface IEntityLoader<T>
    {
        System.Guid Id { get; }
        T Fetch(JobProgressHandler progress, CancellationToken cancellationToken);
    }
    internal interface IReportableGrid : IDisposable
    {
        void ToggleGrouping(bool enabled = true);
        void ExpandAll();
        void CollapseAll();
        void SetStatus(MIVITIX.Core.BusinessLogic.Enums.EntityStatus status);
        /// <summary>
        /// If only owner is given, the call uses PreliminaryRISReport in Preview format, with null
        /// parameters and silent set to false.
        /// </summary>
        void PrintReport(Form owner, MIVITIX.Core.Shared.Enums.ReportTypeEnum reportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.PreliminaryRISReport, MIVITIX.Core.Shared.Enums.ReportFormat format = MIVITIX.Core.Shared.Enums.ReportFormat.Preview, System.Collections.Generic.Dictionary<string, object> parameters = null, bool silent = false);
        void ExportToFile(Form owner, System.Collections.Generic.IEnumerable<int> ids, string fileName);
        void SetColumnsVisible(bool visible, System.Collections.Generic.IEnumerable<string> names);
        /// <summary>
        /// Both visibility setters take a collection of names, so several columns or bar items
        /// change in one call.
        /// </summary>
        void SetBarItemVisibility(BarItemVisibility visibility, System.Collections.Generic.IEnumerable<string> names);
        void RestoreLayout();
        void SaveLayout();
        void ResetColumns();
        System.Collections.Generic.IEnumerable<int> SelectedRowIds { get; }
        System.Collections.Generic.IEnumerable<int> VisibleRowIds { get; }
        bool PrintWhenSelected { get; }
        LIS.Express.Core.GridEntity2.Enum.GridDataSourceType DataSourceType { get; }

    }
    /// <summary>
    /// Items are handled as untyped object, while SaveAsync and GetItemsByIds work with int ids.
    /// The registered callback receives a bool and a GridMultiSelectMode.
    /// </summary>
    internal interface ISelectionPanel
    {
        bool IsLoaded { get; }
        System.Collections.Generic.IEnumerable<object> Entries { get; }
        object SelectedItem { get; set; }
        object CurrentItem { get; }
        void Initialize();
        void Clear();
        System.Threading.Tasks.Task SaveAsync(System.Collections.Generic.IEnumerable<int> ids);
        System.Collections.Generic.IEnumerable<object> GetItemsByIds(System.Collections.Generic.IEnumerable<int> ids);
        System.Threading.Tasks.Task LoadAsync();
        void Toggle();
        void SetItems(System.Collections.Generic.IEnumerable<object> items);
        void Commit();
        void Refresh();
        void RegisterSelectionCallback(Action<bool, GridMultiSelectMode> callback);
    }
    internal delegate void ItemChangedHandler3(object sender, EventArgs args);
    /// <summary>
    /// TDto must derive from LISDTO; the repository returns a list of DTOs and a list of integer
    /// ids.
    /// </summary>
    internal interface IDtoRepository<TDto> where TDto : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        System.Collections.Generic.IList<TDto> GetPrimaryAllElements();
        System.Collections.Generic.IList<int> GetForeignIds();
    }
    /// <summary>
    /// Mirrors IEntityGrid with these differences: Items is typed as LISDTO, RemoveItems takes a
    /// silent flag that defaults to false, and ExpandRows and CollapseRows take the place of
    /// SetStatus.
    /// </summary>
    internal interface ICommentGridController : IDisposable
    {
        System.Collections.Generic.IEnumerable<int> VisibleIds { get; }
        System.Collections.Generic.IEnumerable<int> SelectedIds { get; }
        System.Collections.Generic.IEnumerable<object> DataSource { get; set; }
        void AddRange(System.Collections.Generic.IEnumerable<object> items);
        System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.LISDTO> Items { get; }
        System.Collections.Generic.IEnumerable<object> OriginalItems { get; }
        void ClearAll();
        void AddItem(object item);
        void Refresh();
        System.Threading.Tasks.Task SaveAsync(System.Collections.Generic.IEnumerable<object> items);
        void Initialize();
        void RemoveItems(System.Collections.Generic.IEnumerable<object> items, bool silent = false);
        System.Collections.Generic.IEnumerable<object> SelectBy<T>(System.Func<T, object> selector);
        void ExpandRows();
        void CollapseRows();
    }
    /// <summary>
    /// Holds tags as OrderRecord2 and records as ToxicologyTestItem. TagsChanged and RecordsChanged
    /// are parameterless Action events, so subscribers must read the new state back through GetTags
    /// or GetRecords.
    /// </summary>
    internal interface ICommentTagManager
    {
        bool HasTags();
        System.Collections.Generic.IEnumerable<OrderRecord2> GetTags();
        System.Collections.Generic.IEnumerable<ToxicologyTestItem> GetRecords();
        System.Collections.Generic.IEnumerable<ToxicologyTestItem> GetArchivedRecords();
        void ClearTags();
        void Reload();
        void SetTags(System.Collections.Generic.List<OrderRecord2> tags);
        void SetRecords(ToxicologyTestItem[] records);
        void ClearFilter();
        void AddTags(System.Collections.Generic.ICollection<OrderRecord2> tags);
        event Action TagsChanged;
        event Action RecordsChanged;
        void AddIds(System.Collections.Generic.List<int> ids);
        void AddOrderTest(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest orderTest);
        bool ContainsId(int id);
        bool CanEdit();
        /// <summary>
        /// clearExisting defaults to true, so a call that passes only the ids takes that path.
        /// </summary>
        void SelectIds(System.Collections.Generic.HashSet<int> ids, bool clearExisting = true);
        void ApplyTagFilter(string ClientName);
        void SetFilterText(string text);
        /// <summary>
        /// Each relation maps an int key to an array of int values.
        /// </summary>
        void MapRelations(System.Collections.Generic.Dictionary<int, int[]> relations);
        bool CanDelete();
        void ImportRecords();
        void ExportRecords();
        void SortRecords();
    }
}
