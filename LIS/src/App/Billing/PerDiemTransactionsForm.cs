/*
 * Shows per diem billing transactions in a read-only grid, with a sending-status filter and
 * columns that appear or hide depending on the selection. Construction runs InitializeForm, which
 * builds the grid, wires its events, loads data, clears both date selectors and then applies the
 * filter index chosen in the grid. SetTransactions pushes rows into the grid binding, records them
 * in loadedTransactions and replaces activeFilters with a match predicate. Each row selection
 * works out which groups of columns are visible from the states of every row the grid binding
 * returns.
 */
#region usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using HH = App.Billing.LocaleEntry63;

#endregion

namespace App.Billing;

/// <summary>
///     Represents the form used to display per diem transaction details.
/// </summary>
[Area(typeof(HH))]
internal partial class PerDiemTransactionsForm : ScannerForm
{
    #region item names

    private const string EditButtonItemName = "barButtonItemEdit";
    private const string MoreOptionsItemName = "barSubItemMoreOptions";
    private const string BillingTrailItemName = "barItemBillingTrail";
    private const string TransactionSummaryItemName = "barItemTransactionSummary";
    private const string MarkSentItemName = "barItemMarkSent";
    private const string MarkUnsentItemName = "barItemMarkUnsent";
    private const string AccountManagementItemName = "barItemAccountManagement";
    private const string BlockAccountItemName = "barItemBlockAccount";
    private const string PaymentPostingItemName = "barItemPaymentPosting";
    private const string EditClientItemName = "barItemEditClient";
    private const string VoidInvoicesItemName = "barItemVoidInvoices";

    #endregion

    #region ReportProperties

    /// <summary>
    /// Defaults to the AR transaction details report, and ReportType reads and writes this field
    /// directly.
    /// </summary>
    private ReportTypeEnum reportType = ReportTypeEnum.ARTransactionDetailsREPORT;

    /// <summary>
    ///     Gets or sets the type of the report.
    /// </summary>
    /// <value>The type of the report.</value>
    public ReportTypeEnum ReportType
    {
        get => reportType;
        set => reportType = value;
    }

    #endregion

    #region constructor

    public PerDiemTransactionsForm()
    {
        InitializeForm();
    }

    #endregion

    #region filters

    /// <summary>
    /// Predicates over loaded rows. The filtering constructor seeds this list with one filter, and
    /// SetTransactions replaces the whole list.
    /// </summary>
    private List<Func<TransactionSearchPerDiemDTO, bool>> activeFilters =
        [];

    #endregion filters

    #region fields

    private IGridPresenter<TransactionSearchPerDiemDTO> gridBinding;

    private Func<TransactionSearchPerDiemDTO, bool> defaultFilter;

    private bool isDataLoaded;

    /// <summary>
    /// Grows with every SetTransactions call and is not cleared anywhere here, so repeated loads
    /// accumulate rows.
    /// </summary>
    private List<TransactionSearchPerDiemDTO> loadedTransactions = [];

    /// <summary>
    /// Starts as Detailed and changes only through SetReportFormat.
    /// </summary>
    private ReportFormat reportFormat = ReportFormat.Detailed;

    private IContainer components;
    private PanelControl topPanel;
    private PanelControl gridPanel;
    private LabelControl labelTextFilter;
    private TextEdit descriptionEdit;
    private LabelControl labelListFilter;
    private CheckedComboBoxEdit checkedListFilter;
    private LookupPanel rowSelection;
    private GroupControl dateGroup;
    private LabelControl labelEndDate;
    private DateTimeSelector fromDateEdit;
    private LabelControl labelStartDate;
    private DateTimeSelector toDateEdit;
    private ExpressGridEditEntity expressGrid;
    private SimpleButton ButtonSave;
    private SimpleButton ButtonClose;

    #endregion

    #region constructor

    /// <summary>
    /// Chains to the parameterless constructor, so InitializeForm, including loading and
    /// ApplyFilter, finishes before the filter is stored here.
    /// </summary>
    public PerDiemTransactionsForm(Func<TransactionSearchPerDiemDTO, bool> filter) : this()
    {
        defaultFilter = filter;
        activeFilters = [filter];
    }

    #endregion

    #region public methods

    public void SetReportParams(Dictionary<string, object> paramsDict)
    {
        expressGrid.SetReportParams(paramsDict);
    }

    public void SetReportFormat(ReportFormat selectedReportFormat)
    {
        reportFormat = selectedReportFormat;
    }

    public void ResetFilter()
    {
        // Index 0 matches neither case in ApplyFilter, so reapplying the filter after this step
        // applies no sending-status filter.
        expressGrid.SetFilterIndex(0);
    }

    #endregion

    #region private methods

    private void SetTransactions(IEnumerable<TransactionSearchPerDiemDTO> transactions)
    {
        // The rows are turned into a list once, so the grid and the match query share the same
        // rows.
        var matchQuery = new TransactionMatchQuery
        {
            transactions = transactions.ToList()
        };

        gridBinding.AddRange(matchQuery.transactions);
        gridBinding.SetReadOnly(true);
        expressGrid.UnSelectAllRow();
        gridBinding.ResetLayout();
        isDataLoaded = true;
        // Replaces any earlier filters, including one given to the constructor, with the match
        // query's predicate.
        activeFilters = [matchQuery.HasMatchingTransaction];
        // Appends the original sequence, not the list built for the match query, to
        // loadedTransactions.
        loadedTransactions.AddRange(transactions);
    }

