/*
 * Supplies column-setup callbacks for a grid whose rows are InvoiceClientPatientDTO objects. Each
 * callback takes a typed column builder and chains caption, visibility, sort, width, alignment or
 * format settings onto it. Every caption and format text is looked up from ResourceStrings by a
 * numeric key when the callback runs, so the shown texts follow that resource table. The methods
 * keep no state and do not call each other.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class InvoiceForm2 : ScannerForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// Pairs WithVisible(false) with HideFromCustomization. BuildHiddenColumnName and
            /// BuildChargeListColumn use the same pair; the other hidden columns here call only
            /// WithVisible(false).
            /// </summary>
            internal void ConfigureHiddenIdColumn(GridColumnBuilder2<InvoiceClientPatientDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void HideTextColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            /// <summary>
            /// This is the only callback in the set that sets a sort order. Because the column
            /// holds strings, the descending order follows the text values, not any numeric or date
            /// meaning they may carry.
            /// </summary>
            internal void SortColumnDescending(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void SelectTextColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void HideSecondaryColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(6612)).WithVisible(false);
            }

            internal void HideTertiaryColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(408572)).WithVisible(false);
            }

            internal void SelectCodeColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SelectNameColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Fixes the width at 80 and reads the date display pattern from a resource key, so
            /// changing that resource changes how dates render in this column.
            /// </summary>
            internal void ConfigureDateColumnFilter(GridColumnBuilder2<InvoiceClientPatientDTO, DateTime?> column) {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithWidth(80).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void SelectRemarksColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Sets a width of 150 while the column starts hidden, so the width applies only if the
            /// column is shown later.
            /// </summary>
            internal void HideAmountColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }

            /// <summary>
            /// Aligns the header to the far side with HorzAlignment.Far and disallows focus. The
            /// decimal values use a numeric format whose pattern string also comes from resources.
            /// </summary>
            internal void ConfigureAmountColumn(GridColumnBuilder2<InvoiceClientPatientDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(411251)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void HideStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false);
            }

            /// <summary>
            /// Uses a different resource format key from ConfigureDateColumnFilter, sets no width
            /// and starts hidden.
            /// </summary>
            internal void ConfigureDateColumnValue(GridColumnBuilder2<InvoiceClientPatientDTO, DateTime?> column) {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            /// <summary>
            /// Sets no caption, so the column keeps whatever caption the builder gives it by
            /// default.
            /// </summary>
            internal void BuildHiddenColumnName(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Passes true to WithVisible explicitly, unlike most callbacks here, which pass false.
            /// </summary>
            internal void HideOrderStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, OrderRequisitionStatus> column) {
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(true);
            }

            /// <summary>
            /// Sets only visibility and no caption, so the builder's default caption stays in
            /// place.
            /// </summary>
            internal void GetBillingStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, BillingSystemStatus> column) {
                column.WithVisible(true);
            }

            /// <summary>
            /// The charge list column is not given a caption and stays hidden, using the same pair
            /// of calls as ConfigureHiddenIdColumn.
            /// </summary>
            internal void BuildChargeListColumn(GridColumnBuilder2<InvoiceClientPatientDTO, IList<ChargeClientPatientDTO>> column) {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void HideDescriptionColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(412434)).WithVisible(false);
            }
        }
    }
}
