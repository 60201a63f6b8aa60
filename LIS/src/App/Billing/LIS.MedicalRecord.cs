/*
 * Small single-expression members used by the insurance billing form. The query members add a
 * physician or diagnosis query's Code and then its Name through Include, passing null as the
 * second argument. The column members set up grid columns for charge rows through fluent builder
 * calls. The rest are tests and selectors over invoices and charges. No member keeps state or
 * depends on another, so they can be called in any order.
 */
namespace App.Billing {
    internal partial class InsuranceBillingForm : ScannerForm {

		private sealed partial class DelegateCache {
			/// <summary>
			/// Code is added before Name. OrderPhysiciansByCodeThenName has the same body, so
			/// editing one leaves the other unchanged.
			/// </summary>
			internal void SortPhysiciansByCodeThenName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO> query) =>
				query.Include(physician => physician.Code, null).Include(physician => physician.Name, null);
			/// <summary>
			/// The diagnosis members here and their copies in the next three members and in
			/// OrderDiagnosesByCode all share this exact body. A change in behaviour has to be made
			/// in each copy the caller uses.
			/// </summary>
			internal void SortDiagnosesByCodeThenName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query) =>
				query.Include(diagnosis => diagnosis.Code, null).Include(diagnosis => diagnosis.Name, null);
			internal void OrderDiagnosesByCodeThenName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query) =>
				query.Include(diagnosis => diagnosis.Code, null).Include(diagnosis => diagnosis.Name, null);
			internal void ApplyDiagnosisSort(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query) =>
				query.Include(diagnosis => diagnosis.Code, null).Include(diagnosis => diagnosis.Name, null);
			internal void SortDiagnosesByCodeAndName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query) =>
				query.Include(diagnosis => diagnosis.Code, null).Include(diagnosis => diagnosis.Name, null);
			/// <summary>
			/// Sets only a caption taken from the resource lookup. No visibility, focus or format
			/// call is made.
			/// </summary>
			internal void ConfigureNullableIntegerColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, System.Nullable<int>> column) =>
				column.WithCaption(ResourceStrings.GetString2(408620));
			/// <summary>
			/// Disables focus and applies a numeric format whose pattern comes from the same
			/// resource key used by AlignDecimalColumnRight. The two columns therefore render
			/// numbers alike.
			/// </summary>
			internal void FormatDecimalColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> column) =>
				column.WithCaption(ResourceStrings.GetString2(411295)).WithAllowFocus(false).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
			internal void ConfigureDecimalColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> column) =>
				column.WithCaption(ResourceStrings.GetString2(283215));
			internal void ConfigureIntegerColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int> column) =>
				column.WithCaption(ResourceStrings.GetString2(408687));
			/// <summary>
			/// Has no caption, unlike the other decimal columns. It sets far header alignment with
			/// the shared numeric format and disables focus.
			/// </summary>
			internal void AlignDecimalColumnRight(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> column) =>
				column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957)).WithAllowFocus(false);
			/// <summary>
			/// The column is given a caption but hidden. It is not passed to HideFromCustomization.
			/// </summary>
			internal void ConfigureStringColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> column) =>
				column.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
			/// <summary>
			/// Hides the column and also calls HideFromCustomization, which goes further than the
			/// hide-only string column.
			/// </summary>
			internal void ConfigureBillingChargeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> column) =>
				column.WithVisible(false).HideFromCustomization();
			/// <summary>
			/// Like the billing charge column but with a caption, so the caption exists even though
			/// the column is hidden.
			/// </summary>
			internal void ConfigureNullableIntegerFilterColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, System.Nullable<int>> column) =>
				column.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
			internal void ConfigureBillingChargeStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus> column) =>
				column.WithVisible(false).HideFromCustomization();
			internal void OrderDiagnosesByCode(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO> query) =>
				query.Include(diagnosis => diagnosis.Code, null).Include(diagnosis => diagnosis.Name, null);
			internal void OrderPhysiciansByCodeThenName(IQueryBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO> query) =>
				query.Include(physician => physician.Code, null).Include(physician => physician.Name, null);
			/// <summary>
			/// Returns true for every charge, null included, because the argument is never read.
			/// </summary>
			internal bool AlwaysIncludeCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge) =>
				true;
			/// <summary>
			/// This and HasZeroPrice are exact complements for any non-null charge. A null charge
			/// throws, since Price is read without a check.
			/// </summary>
			internal bool HasNonZeroPrice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge) =>
				charge.Price != 0;
			internal bool HasZeroPrice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge) =>
				charge.Price == 0;
			internal bool AlwaysIncludeInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) =>
				true;
			/// <summary>
			/// True only for the InProgress status. Every other JobStatus value yields false.
			/// </summary>
			internal bool HasSpecificJobStatus(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) =>
				invoice.JobStatus == MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.InProgress;
			/// <summary>
			/// The null-safe form of HasChargeList, which throws on a null invoice.
			/// </summary>
			internal bool IsInvoiceWithCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) =>
				invoice != null && invoice.Charges != null;
			/// <summary>
			/// Returns Charges as is, null included. IsInvoiceWithCharges or HasChargeList are the
			/// checks that screen out a null list.
			/// </summary>
			internal System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> SelectInvoiceCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) =>
				invoice.Charges;
			internal int GetInvoiceId2(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) =>
				invoice.Id;
			internal bool HasChargeList(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) =>
				invoice.Charges != null;
			internal System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> GetInvoiceCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice) =>
				invoice.Charges;
			/// <summary>
			/// A null charge yields false rather than throwing. Any status other than Cancelled
			/// yields true.
			/// </summary>
			internal bool IsChargeNotCancelled(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge) =>
				charge != null && charge.ChargeStatus != MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Cancelled;

		}

    }
}
