/*
 * Supplies the callbacks and predicates for the invoice and charge grids of the charge editor.
 * Column callbacks receive a GridColumnBuilder2 for one invoice or charge property. They chain
 * fluent calls that set a caption looked up by number through ResourceStrings, visibility, width,
 * sort order, focus and numeric format. Predicate methods classify invoices by order status,
 * address completeness and zero-amount charges, and classify charges by status and price. Two
 * static delegate fields cache bound methods of the shared Instance so repeated Any calls reuse
 * one delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Forms.Billing.Enums;
using ChargesFilters = LIS.Express.Forms.Billing.Enums.ChargesFilters;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Starts null and is assigned on the first call of ValidateInvoiceBillingAddress,
            /// bound to IsZeroAmountActiveCharge on Instance; being static, the one delegate is
            /// shared by all later calls.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ZeroAmountChargeFilter;
            /// <summary>
            /// Filled the same lazy way by HasNoZeroAmountCharge, bound to
            /// IsActiveZeroAmountCharge.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ZeroAmountChargeFilterAlt;
            /// <summary>
            /// Shared instance that the cached delegates bind to; the class holds no per-instance
            /// fields, so one instance serves every caller.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// The id column gets a caption but is hidden and also passed to HideFromCustomization.
            /// </summary>
            internal void ConfigureInvoiceIdColumn(GridColumnBuilder2<InvoiceClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void HideInvoiceTextColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            /// <summary>
            /// Gives this text column a descending sort order, so the invoice grid orders rows by
            /// it in that direction.
            /// </summary>
            internal void SortInvoiceTextColumnDescending(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
            }

            internal void BindInvoiceTextColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void BindInvoiceCodeColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void BindInvoiceDescriptionColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void FormatInvoiceDateColumn(GridColumnBuilder2<InvoiceClientPatientDTO, DateTime?> column)
            {
                // Fixes the date column at width 80 and applies a display format taken from the
                // resource strings rather than a literal pattern.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithWidth(80).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureInvoiceNoteColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }

            internal void BindInvoiceRemarksColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureInvoiceTotalColumn(GridColumnBuilder2<InvoiceClientPatientDTO, decimal> column)
            {
                // Right-aligns the header (Far in a left-to-right layout), stops the cell taking
                // focus and formats values numerically with a resource-provided format string.
                column.WithCaption(ResourceStrings.GetString2(338830))
                    .WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void HideInvoiceHeaderColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false);
            }

            internal void HideInvoiceDateColumn(GridColumnBuilder2<InvoiceClientPatientDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            /// <summary>
            /// No caption is set here; the column is only hidden and passed to
            /// HideFromCustomization.
            /// </summary>
            internal void ReadInvoiceTextColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureInvoiceOrderStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, OrderRequisitionStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(false);
            }

            internal void ReadInvoiceChargesColumn(GridColumnBuilder2<InvoiceClientPatientDTO, IList<ChargeClientPatientDTO>> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void ReadChargeIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// The column is hidden yet carries an ascending sort order, so charge rows are still
            /// ordered by its values while it is not shown.
            /// </summary>
            internal void SortChargeIdColumnAscending(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(DevExpress.Data.ColumnSortOrder.Ascending);
            }

            internal void HideChargeNameColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069)).WithAllowFocus(false);
            }

            internal void FormatChargeNameColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                // Locks the column at width 150 via WithFixedWidth and keeps focus off it.
                column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150).WithAllowFocus(false);
            }

            internal void HideChargeDescriptionColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(32972)).WithAllowFocus(false);
            }

            internal void BindChargeDescriptionColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408620));
            }

            internal void FormatChargePriceColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(283215)).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void BindChargeQuantityColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408687));
            }

            /// <summary>
            /// Sets no caption, only far header alignment, the shared numeric format and no focus.
            /// </summary>
            internal void AlignChargeAmountColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
            {
                column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithAllowFocus(false);
            }

            internal void BindChargeCodeColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
            }

            internal void ReadChargeTypeColumn(GridColumnBuilder2<ChargeClientPatientDTO, BillingCharge> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void ReadChargeGroupColumn(GridColumnBuilder2<ChargeClientPatientDTO, int?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
            }

            internal void ReadChargeStatusColumn(GridColumnBuilder2<ChargeClientPatientDTO, BillingChargeStatus> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Pairs the display string from EnumHelper.ValueToString with the enum value itself,
            /// so a list control can show text while returning the ChargesFilters value.
            /// </summary>
            internal EnumItem CreateChargesFilterItem(ChargesFilters filter)
            {
                return new EnumItem(EnumHelper.ValueToString<ChargesFilters>(filter, false), filter);
            }

            /// <summary>
            /// Returns the invoice Id for use as a key selector; a null invoice raises
            /// NullReferenceException.
            /// </summary>
            internal int GetInvoiceId2(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// True for exactly two statuses, Submitted and SubmittedP; every other
            /// OrderRequisitionStatus gives false.
            /// </summary>
            internal bool IsOrderPendingOrInProgress(InvoiceClientPatientDTO invoice)
            {
                return invoice.OrderJobStatus == OrderRequisitionStatus.Submitted || invoice.OrderJobStatus == OrderRequisitionStatus.SubmittedP;
            }

            internal int GetInvoiceKey(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Always true, for places that need a filter predicate which keeps every invoice.
            /// </summary>
            internal bool AcceptAnyInvoice(InvoiceClientPatientDTO invoice)
            {
                return true;
            }

            /// <summary>
            /// Always true, the charge-side counterpart that keeps every charge.
            /// </summary>
            internal bool AcceptAnyCharge(ChargeClientPatientDTO charge)
            {
                return true;
            }

            /// <summary>
            /// Requires Active status and a nonzero Price. Example: an Active charge priced 12.50
            /// passes, while an Inactive one at 12.50 fails whatever its price.
            /// </summary>
            internal bool IsPricedActiveCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Active && charge.Price != decimal.Zero;
            }

            /// <summary>
            /// Complement of IsPricedActiveCharge among Active charges only. An Active charge at
            /// price 0 passes, and a non-Active charge fails both predicates.
            /// </summary>
            internal bool IsZeroPricedActiveCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Active && charge.Price == decimal.Zero;
            }

            internal bool AcceptAnyInvoiceRecord(InvoiceClientPatientDTO invoice)
            {
                return true;
            }

            /// <summary>
            /// Returns true as soon as any of the four address fields is null or empty, or Charges
            /// is null or empty. Otherwise it is true only if some Active charge has Amount zero.
            /// Example: with a full address and charges [Active 0, Active 40] the result is true,
            /// and with [Active 40] it is false.
            /// </summary>
            internal bool ValidateInvoiceBillingAddress(InvoiceClientPatientDTO invoice)
            {
                if (string.IsNullOrEmpty(invoice.Address) || string.IsNullOrEmpty(invoice.City) ||
                    string.IsNullOrEmpty(invoice.State) || string.IsNullOrEmpty(invoice.ZipCode) ||
                    invoice.Charges == null || !invoice.Charges.Any())
                {
                    return true;
                }
                // Assigns the cached delegate on first use via ??= style logic, then calls Any
                // with it.
                return invoice.Charges.Any(ZeroAmountChargeFilter ?? (ZeroAmountChargeFilter = Instance.IsZeroAmountActiveCharge));
            }

            /// <summary>
            /// Tests Amount, not Price, so an Active charge priced above zero but with Amount 0
            /// still counts.
            /// </summary>
            internal bool IsZeroAmountActiveCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Active && charge.Amount == decimal.Zero;
            }

            /// <summary>
            /// Each condition is the negation of one in ValidateInvoiceBillingAddress, and its
            /// charge test matches IsZeroAmountActiveCharge. By De Morgan's rule, the result is
            /// always the opposite of ValidateInvoiceBillingAddress for the same invoice. Example:
            /// a full address with charges [Active 40] gives true here.
            /// </summary>
            internal bool HasNoZeroAmountCharge(InvoiceClientPatientDTO invoice)
            {
                return !string.IsNullOrEmpty(invoice.Address) && !string.IsNullOrEmpty(invoice.City) &&
                       !string.IsNullOrEmpty(invoice.State) && !string.IsNullOrEmpty(invoice.ZipCode) &&
                       invoice.Charges != null && invoice.Charges.Any() &&
                       !invoice.Charges.Any(ZeroAmountChargeFilterAlt ?? (ZeroAmountChargeFilterAlt = Instance.IsActiveZeroAmountCharge));
            }

            /// <summary>
            /// Same test as IsZeroAmountActiveCharge, kept as a separate method for the second
            /// cached delegate.
            /// </summary>
            internal bool IsActiveZeroAmountCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Active && charge.Amount == decimal.Zero;
            }

            /// <summary>
            /// True only for Processed; the Submitted statuses tested above give false here.
            /// </summary>
            internal bool IsOrderCompleted(InvoiceClientPatientDTO invoice)
            {
                return invoice.OrderJobStatus == OrderRequisitionStatus.Processed;
            }

            /// <summary>
            /// Null test for use as a predicate, for example dropping null invoices before other
            /// predicates dereference them.
            /// </summary>
            internal bool IsInvoiceNotNull(InvoiceClientPatientDTO invoice)
            {
                return invoice != null;
            }
        }
    }
}
