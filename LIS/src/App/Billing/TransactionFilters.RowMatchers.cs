/*
 * Row predicates and key selectors for billing transaction rows, plus the wiring that attaches
 * search-text, date-range, multi-select and custom predicate filters to the transaction grid's
 * editor. The DelegateCache methods sort a TransactionSearchDTO by bill-to party, transaction
 * type, invoice status and balance, or return its Id. TransactionListCapture compares rows against
 * the first captured transaction, and GridRowLookup fetches rows from a grid view by handle.
 * FilterBuilder.BuildFilters needs Owner set before it runs, because every bound control comes
 * from it, and it creates shared delegates once and reuses them on later calls.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing
{
  internal partial class TransactionFilters : GridForm
  {
    private sealed partial class DelegateCache
    {
      /// <summary>
      /// Accepts rows billed to Client or Mixed, and rejects Patient and any other value. Example:
      /// Mixed fails the first test, then passes the equality on the next line.
      /// </summary>
      internal bool MatchesBillToFilter(TransactionSearchDTO row)
      {
        if (row.BillTo != BillingType.Client)
          return row.BillTo == BillingType.Mixed;
        return true;
      }

      /// <summary>
      /// Accepts exactly these three statuses, so a row with any other status is excluded.
      /// </summary>
      internal bool MatchesInvoiceStatusFilter(TransactionSearchDTO row)
      {
        return row.InvoiceStatus == BillingInvoiceStatus.Unbilled
          || row.InvoiceStatus == BillingInvoiceStatus.AdvanceCreditApplied
          || row.InvoiceStatus == BillingInvoiceStatus.PartialBilled;
      }

      /// <summary>
      /// Passes only open rows with nothing applied yet: the status is Unbilled or
      /// AdvanceCreditApplied and Balance still equals Amount. Example: Amount 100 with Balance 100
      /// passes, but Balance 60 fails.
      /// </summary>
      internal bool MatchesInvoiceStatusAndBalance(TransactionSearchDTO row)
      {
        if (row.InvoiceStatus == BillingInvoiceStatus.Unbilled || row.InvoiceStatus == BillingInvoiceStatus.AdvanceCreditApplied)
          return row.Amount == row.Balance;
        return false;
      }

      /// <summary>
      /// Same as MatchesInvoiceStatusFilter without PartialBilled, so partially billed rows fail
      /// here.
      /// </summary>
      internal bool MatchesInvoiceStatusOpen(TransactionSearchDTO row)
      {
        return row.InvoiceStatus == BillingInvoiceStatus.Unbilled
          || row.InvoiceStatus == BillingInvoiceStatus.AdvanceCreditApplied;
      }

      /// <summary>
      /// Accepts the same three statuses as MatchesInvoiceStatusFilter.
      /// </summary>
      internal bool MatchesInvoiceStatusFallback(TransactionSearchDTO row)
      {
        return row.InvoiceStatus == BillingInvoiceStatus.Unbilled
          || row.InvoiceStatus == BillingInvoiceStatus.AdvanceCreditApplied
          || row.InvoiceStatus == BillingInvoiceStatus.PartialBilled;
      }

      /// <summary>
      /// Rows that an async grid source has not fetched yet are NotLoadedObject placeholders, and
      /// this lets callers skip them before unwrapping.
      /// </summary>
      internal bool IsLoadedRow(object row)
      {
        return !(row is NotLoadedObject);
      }

      /// <summary>
      /// Expects the thread-safe proxy row. A null row returns null, a non-proxy object throws
      /// InvalidCastException, and an original row of another type yields null through the as cast.
      /// </summary>
      internal TransactionSearchDTO UnwrapTransactionRow(object row)
      {
        return ((ReadonlyThreadSafeProxyForObjectFromAnotherThread) row)?.OriginalRow as TransactionSearchDTO;
      }

      /// <summary>
      /// Selects only charges billed Mixed; other transaction types fail even when BillTo matches.
      /// </summary>
      internal bool MatchesBillToTwoTransaction(TransactionSearchDTO transaction)
      {
        if (transaction.BillTo == BillingType.Mixed)
          return transaction.Type == BillingTransactionType.Charge;
        return false;
      }

      /// <summary>
      /// GetTransactionId2, GetRowId and GetDocumentId all return the same Id value.
      /// </summary>
      internal int GetTransactionId2(TransactionSearchDTO transaction)
      {
        return transaction.Id;
      }

      /// <summary>
      /// Selects only charges billed to Patient.
      /// </summary>
      internal bool MatchesBillToOneTransaction(TransactionSearchDTO transaction)
      {
        return transaction.BillTo == BillingType.Patient && transaction.Type == BillingTransactionType.Charge;
      }

      internal int GetRowId(TransactionSearchDTO transaction)
      {
        return transaction.Id;
      }

      /// <summary>
      /// Selects only charges billed to Client.
      /// </summary>
      internal bool MatchesBillToZeroTransaction(TransactionSearchDTO transaction)
      {
        if (transaction.BillTo == BillingType.Client)
          return transaction.Type == BillingTransactionType.Charge;
        return false;
      }

      internal int GetDocumentId(TransactionSearchDTO transaction)
      {
        return transaction.Id;
      }
    }

    /// <summary>
    /// Transactions must be assigned and non-empty before MatchesFirstTransactionBillTo runs, since
    /// First throws on an empty list.
    /// </summary>
    private sealed class TransactionListCapture
    {
      public List<TransactionSearchDTO> Transactions;

      /// <summary>
      /// Keeps rows whose BillTo equals the first element's. Example: if the first transaction is
      /// Patient, only Patient rows pass.
      /// </summary>
      internal bool MatchesFirstTransactionBillTo(TransactionSearchDTO row)
      {
        return row.BillTo == this.Transactions.First<TransactionSearchDTO>().BillTo;
      }
    }

    /// <summary>
    /// The View field must be set before GetRowAt is called, because the handle is resolved against
    /// it.
    /// </summary>
    private sealed class GridRowLookup
    {
      public GridView View;

      internal object GetRowAt(int rowHandle)
      {
        return this.View.GetRow(rowHandle);
      }
    }

    private sealed partial class FilterBuilder
    {
      /// <summary>
      /// Supplies the search box, the date range, the type combo, the lookup panels and the
      /// predicate builders, so it must be set before BuildFilters.
      /// </summary>
      public TransactionFilters Owner;
      public IQueryable<vwTransactions> Rows;
      /// <summary>
      /// Created on the first BuildFilters call and reused on later ones.
      /// </summary>
      public Action<EntityGrid<vwTransactions, TransactionSearchDTO>> ApplyFilterAction;

      internal void BuildFilters(
        EntityEditor<vwTransactions, TransactionSearchDTO> editor)
      {
        EntityEditor<vwTransactions, TransactionSearchDTO> anonNormalGridDataBinder = editor.SetShowStatus(false);
        Expression<Func<vwTransactions, string>> x = transaction => transaction.Code;
        TextEdit y = this.Owner.searchText;
        // Uses the shared delegate cached in DelegateCache; when it is empty, one is created from
        // GetTrimmedText and stored so later builds reuse it. The ?? assignments below follow the
        // same pattern for the date, type and id selectors.
        Func<TextEdit, string> getEditorValue = DelegateCache.TextEditToString;
        if (getEditorValue == null)
        {
          getEditorValue = new Func<TextEdit, string>(DelegateCache.Instance.GetTrimmedText);
          DelegateCache.TextEditToString = getEditorValue;
        }
        // Filters Code by the trimmed search text.
        EntityEditor<vwTransactions, TransactionSearchDTO> anonSearchFilterClause = anonNormalGridDataBinder.BindValue<string, TextEdit>(x, y, getEditorValue);
        // Restricts Date to the range between the start and end editors, with each editor's value
        // converted by ToUniversalDate.
        EntityEditor<vwTransactions, TransactionSearchDTO> binder = anonSearchFilterClause.BindRange<DateTime, DateTimeSelector>(transaction => transaction.Date, this.Owner.dateFilter.StartEditor, this.Owner.dateFilter.EndEditor, DelegateCache.DateValueSelector ?? (DelegateCache.DateValueSelector = new Func<DateTimeSelector, DateTime>(DelegateCache.Instance.ToUniversalDate)), "", "");
        // Restricts Type to the transaction types checked in billingTypeCombo.
        EntityEditor<vwTransactions, TransactionSearchDTO> anonMultiRadioButtonFilterClause = binder.BindValues<BillingTransactionType, CheckedComboBoxEdit>(transaction => transaction.Type, this.Owner.billingTypeCombo, DelegateCache.CheckedComboTransactionTypes ?? (DelegateCache.CheckedComboTransactionTypes = new Func<CheckedComboBoxEdit, IEnumerable<BillingTransactionType>>(DelegateCache.Instance.GetTransactionTypes)));
        EntityEditor<vwTransactions, TransactionSearchDTO> binder1 = anonMultiRadioButtonFilterClause.BindValues<int, LookupPanel>(transaction => transaction.BillTypeId.Value, this.Owner.accountFilter, DelegateCache.SelectedIdsFromEditor ?? (DelegateCache.SelectedIdsFromEditor = new Func<LookupPanel, IEnumerable<int>>(DelegateCache.Instance.GetSelectedIds)));
        // Matches PayerId against the ids read from invoiceDateEdit. The six AddPredicate calls
        // pass the owner's builder methods as delegates instead of calling them now, so each
        // predicate expression is produced when the editor invokes them. OnClosed hooks
        // RefreshSendingStatusFilter and OnQueryBuilt hooks BuildTransactionFilters.
        binder1.BindValues<int, LookupPanel>(transaction => transaction.PayerId.Value, this.Owner.invoiceDateEdit, DelegateCache.SelectedIdsFromCombo ?? (DelegateCache.SelectedIdsFromCombo = new Func<LookupPanel, IEnumerable<int>>(DelegateCache.Instance.GetCheckedIds)))
          .AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(this.Owner.BuildTransactionFilter2))
          .AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(this.Owner.BuildClientFilter))
          .AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(this.Owner.BuildPatientFilter))
          .AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(this.Owner.GetRemarkCodeFilter))
          .AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(this.Owner.GetAdjustmentCodeFilter))
          .AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(this.Owner.BuildTransactionFilter))
          .OnClosed(new Action(this.Owner.RefreshSendingStatusFilter))
          .OnQueryBuilt(this.ApplyFilterAction ?? (this.ApplyFilterAction = new Action<EntityGrid<vwTransactions, TransactionSearchDTO>>(this.BuildTransactionFilters)));
      }
    }
  }
}
