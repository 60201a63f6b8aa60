/*
 * Supplies the callbacks the invoice form uses to set up its charge grid columns, along with small
 * predicates and key selectors over invoices, charges and tags. Each column method takes a
 * GridColumnBuilder2 and chains caption, visibility, sort, width or format settings onto it, with
 * captions read through ResourceStrings. The checks read ChargeStatus, Amount, Price, ChargeType
 * and an invoice's Charges collection. The collection-level checks hand a charge predicate to LINQ
 * and store it in a field assigned with ??= and bound to the shared Instance, so later calls reuse
 * that delegate. Many selectors return the same invoice Id or PatientID under different names.
 */
using DevExpress.Data;
using DevExpress.Utils;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class InvoiceForm2
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Single shared instance. The ??= assignments below bind their cached delegates to
            /// this object, so every caller uses one set of delegates.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            #region Charge columns

            /// <summary>
            /// Hides the charge Id column and keeps it out of the customization list, so users
            /// cannot show it from there.
            /// </summary>
            internal void ConfigureChargeIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// The column is hidden but still carries an ascending sort order, so rows can be
            /// ordered by a key that is never displayed.
            /// </summary>
            internal void SortChargeColumnAscending(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(ColumnSortOrder.Ascending);
            }

            internal void ConfigureChargeTextColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069));
            }

            /// <summary>
            /// Sets a caption and pins the width at 150 instead of letting it vary.
            /// </summary>
            internal void SetChargeColumnWidth(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150);
            }

            internal void GetChargeTextColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(32972));
            }

            internal void GetChargeCodeColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(344888));
            }

            internal void GetChargeNameColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408620));
            }

            internal void GetChargeAmountColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(283215));
            }

            internal void ConfigureChargeCountColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408687));
            }

            /// <summary>
            /// Sets no caption. It right-aligns the header (Far) and applies numeric formatting
            /// with a pattern read from the resource table.
            /// </summary>
            internal void ConfigureChargeAmountFormat(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
            {
                column.WithHeaderAlignment(HorzAlignment.Far).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Only sets a caption and hides the column. It changes no editing setting.
            /// </summary>
            internal void DisableChargeColumnEditing(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
            }

            /// <summary>
            /// Sets no caption. The column is hidden and kept out of customization, and the status
            /// column below is treated the same way.
            /// </summary>
            internal void GetChargeTypeColumn(GridColumnBuilder2<ChargeClientPatientDTO, BillingCharge> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Same hidden, non-customizable treatment, but with a caption and a nullable int
            /// value.
            /// </summary>
            internal void ConfigureChargeNullableColumn(GridColumnBuilder2<ChargeClientPatientDTO, int?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
            }

            internal void GetChargeStatusColumn(GridColumnBuilder2<ChargeClientPatientDTO, BillingChargeStatus> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            #endregion Charge columns

            /// <summary>
            /// Pairs the filter's text form from EnumHelper with the enum value itself, so a list
            /// can show the text and hand back the value.
            /// </summary>
            internal EnumItem CreateChargesFilterItem(ChargesFilters filter)
            {
                return new EnumItem(EnumHelper.ValueToString<ChargesFilters>(filter, false), filter);
            }

            #region Invoice and charge checks

            internal int GetInvoiceIdFromClient(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceIdFromDto(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Accept-all predicate: every charge passes, and IsInvoiceIncluded does the same for
            /// invoices.
            /// </summary>
            internal bool IsChargeIncluded(ChargeClientPatientDTO charge)
            {
                return true;
            }

            /// <summary>
            /// Tests Price, not Amount. A pending charge with Price 5 passes here, one with Price 0
            /// passes HasChargeWithZeroPrice instead, and a non-pending charge passes neither.
            /// </summary>
            internal bool HasChargeWithPrice(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Pending && charge.Price != 0M;
            }

            internal bool HasChargeWithZeroPrice(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Pending && charge.Price == 0M;
            }

            internal bool IsInvoiceIncluded(InvoiceClientPatientDTO invoice)
            {
                return true;
            }

            /// <summary>
            /// Null or empty Charges returns true, so an invoice with no charges counts as having
            /// such a charge. For charges [Pending, Amount 0] and [Void, Amount 10], the first one
            /// makes the result true.
            /// </summary>
            internal bool HasZeroAmountPendingCharge(InvoiceClientPatientDTO invoice)
            {
                if (invoice.Charges is not null && invoice.Charges.Any())
                    return invoice.Charges.Any(ChargeFlagReader44 ??= Instance.MatchesZeroAmountPendingCharge);

                return true;
            }

            /// <summary>
            /// Same test as IsZeroAmountPendingCharge. Each of the two invoice checks caches its
            /// own delegate.
            /// </summary>
            internal bool MatchesZeroAmountPendingCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Pending && charge.Amount == 0M;
            }

            /// <summary>
            /// Always the opposite of HasZeroAmountPendingCharge. Null or empty Charges gives false
            /// here and true there, and for a non-empty list one method returns Any and the other
            /// returns its negation.
            /// </summary>
            internal bool HasNoZeroAmountPendingCharge(InvoiceClientPatientDTO invoice)
            {
                if (invoice.Charges is not null && invoice.Charges.Any())
                    return !invoice.Charges.Any(ChargeFlagReader46 ??= Instance.IsZeroAmountPendingCharge);

                return false;
            }

            internal bool IsZeroAmountPendingCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Pending && charge.Amount == 0M;
            }

            internal bool IsOrderCompleted(InvoiceClientPatientDTO invoice)
            {
                return invoice.OrderJobStatus == OrderRequisitionStatus.Completed;
            }

            /// <summary>
            /// Needs both a non-null Charges collection and the LoadCharges flag.
            /// IsChargesNotLoaded checks only the flag, and HasCharges checks only the null.
            /// </summary>
            internal bool HasLoadedCharges(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges is not null && invoice.LoadCharges;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetCharges(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool IsChargesNotLoaded(InvoiceClientPatientDTO invoice)
            {
                return !invoice.LoadCharges;
            }

            internal bool HasCharges(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges is not null;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetChargeList(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// A null charge yields false instead of being dereferenced. IsCancelledCharge below
            /// reads ChargeStatus directly with no null check.
            /// </summary>
            internal bool IsNotCancelledCharge(ChargeClientPatientDTO charge)
            {
                return charge is not null && charge.ChargeStatus != BillingChargeStatus.Void;
            }

            /// <summary>
            /// Returns Amount, not Price. The zero-price checks above use Price, while the
            /// zero-amount checks use Amount.
            /// </summary>
            internal decimal GetChargeAmount(ChargeClientPatientDTO charge)
            {
                return charge.Amount;
            }

            internal int GetChargeOrderId2(ChargeClientPatientDTO charge)
            {
                return charge.OrderId;
            }

            internal bool IsCancelledCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Void;
            }

            internal bool IsPendingCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Pending;
            }

            /// <summary>
            /// Returns PatientID. GetInvoicePatientKey and GetInvoicePatientNumber return the same
            /// field.
            /// </summary>
            internal int GetInvoicePatientId(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceRecordId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetInvoiceChargeList(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// True only for TravelFee charges; every other charge type gives false.
            /// </summary>
            internal bool IsChargeTypeMatch(ChargeClientPatientDTO charge)
            {
                return charge.ChargeType == BillingCharge.TravelFee;
            }

            /// <summary>
            /// Returns ChargeId, a different property from the Id returned by GetChargeIdentifier.
            /// </summary>
            internal int GetChargeRecordId(ChargeClientPatientDTO charge)
            {
                return charge.ChargeId;
            }

            internal int GetInvoicePatientKey(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceRecordKey(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Builds a new ClientKey&lt;int&gt; around the invoice's ClientId on every call.
            /// </summary>
            internal ClientKey<int> WrapInvoiceClientId(InvoiceClientPatientDTO invoice)
            {
                return new ClientKey<int>(invoice.ClientId);
            }

            internal int GetInvoicePatientNumber(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceIdentifier(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal bool IsChargeNotNull(ChargeClientPatientDTO charge)
            {
                return charge is not null;
            }

            internal int GetChargeIdentifier(ChargeClientPatientDTO charge)
            {
                return charge.Id;
            }

            /// <summary>
            /// Null Charges gives false, but an empty list gives true, because All over no items is
            /// true. [Void, Void] gives true, while [Void, Pending] gives false.
            /// </summary>
            internal bool HasOnlyNonPendingCharges(InvoiceClientPatientDTO invoice)
            {
                if (invoice.Charges is not null)
                    return invoice.Charges.All(ChargeFlagReader71 ??= Instance.IsNotPendingCharge);

                return false;
            }

            internal bool IsNotPendingCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus != BillingChargeStatus.Pending;
            }

            /// <summary>
            /// Returns Id again, as do GetInvoiceRowId and GetInvoiceLookupId below.
            /// </summary>
            internal int GetInvoiceNumericId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceRowId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceLookupId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            #endregion Invoice and charge checks

            /// <summary>
            /// Orders tags descending by the BuildTagFilters key, then breaks ties descending by
            /// the BuildTagOrdering key. Both delegates are cached on first use.
            /// </summary>
            internal void SortTagsByGroup(IDtoQuery2<TagDTO> query)
            {
                query.SortBy(TagSetterCallback77 ??= Instance.BuildTagFilters, ColumnSortOrder.Descending)
                     .ThenSortBy(TagGroupAction ??= Instance.BuildTagOrdering, ColumnSortOrder.Descending);
            }
        }
    }
}
