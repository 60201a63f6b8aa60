/*
 * Configures the grid columns for two row types: invoice rows (InvoiceInsuranceDTO) and the charge
 * rows (ChargeInsuranceDTO) held in each invoice's charge list. Each Configure method receives a
 * GridColumnBuilder2 typed by row and value type and applies one fluent chain to it. The chains
 * set a caption fetched by numeric id from ResourceStrings.GetString2, and some also set
 * visibility, width, header alignment, focus, display format or an initial sort order. The four
 * GetXxxDiagnosisName methods read one diagnosis name from a charge. Nothing here keeps state
 * between calls, so the methods can run in any order and more than once.
 */
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Hidden, kept out of the customization list and sorted descending, so invoice rows
            /// start ordered by this integer from high to low. Users cannot see this column or
            /// bring it back through customization, yet it still drives the default order.
            /// </summary>
            internal void ConfigureSortedIntColumn(GridColumnBuilder2<InvoiceInsuranceDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets only a caption and starts hidden; nothing in this chain sets an editor or
            /// editing option.
            /// </summary>
            internal void ConfigureEditableTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            internal void ConfigureHiddenTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981));
            }

            internal void ConfigureCaptionTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureTooltipTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Fixed display width of 80 and a display format read from resources, so the date text
            /// can change through resources alone. The value type is DateTime?, so the format is
            /// applied only to rows that have a date.
            /// </summary>
            internal void ConfigureDateColumnFormat(GridColumnBuilder2<InvoiceInsuranceDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithWidth(80).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureFooterTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151042));
            }

            internal void ConfigureReadOnlyTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151146));
            }

            internal void ConfigureHeaderTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(168884));
            }

            internal void ConfigureGroupTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(269741));
            }

            internal void ConfigureFilterTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080));
            }

            internal void ConfigureVisibleTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411195));
            }

            internal void ConfigureWidthTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411226));
            }

            internal void ConfigureOrderStatusColumn(GridColumnBuilder2<InvoiceInsuranceDTO, OrderStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Right-aligns the header (Far is the right side in a left-to-right layout). It turns
            /// off focus, so the cell cannot be selected and edited from the grid. Values are
            /// formatted as numbers with a format pattern taken from resources.
            /// </summary>
            internal void ConfigureDecimalColumnFormat(GridColumnBuilder2<InvoiceInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411251)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureNotesTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337)).WithVisible(false);
            }

            internal void ConfigureMaskedTextColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                // The 150 width is stored now but only shows once a user makes the column visible.
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }

            /// <summary>
            /// Same kind of setup as ConfigureDateColumnFormat but with a different format
            /// resource, no width, and hidden by default.
            /// </summary>
            internal void ConfigureEditableDateColumn(GridColumnBuilder2<InvoiceInsuranceDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            /// <summary>
            /// No caption is set. The column is hidden and also left out of customization, so the
            /// status value stays in the row data without a visible column.
            /// </summary>
            internal void ConfigureBillingStatusColumn(GridColumnBuilder2<InvoiceInsuranceDTO, BillingStatus> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureOrderRequisitionStatusColumn(GridColumnBuilder2<InvoiceInsuranceDTO, OrderRequisitionStatus> column)
            {
                // Visible is set to true explicitly rather than left to the builder's default.
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(true);
            }

            internal void ConfigureInsuranceNameColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285799)).WithVisible(false);
            }

            internal void ConfigureInsuranceCodeColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285700)).WithVisible(false);
            }

            internal void ConfigureInsuranceAddressColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(337845)).WithVisible(false);
            }

            internal void ConfigureBillingSystemStatusColumn(GridColumnBuilder2<InvoiceInsuranceDTO, BillingSystemStatus> column)
            {
                // Also set to visible explicitly, like the requisition status column above.
                column.WithCaption(ResourceStrings.GetString2(411270)).WithVisible(true);
            }

            internal void ConfigureInsurancePhoneColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(269681)).WithVisible(false);
            }

            /// <summary>
            /// The charge list is hidden and kept out of customization. The ChargeInsuranceDTO
            /// methods below configure columns for the element type of this list.
            /// </summary>
            internal void ConfigureChargesList(GridColumnBuilder2<InvoiceInsuranceDTO, IList<ChargeInsuranceDTO>> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Uses the same caption id (82514) as the hidden invoice column in
            /// ConfigureSortedIntColumn. Unlike that column, no sort order is set here.
            /// </summary>
            internal void ConfigureChargeIdColumn(GridColumnBuilder2<ChargeInsuranceDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Charges start sorted ascending by this integer, the opposite direction to the
            /// descending default order of invoices. The column stays hidden but, unlike the charge
            /// id column, remains available in customization.
            /// </summary>
            internal void ConfigureChargeSortedColumn(GridColumnBuilder2<ChargeInsuranceDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(ColumnSortOrder.Ascending);
            }

            internal void ConfigureChargeCodeColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069));
            }

            internal void ConfigureChargeDescriptionColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                // WithFixedWidth together with a width of 150 sets the column's width explicitly.
                column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150);
            }

            internal void ConfigureChargeHiddenColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410208));
            }

            internal void ConfigureChargeTypeColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107394));
            }

            internal void ConfigureChargeAmountColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                // Hidden by default even though its values are strings; no numeric format is
                // applied.
                column.WithCaption(ResourceStrings.GetString2(341368)).WithVisible(false);
            }

            internal void ConfigureChargeNoteColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411316));
            }

            /// <summary>
            /// Reads Diagnosis1.Name with no null check, so a charge whose Diagnosis1 is null
            /// throws NullReferenceException here. The other three getters below follow the same
            /// pattern for Diagnosis2 to Diagnosis4.
            /// </summary>
            internal string GetFirstDiagnosisName(ChargeInsuranceDTO charge)
            {
                return charge.Diagnosis1.Name;
            }

            internal void ConfigureDiagnosis1Column(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                // Caption for the column that shows the first diagnosis name; only the caption is
                // set.
                column.WithCaption(ResourceStrings.GetString2(411323));
            }

            internal string GetSecondDiagnosisName(ChargeInsuranceDTO charge)
            {
                // Same as GetFirstDiagnosisName but for Diagnosis2.
                return charge.Diagnosis2.Name;
            }

            internal void ConfigureDiagnosis2Column(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411330));
            }

            internal string GetThirdDiagnosisName(ChargeInsuranceDTO charge)
            {
                // Same as GetFirstDiagnosisName but for Diagnosis3.
                return charge.Diagnosis3.Name;
            }

            internal void ConfigureDiagnosis3Column(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411337));
            }

            internal string GetFourthDiagnosisName(ChargeInsuranceDTO charge)
            {
                // Same as GetFirstDiagnosisName but for Diagnosis4.
                return charge.Diagnosis4.Name;
            }

            internal void ConfigureDiagnosis4Column(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(344888));
            }

            internal void ConfigureNullableIntColumn(GridColumnBuilder2<ChargeInsuranceDTO, int?> column)
            {
                // Column over an int? value, hidden by default. This method and the next set only
                // a caption and visibility, with no format, so rows with no value just show an
                // empty cell.
                column.WithCaption(ResourceStrings.GetString2(283275)).WithVisible(false);
            }

            internal void ConfigureNullableIntSortColumn(GridColumnBuilder2<ChargeInsuranceDTO, int?> column)
            {
                // Despite the method name, no sort order is applied. Only the caption and hidden
                // state are set, as in ConfigureNullableIntColumn.
                column.WithCaption(ResourceStrings.GetString2(283282)).WithVisible(false);
            }
        }
    }
}
