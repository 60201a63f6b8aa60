/*
 * Resets the invoice and charge grids of InvoiceBatchForm, routes grid status events and refresh
 * requests, and holds a nested cache of delegate fields and small selector methods over invoice
 * and charge DTOs. Each reset method passes the form's current filter delegate to the matching
 * list, calls SaveLayout(false) on the matching grid and clears that grid's row selection. The
 * invoice reset also deselects and clears chargeGrid, so an invoice reset leaves both grids with
 * no selection. DelegateCache keeps one shared Instance plus static delegate fields, and several
 * of those fields have the same types as its selector methods: an id key, a not-cancelled test on
 * an invoice's JobStatus text, and a cancelled test and key selector for status dictionary
 * entries.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceBatchForm
    {
        /// <summary>
        /// Reapplies the charge filter and resets only the charge grid's selection, leaving the
        /// invoice grid and its selection as they are. When both grids need resetting,
        /// ResetInvoiceSelection covers chargeGrid as well, but it does not reapply chargeFilter.
        /// </summary>
        private void ResetChargeSelection()
        {
            // chargeFilter is read when this line runs, so whatever predicate the field holds at
            // that moment is what goes to AddFilters, wrapped in a one-element array.
            chargeList.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });
            chargeGrid.SaveLayout(false);
            // Only chargeGrid loses its selected rows here; its rows are not cleared, unlike the
            // last step of ResetInvoiceSelection.
            chargeGrid.UnSelectAllRow();
        }

        /// <summary>
        /// Reapplies the invoice filter and resets the invoice grid, then resets the charge grid
        /// too. Charge selection is not left pointing at rows while the invoice selection is being
        /// reset.
        /// </summary>
        private void ResetInvoiceSelection()
        {
            // Follows the same pattern as the charge reset: the current invoiceFilter value is
            // passed in a one-element array, and the grid layout is saved with false before any
            // selection is touched.
            invoiceList.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { invoiceFilter });
            invoiceGrid.SaveLayout(false);
            invoiceGrid.UnSelectAllRow();
            // Deselecting chargeGrid before Clear keeps the same order as ResetChargeSelection.
            // After both calls the charge grid has no selection and has been cleared, whereas
            // ResetChargeSelection leaves its rows in place.
            chargeGrid.UnSelectAllRow();
            chargeGrid.Clear();
        }

        /// <summary>
        /// Grid status events are passed unchanged to ChangeInvoicesStates. The sender is ignored,
        /// so every grid wired here is handled the same way.
        /// </summary>
        private void HandleGridEvent(object sender, StatusEventArgs e)
        {
            // The call is direct, so ChangeInvoicesStates finishes before control returns to
            // whatever raised the grid event.
            ChangeInvoicesStates(e);
        }

        /// <summary>
        /// A refresh request does nothing beyond reordering charges: no filter is reapplied and no
        /// selection is cleared. Use the reset methods when those steps are also wanted.
        /// </summary>
        private void RequestRefresh()
        {
            ReorderCharges();
        }

        [System.Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Every field from here to EntryValueText is static and, under C# defaults, holds null
            /// until something assigns it. Invoking one while it is still null throws
            /// NullReferenceException, so code that calls a field must be sure it has been set
            /// first.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceOrderKey;
            /// <summary>
            /// InvoiceMatchesFilter has the type Func&lt;InvoiceClientPatientDTO, bool&gt;, the
            /// same as the IsNotCanceled method below, so that method can be assigned to it as a
            /// method group through Instance.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceMatchesFilter;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceSortIndex;
            /// <summary>
            /// StatusEntryMatches and StatusEntryKey have exactly the delegate types of
            /// IsStatusThree and GetEntryKey below. Both work on KeyValuePair&lt;int,
            /// OrderRequisitionStatus&gt; entries rather than on DTOs.
            /// </summary>
            public static System.Func<System.Collections.Generic.KeyValuePair<int, MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>, bool> StatusEntryMatches;
            public static System.Func<System.Collections.Generic.KeyValuePair<int, MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>, int> StatusEntryKey;
            /// <summary>
            /// Each SetInvoice field takes a GridColumnBuilder2 whose first type argument is the
            /// invoice DTO. The second type argument varies: int here, string for most fields,
            /// decimal for SetInvoiceTotal, BillingSystemStatus for SetInvoiceBillingStatus and a
            /// charge IList for SetInvoiceCharges.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int>> SetInvoiceCount;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int>> SetInvoiceNumber;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceReference;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceNote;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceCode;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceDescription;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceDisplayName;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoicePatientName;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceProviderName;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, decimal>> SetInvoiceTotal;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceStatusText;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceCreatedBy;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceUpdatedBy;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceReceiptNumber;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceAccountCode;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceCurrency;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceCompany;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceLocation;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceComment;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, MIVITIX.Core.Shared.Enums.BillingSystemStatus>> SetInvoiceBillingStatus;
            /// <summary>
            /// SetInvoiceCharges is the only column field whose second type argument is a
            /// collection, an IList of ChargeClientPatientDTO.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>>> SetInvoiceCharges;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> SetInvoiceBatchNumber;
            /// <summary>
            /// InvokeInvoiceCallback is the only field typed over GridColumnBuilder5, which takes
            /// the invoice DTO as its single type argument.
            /// </summary>
            public static System.Action<GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>> InvokeInvoiceCallback;
            /// <summary>
            /// From here to SetChargeStatus the same GridColumnBuilder2 pattern applies to
            /// ChargeClientPatientDTO. The second type arguments are int, string, decimal, or the
            /// BillingCharge and BillingChargeStatus enums.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int>> SetChargeQuantity;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int>> SetChargeUnits;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> SetChargeCode;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> SetChargeDescription;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> SetChargeNote;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> SetChargeDisplayName;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> SetChargeCategory;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal>> SetChargeAmount;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal>> SetChargeTax;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal>> SetChargeDiscount;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal>> SetChargeBalance;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int>> SetChargeSequence;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal>> SetChargeUnitPrice;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> SetChargeReference;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge>> SetChargeType;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus>> SetChargeStatus;
            /// <summary>
            /// ChargesFilterQuery maps a ChargesFilters enum value to an EnumItem and is the only
            /// field whose input is neither a DTO, a dictionary entry nor a column builder.
            /// </summary>
            public static System.Func<LIS.Express.Forms.Billing.Enums.ChargesFilters, EnumItem> ChargesFilterQuery;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsActive;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceSequence;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsActive;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsBilled;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsPayable;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsPaid;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsExempt;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsOpen;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsCredited;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceHasCharges;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsVoided;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsSelectable;
            /// <summary>
            /// InvoiceChargeList is the first of several fields that map an invoice to an
            /// IEnumerable of its charge DTOs; the others are InvoiceVisibleCharges,
            /// InvoicePendingCharges, InvoiceOpenCharges and InvoiceAllCharges.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> InvoiceChargeList;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceChargeCount;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoicePatientId;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceProviderId;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceLocationId;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceHasBalance;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceStatusCode;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsLocked;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceVersion;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceYear;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceMonth;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> InvoiceVisibleCharges;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsPosted;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> ChargeOrderKey;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceGroupKey;
            /// <summary>
            /// InvoiceIdGroup returns a ClientKey&lt;int&gt; rather than a bare int, unlike the
            /// other int-returning invoice selectors around it.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, ClientKey<int>> InvoiceIdGroup;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceTypeCode;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> ChargeTypeCode;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsRefundable;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsReconciled;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceRevision;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsWaived;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsAdjusted;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceAdjustmentCount;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsApproved;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceApprovalCode;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsApproved;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceDisplayOrder;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceBatchIndex;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> InvoiceLineCount;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> InvoicePendingCharges;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> InvoiceOpenCharges;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> ChargeLineNumber;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> InvoiceAllCharges;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> ChargeIndex;
            /// <summary>
            /// EntryValueText takes a KeyValuePair&lt;int, string&gt; and returns a string. It is
            /// the only field over string-valued entries; the status fields use
            /// OrderRequisitionStatus values instead.
            /// </summary>
            public static System.Func<System.Collections.Generic.KeyValuePair<int, string>, string> EntryValueText;
            /// <summary>
            /// Instance is created once, when the type is initialized, and being readonly it is
            /// never replaced. The methods below are instance methods and are reached through it,
            /// for example DelegateCache.Instance.GetInvoiceId used as a
            /// Func&lt;InvoiceClientPatientDTO, int&gt;.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Fits the Func&lt;InvoiceClientPatientDTO, int&gt; fields such as InvoiceOrderKey and
            /// InvoiceSortIndex.
            /// </summary>
            internal int GetInvoiceId(InvoiceClientPatientDTO invoice)
            {
                // invoice must not be null; reading Id from a null argument throws
                // NullReferenceException.
                return invoice.Id;
            }

            /// <summary>
            /// Returns true for every invoice whose JobStatus text converts to any status other
            /// than Cancelled. For example, a JobStatus that converts to Cancelled gives false, and
            /// one that converts to another status gives true.
            /// </summary>
            internal bool IsNotCanceled(InvoiceClientPatientDTO invoice)
            {
                // The string is converted on every call and nothing is cached. What an empty or
                // unrecognized JobStatus converts to is decided by EnumHelper.StringToValue, so
                // the result for such input follows that helper.
                return (EnumHelper.StringToValue<OrderRequisitionStatus>(invoice.JobStatus) != OrderRequisitionStatus.Cancelled);
            }

            /// <summary>
            /// Has the same signature as GetInvoiceId, so either can fill a
            /// Func&lt;InvoiceClientPatientDTO, int&gt; field.
            /// </summary>
            internal int GetInvoiceIdAlt(InvoiceClientPatientDTO invoice)
            {
                // Gives exactly what GetInvoiceId gives for the same invoice; an invoice with Id
                // 42 yields 42 from both.
                return invoice.Id;
            }

            /// <summary>
            /// Matches the StatusEntryMatches field type and is the opposite of IsNotCanceled, but
            /// for dictionary entries rather than DTOs. No string conversion takes place because
            /// the status is already an enum value.
            /// </summary>
            internal bool IsStatusThree(KeyValuePair<int, OrderRequisitionStatus> entry)
            {
                // The Key is ignored; only the Value decides the result. For example, the entry
                // (7, Cancelled) gives true, while (8, any other status) gives false.
                return (entry.Value == OrderRequisitionStatus.Cancelled);
            }

            /// <summary>
            /// Matches the StatusEntryKey field type. Over the entries {7: Cancelled, 8: another
            /// status}, filtering with IsStatusThree and then projecting with this method leaves
            /// only 7.
            /// </summary>
            internal int GetEntryKey(KeyValuePair<int, OrderRequisitionStatus> entry)
            {
                // Returns the entry's int key unchanged, so duplicate keys can only come from the
                // source sequence, since a single dictionary cannot hold two entries with one key.
                return entry.Key;
            }
        }
    }
}
