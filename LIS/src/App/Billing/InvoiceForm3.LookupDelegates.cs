/*
 * Supplies small reusable callbacks for the invoice form's queries over invoices, charges,
 * canceled tests, tags and case orders: key selectors, status predicates, in-place mutators and
 * grid column setups. Most DelegateCache members read or write one field of one DTO. Several of
 * them store a delegate to another member in a field on first use, so repeated grid setup or list
 * processing reuses one delegate. Three small classes hold a patient id array, charge lists or a
 * single charge, and their predicates compare against that state, so it must be assigned before a
 * predicate is passed to a LINQ call.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Configures three editable string columns in the order Code, Name, ActiveDisplay.
            /// Only the third gets a builder callback, stored in TagCodeSetter on the first call so
            /// later grid setups pass the same delegate. The runs of null, false and Priority2.None
            /// leave every other column option at those values.
            /// </summary>
            internal void OrderTagsByCode(GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay, TagCodeSetter ?? (TagCodeSetter = Instance.SetTagCodeSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the ActiveDisplay caption from resource entry 13842, the same entry
            /// SetTagNameSort uses, so both tag grid setups show an identical caption.
            /// </summary>
            internal void SetTagCodeSort(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string> builder) => builder.WithCaption(ResourceStrings.GetString2(13842));

            /// <summary>
            /// Builds the same three columns as OrderTagsByCode and differs only in storing its
            /// caption callback in TagNameSetter and pointing it at SetTagNameSort.
            /// </summary>
            internal void OrderTagsByCodeThenName(GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay, TagNameSetter ?? (TagNameSetter = Instance.SetTagNameSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetTagNameSort(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string> builder) => builder.WithCaption(ResourceStrings.GetString2(13842));

            internal int GetRequiredResultId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.RequiredResultDTO result) => result.Id;

            /// <summary>
            /// Returns the invoice Id. GetInvoiceRecordId2, GetInvoiceKey, GetInvoiceNumber,
            /// GetInvoiceRef, GetInvoiceSeq, GetInvoiceCode, GetInvoiceToken and GetInvoiceSequence
            /// return the same Id, so keys taken from any of them compare equal.
            /// </summary>
            internal int GetInvoiceId2(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetChargeOrderId2(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) => charge.OrderId;

            /// <summary>
            /// A null CanceledTests and an empty collection both give false, so callers can test
            /// this before using GetCanceledTests without a null check of their own.
            /// </summary>
            internal bool HasCanceledTests(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                if (invoice.CanceledTests == null)
                {
                    return false;
                }

                return Enumerable.Any(invoice.CanceledTests);
            }

            internal int GetInvoiceOrderId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.OrderId;

            /// <summary>
            /// Returns CanceledTests as stored, which may be null. Flattening it directly would
            /// fail on such invoices unless HasCanceledTests filters them out first.
            /// </summary>
            internal System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderCanceledTestDTO> GetCanceledTests(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.CanceledTests;

            internal string GetCanceledTestName(MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderCanceledTestDTO test) => test.TestNameFormatted;

            /// <summary>
            /// Example: "A" and "B" give "A", then the resource separator, then "B". Null arguments
            /// concatenate as empty strings.
            /// </summary>
            internal string JoinWithSeparator(string first, string second) => first + ResourceStrings.GetString2(145930) + second;

            /// <summary>
            /// This predicate and IsChargePending are complements, so for any charge exactly one of
            /// the two is true.
            /// </summary>
            internal bool IsChargeNotPending2(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) => charge.ChargeStatus != MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending;

            internal System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> GetCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Charges;

            internal bool IsChargePending(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) => charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending;

            /// <summary>
            /// Example: PriceRuleId 5 with Amount 0 gives true, PriceRuleId 5 with Amount 12.5
            /// gives false, and no PriceRuleId gives false whatever the amount.
            /// </summary>
            internal bool IsZeroPricedRuleCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge)
            {
                if (!charge.PriceRuleId.HasValue)
                {
                    return false;
                }

                return charge.Amount == 0;
            }

            internal int GetChargeId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) => charge.Id;

            internal int GetInvoiceRecordId2(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceKey(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            /// <summary>
            /// Returns true only for BillingSystemStatus.Direct; any other mode returns false.
            /// </summary>
            internal bool IsBillingModeSet(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                return invoice.BillingMode == MIVITIX.Core.Shared.Enums.BillingSystemStatus.Direct;
            }

            internal int GetInvoiceNumber(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            /// <summary>
            /// Mutates each invoice in place through ClearBillingMode, whose delegate is stored in
            /// BillingModeResetter. Afterwards IsBillingModeSet is false for every invoice in the
            /// list.
            /// </summary>
            internal void ResetBillingModes(System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> invoices)
            {
                invoices.ForEach(BillingModeResetter ?? (BillingModeResetter = Instance.ClearBillingMode));
            }

            internal void ClearBillingMode(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                invoice.BillingMode = MIVITIX.Core.Shared.Enums.BillingSystemStatus.Normal;
            }

            /// <summary>
            /// Sets PostedDelivered, the same value as MarkOrderJobReady. IsOrderJobNotCompleted
            /// tests against Billed, so it stays true after either call.
            /// </summary>
            internal void MarkOrderJobQueued(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                invoice.OrderJobStatus = MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.PostedDelivered;
            }

            /// <summary>
            /// Checks only for null, so an invoice with an empty Charges list still returns true.
            /// </summary>
            internal bool HasCharges(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Charges != null;

            internal System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> GetChargeItems(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Charges;

            /// <summary>
            /// Returns invoice.Id, not invoice.PatientID. ClientPatientSelection is the part that
            /// filters on PatientID.
            /// </summary>
            internal int GetInvoicePatientId2(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            internal string GetPairValue(System.Collections.Generic.KeyValuePair<int, string> pair) => pair.Value;

            internal int GetInvoiceRef(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceSeq(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceCode(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceToken(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            /// <summary>
            /// Accepts every invoice, so a filter built from it keeps the whole sequence.
            /// </summary>
            internal bool AlwaysTrue(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => true;

            internal string GetCaseCode(MIVITIX.Core.DataTransferObjects.Billing.Orders.CaseOrderDTO caseOrder) => caseOrder.CaseCode;

            /// <summary>
            /// Returns the same CaseCode as GetCaseCode.
            /// </summary>
            internal string GetCaseOrderCode(MIVITIX.Core.DataTransferObjects.Billing.Orders.CaseOrderDTO caseOrder) => caseOrder.CaseCode;

            internal bool IsOrderJobNotCompleted(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                return invoice.OrderJobStatus != MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Billed;
            }

            /// <summary>
            /// Returns the same sequence reference without copying it, so any enumeration is left
            /// to the caller.
            /// </summary>
            internal System.Collections.Generic.IEnumerable<int> Identity(System.Collections.Generic.IEnumerable<int> ids) => ids;

            internal int GetChargeOrderNumber(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) => charge.OrderId;

            /// <summary>
            /// Stays true until MarkChargesLoaded sets LoadCharges. Nothing here clears the flag
            /// again.
            /// </summary>
            internal bool IsChargeLoadPending(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                return !invoice.LoadCharges;
            }

            internal void MarkChargesLoaded(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                invoice.LoadCharges = true;
            }

            internal int GetInvoiceSequence(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Id;

            internal void MarkOrderJobReady(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                invoice.OrderJobStatus = MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.PostedDelivered;
            }
        }

        /// <summary>
        /// PatientIds must be assigned before MatchesPatientId runs, because Enumerable.Contains
        /// throws on a null source. Example: with PatientIds {4, 9}, an invoice with PatientID 9
        /// matches and one with PatientID 5 does not.
        /// </summary>
        private sealed class ClientPatientSelection
        {
            public int[] PatientIds;

            internal bool MatchesPatientId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => PatientIds.Contains(invoice.PatientID);
        }

        private sealed class ChargeIdFilter
        {
            public System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> Charges;

            public System.Collections.Generic.List<int> ChargeIds;

            /// <summary>
            /// Projects Charges to Ids again on every call, so filtering n charges against m stored
            /// charges costs about n×m comparisons. A charge matches by Id, not by reference.
            /// </summary>
            internal bool MatchesChargeOrder(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) => Charges.Select((MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO item) => item.Id).Contains(charge.Id);

            /// <summary>
            /// Tests the invoice's own Id against ChargeIds, so ChargeIds must hold invoice Id
            /// values for this to match.
            /// </summary>
            internal bool HasChargeId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => ChargeIds.Contains(invoice.Id);
        }

        private sealed partial class ChargeMatcher
        {
            /// <summary>
            /// Must be set before HasMatchingCharge runs with the default predicate, since
            /// MatchesChargeId reads Charge.Id on each comparison.
            /// </summary>
            public MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO Charge;

            public System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargePredicate;

            /// <summary>
            /// Uses ChargePredicate if one was already assigned; otherwise it binds MatchesChargeId
            /// once and keeps it. Any stops at the first match, and an invoice whose Charges is
            /// null throws.
            /// </summary>
            internal bool HasMatchingCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) => invoice.Charges.Any(ChargePredicate ?? (ChargePredicate = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool>(MatchesChargeId)));

            /// <summary>
            /// Compares only Ids, so a separate charge object with an equal Id also counts as a
            /// match.
            /// </summary>
            internal bool MatchesChargeId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) => charge.Id == Charge.Id;
        }
    }
}
