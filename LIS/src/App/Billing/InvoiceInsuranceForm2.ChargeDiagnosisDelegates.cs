/*
 * Supplies small instance methods on the serializable nested DelegateCache2 class, written to be
 * passed around as delegates by the invoice form. There are three groups. Query-builder callbacks
 * include Code and then Name on physician or diagnosis queries. Grid-column callbacks set
 * captions, visibility, focus and numeric formatting on charge columns. One-line predicates and
 * selectors test or read invoice, charge and status-pair values. None of the methods reads or
 * writes shared state, so they can be called in any order and any number of times.
 */
#region using directives

using System;
using System.Collections.Generic;

using DevExpress.Utils;
using MIVITIX.Core.Shared.Enums;

#endregion

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        [Serializable]
        private sealed partial class DelegateCache2
        {
            /// <summary>
            /// Calls Include for Code on the given builder, then calls Include for Name on the
            /// builder that first call returned, so Name is added to the chain after Code. The same
            /// two steps on diagnosis queries appear in the next four methods.
            /// </summary>
            internal void SortPhysiciansByCodeThenName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO> query)
            {
                IQueryBuilder2 <MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO> byCode = query.Include<string>(physician => physician.Code, null);
                IQueryBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO> byName = byCode.Include<string>(physician => physician.Name, null);
            }
            /// <summary>
            /// Same Code-then-Name chain as the physician version, applied to DiagnosisInsuranceDTO
            /// queries.
            /// </summary>
            internal void OrderDiagnosesByCodeAndName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query)
            {
                IQueryBuilder2 <MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> byCode = query.Include<string>(diagnosis => diagnosis.Code, null);
                IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> byName = byCode.Include<string>(diagnosis => diagnosis.Name, null);
            }
            internal void SortDiagnosisRowsByCodeAndName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query)
            {
                IQueryBuilder2 <MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> byCode = query.Include<string>(diagnosis => diagnosis.Code, null);
                IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> byName = byCode.Include<string>(diagnosis => diagnosis.Name, null);
            }
            internal void RankDiagnosesByCodeAndName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query)
            {
                IQueryBuilder2 <MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> byCode = query.Include<string>(diagnosis => diagnosis.Code, null);
                IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> byName = byCode.Include<string>(diagnosis => diagnosis.Name, null);
            }
            internal void SequenceDiagnosesByCodeAndName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query)
            {
                IQueryBuilder2 <MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> byCode = query.Include<string>(diagnosis => diagnosis.Code, null);
                IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> byName = byCode.Include<string>(diagnosis => diagnosis.Name, null);
            }
            /// <summary>
            /// Only sets the caption; this overload takes a nullable int column, while
            /// SetChargeCountCaption does the same for a non-nullable int column.
            /// </summary>
            internal void SetQuantityCaption(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int?> column)
            {
                column.WithCaption("Quantity");
            }
            /// <summary>
            /// The chained calls set the caption, stop the cell from taking focus, and apply a
            /// numeric format string looked up from resources by key. RightAlignChargePrice uses
            /// the same format key, so changing one without the other makes the two price columns
            /// render differently.
            /// </summary>
            internal void FormatChargePriceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> configured = column.WithCaption("Price").WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Despite its Get prefix, this returns nothing and only sets the caption on a decimal
            /// charge column.
            /// </summary>
            internal void GetChargePriceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> configured = column.WithCaption("TotalAmount");
            }
            internal void SetChargeCountCaption(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int> column)
            {
                column.WithCaption("Quantity");
            }
            /// <summary>
            /// Sets the header to HorzAlignment.Far, which is the right-hand side in a
            /// left-to-right layout, and applies the numeric resource format and the focus lock. It
            /// does not set a caption.
            /// </summary>
            internal void RightAlignChargePrice(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> configured = column.WithHeaderAlignment(HorzAlignment.Far).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957)).WithAllowFocus(false);
            }
            /// <summary>
            /// Hides the column but, unlike the three methods below it, does not call
            /// HideFromCustomization.
            /// </summary>
            internal void ConfigureChargeTextColumn2(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> configured = column.WithCaption("Code").WithVisible(false);
            }
            /// <summary>
            /// Hidden, and also removed from customization through HideFromCustomization, so the
            /// column cannot be made visible that way.
            /// </summary>
            internal void GetChargeBillingColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> configured = column.WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Sets a caption, then hides the column and removes it from customization.
            /// </summary>
            internal void ConfigureChargeIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int?> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int?> configured = column.WithCaption("ServiceOrder.Location.Name").WithVisible(false).HideFromCustomization();
            }
            internal void ConfigureChargeStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus> configured = column.WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// A cancelled test is the complement of IsInvoiceCancelled. Any status other than
            /// Canceled passes, including Pending. IsNotCancelledInvoice has the same body.
            /// </summary>
            internal bool IsInvoiceNotCancelled(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) => invoice.JobStatus != OrderRequisitionStatus.Canceled;
            internal int ReadInvoiceId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) => invoice.Id;
            /// <summary>
            /// This predicate is paired with GetStatusKey to collect the keys of cancelled entries.
            /// For example, for entries {5: Canceled, 7: Pending}, the filter keeps only 5, and the
            /// key selector yields 5.
            /// </summary>
            internal bool IsStatusCancelled(KeyValuePair<int, OrderRequisitionStatus> entry) => entry.Value == OrderRequisitionStatus.Canceled;
            internal int GetStatusKey(KeyValuePair<int, OrderRequisitionStatus> entry) => entry.Key;
            /// <summary>
            /// Same Code-then-Name Include chain as the diagnosis methods above, but without
            /// keeping the second builder.
            /// </summary>
            internal void DiagnosesByCodeAndNameQuery(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query)
            {
                IQueryBuilder2 <MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> byCode = query.Include<string>(diagnosis => diagnosis.Code, null);
                byCode.Include<string>(diagnosis => diagnosis.Name, null);
            }
            /// <summary>
            /// Physician counterpart of the method above: it includes Code, then Name on the
            /// returned builder.
            /// </summary>
            internal void OrderPhysiciansByCodeThenName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO> query)
            {
                IQueryBuilder2 <MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO> byCode = query.Include<string>(physician => physician.Code, null);
                byCode.Include<string>(physician => physician.Name, null);
            }
            /// <summary>
            /// Ignores its argument and returns true, so any charge passes, including a null
            /// reference.
            /// </summary>
            internal bool AlwaysIncludeCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge) => true;
            /// <summary>
            /// Decimal equality ignores scale, so a price of 0.00m equals decimal.Zero and fails
            /// this test. HasZeroPrice is its exact complement, so every charge passes exactly one
            /// of the two.
            /// </summary>
            internal bool HasNonZeroPrice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge) => charge.Price != decimal.Zero;
            internal bool HasZeroPrice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge) => charge.Price == decimal.Zero;
            /// <summary>
            /// Accepts every invoice without reading it.
            /// </summary>
            internal bool AlwaysIncludeInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) => true;
            internal bool IsInvoiceCancelled(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) => invoice.JobStatus == OrderRequisitionStatus.Canceled;
            /// <summary>
            /// Tests only that the Charges reference is set; an empty collection still passes.
            /// </summary>
            internal bool HasCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) => invoice.Charges != null;
            /// <summary>
            /// Returns the Charges reference unchanged, so a null is passed on to the caller.
            /// HasCharges is the check that screens it out first.
            /// </summary>
            internal IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> GetCharges2(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) => invoice.Charges;
            /// <summary>
            /// Same body as ReadInvoiceId: it returns the invoice Id.
            /// </summary>
            internal int ReadLisId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) => invoice.Id;
            internal bool IsNotCancelledInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) => invoice.JobStatus != OrderRequisitionStatus.Canceled;
            /// <summary>
            /// Tests for Pending only. Because Canceled is a different status, any invoice that
            /// passes here also passes IsNotCancelledInvoice.
            /// </summary>
            internal bool IsInvoicePending(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) => invoice.JobStatus == OrderRequisitionStatus.Pending;
        }
    }
}
