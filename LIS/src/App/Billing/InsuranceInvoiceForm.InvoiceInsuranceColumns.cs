/*
 * Configures the columns of an insurance invoice grid and of its charge grid. Each method receives
 * a fluent GridColumnBuilder2 for one InvoiceInsuranceDTO or ChargeInsuranceDTO property and
 * chains settings onto it: caption, visibility, exclusion from customization, sort order, width,
 * alignment and numeric format. Captions and the one shared numeric format string come from
 * ResourceStrings.GetString2 by integer key, so text changes belong in the resource table. The
 * methods keep no state and read none, so they can be called in any order on the shared
 * DelegateCache.Instance. Four accessors turn a charge's Diagnosis1 to Diagnosis4 into name
 * strings.
 */
using System;
using System.Collections.Generic;

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// ChargeFilter6 and ChargeFilter7 are predicate slots over ChargeInsuranceDTO, and
            /// ChargeKey3 is an int key selector over it. Because they are static, they start null
            /// and every form instance shares one value.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool> ChargeFilter6;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool> ChargeFilter7;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int> ChargeKey3;
            /// <summary>
            /// These are three int key selectors over InvoiceInsuranceDTO. Like every field here,
            /// each is static and stays null until something assigns it.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int> InvoiceKey13;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int> InvoiceKey7;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int> InvoiceKey8;
            /// <summary>
            /// These are column-setup slots, one for each invoice property type: decimal, the four
            /// status enums, the charge list, nullable DateTime, int, and eighteen string slots
            /// numbered 1 to 18. The second generic argument must match the bound property's type
            /// exactly, because GridColumnBuilder2 is typed per value.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, decimal>> SetInvoiceAmount;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.BillingStatus>> SetInvoiceBillingStatus;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO>>> SetInvoiceCharges;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.DateTime?>> SetInvoiceDate;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int>> SetInvoiceLineCount;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.OrderStatus>> SetInvoiceOrderStatus;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>> SetInvoiceRequisitionStatus;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.BillingSystemStatus>> SetInvoiceSystemStatus;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText1;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText10;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText11;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText12;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText13;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText14;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText15;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText16;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText17;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText18;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText2;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText3;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText4;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText5;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText6;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText7;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText8;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> SetInvoiceText9;
            /// <summary>
            /// One instance is shared and its methods are handed out as column-setup callbacks.
            /// None of them reads or writes instance fields, so sharing it across forms carries
            /// nothing from one grid to another.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// This is a hidden invoice sequence column that still drives row order. The descending
            /// sort puts the highest value first, so sequences 3, 7 and 5 display as 7, 5, 3. It is
            /// also excluded from customization, so it stays out of view, but its sort still
            /// applies. Caption key 82514 is reused by the charge-grid sequence column in
            /// SortChargeInsuranceBySequence.
            /// </summary>
            internal void SortInvoiceInsuranceBySequenceDescending(GridColumnBuilder2<InvoiceInsuranceDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// The column starts hidden but is not excluded from customization, unlike the sequence
            /// column above, so the user can still choose to show it.
            /// </summary>
            internal void ConfigureInvoiceInsuranceNumberColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            /// <summary>
            /// From here the caption-only methods leave visibility, width and sort at the builder's
            /// defaults; only the resource key differs between them.
            /// </summary>
            internal void SetInvoiceInsuranceNoteText(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981));
            }

            internal void ConfigureInvoiceInsurerColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            /// <summary>
            /// This method sets only a caption; it does not call WithVisible(false), so the column
            /// keeps the builder's default visibility.
            /// </summary>
            internal void HideInvoiceInsurancePolicyColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureInvoiceInsurancePlanColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938));
            }

            internal void ConfigureInvoiceInsuranceGroupColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151042));
            }

            internal void ConfigureInvoiceInsuranceMemberColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151146));
            }

            internal void ConfigureInvoiceInsuranceCodeColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(168884));
            }

            internal void ConfigureInvoiceInsuranceSubscriberColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(269741));
            }

            /// <summary>
            /// This method also sets only a caption and leaves visibility at the builder's default.
            /// </summary>
            internal void HideInvoiceInsuranceRemarkColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080));
            }

            internal void ConfigureInvoiceInsuranceReferenceColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160717));
            }

            /// <summary>
            /// This column is string-typed and sets only a caption, so no numeric format applies to
            /// it, unlike the decimal total column below.
            /// </summary>
            internal void HideInvoiceInsuranceAmountColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411226));
            }

            /// <summary>
            /// The OrderStatus enum column gets a caption and keeps the builder's defaults for
            /// everything else.
            /// </summary>
            internal void ConfigureInvoiceInsuranceOrderStatusColumn(GridColumnBuilder2<InvoiceInsuranceDTO, OrderStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The header is aligned Far to sit over the numeric values, and the cell cannot take
            /// focus. The format string comes from key 340957, the same key
            /// FormatChargeInsuranceAmountColumn uses, so editing that resource changes number
            /// display in both grids.
            /// </summary>
            internal void ConfigureInvoiceInsuranceTotalAmountColumn(GridColumnBuilder2<InvoiceInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411251)).WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// The column starts hidden but stays available through customization.
            /// </summary>
            internal void ConfigureInvoiceInsuranceClaimColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337)).WithVisible(false);
            }

            internal void ConfigureInvoiceInsuranceCoverageColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                // Width 150 is set while the column is hidden, so it takes effect only once the
                // user shows it.
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }

            internal void ConfigureInvoiceInsuranceDateColumn(GridColumnBuilder2<InvoiceInsuranceDTO, DateTime?> column)
            {
                // The nullable DateTime type lets invoices without a date bind to this column; the
                // column starts hidden.
                column.WithCaption(ResourceStrings.GetString2(109136)).WithVisible(false);
            }

            internal void SortInvoiceInsuranceByBillingStatus(GridColumnBuilder2<InvoiceInsuranceDTO, BillingStatus> column)
            {
                // No caption is set, so the column is hidden and excluded from customization. No
                // sort order is set either, whatever the method name suggests.
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// This and the following captioned columns through the guarantor column start hidden.
            /// Because none is excluded from customization, the user can still reveal them.
            /// </summary>
            internal void ConfigureInvoiceInsuranceRequisitionStatusColumn(GridColumnBuilder2<InvoiceInsuranceDTO, OrderRequisitionStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(false);
            }

            internal void ConfigureInvoiceInsuranceCarrierColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285799)).WithVisible(false);
            }

            internal void ConfigureInvoiceInsuranceProviderColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285700)).WithVisible(false);
            }

            internal void ConfigureInvoiceInsuranceVendorColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(337845)).WithVisible(false);
            }

            internal void ConfigureInvoiceInsuranceBillingSystemStatusColumn(GridColumnBuilder2<InvoiceInsuranceDTO, BillingSystemStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411270)).WithVisible(false);
            }

            internal void ConfigureInvoiceInsuranceGuarantorColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(269681)).WithVisible(false);
            }

            /// <summary>
            /// The charge list column is hidden and excluded from customization, so the list itself
            /// never shows as a cell value. The method sets no sort.
            /// </summary>
            internal void SortInvoiceInsuranceCharges(GridColumnBuilder2<InvoiceInsuranceDTO, IList<ChargeInsuranceDTO>> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// This is the charge-grid counterpart of the hidden invoice sequence column, with the
            /// same caption key. It sets no sort order, so charge ordering comes from
            /// ConfigureChargeInsuranceSequenceColumn below.
            /// </summary>
            internal void SortChargeInsuranceBySequence(GridColumnBuilder2<ChargeInsuranceDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureChargeInsuranceSequenceColumn(GridColumnBuilder2<ChargeInsuranceDTO, int> column)
            {
                // The ascending sort shows charges with values 2, 1 and 3 as 1, 2, 3, the reverse
                // of the invoice grid's descending order. The column is hidden but, unlike the one
                // above, still available through customization.
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(DevExpress.Data.ColumnSortOrder.Ascending);
            }

            /// <summary>
            /// The code, modifier, unit and revenue code columns that follow set only captions.
            /// </summary>
            internal void ConfigureChargeInsuranceCodeColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069));
            }

            internal void ConfigureChargeInsuranceDescriptionColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                // WithFixedWidth comes before WithWidth(150), so the description column is held at
                // 150 rather than left to the grid's own sizing.
                column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150);
            }

            internal void ConfigureChargeInsuranceModifierColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410208));
            }

            internal void ConfigureChargeInsuranceUnitColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107394));
            }

            internal void ConfigureChargeInsuranceRevenueCodeColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411316));
            }

            /// <summary>
            /// The accessor reads Name from the charge's first diagnosis. The caller must pass a
            /// charge whose Diagnosis1 is set; a null there throws instead of producing an empty
            /// name.
            /// </summary>
            internal string GetDiagnosis1Name(ChargeInsuranceDTO charge)
            {
                return charge.Diagnosis1.Name;
            }

            /// <summary>
            /// This caption goes with the column that shows GetDiagnosis1Name's value; the next
            /// three pairs follow the same pattern for Diagnosis2 to Diagnosis4.
            /// </summary>
            internal void ConfigureChargeInsuranceDiagnosis1Column(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411323));
            }

            internal string GetDiagnosis2Name(ChargeInsuranceDTO charge)
            {
                // As with Diagnosis1, a null Diagnosis2 throws here instead of returning an empty
                // string.
                return charge.Diagnosis2.Name;
            }

            internal void ConfigureChargeInsuranceDiagnosis2Column(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411330));
            }

            internal string GetDiagnosis3Name(ChargeInsuranceDTO charge)
            {
                // This has the same precondition for Diagnosis3: it must be set before the row is
                // displayed.
                return charge.Diagnosis3.Name;
            }

            internal void ConfigureChargeInsuranceDiagnosis3Column(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411337));
            }

            internal string GetDiagnosis4Name(ChargeInsuranceDTO charge)
            {
                // This has the same precondition for Diagnosis4; none of the four accessors guards
                // against null.
                return charge.Diagnosis4.Name;
            }

            internal void ConfigureChargeInsuranceDiagnosis4Column(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(344888));
            }

            internal void HideChargeInsuranceUnitsColumn(GridColumnBuilder2<ChargeInsuranceDTO, int?> column)
            {
                // Nullable int lets charges without a value bind; the column starts hidden and
                // remains available through customization.
                column.WithCaption(ResourceStrings.GetString2(283275)).WithVisible(false);
            }

            internal void ConfigureChargeInsuranceQuantityColumn(GridColumnBuilder2<ChargeInsuranceDTO, int?> column)
            {
                // This is also nullable int and hidden by default, with a different caption key
                // from the column above.
                column.WithCaption(ResourceStrings.GetString2(283282)).WithVisible(false);
            }

            internal void FormatChargeInsuranceAmountColumn(GridColumnBuilder2<ChargeInsuranceDTO, decimal> column)
            {
                // This column shares format key 340957 with the invoice total column but, unlike
                // that one, sets no header alignment and no focus restriction.
                column.WithCaption(ResourceStrings.GetString2(411295)).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureChargeInsuranceChargeAmountColumn(GridColumnBuilder2<ChargeInsuranceDTO, decimal> column)
            {
                // This decimal column sets only a caption, so it gets no numeric format string,
                // unlike the amount column above.
                column.WithCaption(ResourceStrings.GetString2(283215));
            }

            internal void HideChargeInsuranceLineColumn(GridColumnBuilder2<ChargeInsuranceDTO, int> column)
            {
                // This int column sets only a caption and leaves visibility at the builder's
                // default, whatever its Hide name suggests.
                column.WithCaption(ResourceStrings.GetString2(408687));
            }
        }
    }
}