    private void InitializeForm()
    {
        InitializeComponent();
        ConfigureGrid();
        FillTransactionTypes();
        LoadTransactions();
        // AllowEmptyDate is turned on before each SetValue(null), so both selectors can start with
        // no date and leave the date range open.
        toDateEdit.AllowEmptyDate = true;
        toDateEdit.SetValue(null);
        fromDateEdit.AllowEmptyDate = true;
        fromDateEdit.SetValue(null);
        // Runs last, after the transactions are loaded and the dates are cleared.
        ApplyFilter();
    }

    private void ConfigureGrid()
    {
        gridBinding = expressGrid.CreateGridBuilder<TransactionSearchPerDiemDTO>(ConfigureGrid);
        expressGrid.RemoveSelectOptions();

        // The sending status values plus one extra entry form the filter list the grid offers.
        var sendingStatusItems = EnumItem.GetEnumItems<BillingSendingStatus>();
        sendingStatusItems.Add(new EnumItem(ResourceStrings.GetString2(6093)));
        expressGrid.SetFilterItems(sendingStatusItems, 2);

        // Selection changes recompute which columns are visible. Value changes go straight into
        // the sending-status filter, the same handler that ApplyFilter calls.
        expressGrid.RowSelected += OnRowSelected;
        expressGrid.ValueChanged += ApplySendingStatusFilter;
        gridBinding.GetGridView().RowCellClick += view_RowCellClick;
        expressGrid.OnPrintClick(PrintReport);
    }

    private void OnRowSelected(object sender, RowselectedEventArgs e)
    {
        // Reads the rows from the grid binding rather than from the event arguments.
        var rows = gridBinding.GetRows().ToList();
        var hasSelection = rows.Count > 0;
        var isSingleSelection = rows.Count == 1;
        // All returns true on an empty list, so every flag below is combined with hasSelection
        // before it shows a column.
        var allPerDiem = rows.All(DelegateCache.Instance.IsPerDiemType);
        var allDraftOrSubmitted = rows.All(DelegateCache.Instance.IsDraftOrSubmittedStatus);
        var allSent = rows.All(DelegateCache.Instance.IsSentSendingStatus);
        var allPending = rows.All(DelegateCache.Instance.IsPendingSendingStatus);
        var allOpenWithFullBalance = rows.All(DelegateCache.Instance.IsOpenWithFullBalance);

        gridBinding.SetColumnsVisibility(isSingleSelection, new[]
        {
            ResourceStrings.GetString2(162639),
            ResourceStrings.GetString2(273831),
            ResourceStrings.GetString2(274094)
        });
        gridBinding.SetColumnsVisibility(hasSelection, new[]
        {
            ResourceStrings.GetString2(274221),
            ResourceStrings.GetString2(274182),
            ResourceStrings.GetString2(274407)
        });
        // For example, with two selected per diem rows that are both pending, this column and the
        // second group are shown, while the first group, which needs exactly one row, is not.
        gridBinding.SetColumnsVisibility(hasSelection & allPerDiem & allPending,
            new[] { ResourceStrings.GetString2(273979) });
        gridBinding.SetColumnsVisibility(hasSelection & allPerDiem & allSent,
            new[] { ResourceStrings.GetString2(324078) });
        gridBinding.SetColumnsVisibility(hasSelection & allPerDiem & allDraftOrSubmitted,
            new[] { ResourceStrings.GetString2(274325) });
        gridBinding.SetColumnsVisibility(hasSelection & allPerDiem & allOpenWithFullBalance,
            new[] { ResourceStrings.GetString2(274368) });
    }

    private void RefreshSelection()
    {
        // When the grid holds any rows, the selection is cleared and column visibility is not
        // recomputed.
        if (gridBinding.GetRowCount() > 0)
        {
            expressGrid.UnSelectAllRow();
            return;
        }

        var selectedCount = gridBinding.GetSelectedCount();
        var rows = gridBinding.GetRows();
        // Reached only when the grid has zero rows, so hasSelection is false and every column
        // group that depends on a selection is set to not visible.
        OnRowSelected(gridBinding.GetGridView(), new RowselectedEventArgs(null, selectedCount, rows));
    }

    private void OnRowCellStyle(object sender, RowCellStyleEventArgs e)
    {
        var fieldName = e.Column.FieldName;
        // The field path is taken from the lambda, so the check follows the PaymentMethod
        // property, and only that column is recolored.
        if (fieldName == ExpressionHelper.GetExpressionPath<TransactionSearchPerDiemDTO, PaymentMethod?>(x => x.PaymentMethod))
        {
            e.Appearance.ForeColor = Color.DeepSkyBlue;
        }
    }

    private void ApplyFilter()
    {
        // Index 1 filters to Sent and index 2 to Pending. Any other index applies nothing here.
        switch (expressGrid.GetFilterIndex())
        {
            case 1:
                ApplySendingStatusFilter(null, new SelectedValueEventArgs(BillingSendingStatus.Sent));
                break;
            case 2:
                ApplySendingStatusFilter(null, new SelectedValueEventArgs(BillingSendingStatus.Pending));
                break;
        }
    }

    #endregion
}
