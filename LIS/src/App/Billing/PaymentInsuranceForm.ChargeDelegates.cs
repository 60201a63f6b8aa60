/*
 * Supplies the small callbacks that the insurance payment form hands to grid column builders, LINQ
 * queries and deferred calls. DelegateCache holds the column setup methods and one-line selectors
 * over insurance and charge DTOs. Each other nested class keeps captured values in public fields
 * next to the method that reads them, so a caller must fill those fields before passing the method
 * on. EditableTransactionLoader and CommentContext each create a service from the global provider,
 * call it once and dispose it; the lookups instead use services placed in their fields. Charge
 * filtering keeps one predicate in a static field shared by all instances.
 */
using DevExpress.Utils;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// GetFilteredCharges sets this on first use to IsChargeBillable and reuses it
            /// afterwards. It is static, so one value is shared by every form and every
            /// DelegateCache, and any predicate assigned here earlier replaces the billable test.
            /// </summary>
            public static Func<PaymentInsuranceChargesDTO, bool> ChargeFilter;
            /// <summary>
            /// Text column: caption and tooltip come from resource strings, and the width is sized
            /// to fit its content.
            /// </summary>
            internal void ConfigureAmountColumn(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408670))
                    .WithToolTip(ResourceStrings.GetString2(410310))
                    .FitToBestWidth();
            }

            /// <summary>
            /// Numeric display column: the header is right-aligned, cells cannot take focus, and
            /// values use the numeric format string shared by every money column in this class.
            /// </summary>
            internal void ConfigureCurrencyColumn(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(409962))
                    .WithToolTip(ResourceStrings.GetString2(409979))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Set up the same way as the amount and code columns: caption, tooltip and best-fit
            /// width.
            /// </summary>
            internal void ConfigureDescriptionColumn2(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410020))
                    .WithToolTip(ResourceStrings.GetString2(407845))
                    .FitToBestWidth();
            }

            /// <summary>
            /// Same as the other numeric columns but without a tooltip.
            /// </summary>
            internal void ConfigureTotalColumn(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(407770))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Numeric column with a tooltip; its alignment, focus and format settings match the
            /// currency and total columns.
            /// </summary>
            internal void ConfigureBalanceColumn(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410037))
                    .WithToolTip(ResourceStrings.GetString2(410054))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Text column with caption, tooltip and best-fit width, like the amount and
            /// description columns.
            /// </summary>
            internal void ConfigureCodeColumn(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410089))
                    .WithToolTip(ResourceStrings.GetString2(407820))
                    .FitToBestWidth();
            }

            /// <summary>
            /// Numeric column without a tooltip, set up like the total column.
            /// </summary>
            internal void ConfigureMoneyColumn(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(334801))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Many selectors below return the same Id, OrderId or Charges value under different
            /// names. Changing one of them changes only the callers that use that name.
            /// </summary>
            internal int GetInsuranceId(PaymentInsuranceDTO insurance)
            {
                return insurance.Id;
            }

            /// <summary>
            /// Returns the live Charges collection unfiltered and uncopied, so it may be null;
            /// HasCharges tests exactly that.
            /// </summary>
            internal IEnumerable<PaymentInsuranceChargesDTO> GetChargeCollection(PaymentInsuranceDTO insurance)
            {
                return insurance.Charges;
            }

            internal decimal GetBalance(PaymentInsuranceDTO insurance)
            {
                return insurance.Balance;
            }

            internal int GetChargePosition(PaymentInsuranceChargesDTO charge)
            {
                return charge.Position;
            }

            internal int GetInsurancePrimaryKey(PaymentInsuranceDTO insurance)
            {
                return insurance.Id;
            }

            internal int GetPatientId(PaymentInsuranceDTO insurance)
            {
                return insurance.PatientId;
            }

            internal int GetOrderIdentifier(PaymentInsuranceDTO insurance)
            {
                return insurance.OrderId;
            }

            internal IEnumerable<PaymentInsuranceChargesDTO> GetChargeList(PaymentInsuranceDTO insurance)
            {
                return insurance.Charges;
            }

            internal IEnumerable<PaymentInsuranceChargesDTO> GetChargeSequence(PaymentInsuranceDTO insurance)
            {
                return insurance.Charges;
            }

            /// <summary>
            /// True only when the three amounts together exceed Billed. Example: TotalPaid 80,
            /// Adjustment 15 and Adjusted 10 make 105, which is over a Billed of 100, so the result
            /// is true. If the sum equals Billed exactly, the result is false.
            /// </summary>
            internal bool IsOverBilled(PaymentInsuranceDTO insurance)
            {
                return insurance.TotalPaid + insurance.Adjustment + insurance.Adjusted > insurance.Billed;
            }

            internal string GetInvoiceCode(PaymentInsuranceDTO insurance)
            {
                return insurance.InvoiceCode;
            }

            /// <summary>
            /// Strictly greater than zero, so zero and negative edits both count as no
            /// responsibility. HasPatientResponsibilityEdit below computes the same test.
            /// </summary>
            internal bool HasPatientResponsibility(PaymentInsuranceDTO insurance)
            {
                return insurance.PatientResponsibilityEdit > decimal.Zero;
            }

            internal int GetOrderKey(PaymentInsuranceDTO insurance)
            {
                return insurance.OrderId;
            }

            internal int GetInsuranceRecordId(PaymentInsuranceDTO insurance)
            {
                return insurance.Id;
            }

            internal int GetSearchTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal int GetSearchTransactionKey(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Checks the previous amount instead of the edited one, so an edit can drop to zero
            /// while this test still returns true.
            /// </summary>
            internal bool HasPreviousPatientResponsibility(PaymentInsuranceDTO insurance)
            {
                return insurance.PreviousPatientResponsibility > decimal.Zero;
            }

            internal bool HasPatientResponsibilityEdit(PaymentInsuranceDTO insurance)
            {
                return insurance.PatientResponsibilityEdit > decimal.Zero;
            }

            /// <summary>
            /// Either amount being positive is enough, for example Payment 0 with Adjustment 5.
            /// HasPaymentOrAdjustment applies the same test.
            /// </summary>
            internal bool HasPositivePaymentOrAdjustment(PaymentInsuranceDTO insurance)
            {
                return insurance.Payment > decimal.Zero || insurance.Adjustment > decimal.Zero;
            }

            internal int GetOrderIdFromInsurance(PaymentInsuranceDTO insurance)
            {
                return insurance.OrderId;
            }

            internal int GetInsuranceKeyFromDto(PaymentInsuranceDTO insurance)
            {
                return insurance.Id;
            }

            internal int GetOrderKeyValue(PaymentInsuranceDTO insurance)
            {
                return insurance.OrderId;
            }

            internal int GetInvoiceId(PaymentInsuranceDTO insurance)
            {
                return insurance.InvoiceId;
            }

            /// <summary>
            /// The ??= style assignment caches the predicate on the first call; later calls reuse
            /// ChargeFilter even if another predicate was put there. Where throws
            /// ArgumentNullException when Charges is null, so Charges must be set before this is
            /// called. The filter is deferred and runs each time the result is enumerated.
            /// </summary>
            internal IEnumerable<PaymentInsuranceChargesDTO> GetFilteredCharges(PaymentInsuranceDTO insurance)
            {
                return insurance.Charges.Where(ChargeFilter ?? (ChargeFilter = Instance.IsChargeBillable));
            }

            /// <summary>
            /// A charge is kept when any one of its four patient-responsibility amounts is
            /// positive. Example: Deductible 0, CoIns 0, CoPay 5 returns true, while all zero or
            /// negative amounts return false.
            /// </summary>
            internal bool IsChargeBillable(PaymentInsuranceChargesDTO charge)
            {
                return charge.Deductible > decimal.Zero
                       || charge.CoIns > decimal.Zero
                       || charge.CoPay > decimal.Zero
                       || charge.OtherPatientResponsabilityAmount > decimal.Zero;
            }

            internal bool HasPaymentOrAdjustment(PaymentInsuranceDTO insurance)
            {
                return insurance.Payment > decimal.Zero || insurance.Adjustment > decimal.Zero;
            }

            internal IEnumerable<PaymentInsuranceChargesDTO> GetChargeSource(PaymentInsuranceDTO insurance)
            {
                return insurance.Charges;
            }

            internal decimal GetChargePayment(PaymentInsuranceChargesDTO charge)
            {
                return charge.Payment;
            }

            internal decimal GetChargeAdjustment(PaymentInsuranceChargesDTO charge)
            {
                return charge.Adjustment;
            }

            internal int GetInsuranceIdValue(PaymentInsuranceDTO insurance)
            {
                return insurance.Id;
            }

            internal int GetOrderIdValue(PaymentInsuranceDTO insurance)
            {
                return insurance.OrderId;
            }

            internal int GetTransactionId(PaymentInsuranceDTO insurance)
            {
                return insurance.Id;
            }

            internal int GetTransactionKey(PaymentInsuranceDTO insurance)
            {
                return insurance.Id;
            }

            internal int GetTransactionIdentity(PaymentInsuranceDTO insurance)
            {
                return insurance.Id;
            }

            internal int GetChargeInsuranceId(PaymentInsuranceDTO insurance)
            {
                return insurance.Id;
            }

            /// <summary>
            /// Tests only for null, so an empty Charges collection still returns true.
            /// </summary>
            internal bool HasCharges(PaymentInsuranceDTO insurance)
            {
                return insurance.Charges != null;
            }

            internal IEnumerable<PaymentInsuranceChargesDTO> GetChargeItems(PaymentInsuranceDTO insurance)
            {
                return insurance.Charges;
            }

            /// <summary>
            /// Returns the charge's own sequence as it is, without copying it.
            /// </summary>
            internal IEnumerable<int> GetPaymentChargeDetailIds(PaymentInsuranceChargesDTO charge)
            {
                return charge.PaymentChargeDetailIds;
            }

            /// <summary>
            /// Selects the text half of an id-to-text pair, for example the user name in a
            /// dictionary such as the one GetLockedInvoices returns.
            /// </summary>
            internal string GetKeyValueText(KeyValuePair<int, string> item)
            {
                return item.Value;
            }
        }

        /// <summary>
        /// Both fields must be set before GetLockedInvoices runs; a null owner throws
        /// NullReferenceException.
        /// </summary>
        private sealed class DictionaryClosure
        {
            public PaymentInsuranceForm owner;
            public IEnumerable<int> invoiceIds;

            /// <summary>
            /// Passes the captured ids to the form's controller with the Invoice concurrence area
            /// and LockedInvoiceDTO as the type argument.
            /// </summary>
            internal Dictionary<int, string> GetLockedInvoices()
            {
                // Maps each invoice locked by another user to that user's name.
                return owner.Controller.GetLockOwners<LockedInvoiceDTO>(invoiceIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice);
            }
        }

        /// <summary>
        /// Fields are captured when the action is created and read only when PostTransaction runs,
        /// so they must be set before it runs.
        /// </summary>
        private sealed class PostTransactionAction
        {
            public PaymentInsuranceForm Owner;
            public int TransactionId;
            public BillingTransactionType TransactionType;
            public bool IsPosted;

            /// <summary>
            /// Loads nothing on its own; it forwards the three captured values to the form's
            /// LoadPayment unchanged.
            /// </summary>
            internal void PostTransaction()
            {
                Owner.LoadPayment(TransactionId, TransactionType, IsPosted);
            }
        }

        private sealed class EditableTransactionLoader
        {
            public IEnumerable<int> InvoiceIds;

            /// <summary>
            /// ToList runs the query inside the using block, so the returned list is complete
            /// before the service is disposed and stays usable afterwards.
            /// </summary>
            internal List<PaymentInsuranceDTO> LoadEditableTransactions()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
                {
                    return service.GetEditableTransactionsByInvoice(InvoiceIds).ToList();
                }
            }
        }

        private sealed class BillTypeFilter
        {
            public List<PaymentInsuranceDTO> Transactions;
            public IEnumerable<int> TransactionIds;

            /// <summary>
            /// Compares against the first transaction in the list, which must be non-empty or First
            /// throws InvalidOperationException. Example: if the first BillTypeId is 1, an item
            /// with 2 returns true and an item with 1 returns false.
            /// </summary>
            internal bool IsNotFirstBillType(PaymentInsuranceDTO insurance)
            {
                return insurance.BillTypeId != Transactions.First().BillTypeId;
            }

            /// <summary>
            /// Contains goes through TransactionIds again on each call, so a deferred sequence is
            /// evaluated once per insurance tested.
            /// </summary>
            internal bool ContainsTransactionId(PaymentInsuranceDTO insurance)
            {
                return TransactionIds.Contains(insurance.Id);
            }
        }

        private sealed class DeleteContext
        {
            public List<int> TransactionIdList;

            /// <summary>
            /// List.Contains scans the list, so each test costs time in proportion to the number of
            /// ids.
            /// </summary>
            internal bool IsInIdList(PaymentInsuranceDTO insurance)
            {
                return TransactionIdList.Contains(insurance.Id);
            }
        }

        private sealed class RelatedOrderLookup
        {
            public TransactionService TransactionService;
            public PaymentInsuranceDTO Insurance;
            public OrderService OrderService;
            public int? OrderId;

            /// <summary>
            /// Looks up the related order by the insurance record's Id and may return null.
            /// </summary>
            internal int? GetRelatedOrderId()
            {
                return TransactionService.GetRelatedOrderByTransactionId(Insurance.Id);
            }

            /// <summary>
            /// Reads the OrderId field, not the result of GetRelatedOrderId; OrderId must hold a
            /// value or .Value throws InvalidOperationException.
            /// </summary>
            internal int GetRelatedPatientId()
            {
                return OrderService.GetById(OrderId.Value).PatientId;
            }
        }

        private sealed class OrderCodeLookup
        {
            public OrderService OrderService;
            public PaymentInsuranceDTO Insurance;

            /// <summary>
            /// Resolves the insurance's order code to an order id through the captured
            /// OrderService, which must already be created and not yet disposed.
            /// </summary>
            internal int GetOrderIdByCode()
            {
                return OrderService.GetByCode(Insurance.OrderCode);
            }
        }

        private sealed class OrderTransactionLoader
        {
            public TransactionService TransactionService;
            public PaymentInsuranceDTO Insurance;
            public IList<int> OrderTransactionIds;

            /// <summary>
            /// Looks up transactions by the insurance's OrderId, while GetRelatedTransactionIds
            /// below uses its Id.
            /// </summary>
            internal IList<int> GetOrderTransactionIds()
            {
                return TransactionService.GetTransactionsByOrder(Insurance.OrderId);
            }

            internal List<int> GetRelatedTransactionIds()
            {
                // Copies the service result into a new List, so the caller gets its own list.
                return TransactionService.GetRelatedTransactionsByInvoice(Insurance.Id).ToList();
            }
        }

        private sealed class CommentContext
        {
            public IEnumerable<int> CommentTargetIds;
            public OrderInternalCommentDTO Comment;

            /// <summary>
            /// Opens one OrderService, adds the same comment to every target id in a single call,
            /// and disposes the service when done.
            /// </summary>
            internal void SaveInternalComment()
            {
                using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    orderService.AddInternalComment(CommentTargetIds, Comment);
                }
            }
        }

        private sealed class InsuranceIdFilter
        {
            public IEnumerable<int> ChargeIds;

            /// <summary>
            /// Matches each insurance by its Id against the captured ids and keeps the ones found
            /// in that set.
            /// </summary>
            internal bool ContainsInsuranceId(PaymentInsuranceDTO insurance)
            {
                return ChargeIds.Contains(insurance.Id);
            }
        }
    }
}
