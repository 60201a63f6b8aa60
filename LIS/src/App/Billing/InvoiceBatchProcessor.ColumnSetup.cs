/*
 * Sets up the columns and supplies the row tests for an invoice grid of InvoiceClientPatientDTO
 * rows and its nested charge grid of ChargeClientPatientDTO rows. Each column method takes a
 * fluent GridColumnBuilder2 and chains settings such as caption, visibility, sort order, width,
 * alignment, focus and numeric format, so the methods can be passed as delegates wherever a column
 * is declared. The other methods pick out keys, test invoice address and charge completeness,
 * compare job status, and build filter options. The two completeness checks store their charge
 * predicate in a delegate field on first use and reuse it after that.
 */
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Both the invoice key column and the charge key column use caption key 82514. Each is
            /// hidden and also kept out of customization, so it never appears as a normal column.
            /// </summary>
            internal void HideIdColumn(GridColumnBuilder2<InvoiceClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void HideClientColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            /// <summary>
            /// Despite the method name, the column is sorted descending.
            /// </summary>
            internal void SortAscendingColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void PrepareAddressColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void PrepareCityColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void PrepareStateColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// The width of 150 is set even though the column starts hidden, so that width applies
            /// if the column is shown later.
            /// </summary>
            internal void ConfigureTotalColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }

            internal void PrepareJobColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The header is right-aligned with HorzAlignment.Far so it lines up with the numbers,
            /// and the cells cannot take focus. The format string comes from resource 340957, the
            /// same one the charge amount columns use.
            /// </summary>
            internal void ConfigureAmountColumn(GridColumnBuilder2<InvoiceClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(338830))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void HideBillingColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false);
            }

            internal void HideInsuranceColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithVisible(false);
            }

            /// <summary>
            /// This column gets no caption and is hidden from both the grid and customization,
            /// unlike the other hidden columns, which keep a caption.
            /// </summary>
            internal void BuildHiddenColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void HideChargesColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(false);
            }

            internal void BuildChargesList(GridColumnBuilder2<InvoiceClientPatientDTO, IList<ChargeClientPatientDTO>> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void BuildChargeIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Despite the method name, the sort order is ascending, so charges are listed by this
            /// hidden column in increasing order.
            /// </summary>
            internal void SortChargeIdDescending(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(ColumnSortOrder.Ascending);
            }

            internal void PrepareChargeCodeColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069)).WithAllowFocus(false);
            }

            internal void ConfigureChargeDescriptionColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150).WithAllowFocus(false);
            }

            internal void PrepareChargeNoteColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(32972)).WithAllowFocus(false);
            }

            internal void InitChargeDateColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408620));
            }

            internal void FormatChargeAmountColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(283215)).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void PrepareChargeQuantityColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408687));
            }

            /// <summary>
            /// This method sets no caption. It only right-aligns the header, applies the shared
            /// numeric format and blocks focus.
            /// </summary>
            internal void AlignChargeAmountColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
            {
                column.WithHeaderAlignment(HorzAlignment.Far)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957))
                      .WithAllowFocus(false);
            }

            internal void PrepareChargeStatusColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
            }

            internal void BuildChargeCategory(GridColumnBuilder2<ChargeClientPatientDTO, BillingCharge> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void PrepareOptionalChargeColumn(GridColumnBuilder2<ChargeClientPatientDTO, int?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
            }

            internal void BuildChargeStatusList(GridColumnBuilder2<ChargeClientPatientDTO, BillingChargeStatus> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// The display text comes from EnumHelper.ValueToString with false as its second
            /// argument, and the enum value is kept with it so the selected item maps back to the
            /// filter.
            /// </summary>
            internal EnumItem ToChargeFilterOption(ChargesFilters filter)
            {
                return new EnumItem(EnumHelper.ValueToString(filter, false), filter);
            }

            internal int GetInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// This returns the same Id as GetInvoiceId and SelectInvoiceId.
            /// </summary>
            internal int GetInvoiceRequisitionId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// This test uses IsNullOrEmpty, so a null address part fails it. The invoice also has
            /// to be in BillingSystemStatus.PendingCorrection. For example, a full address with any
            /// other BillingMode returns false.
            /// </summary>
            internal bool IsReadyForBilling(InvoiceClientPatientDTO invoice)
            {
                return !string.IsNullOrEmpty(invoice.Address) &&
                       !string.IsNullOrEmpty(invoice.City) &&
                       !string.IsNullOrEmpty(invoice.State) &&
                       !string.IsNullOrEmpty(invoice.ZipCode) &&
                       invoice.BillingMode == BillingSystemStatus.PendingCorrection;
            }

            internal int SelectInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// This accepts every charge, so it works as a filter that removes nothing.
            /// </summary>
            internal bool AcceptCharge(ChargeClientPatientDTO charge)
            {
                return true;
            }

            /// <summary>
            /// This tests Price, not Amount, and so can disagree with IsAuthorizedZeroAmountCharge.
            /// An Authorized charge with Price 5 and Amount 0 matches both this test and that one.
            /// </summary>
            internal bool IsAuthorizedChargeWithPrice(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Authorized && charge.Price != 0;
            }

            internal bool IsAuthorizedChargeWithoutPrice(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Authorized && charge.Price == 0;
            }

            internal bool AcceptInvoice(InvoiceClientPatientDTO invoice)
            {
                return true;
            }

            /// <summary>
            /// The address parts are compared only with string.Empty, so a null part does not count
            /// as missing here. Charges must not be null, because Any is called on it.
            /// </summary>
            internal bool IsIncompleteInvoice(InvoiceClientPatientDTO invoice)
            {
                if (invoice.Address == string.Empty ||
                    invoice.City == string.Empty ||
                    invoice.State == string.Empty ||
                    invoice.ZipCode == string.Empty ||
                    !invoice.Charges.Any())
                {
                    return true;
                }

                // On the first call the null-coalescing assignment stores the predicate in
                // ChargeHasAmount, and later calls reuse that delegate. For example, an invoice
                // with a full address and charges {Authorized/Amount 0, Authorized/Amount 12}
                // returns true.
                return invoice.Charges.Any(ChargeHasAmount ?? (ChargeHasAmount = Instance.IsAuthorizedZeroAmountCharge));
            }

            internal bool IsAuthorizedZeroAmountCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Authorized && charge.Amount == 0;
            }

            /// <summary>
            /// This is the logical negation of IsIncompleteInvoice, term by term, as long as both
            /// cached predicates test the same condition. The invoice in the example above returns
            /// false here.
            /// </summary>
            internal bool IsCompleteInvoice(InvoiceClientPatientDTO invoice)
            {
                return invoice.Address != string.Empty &&
                       invoice.City != string.Empty &&
                       invoice.State != string.Empty &&
                       invoice.ZipCode != string.Empty &&
                       invoice.Charges.Any() &&
                       !invoice.Charges.Any(ChargeIsPending ?? (ChargeIsPending = Instance.IsAuthorizedZeroAmountChargePending));
            }

            internal bool IsAuthorizedZeroAmountChargePending(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Authorized && charge.Amount == 0;
            }

            /// <summary>
            /// This is an exact, case-sensitive match against the status text produced with true as
            /// the second argument. A JobStatus spelled any other way counts as not done.
            /// </summary>
            internal bool IsJobDone(InvoiceClientPatientDTO invoice)
            {
                return invoice.JobStatus == EnumHelper.ValueToString(OrderRequisitionStatus.JobDone, true);
            }

            /// <summary>
            /// This is the exact complement of IsJobDone. A null JobStatus makes this return true.
            /// </summary>
            internal bool IsJobPending(InvoiceClientPatientDTO invoice)
            {
                return invoice.JobStatus != EnumHelper.ValueToString(OrderRequisitionStatus.JobDone, true);
            }

            internal IEnumerable<ChargeClientPatientDTO> GetCharges(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// Despite the method name, this only checks that the charge list exists. An empty list
            /// returns true.
            /// </summary>
            internal bool HasPendingCharges(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges != null;
            }
        }
    }
}
