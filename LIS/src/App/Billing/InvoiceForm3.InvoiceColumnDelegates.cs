/*
 * Sets up the grid columns for InvoiceClientPatientDTO rows, one method per column. Each method
 * takes a GridColumnBuilder2 typed by that field's value type and chains fluent settings on it:
 * caption text from ResourceStrings.GetString2, visibility, sort order, width, display format and
 * header alignment. The methods keep no state and return nothing; they only change the builder
 * they are given, so the caller decides which column each one is applied to. Some columns start
 * hidden, and a few of those are also marked HideFromCustomization.
 */
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class InvoiceForm3
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// This int column is hidden and also marked HideFromCustomization, which is more than
            /// the columns that are only hidden.
            /// </summary>
            internal void ConfigureIdColumn2(GridColumnBuilder2<InvoiceClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void HideNameColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            /// <summary>
            /// This is the only method here that sets a sort order, so among these columns it is
            /// the one sort key, applied in descending order.
            /// </summary>
            internal void SortNameDescending(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void SetNameCaption(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void HideCodeColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6612)).WithVisible(false);
            }

            internal void HideStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408572)).WithVisible(false);
            }

            internal void ReadNoteColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ReadRemarkColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// The column is nullable DateTime?, so rows without a date are allowed. It gets a
            /// fixed width of 80 and a display format string taken from resources.
            /// </summary>
            internal void FormatInvoiceDateColumn(GridColumnBuilder2<InvoiceClientPatientDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithWidth(80).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// A width of 150 is set even though the column starts hidden. The width takes effect
            /// if the column is shown later.
            /// </summary>
            internal void FormatTotalColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }

            internal void ReadDescriptionColumn2(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// This decimal column aligns its header Far, turns off focus, and applies a numeric
            /// format whose pattern comes from resources.
            /// </summary>
            internal void FormatAmountColumn2(GridColumnBuilder2<InvoiceClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(338830))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void HideTaxColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false);
            }

            /// <summary>
            /// The display format uses a different resource key from the invoice date column, so
            /// the two dates can be shown differently. This column starts hidden.
            /// </summary>
            internal void ConfigureDueDateColumn(GridColumnBuilder2<InvoiceClientPatientDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            /// <summary>
            /// No caption is set. The column is only hidden and marked HideFromCustomization.
            /// </summary>
            internal void GetNameColumnCaption(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Visibility is set to true explicitly on this enum-typed column.
            /// </summary>
            internal void ConfigureRequisitionStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, OrderRequisitionStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(true);
            }

            /// <summary>
            /// Only visibility is set; this method gives the column no caption.
            /// </summary>
            internal void ConfigureBillingStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, BillingSystemStatus> column)
            {
                column.WithVisible(true);
            }

            /// <summary>
            /// This list-valued column is hidden and marked HideFromCustomization, the same as the
            /// int column.
            /// </summary>
            internal void GetChargesColumnCaption(GridColumnBuilder2<InvoiceClientPatientDTO, IList<ChargeClientPatientDTO>> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }
        }
    }
}
