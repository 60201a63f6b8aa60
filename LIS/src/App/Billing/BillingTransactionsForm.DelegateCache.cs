/*
 * Supplies small instance methods that serve as delegates for the billing transactions form. Some
 * set localized captions and formats on grid columns for patient models. The rest are predicates
 * and selectors over transaction search records: they filter by invoice status, sending status,
 * bill-to party or transaction type, group by type or bill-to, and pull out amounts and ids.
 * GroupIdsByBillTo turns each bill-to grouping into a BillingGroup, which the IsBillTo*Group and
 * Get*GroupIds methods then test and unpack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets only the column caption, taken from the resource string table; other column
            /// settings stay at the builder's defaults.
            /// </summary>
            internal void ApplyPrimarySort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplySecondarySort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Sets both the caption and the display format from resource strings, so the date
            /// format shown in this column can be changed through the resource table.
            /// </summary>
            internal void ApplyDateFilter(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                      .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ApplyNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the Code column first and the Name column second, which is the order they
            /// appear in the grid. Each configurator delegate is created on first use, bound to
            /// Instance rather than this, and stored in its field, so later calls pass the same
            /// delegate instead of allocating a new one.
            /// </summary>
            internal void SortPatientsByCodeAndName(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder.AddColumn<string>(x => x.Code, CodeSortHandler ?? (CodeSortHandler = Instance.HandleCodeSort), null, null, null)
                      .AddColumn<string>(x => x.Name, NameSortHandler ?? (NameSortHandler = Instance.HandleNameSort), null, null, null);
            }

            /// <summary>
            /// Configurator that SortPatientsByCodeAndName hands to the binder for the Code column.
            /// </summary>
            internal void HandleCodeSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Configurator that SortPatientsByCodeAndName hands to the binder for the Name column.
            /// </summary>
            internal void HandleNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// The comparisons are on a nullable status, so a transaction with no invoice status
            /// passes both tests and counts as pending. For example, null != Approved and null !=
            /// Archived are both true, so the method returns true.
            /// </summary>
            internal bool IsPendingInvoice(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus != BillingInvoiceStatus.Approved
                    && transaction.InvoiceStatus != BillingInvoiceStatus.Archived;
            }

            internal int GetSearchTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal BillingTransactionType GetTransactionType(TransactionSearchDTO transaction)
            {
                return transaction.Type;
            }

            /// <summary>
            /// True for the group whose key is Invoice. IsNoneTypeGroupTotal,
            /// IsNoneTypeGroupBalance and IsNoneTypeGroupCount apply the same test.
            /// </summary>
            internal bool IsNoneTypeGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Invoice;
            }

            internal decimal GetAmount(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsNoneTypeGroupTotal(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Invoice;
            }

            /// <summary>
            /// Balance is nullable and is passed through unchanged, so a missing balance stays
            /// null.
            /// </summary>
            internal decimal? GetBalance(TransactionSearchDTO transaction)
            {
                return transaction.Balance;
            }

            internal bool IsNoneTypeGroupBalance(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Invoice;
            }

            /// <summary>
            /// GetValueOrDefault turns a null status into the enum's default value, so a null
            /// status matches Denied only if Denied is that default.
            /// </summary>
            internal bool IsInvoiceStatusFour(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus.GetValueOrDefault() == BillingInvoiceStatus.Denied;
            }

            internal decimal GetAmountForInvoice(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsNoneTypeGroupCount(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Invoice;
            }

            /// <summary>
            /// Matches Revised invoices. A null status is handled the same way as in
            /// IsInvoiceStatusFour.
            /// </summary>
            internal bool IsInvoiceStatusThree(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus.GetValueOrDefault() == BillingInvoiceStatus.Revised;
            }

            internal decimal GetAmountForStatusThree(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            /// <summary>
            /// True for the Payment group. The next methods pair a group test for Adjustment,
            /// WriteOff or Refund with a selector that returns the transaction's Amount.
            /// </summary>
            internal bool IsTypeOneGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Payment;
            }

            internal decimal GetTypeOneAmount(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsTypeSixGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Adjustment;
            }

            internal decimal GetTypeSixAmount(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsTypeFiveGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.WriteOff;
            }

            internal decimal GetTypeFiveAmount(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsTypeFourGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Refund;
            }

            internal decimal GetTypeFourAmount(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            /// <summary>
            /// Excludes Invoice transactions. HasNonZeroTypeForSending, HasNonZeroTypeForPatient
            /// and HasNonZeroTypeForClient perform the same check.
            /// </summary>
            internal bool HasNonZeroType(TransactionSearchDTO transaction)
            {
                return transaction.Type != BillingTransactionType.Invoice;
            }

            /// <summary>
            /// A null sending status is replaced with the enum default before the comparison,
            /// unlike IsSendingStatusZero.
            /// </summary>
            internal bool IsSendingStatusOne(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceSendingStatus.GetValueOrDefault() == BillingSendingStatus.Sent;
            }

            internal int GetSendingTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal bool HasNonZeroTypeForSending(TransactionSearchDTO transaction)
            {
                return transaction.Type != BillingTransactionType.Invoice;
            }

            /// <summary>
            /// A lifted nullable comparison: a null sending status does not equal NotSent, so it
            /// returns false.
            /// </summary>
            internal bool IsSendingStatusZero(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceSendingStatus == BillingSendingStatus.NotSent;
            }

            internal int GetSendingStatusTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Guard for GetClientId. Nullable .Value throws InvalidOperationException when
            /// ClientId is null, so this test must run first.
            /// </summary>
            internal bool HasClientId(TransactionSearchDTO transaction)
            {
                return transaction.ClientId.HasValue;
            }

            internal int GetClientId(TransactionSearchDTO transaction)
            {
                return transaction.ClientId.Value;
            }

            /// <summary>
            /// Guard for GetPatientId, for the same reason as HasClientId.
            /// </summary>
            internal bool HasPatientId(TransactionSearchDTO transaction)
            {
                return transaction.PatientId.HasValue;
            }

            internal int GetPatientId(TransactionSearchDTO transaction)
            {
                return transaction.PatientId.Value;
            }

            internal bool HasNonZeroTypeForPatient(TransactionSearchDTO transaction)
            {
                return transaction.Type != BillingTransactionType.Invoice;
            }

            /// <summary>
            /// Same test as IsInvoiceStatusThree, including its handling of a null status.
            /// </summary>
            internal bool IsInvoiceStatusThreeSearch(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus.GetValueOrDefault() == BillingInvoiceStatus.Revised;
            }

            internal bool HasNonZeroTypeForClient(TransactionSearchDTO transaction)
            {
                return transaction.Type != BillingTransactionType.Invoice;
            }

            internal BillingType GetBillTo(TransactionSearchDTO transaction)
            {
                return transaction.BillTo;
            }

            /// <summary>
            /// Pairs the bill-to key with the ids of the group's transactions. Select is deferred,
            /// so Ids is a lazy sequence that walks the group again each time it is enumerated. The
            /// selector delegate is created once and kept in its field.
            /// </summary>
            internal BillingGroup<BillingType, IEnumerable<int>> GroupIdsByBillTo(IGrouping<BillingType, TransactionSearchDTO> group)
            {
                return new BillingGroup<BillingType, IEnumerable<int>>(
                    group.Key,
                    group.Select(GetSearchDtoGroupId ?? (GetSearchDtoGroupId = Instance.GetGroupedTransactionId)));
            }

            internal int GetGroupedTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Consignor is the bill-to value tested here. IsBillToPatientGroup and
            /// IsBillToInsuranceGroup test Patient and Insurance in the same way.
            /// </summary>
            internal bool IsBillToClientGroup(BillingGroup<BillingType, IEnumerable<int>> billingGroup)
            {
                return billingGroup.BillTo == BillingType.Consignor;
            }

            /// <summary>
            /// Returns the group's lazy id sequence as is, without materializing it.
            /// </summary>
            internal IEnumerable<int> GetClientGroupIds(BillingGroup<BillingType, IEnumerable<int>> billingGroup)
            {
                return billingGroup.Ids;
            }

            internal bool IsBillToPatientGroup(BillingGroup<BillingType, IEnumerable<int>> billingGroup)
            {
                return billingGroup.BillTo == BillingType.Patient;
            }

            internal IEnumerable<int> GetPatientGroupIds(BillingGroup<BillingType, IEnumerable<int>> billingGroup)
            {
                return billingGroup.Ids;
            }

            internal bool IsBillToInsuranceGroup(BillingGroup<BillingType, IEnumerable<int>> billingGroup)
            {
                return billingGroup.BillTo == BillingType.Insurance;
            }

            internal IEnumerable<int> GetInsuranceGroupIds(BillingGroup<BillingType, IEnumerable<int>> billingGroup)
            {
                return billingGroup.Ids;
            }

            /// <summary>
            /// One of several selectors that each return transaction.Id. They differ only in name
            /// and in the field or call site that holds them.
            /// </summary>
            internal int GetInvoiceId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Returns the Id of a document record rather than of a transaction.
            /// </summary>
            internal int GetDocumentId(TransactionDocumentDTO document)
            {
                return document.Id;
            }

            internal int GetTransactionIdForList(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Returns the Id of a case record rather than of a transaction.
            /// </summary>
            internal int GetCaseId(TransactionCaseDTO transactionCase)
            {
                return transactionCase.Id;
            }

            internal int GetTransactionIdForExport(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal int GetTransactionIdForReport(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// The exact negation of IsInsuranceBill.
            /// </summary>
            internal bool IsNotInsuranceBill(TransactionSearchDTO transaction)
            {
                return transaction.BillTo != BillingType.Insurance;
            }

            internal bool HasClientIdForSummary(TransactionSearchDTO transaction)
            {
                return transaction.ClientId.HasValue;
            }

            /// <summary>
            /// Throws if ClientId is null, so it must be paired with HasClientIdForSummary.
            /// </summary>
            internal int GetClientIdValue(TransactionSearchDTO transaction)
            {
                return transaction.ClientId.Value;
            }

            internal BillingType GetBillToForSummary(TransactionSearchDTO transaction)
            {
                return transaction.BillTo;
            }

            internal bool HasOrderId(TransactionSearchDTO transaction)
            {
                return transaction.OrderId.HasValue;
            }

            /// <summary>
            /// Throws if OrderId is null, so it must be paired with HasOrderId.
            /// </summary>
            internal int GetOrderId(TransactionSearchDTO transaction)
            {
                return transaction.OrderId.Value;
            }

            internal int GetOrderTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal int GetOrderLinkedId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal bool IsInsuranceBill(TransactionSearchDTO transaction)
            {
                return transaction.BillTo == BillingType.Insurance;
            }

            /// <summary>
            /// Has no guard of its own: PatientId must have a value for every transaction this
            /// selector sees, or .Value throws.
            /// </summary>
            internal int GetPatientIdForInsurance(TransactionSearchDTO transaction)
            {
                return transaction.PatientId.Value;
            }

            internal int GetInsuranceTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Returns the OnHold flag directly, for filtering held transactions before
            /// GetHoldTransactionId extracts their ids.
            /// </summary>
            internal bool IsOnHold(TransactionSearchDTO transaction)
            {
                return transaction.OnHold;
            }

            internal int GetHoldTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal int GetLedgerTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// True only for Invoice transactions, which makes it the complement of HasNonZeroType.
            /// </summary>
            internal bool IsTypeZero(TransactionSearchDTO transaction)
            {
                return transaction.Type == BillingTransactionType.Invoice;
            }
        }
    }
}
