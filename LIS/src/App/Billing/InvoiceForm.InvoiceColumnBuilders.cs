/*
 * Configures the grid columns for invoices and their charges, and supplies small predicates and
 * converters over the same two DTO types. Each column method receives a typed GridColumnBuilder2
 * for one property of InvoiceClientPatientDTO or ChargeClientPatientDTO and chains caption,
 * visibility, width, alignment, sort and format settings onto it. These methods return nothing, so
 * every effect goes through the builder. Captions and display formats come from
 * ResourceStrings.GetString2 lookups keyed by integer, so the displayed text lives in resources,
 * not here. The class declares no fields, so its methods share no state and can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
	internal partial class InvoiceForm : ScannerForm
	{
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Hides the invoice Id column and also calls HideFromCustomization. Its caption key
            /// 82514 is the same one BuildChargeIdColumn uses, so editing that resource renames
            /// both id columns.
            /// </summary>
            internal void BuildInvoicePatientIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).
                    WithVisible(false).
                    HideFromCustomization();
            }

            /// <summary>
            /// Gets the same hidden-plus-HideFromCustomization treatment as the Id column, for a
            /// second int property, under its own caption key.
            /// </summary>
            internal void BuildInvoiceNumberColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408553)).
                    WithVisible(false).
                    HideFromCustomization();
            }

            /// <summary>
            /// Hidden by default, but without the HideFromCustomization call that the two int
            /// columns above get.
            /// </summary>
            internal void BuildInvoiceNameColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).
                    WithVisible(false);
            }

            /// <summary>
            /// Sets a caption and a descending sort. This is the only invoice column given a sort
            /// order in this file.
            /// </summary>
            internal void SortInvoiceTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).
                    WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets only the caption and leaves every other column setting at the builder's
            /// default.
            /// </summary>
            internal void ClearInvoiceFilterText(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            /// <summary>
            /// Caption plus hidden by default, with no HideFromCustomization call.
            /// </summary>
            internal void BuildInvoiceCodeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6612)).
                    WithVisible(false);
            }

            /// <summary>
            /// Same pattern as the code column: a caption and hidden by default.
            /// </summary>
            internal void BuildInvoiceReferenceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408572)).
                    WithVisible(false);
            }

            /// <summary>
            /// Caption only, so the column keeps the builder's default visibility.
            /// </summary>
            internal void BuildInvoiceTitleColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void BuildInvoiceNoteColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// The date property is DateTime?, so the builder is typed for a nullable value. The
            /// column is fixed at width 80 and uses the display format from resource key 13978.
            /// </summary>
            internal void BuildInvoiceDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Nullable<System.DateTime>> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).
                    WithWidth(80).
                    WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Width 150 is set even though the column starts hidden, so the width applies only
            /// once the column is shown.
            /// </summary>
            internal void BuildInvoiceCommentColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).
                    WithWidth(150).
                    WithVisible(false);
            }

            internal void BuildInvoiceLabelColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// This is the only column in the file with WithAllowFocus(false). Every decimal column
            /// in both grids uses the same far header alignment and numeric format key 340957, so
            /// all money figures format alike.
            /// </summary>
            internal void BuildInvoiceTotalColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(338830)).
                    WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).
                    WithAllowFocus(false).
                    WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Caption plus hidden by default, with no HideFromCustomization call.
            /// </summary>
            internal void BuildInvoiceCurrencyColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080)).
                    WithVisible(false);
            }

            /// <summary>
            /// Uses display format key 146199, not the 13978 that BuildInvoiceDateColumn uses, so
            /// the two date columns can render differently. This column also starts hidden.
            /// </summary>
            internal void BuildInvoiceDueDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Nullable<System.DateTime>> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136)).
                    WithDisplayFormat(ResourceStrings.GetString2(146199)).
                    WithVisible(false);
            }

            /// <summary>
            /// No caption is set. The column is hidden and also passed through
            /// HideFromCustomization.
            /// </summary>
            internal void GetInvoiceText(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column)
            {
                column.
                    WithVisible(false).
                    HideFromCustomization();
            }

            /// <summary>
            /// Visibility is set to true explicitly, next to the caption.
            /// </summary>
            internal void BuildInvoiceOrderStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, MIVITIX.Core.Shared.Enums.OrderRequisitionStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408599)).
                    WithVisible(true);
            }

            /// <summary>
            /// Sets visibility only. With no WithCaption call, the caption stays at the builder's
            /// default.
            /// </summary>
            internal void LoadInvoiceBillingStatus(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, MIVITIX.Core.Shared.Enums.BillingSystemStatus> column)
            {
                column.
                    WithVisible(true);
            }

            /// <summary>
            /// Hides the invoice's list of ChargeClientPatientDTO, the same type the charge-column
            /// methods below configure.
            /// </summary>
            internal void GetInvoiceCharges(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> column)
            {
                column.WithVisible(false).
                    HideFromCustomization();
            }

            /// <summary>
            /// Mirrors BuildInvoicePatientIdColumn for the charge grid, with the same caption key,
            /// hidden and passed through HideFromCustomization.
            /// </summary>
            internal void BuildChargeIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).
                    WithVisible(false).
                    HideFromCustomization();
            }

            /// <summary>
            /// Hidden yet sorted ascending, so charge rows are ordered by this int property even
            /// though the column is not shown. It is the only charge column given a sort order
            /// here.
            /// </summary>
            internal void SortChargeIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175591)).
                    WithVisible(false).
                    WithSortOrder(DevExpress.Data.ColumnSortOrder.Ascending);
            }

            /// <summary>
            /// Caption only; all other settings stay at the builder's defaults.
            /// </summary>
            internal void ClearChargeNameFilter(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069));
            }

            /// <summary>
            /// WithFixedWidth is chained before WithWidth(150). No other charge column in this file
            /// sets a width.
            /// </summary>
            internal void BuildChargeCodeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(105570)).
                    WithFixedWidth().
                    WithWidth(150);
            }

            /// <summary>
            /// Caption only, visible by default.
            /// </summary>
            internal void BuildChargeDescriptionColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(32972));
            }

            /// <summary>
            /// Caption only, with a different caption key from the invoice reference column.
            /// </summary>
            internal void BuildChargeReferenceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(344888));
            }

            /// <summary>
            /// Caption only, visible by default.
            /// </summary>
            internal void BuildChargeTitleColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408620));
            }

            /// <summary>
            /// Caption, far header alignment and the shared numeric format key 340957. The amount,
            /// tax and discount columns below repeat this exact chain with their own captions.
            /// </summary>
            internal void BuildChargePriceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408627)).
                    WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).
                    WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Same chain as the price column, differing only in caption key.
            /// </summary>
            internal void BuildChargeAmountColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408648)).
                    WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).
                    WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Same chain as the price column, differing only in caption key.
            /// </summary>
            internal void BuildChargeTaxColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408659)).
                    WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).
                    WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Same chain as the price column, differing only in caption key.
            /// </summary>
            internal void BuildChargeDiscountColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408670)).
                    WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).
                    WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Applies the shared decimal alignment and format without a caption. Its body is
            /// identical to FormatChargeAmount.
            /// </summary>
            internal void ApplyChargeNumericFormat(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column)
            {
                column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).
                    WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// This int column gets a caption but no numeric format or alignment, unlike the
            /// decimal charge columns.
            /// </summary>
            internal void BuildChargeQuantityColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408687));
            }

            /// <summary>
            /// Identical to ApplyChargeNumericFormat: far header alignment and format key 340957,
            /// with no caption.
            /// </summary>
            internal void FormatChargeAmount(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column)
            {
                column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).
                    WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Caption plus hidden by default, without HideFromCustomization.
            /// </summary>
            internal void BuildChargeLabelColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151298)).
                    WithVisible(false);
            }

            /// <summary>
            /// Hides the BillingCharge enum column and calls HideFromCustomization.
            /// </summary>
            internal void GetChargeTypes(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> column)
            {
                column.WithVisible(false).
                    HideFromCustomization();
            }

            /// <summary>
            /// Hides the BillingChargeStatus column, which is the status that IsBillableCharge and
            /// IsFreeCharge test.
            /// </summary>
            internal void GetChargeStatuses(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus> column)
            {
                column.WithVisible(false).
                    HideFromCustomization();
            }

            /// <summary>
            /// Pairs the text from EnumHelper.ValueToString (called with false as its second
            /// argument) with the ChargesFilters value itself. A list of these items shows text
            /// while still carrying the enum value.
            /// </summary>
            internal EnumItem CreateChargesFilterItem(LIS.Express.Forms.Billing.Enums.ChargesFilters filter)
            {
                return new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<LIS.Express.Forms.Billing.Enums.ChargesFilters>(filter, false), filter);
            }

            /// <summary>
            /// Returns the invoice's Id directly. A null invoice throws NullReferenceException when
            /// Id is read.
            /// </summary>
            internal int GetInvoiceId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Returns true without reading its argument, so every charge passes.
            /// </summary>
            internal bool AcceptAllCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge)
            {
                return true;
            }

            /// <summary>
            /// Only Pending charges can pass, and only with a nonzero price. For example, Pending
            /// at 12.50 gives true, Pending at 0 gives false, and any other status gives false. A
            /// negative price is nonzero, so it also counts here.
            /// </summary>
            internal bool IsBillableCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge)
            {
                if (charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending)
                {
                    return charge.Price != decimal.Zero;
                }

                return false;
            }

            /// <summary>
            /// This is the counterpart of IsBillableCharge: a Pending charge with price 0 (0.00m
            /// compares equal) gives true. Each Pending charge satisfies exactly one of the two
            /// predicates; any non-Pending charge satisfies neither.
            /// </summary>
            internal bool IsFreeCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge)
            {
                if (charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending)
                {
                    return charge.Price == decimal.Zero;
                }

                return false;
            }

            /// <summary>
            /// Returns true without reading its argument, so every invoice passes.
            /// </summary>
            internal bool AcceptAllInvoices(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                return true;
            }
        }
    }
}
