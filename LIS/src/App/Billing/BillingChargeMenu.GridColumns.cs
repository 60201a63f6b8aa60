/*
 * Supplies the column settings, row predicates and value selectors for a grid of invoices, each of
 * which carries its own list of charges. Every method here takes only its invoice, charge, builder
 * or filter argument and reads no instance fields, so `Instance` can serve them all. The two
 * static charge filters are built the first time they are needed and then reused on later calls.
 * Column methods set captions from resource strings, visibility, widths, sort order and number
 * formats on the builder they receive. The predicates test charge status, price and amount, or the
 * invoice's order-job status.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.Data;
using DevExpress.Utils;

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Forms.Billing.Enums;

#endregion

namespace App.Billing
{
    internal partial class BillingChargeMenu
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Returns the same value as `GetChargeOrderId` further down.
            /// </summary>
            internal int ChargeOrderNumber(ChargeClientPatientDTO charge)
            {
                return charge.OrderId;
            }

            /// <summary>
            /// An invoice whose order job is pending still waits for its charges.
            /// </summary>
            internal bool IsChargeLoadPending(InvoiceClientPatientDTO invoice)
            {
                // Any status other than Pending, including Completed, returns false.
                return invoice.OrderJobStatus == OrderRequisitionStatus.Pending;
            }

            internal void RequestChargeLoad(InvoiceClientPatientDTO invoice)
            {
                // Only sets the flag on the invoice. No charges are loaded or read here.
                invoice.LoadCharges = true;
            }

            internal void MarkOrderJobPendingAgain(InvoiceClientPatientDTO invoice)
            {
                // After this call, `IsChargeLoadPending` returns true for this invoice and
                // `IsOrderCompleted` returns false.
                invoice.OrderJobStatus = OrderRequisitionStatus.Pending;
            }

            /// <summary>
            /// This is static, so one value is shared by every instance. It stays null until
            /// something assigns it.
            /// </summary>
            public static Action<GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>> InvoiceRowSetter;
            /// <summary>
            /// This starts as null. The first `HasZeroAmountCharge` call that sees a non-empty
            /// charge list binds it to `Instance.IsZeroAmountCharge`, and later calls reuse that
            /// delegate.
            /// </summary>
            public static Func<ChargeClientPatientDTO, bool> ChargeFilter4;
            /// <summary>
            /// This is filled the same way as `ChargeFilter4`, but by `HasNoZeroAmountCharge` and
            /// bound to `IsUnbilledZeroCharge`.
            /// </summary>
            public static Func<ChargeClientPatientDTO, bool> ChargeFilter5;
            /// <summary>
            /// This is the shared object that the cached delegates above are bound to.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            #region Invoice columns

            internal void ConfigureInvoiceIdColumn(GridColumnBuilder2<InvoiceClientPatientDTO, int> column)
            {
                // The identity column is both hidden and taken out of customization. This caption
                // id is also used by the charge id column.
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureInvoiceNumberColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            internal void ConfigureInvoiceSortedColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                // Sorts this column descending, so as strings "B" comes before "A".
                column.WithCaption(ResourceStrings.GetString2(6981)).WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ConfigureInvoiceNameColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void ConfigureInvoiceStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureInvoiceDescriptionColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureInvoiceDateColumn(GridColumnBuilder2<InvoiceClientPatientDTO, DateTime?> column)
            {
                // This is the only invoice column with an explicit width. Its display format comes
                // from a resource string.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithWidth(80).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureInvoiceCodeColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }

            internal void ConfigureInvoiceCaptionColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureInvoiceTotalColumn(GridColumnBuilder2<InvoiceClientPatientDTO, decimal> column)
            {
                // The header is aligned to the far side, and cells cannot take focus. The numeric
                // format string id is the same one used for charge price and amount.
                column.WithCaption(ResourceStrings.GetString2(338830)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureInvoiceBalanceColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false);
            }

            internal void ConfigureInvoiceDueColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            internal void ConfigureInvoiceHiddenColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                // No caption is set. The column is hidden and excluded from customization.
                column.WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureOrderStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, OrderRequisitionStatus> column)
            {
                // The only invoice column that is set visible explicitly.
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(true);
            }

            internal void ConfigureInvoiceChargesColumn(GridColumnBuilder2<InvoiceClientPatientDTO, IList<ChargeClientPatientDTO>> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            #endregion

            #region Charge columns

            internal void ConfigureChargeIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureChargeSortOrderColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                // The column is hidden but still sorts charges ascending. For example, sort values
                // 3, 1, 2 are shown as 1, 2, 3.
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(ColumnSortOrder.Ascending);
            }

            internal void ConfigureChargeNameColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069)).WithAllowFocus(false);
            }

            internal void ConfigureChargeCodeColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                // This is the only charge column given a fixed width, set to 150.
                column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150).WithAllowFocus(false);
            }

            internal void ConfigureChargeDescriptionColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(32972)).WithAllowFocus(false);
            }

            internal void ConfigureChargeTitleColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408620));
            }

            internal void ConfigureChargePriceColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(283215)).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureChargeOrderColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408687));
            }

            internal void ConfigureChargeAmountColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
            {
                // Unlike the other numeric columns, no caption is set here.
                column.WithHeaderAlignment(HorzAlignment.Far).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957)).WithAllowFocus(false);
            }

            internal void ConfigureChargeHiddenColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
            }

            internal void ConfigureChargeTypeColumn(GridColumnBuilder2<ChargeClientPatientDTO, BillingCharge> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureChargeOptionalIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureChargeStatusColumn(GridColumnBuilder2<ChargeClientPatientDTO, BillingChargeStatus> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            #endregion

            #region Filters and selectors

            internal EnumItem CreateChargesFilterItem(ChargesFilters filter)
            {
                // Pairs the text from `EnumHelper.ValueToString` with the filter value itself, so
                // the grid shows the text and keeps the enum value.
                return new EnumItem(EnumHelper.ValueToString<ChargesFilters>(filter, false), filter);
            }

            internal int GetInvoiceId2(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal bool IncludeAllInvoices(InvoiceClientPatientDTO invoice)
            {
                // Passes every invoice.
                return true;
            }

            internal bool IncludeAllCharges(ChargeClientPatientDTO charge)
            {
                // Passes every charge.
                return true;
            }

            internal bool IsBillableCharge(ChargeClientPatientDTO charge)
            {
                // A pending charge with a non-zero price, for example 12.50, passes here. A
                // pending charge priced 0 passes `IsZeroPriceCharge` instead, so a pending charge
                // matches exactly one of the two. A charge that is not pending matches neither.
                return charge.ChargeStatus == BillingChargeStatus.Pending && charge.Price != decimal.Zero;
            }

            internal bool IsZeroPriceCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Pending && charge.Price == decimal.Zero;
            }

            internal bool IncludeAllInvoiceRows(InvoiceClientPatientDTO invoice)
            {
                // Passes every invoice row.
                return true;
            }

            internal bool HasZeroAmountCharge(InvoiceClientPatientDTO invoice)
            {
                // A null or empty charge list skips this test and returns true at the end. So an
                // invoice with no charges is still counted as having a zero-amount charge.
                if (invoice.Charges != null && invoice.Charges.Any())
                {
                    // The `??` assignment stores the delegate in `ChargeFilter4` the first time,
                    // so no new delegate is created on later calls.
                    return invoice.Charges.Any(ChargeFilter4 ?? (ChargeFilter4 = Instance.IsZeroAmountCharge));
                }

                return true;
            }

            internal bool IsZeroAmountCharge(ChargeClientPatientDTO charge)
            {
                // This tests `Amount`, whereas `IsZeroPriceCharge` tests `Price`.
                return charge.ChargeStatus == BillingChargeStatus.Pending && charge.Amount == decimal.Zero;
            }

            internal bool HasNoZeroAmountCharge(InvoiceClientPatientDTO invoice)
            {
                // A null or empty list returns false. Because `IsUnbilledZeroCharge` applies the
                // same test as `IsZeroAmountCharge`, this method always returns the opposite of
                // `HasZeroAmountCharge`. For a null list the two give true and false. For one
                // pending charge with amount 0 they give true and false. For only a cancelled
                // charge with amount 0 they give false and true.
                if (invoice.Charges != null && invoice.Charges.Any())
                {
                    return !invoice.Charges.Any(ChargeFilter5 ?? (ChargeFilter5 = Instance.IsUnbilledZeroCharge));
                }

                return false;
            }

            internal bool IsUnbilledZeroCharge(ChargeClientPatientDTO charge)
            {
                // The condition is the same as in `IsZeroAmountCharge`.
                return charge.ChargeStatus == BillingChargeStatus.Pending && charge.Amount == decimal.Zero;
            }

            internal bool IsOrderCompleted(InvoiceClientPatientDTO invoice)
            {
                // Only Completed returns true. Pending and any other status return false.
                return invoice.OrderJobStatus == OrderRequisitionStatus.Completed;
            }

            internal bool HasChargesReference(InvoiceClientPatientDTO invoice)
            {
                // A null invoice is handled here, unlike `HasChargesList` and
                // `HasChargesCollection`, which read `invoice.Charges` directly.
                return invoice != null && invoice.Charges != null;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetCharges(InvoiceClientPatientDTO invoice)
            {
                // Returns the invoice's own list reference, which can be null. Check it with one
                // of the `Has...` predicates before enumerating.
                return invoice.Charges;
            }

            internal bool HasChargesList(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges != null;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetChargesSource(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool HasChargesCollection(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges != null;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetChargesCollection(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool IsNotCancelledCharge(ChargeClientPatientDTO charge)
            {
                // A null charge is excluded, as is a cancelled one. Every other status passes,
                // including Pending.
                return charge != null && charge.ChargeStatus != BillingChargeStatus.Cancelled;
            }

            internal decimal GetChargeAmount(ChargeClientPatientDTO charge)
            {
                // Selects `Amount`, not `Price`, for example when summing charges.
                return charge.Amount;
            }

            internal int GetChargeOrderId(ChargeClientPatientDTO charge)
            {
                return charge.OrderId;
            }

            #endregion
        }
    }
}
