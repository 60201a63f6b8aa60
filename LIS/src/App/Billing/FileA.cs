/*
 * Declares the shared contracts of the billing screens: event delegates, small enums and
 * interfaces for panels, data sources, relation engines, invoice selection and editing, payment
 * adjustments, grids and toxicology reports. There are no method bodies, so each interface fixes
 * only names, parameter types and defaults that callers rely on. The types refer to one another: a
 * billing panel exposes a FormChangeGuard view that a client binder can take, and the relation
 * engine, query builder and grid presenter work only with LISDTO entities. The panel, relation
 * engine, selection, grid and reporter interfaces extend IDisposable, so whoever creates one of
 * them also ends its lifetime.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.Invoices.InvoicePerDiems;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using LIS.Express.Core.ExpressFormRelation.Engines;
using LIS.Express.Core.ExpressGridEditEntity;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using System.Threading.Tasks;

namespace App.Billing
{
    internal delegate void MovingRelationHandler(object sender, TestPickedEventArgs eventArgs);
    internal delegate void StatusChangedHandler3(object sender, System.EventArgs args);
    internal delegate void RefreshRequestedHandler(object sender, System.EventArgs args);
    /// <summary>
    /// Unlike the other delegates here, the second argument is a ColumnDescriptor rather than an
    /// EventArgs, so handlers get the column data directly.
    /// </summary>
    internal delegate void RowActionHandler(object sender, ColumnDescriptor args);
    internal delegate void ActionCompletedHandler(object sender, System.EventArgs args);

    /// <summary>
    /// The filter is an expression tree rather than a compiled delegate, so a consumer can inspect
    /// or translate it, or call Compile to run it in memory.
    /// </summary>
    internal interface IFilterControl<TEntity>
    {
        System.Linq.Expressions.Expression<System.Func<TEntity, bool>> Filter { get; }
        System.Windows.Forms.Control Host { get; }
    }

    /// <summary>
    /// Since this extends IDisposable, a panel held only through this interface can still be
    /// released with a using block or a Dispose call.
    /// </summary>
    internal interface IBillingPanel : System.IDisposable
    {
        FormChangeGuard View { get; }
        bool IsLikeSecondary { get; }
        System.Windows.Forms.Control AdvancedPanel { get; set; }
        /// <summary>
        /// PageSize and PageNumber are write-only here, so callers can push paging values through
        /// this interface but cannot read them back from it.
        /// </summary>
        int PageSize { set; }
        int PageNumber { set; }
        Dictionary<string, object> otherReportparams { get; set; }
        void HandleEvent(object sender, System.EventArgs e);
        void Show();
        bool CanClose();
        bool CanSave();
        /// <summary>
        /// Optional defaults are fixed at the call site from this declaration, so a plain Load()
        /// call passes force as false and showProgress as true whatever an implementation declares.
        /// </summary>
        void Load(bool force = false, bool showProgress = true);
        void Reload(bool keepSelection = false);
        void SelectPage(int index);
        void ApplyFilter(ICollection<int> ids);
        void ChangePage(int index);
        void Print();
        void Export();
        void Validate();
        void SetEnabled(bool enabled);
        void Clear();
        void SetRange(int start, int end);
        /// <summary>
        /// Returns a Task&lt;bool&gt;, so the confirmation result has to be awaited before the
        /// caller acts on it.
        /// </summary>
        Task<bool> ConfirmAsync();
        void SetBusy(bool busy);
        void Lock();
        void Unlock();
        void SetParameter(string name, object value);
    }

    /// <summary>
    /// No values are given, so the members count up from zero in the order written: None is 0 and
    /// Closed is 5. Any numeric comparison or stored value depends on this order, so reordering or
    /// inserting members changes their meaning.
    /// </summary>
    internal enum BillingStep
    {
        None, Draft, Submitted,
        Reviewed, Approved, Closed
    }

    /// <summary>
    /// None is 0, so a field of this type that has not been assigned reads as None.
    /// </summary>
    internal enum SortOrder2
    {
        None, Ascending, Descending
    }

    internal interface IDataSource
    {
        void Reset();
        void AddItem(object items);
        void AddItems(IEnumerable<object> items);
        IEnumerable<object> Rows { get; }
        IEnumerable<int> Keys { get; }
        IEnumerable<int> Indexes { get; }
        IEnumerable<object> Source { get; set; }
        IEnumerable<object> Columns { get; }
        void Refresh();
        void Apply();
        Task SaveAsync(IEnumerable<object> entities);
        void RemoveItems(IEnumerable<object> itemsToRemove);
        /// <summary>
        /// The generic selector lets a caller pull one field out of each typed entity, and the
        /// results come back as plain objects.
        /// </summary>
        IEnumerable<object> ProjectField<TEntity>(Func<TEntity, object> selector);
    }

    internal enum ListMode
    {
        None, Single, Multiple
    }

    /// <summary>
    /// The implicit values are 0, 1, 2 and 3, so ReadWrite equals Read | Write. A None of 0 is
    /// never reported as set by HasFlag, because HasFlag(0) is true for every value.
    /// </summary>
    [Flags]
    internal enum AccessFlags
    {
        None, Read, Write, ReadWrite
    }

    /// <summary>
    /// Each single permission uses its own power of two, so permissions can be combined with | and
    /// tested with HasFlag.
    /// </summary>
    [Flags]
    internal enum PermissionFlags
    {
        Read = 1,
        Write = 2,
        Create = 4,
        Delete = 8,
        Print = 16,
        Export = 32,
        Approve = 64,
        Admin = 128,
        /// <summary>
        /// Manage is 24, which is Delete (8) plus Print (16). So HasFlag(Manage) is true only when
        /// both bits are set, and Delete | Print prints as "Manage".
        /// </summary>
        Manage = 24,
        /// <summary>
        /// Modify is 6, which is Write (2) plus Create (4), so it has the same bit overlap as
        /// Manage.
        /// </summary>
        Modify = 6
    }

    internal interface IRelationEngine : System.IDisposable
    {
        void Start();
        void Stop();
        void SetRelated(IEnumerable<int> index);
        bool HasChanges();
        /// <summary>
        /// Validation level changes are delivered through a plain Action callback rather than a
        /// .NET event, paired with UnsubscribeLevel below.
        /// </summary>
        void SubscribeLevel(Action<ValidationLevel> handler);
        void UnsubscribeLevel(Action<ValidationLevel> handler);
        void Undo();
        void Redo();
        void Rebuild();
        void Connect();
        void Disconnect();
        void Flush();
        void ApplyAction(ToggleState2 state);
        void ReverseAction(ToggleState2 state);
        void QueueAction(ToggleState2 state);
        void RemoveAction(ToggleState2 state);
        void SkipAction(ToggleState2 state);
        void SetOrder(IEnumerable<int> order);
        IList<LISDTO> FindRelations(string searchText);
        void DeleteRelation(int relationId);
        bool IsComplete();
        bool IsLoaded { get; }
        event EventHandler<MovingRelationEventArgs> RelationMoving;
        event EventHandler<MoveRelationEventArgs> RelationMoved;
        event EventHandler<MovingRelationEventArgs> RelationMoveStarting;
        event EventHandler<MoveRelationEventArgs> RelationMoveCompleted;
        event EventHandler<IEnumerable<int>> SelectionChanged;
        /// <summary>
        /// The generic getters are constrained to LISDTO, so only entity types derived from it can
        /// be requested.
        /// </summary>
        IEnumerable<TEntity> GetItems<TEntity>() where TEntity: LISDTO;
        IEnumerable<TEntity> GetPending<TEntity>() where TEntity: LISDTO;
        IEnumerable<TEntity> GetActive<TEntity>() where TEntity: LISDTO;
        IEnumerable<TEntity> GetAll<TEntity>() where TEntity: LISDTO;
        IEnumerable<LISDTO> FindByIds(IEnumerable<int> ids);
        int[] GetIds();
        IEnumerable<LISDTO> GetAll();
        void Reindex();
        Task RunAsync();
        void Normalize();
        void Attach(IEnumerable<int> ids);
        void ProcessAction(ToggleState2 state);
        void Purge();
        void Prepare();
        void Refresh();
        IEnumerable<LISDTO> GetRelations();
        void ResolveName(string name);
    }

    internal interface IInvoiceSelection : System.IDisposable
    {
        void Reset();
        void SelectItem(int id);
        void SelectItems(IEnumerable<int> items);
        IEnumerable<LISDTO> Items { get; }
        IEnumerable<int> SelectedIds { get; }
        IEnumerable<int> AvailableIds { get; }
        IEnumerable<object> Selection { get; set; }
        IEnumerable<object> Headers { get; }
        void Refresh();
        void Apply();
        Task SaveAsync(IEnumerable<object> entities);
        void ExcludeIds(IEnumerable<int> idList);
        IEnumerable<object> ProjectColumn<TEntity>(Func<TEntity, object> selector);
        void Commit();
        void Close();
    }

    /// <summary>
    /// Ordered by rising severity: None is 0, Warning is 1 and Error is 2.
    /// </summary>
    internal enum ValidationLevel
    {
        None, Warning, Error
    }

    /// <summary>
    /// The values are set explicitly, so reordering these members does not change their numbers.
    /// </summary>
    internal enum ViewMode
    {
        Standard = 0,
        Compact = 1
    }

    internal interface IInvoiceEditor
    {
        void Begin();
        void Refresh();

        void SetReadOnly(bool readOnly);
        /// <summary>
        /// Both bounds are nullable, so either end of the range can be left open.
        /// </summary>
        void SetDateRange(DateTime? startDate, DateTime? endDate);
        void SetNotes(string notes);
        void SetStatus(InvoiceBillingStatus status);
        void ClearFields();
        bool IsDirty { get; set; }
        IEnumerable<int> ChargeIds { get; }
        void Recalculate();
        void SetContact(string name, string phone);
        IEnumerable<InvoiceInternalComment> InternalComments();
        IEnumerable<ClientBillingComment> ClientComments();
        void Reopen();
        void SetInternalComments(IList<InvoiceInternalComment> comments);
        void Finish();
        void SetTags(List<string> tags);
        string GetReference();
        void SetReference(string reference);
        void SetPerDiems(List<PatientPerDiemViewModel> perDiems);
        void SetPerDiemCharges(List<PatientPerDiemChargeViewModel> charges);
        void Detach();
        int? GetPatientId();
        DateTime? GetStartDate();
        DateTime? GetEndDate();
        void Submit();
        void Cancel();
        void Archive();
    }

    internal interface IAutoValidationSettings
    {
        void SetValue(AutoValidationSettingValue value);
        AutoValidationSettingValue GetValue();
    }

    /// <summary>
    /// All amounts are decimal, which keeps base-10 currency values exact and avoids binary
    /// floating-point rounding.
    /// </summary>
    internal interface IPaymentAdjustments
    {
        decimal GetBalance();
        bool IsAdjusted { get; set; }
        void Settle();
        void AddDiscount(decimal amount);
        void AddCharge(decimal charge);
        void SetReason(string reason);
        void AddCredit(decimal credit);
        void SetCreditType(CreditType creditType);
        void AddFee(decimal fee);
        void SetCodes(List<string> codes);
        /// <summary>
        /// Takes a base amount and an adjustment as two separate decimal values.
        /// </summary>
        void SetAdjustment(decimal amount, decimal adjustment);
    }

    internal interface IClientBinder
    {
        void BindView(FormChangeGuard guard);
    }

    internal interface IQueryBuilder2<TEntity> where TEntity: LISDTO
    {
        /// <summary>
        /// Include returns the builder, so calls can be chained. The optional path defaults to null
        /// when only the property expression is given.
        /// </summary>
        IQueryBuilder2<TEntity> Include<TProperty>(System.Linq.Expressions.Expression<System.Func<TEntity, TProperty>> expression, string path = null);
    }

    internal interface IGridPresenter<TEntity> : System.IDisposable where TEntity: LISDTO
    {
        void BindRows(IList<TEntity> rows);
        void InsertRowAt(TEntity row, int position);
        void RemoveRow(TEntity row);
        /// <summary>
        /// Appends the rows to the bound list and refreshes the grid.
        /// </summary>
        void AddRange(IEnumerable<TEntity> rows);
        IEnumerable<TEntity> GetRows();
        IEnumerable<int> GetRowIds();
        IEnumerable<TValue> GetColumnValues<TValue>(string fieldName);
        void FilterRows(Predicate<TEntity> predicate);
        IEnumerable<TEntity> GetVisibleRows();
        IEnumerable<TEntity> GetSelectedRows3();
        /// <summary>
        /// Because of params, a caller can pass any number of predicates, including none, without
        /// building an array first.
        /// </summary>
        void AddFilters(params Func<TEntity, bool>[] filters);
        void ProcessRows(Action<List<TEntity>> action);
        void SetFieldValue(string fieldName, object value);
        void SetFieldValues(List<int> ids, string fieldName, object value);
        /// <summary>
        /// With no argument, this call makes the grid read-only. Pass false to allow editing again.
        /// </summary>
        void SetReadOnly(bool readOnly = true);
        void SelectRows(IEnumerable<int> idList);
        /// <summary>
        /// Takes both an id list and a predicate, unlike SelectRows above.
        /// </summary>
        void SelectRowsWhere(IEnumerable<int> idList, Predicate<TEntity> condition);
        void ClearSelection6();
        void SortBy(string name, string direction);
        void ApplyFieldRule(string name, string fieldName, object value, bool overwrite = false);
        IEnumerable<TEntity> GetChangedRows();
        IList<TEntity> GetRowList();
        int GetRowCount();
        int GetSelectedCount();
        void SetFocusedRow(int rowHandle);
        void ResetLayout();
        void SaveLayout();
        GridView GetGridView();
        void SetColumnsVisibility(bool visible, IEnumerable<string> names);
        void SetBarItemVisibility(BarItemVisibility value, IEnumerable<string> names);
        BarItem GetToolbarItem(string itemName);
        event EventHandler<RowselectedEventArgs> RowSelected;
        void RefreshView();
        void SetGuard(Func<bool> guard);
        bool IsEditing { get; set; }
        /// <summary>
        /// The column is given as a typed property expression rather than a field-name string as in
        /// SortBy.
        /// </summary>
        void SortByColumn<TProperty>(System.Linq.Expressions.Expression<System.Func<TEntity, TProperty>> expression, bool ascending);
        void Unbind();
    }

    internal interface IToxicologyReporter : System.IDisposable
    {
        /// <summary>
        /// By default this refreshes after the selection is applied. Pass refresh as false to apply
        /// several changes and refresh once.
        /// </summary>
        void ApplySelection(HashSet<int> testIds, bool refresh = true);
        void SetTitle(string title);
        string GetTitle();
        /// <summary>
        /// By default the exported file is opened afterwards. Pass false for export only.
        /// </summary>
        Task ExportAsync(bool openAfterExport = true);
        void SetOutputPath(string clientName);
        void Preview();
        bool IsPreviewReady { get; }
        void Render();
        void Generate();
        void CloseReport();
        void RefreshData();
        void GoToPage(int index);
        /// <summary>
        /// SelectedTests and ExcludedTests are both settable HashSet&lt;int&gt; properties, so a
        /// caller can swap in a whole new set.
        /// </summary>
        HashSet<int> SelectedTests { get; set; }
        HashSet<int> ExcludedTests { get; set; }
        void Initialize();
        void SetSearchTerms(string[] terms);
        void Pause();
        void Resume();
        void ClearResults();
        Task LoadAsync();
        void Close();
        void Rebuild();
        IEnumerable<ToxicologyPreviewResultConfig> BuildPreviewConfigs(IEnumerable<IToxicologyTest> tests);
    }
}
