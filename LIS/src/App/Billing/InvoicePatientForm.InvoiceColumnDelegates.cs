/*
 * Sets up the columns of a grid whose rows are InvoiceClientPatientDTO objects. Each method takes
 * a fluent column builder for one typed property and chains settings onto that same column: a
 * caption read from ResourceStrings by numeric id, plus any of visibility, sort order, width,
 * alignment, focus or display format. The methods keep no state and return nothing. Which property
 * a column shows comes from the builder passed in; these methods only set how it looks.
 */
#region Using Directives

using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

#endregion

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            #region Methods

            /// <summary>
            /// Besides hiding the column, this also calls HideFromCustomization, unlike the string
            /// columns below that only set visibility to false.
            /// </summary>
            internal void HideNumericColumn(GridColumnBuilder2<InvoiceClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void HideTextColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            internal void SortColumnDescending(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                // A descending sort on a string column orders rows by text comparison, not by any
                // numeric or date meaning of the values.
                column.WithCaption(ResourceStrings.GetString2(6981)).WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void FetchColumnReference(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void HideSecondaryColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6612)).WithVisible(false);
            }

            internal void HideTotalColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408572)).WithVisible(false);
            }

            internal void SetColumnCaption(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void FetchPatientColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void GroupAndHideColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                // The width of 150 is stored even though the column starts hidden, so it takes
                // effect if the column is made visible later.
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }

            internal void FetchAmountColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void FormatCurrencyColumn(GridColumnBuilder2<InvoiceClientPatientDTO, decimal> column)
            {
                // The header is aligned to the far side to line up with right-aligned numbers.
                // Focus is turned off, so cells in this column cannot be focused. Values are shown
                // as numbers using a format string also taken from ResourceStrings.
                column.WithCaption(ResourceStrings.GetString2(338830))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void HideDiscountColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false);
            }

            internal void HideTaxColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithVisible(false);
            }

            internal void CommitGridChanges(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                // No caption is set here, so the column keeps the builder's default caption while
                // staying hidden and out of customization.
                column.WithVisible(false).HideFromCustomization();
            }

            internal void HideBalanceColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(false);
            }

            internal void FetchStatusRoot(GridColumnBuilder2<InvoiceClientPatientDTO, BillingSystemStatus> column)
            {
                // Only visibility is changed; the caption is left at the builder's default.
                column.WithVisible(false);
            }

            internal void CommitChargeList(GridColumnBuilder2<InvoiceClientPatientDTO, IList<ChargeClientPatientDTO>> column)
            {
                // The nested charge list column is hidden and kept out of customization, like the
                // column two methods above.
                column.WithVisible(false).HideFromCustomization();
            }

            #endregion
        }
    }
}
