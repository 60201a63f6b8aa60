/*
 * Holds small callbacks for an invoice-and-charges form: column setup actions for charge rows, a
 * filter-option factory, key selectors, and predicates over invoices and charges. Column setup
 * takes a column builder and chains caption, visibility, width, sort and format calls on it, with
 * captions and one format pattern looked up from resource strings by numeric id. Predicates test
 * address completeness, billing mode, job status text, and charge status, price or amount.
 * Predicates that scan a charge list store their inner delegate in a field on first use, so later
 * scans reuse it instead of building a new one.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;
#pragma warning disable 1591

namespace App.Billing {
    internal partial class InvoicePatientForm : ScannerForm {

        private sealed partial class DelegateCache {

            /// <summary>
            /// Id column: its caption comes from resources, it is hidden, and it is removed from
            /// the column customization list so users cannot bring it back from there.
            /// </summary>
            internal void ConfigureIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Sets an ascending sort on a column that is also hidden; sort order is set separately
            /// from visibility.
            /// </summary>
            internal void ConfigureSortedIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(DevExpress.Data.ColumnSortOrder.Ascending);
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(350069));
            }

            /// <summary>
            /// Sets a fixed width of 150 together with the fixed-width option, with its own caption
            /// id distinct from the name column above.
            /// </summary>
            internal void ConfigureNameColumnWidth(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150);
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(32972));
            }

            internal void ConfigureDescriptionColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(344888));
            }

            internal void ConfigureNoteColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(408620));
            }

            internal void ConfigureAmountColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(283215));
            }

            internal void ConfigureQuantityColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(408687));
            }

            internal void ConfigureTotalColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column) {
                // Sets no caption here. It right-aligns the header (Far) and applies a numeric
                // format whose pattern string comes from resources.
                column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureRemarksColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column) {
                // Remarks starts hidden but, unlike the id columns, is not hidden from
                // customization, so the user can still show it.
                column.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
            }

            internal void ConfigureChargeTypeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> column) {
                // Charge type and charge status (below) are hidden and kept out of customization,
                // while predicates further down still read these values from the row objects.
                column.WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureOrderIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, System.Nullable<int>> column) {
                column.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureChargeStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus> column) {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Pairs display text from EnumHelper.ValueToString (second argument false) with the
            /// enum value itself, so a selected item carries the value and not just the text.
            /// </summary>
            internal EnumItem CreateChargesFilterOption(LIS.Express.Forms.Billing.Enums.ChargesFilters filter) {
                return new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<LIS.Express.Forms.Billing.Enums.ChargesFilters>(filter, false), filter);
            }

            /// <summary>
            /// Key selector for the invoice Id. GetInvoiceRecordId, GetInvoiceRowId, GetInvoiceKey
            /// and the other Id getters below return this same value.
            /// </summary>
            internal int GetInvoiceId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            /// <summary>
            /// Compares the JobStatus text with Completed as rendered by ValueToString with true.
            /// Any other text, including null, gives true. IsJobPending computes the same result,
            /// and IsJobCompleted gives the negation.
            /// </summary>
            internal bool IsJobNotCompleted(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.JobStatus != MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>(MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Completed, true);
            }

            internal int GetInvoiceRecordId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            /// <summary>
            /// True only when Address, City, State and ZipCode are all non-null and non-empty and
            /// BillingMode is Active. Example: a full address with a non-Active billing mode gives
            /// false. An empty ZipCode gives false before BillingMode is read.
            /// </summary>
            internal bool HasCompleteAddress(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                if (!string.IsNullOrEmpty(invoice.Address) && !string.IsNullOrEmpty(invoice.City) && !string.IsNullOrEmpty(invoice.State) && !string.IsNullOrEmpty(invoice.ZipCode)) return invoice.BillingMode == MIVITIX.Core.Shared.Enums.BillingSystemStatus.Active;
                return false;
            }

            internal int GetInvoiceRowId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            /// <summary>
            /// Accept-all predicate for charges; AlwaysTrueInvoice does the same for invoices.
            /// </summary>
            internal bool AlwaysTrueCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return true;
            }

            /// <summary>
            /// For a Pending charge, returns true when Price is non-zero, and any other status
            /// gives false. Together with HasZeroPriceCharge, exactly one of the two is true for
            /// each Pending charge, and neither is true for the rest.
            /// </summary>
            internal bool HasPricedPendingCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                if (charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending) return charge.Price != 0m;
                return false;
            }

            /// <summary>
            /// Tests Price, whereas IsPendingZeroAmountCharge and IsZeroAmountPendingCharge test
            /// Amount.
            /// </summary>
            internal bool HasZeroPriceCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                if (charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending) return charge.Price == 0m;
                return false;
            }

            internal bool AlwaysTrueInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return true;
            }

            internal bool HasZeroAmountPendingCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                // With a complete address and at least one charge, returns whether any charge is
                // Pending with an Amount of zero; otherwise it returns true. Example: an empty
                // ZipCode returns true without looking at charges. A full address with a Pending
                // charge of Amount 0 and another of Amount 5 returns true. Once the address is
                // complete, Charges must be non-null, since Enumerable.Any throws on a null
                // source. The inner delegate is created once and then reused from
                // CachedPendingZeroFilter.
                if (!string.IsNullOrEmpty(invoice.Address) && !string.IsNullOrEmpty(invoice.City) && !string.IsNullOrEmpty(invoice.State) && !string.IsNullOrEmpty(invoice.ZipCode) && System.Linq.Enumerable.Any<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>(invoice.Charges)) return System.Linq.Enumerable.Any<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>(invoice.Charges, CachedPendingZeroFilter ?? (CachedPendingZeroFilter = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool>(Instance.IsPendingZeroAmountCharge)));
                return true;
            }

            /// <summary>
            /// Same test as IsZeroAmountPendingCharge: the status is Pending and Amount is exactly
            /// 0m.
            /// </summary>
            internal bool IsPendingZeroAmountCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                if (charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending) return charge.Amount == 0m;
                return false;
            }

            internal bool HasNoZeroAmountCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                // Uses the same guard as HasZeroAmountPendingCharges, but with the opposite
                // fallback. An incomplete address or an empty charge list gives false. Otherwise
                // it is true only when no charge is Pending with zero Amount. Example: a single
                // Pending charge of Amount 0 gives false. Pending charges with non-zero Amount, or
                // non-Pending charges of any Amount, give true.
                if (!string.IsNullOrEmpty(invoice.Address) && !string.IsNullOrEmpty(invoice.City) && !string.IsNullOrEmpty(invoice.State) && !string.IsNullOrEmpty(invoice.ZipCode) && System.Linq.Enumerable.Any<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>(invoice.Charges)) return !System.Linq.Enumerable.Any<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>(invoice.Charges, CachedZeroAmountFilter ?? (CachedZeroAmountFilter = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool>(Instance.IsZeroAmountPendingCharge)));
                return false;
            }

            internal bool IsZeroAmountPendingCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                if (charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending) return charge.Amount == 0m;
                return false;
            }

            /// <summary>
            /// Plain string equality, which is ordinal and case-sensitive, so JobStatus must match
            /// exactly the text ValueToString produces with true.
            /// </summary>
            internal bool IsJobCompleted(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.JobStatus == MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>(MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Completed, true);
            }

            internal bool IsJobPending(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.JobStatus != MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>(MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Completed, true);
            }

            /// <summary>
            /// Returns the Charges list as is, with no copy and no null check; GetInvoiceChargeList
            /// does the same.
            /// </summary>
            internal System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> GetInvoiceCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Charges;
            }

            internal int GetInvoiceKey(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            /// <summary>
            /// Parses JobStatus back into the enum and compares enum values, unlike the text
            /// comparisons above. What StringToValue yields for text it cannot parse decides the
            /// result. IsRequisitionActive is identical.
            /// </summary>
            internal bool IsOrderNotCancelled(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>(invoice.JobStatus) != MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Completed;
            }

            internal bool IsRequisitionActive(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>(invoice.JobStatus) != MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Completed;
            }

            /// <summary>
            /// True only when the JobStatus text exactly equals InProgress as rendered by
            /// ValueToString with true.
            /// </summary>
            internal bool IsJobInProgress(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.JobStatus == MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>(MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.InProgress, true);
            }

            /// <summary>
            /// PatientID selector; GetInvoicePatientId and GetPatientIdOfInvoice return the same
            /// value.
            /// </summary>
            internal int GetPatientId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.PatientID;
            }

            internal int GetInvoiceLookupId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            internal int GetInvoiceIdentity(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            internal System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> GetInvoiceChargeList(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Charges;
            }

            /// <summary>
            /// True only for charges whose ChargeType is Procedure.
            /// </summary>
            internal bool IsProcedureCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return charge.ChargeType == MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.Procedure;
            }

            internal int GetChargeId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return charge.ChargeId;
            }

            internal int GetInvoicePatientId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.PatientID;
            }

            internal int GetInvoiceRef(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            /// <summary>
            /// Wraps the invoice's ClientId, not its Id, in a ClientKey.
            /// </summary>
            internal ClientKey<int> CreateClientKey(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return new ClientKey<int>(invoice.ClientId);
            }

            internal int GetPatientIdOfInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.PatientID;
            }

            internal int GetInvoiceIdentifier(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            /// <summary>
            /// Returns the charge row's Id, which is a different field from the ChargeId that
            /// GetChargeId reads.
            /// </summary>
            internal int GetChargeRecordId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return charge.Id;
            }

            /// <summary>
            /// True when no charge is Pending. An empty list gives true, because Enumerable.All
            /// holds for an empty sequence. Charges must be non-null, since Enumerable.All throws
            /// ArgumentNullException on a null source. Example: charges with statuses Pending and
            /// Cancelled give false, while Cancelled alone gives true.
            /// </summary>
            internal bool AllChargesSettled(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> charges = invoice.Charges;
                return System.Linq.Enumerable.All<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>(charges, CachedChargeNotPaidFilter ?? (CachedChargeNotPaidFilter = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool>(Instance.IsChargeNotPaid)));
            }

            /// <summary>
            /// Any status other than Pending passes, including Cancelled.
            /// </summary>
            internal bool IsChargeNotPaid(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return charge.ChargeStatus != MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending;
            }

            internal int GetInvoiceTag(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            internal int GetInvoiceSerial(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            internal int GetChargeOrderId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return charge.OrderId;
            }

            /// <summary>
            /// Null Charges gives false, but an empty list gives true, because Enumerable.All holds
            /// for an empty sequence. Example: two Cancelled charges give true, and one Cancelled
            /// with one Pending gives false. The inner delegate is kept in CachedCancelledFilter
            /// after first use.
            /// </summary>
            internal bool HasOnlyCancelledCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                if (invoice.Charges != null) return System.Linq.Enumerable.All<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>(invoice.Charges, CachedCancelledFilter ?? (CachedCancelledFilter = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool>(Instance.IsChargeStatusFour)));
                return false;
            }

            /// <summary>
            /// Matches only the Cancelled status.
            /// </summary>
            internal bool IsChargeStatusFour(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Cancelled;
            }
        }
    }
}
