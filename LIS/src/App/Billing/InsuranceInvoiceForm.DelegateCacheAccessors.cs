/*
 * Supplies the small predicates, selectors, formatters and grid column setup routines that the
 * insurance invoice form uses over invoice and charge DTOs. Most members test one field, such as
 * job status, charge type, charge status or price, or return one field, such as Id, PatientID or
 * OrderId. Two of them build a charge delegate on first use and store it for later calls. Two
 * small scope classes hold shared state: the allowed invoice ids, the owning form, the charge list
 * and a physician. Their methods read that state, and one hands the charges and physician back to
 * the form.
 */
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Right-aligns the header and applies a numeric format string taken from the resource
            /// table, so amounts line up by their digits.
            /// </summary>
            internal void ConfigureAmountColumn(GridColumnBuilder2<ChargeInsuranceDTO, decimal> column)
            {
                column.WithHeaderAlignment(HorzAlignment.Far).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Gives the column a resource caption but starts it hidden; unlike the charge type,
            /// order id and status columns, it is not passed to HideFromCustomization.
            /// </summary>
            internal void ConfigureTextColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
            }

            internal void ConfigureChargeTypeColumn(GridColumnBuilder2<ChargeInsuranceDTO, BillingCharge> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureOrderIdColumn(GridColumnBuilder2<ChargeInsuranceDTO, int?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureChargeStatusColumn(GridColumnBuilder2<ChargeInsuranceDTO, BillingChargeStatus> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Only BILLED counts as finished; IsJobNotFinished and the other "not BILLED" tests
            /// below return the exact opposite for every invoice.
            /// </summary>
            internal bool IsJobFinished(InvoiceInsuranceDTO invoice)
            {
                return invoice.JobStatus == OrderRequisitionStatus.BILLED;
            }

            /// <summary>
            /// Accepts every invoice, so a query filtered with it keeps all rows.
            /// </summary>
            internal bool IncludeInvoice(InvoiceInsuranceDTO invoice)
            {
                return true;
            }

            internal bool IsJobInProgress(InvoiceInsuranceDTO invoice)
            {
                // Exact match on IN_PROGRESS; an IN_PROGRESS invoice is also true for
                // IsJobNotFinished, since that only excludes BILLED.
                return invoice.JobStatus == OrderRequisitionStatus.IN_PROGRESS;
            }

            /// <summary>
            /// Only MANUAL, PROFILE and LAB_TEST pass; a PHYSICIAN charge returns false here and
            /// true from IsChargeTypeFlag32. IsChargeTypeAllowed runs the same three-way test.
            /// </summary>
            internal bool IsSupportedChargeType(ChargeInsuranceDTO charge)
            {
                return charge.ChargeType == BillingCharge.MANUAL
                    || charge.ChargeType == BillingCharge.PROFILE
                    || charge.ChargeType == BillingCharge.LAB_TEST;
            }

            internal int GetChargeOrderId(ChargeInsuranceDTO charge)
            {
                return charge.OrderId;
            }

            internal bool IncludeCharge(ChargeInsuranceDTO charge)
            {
                return true;
            }

            /// <summary>
            /// HasPrice and HasZeroPrice are complements; decimal equality ignores scale, so a
            /// price of 0.00 counts as zero.
            /// </summary>
            internal bool HasPrice(ChargeInsuranceDTO charge)
            {
                return charge.Price != 0;
            }

            internal bool HasZeroPrice(ChargeInsuranceDTO charge)
            {
                return charge.Price == 0;
            }

            /// <summary>
            /// Needs a non-null string, since calling Trim on null throws NullReferenceException.
            /// </summary>
            internal string TrimText(string text)
            {
                return text.Trim();
            }

            internal string FormatModifierLabel(ModifierDTO modifier)
            {
                // Builds Code, then a resource separator, then Name; C# string concatenation turns
                // a null Code or Name into empty text instead of throwing.
                return modifier.Code + ResourceStrings.GetString2(6576) + modifier.Name;
            }

            internal string JoinWithSeparator(string first, string second)
            {
                // Puts the resource separator between the two parts; a null part concatenates as
                // empty text.
                return first + ResourceStrings.GetString2(411344) + second;
            }

            internal int GetInvoicePatientId(InvoiceInsuranceDTO invoice)
            {
                return invoice.PatientID;
            }

            /// <summary>
            /// Wraps the invoice's ClientId in a ClientKey&lt;int&gt;.
            /// </summary>
            internal ClientKey<int> ToClientKey(InvoiceInsuranceDTO invoice)
            {
                return new ClientKey<int>(invoice.ClientId);
            }

            internal int GetInvoicePatientNumber(InvoiceInsuranceDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceId(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceRecordId(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal IEnumerable<ChargeInsuranceDTO> GetInvoiceCharges(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool IsChargeTypeFlag32(ChargeInsuranceDTO charge)
            {
                return charge.ChargeType == BillingCharge.PHYSICIAN;
            }

            internal int GetChargeId(ChargeInsuranceDTO charge)
            {
                return charge.ChargeId;
            }

            internal int GetInvoicePatientKey(InvoiceInsuranceDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceRecordKey(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal bool IsBillingModeOne(InvoiceInsuranceDTO invoice)
            {
                return invoice.BillingMode == BillingSystemStatus.PAPER;
            }

            internal int GetInvoiceIdentity(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceNumber(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceSequence(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Same test as IsJobUnresolved, IsJobPendingReview, IsJobPendingApproval, IsJobOpen
            /// and IsJobActive: true for any status except BILLED.
            /// </summary>
            internal bool IsJobNotFinished(InvoiceInsuranceDTO invoice)
            {
                return invoice.JobStatus != OrderRequisitionStatus.BILLED;
            }

            internal int GetChargeRecordId(ChargeInsuranceDTO charge)
            {
                return charge.Id;
            }

            /// <summary>
            /// The delegate is made from Instance on first use and kept in ChargeFilter6, so later
            /// calls reuse it. Charges is not null-checked here, and Enumerable.All throws
            /// ArgumentNullException on a null source. An empty list returns true.
            /// </summary>
            internal bool AllChargesNotPending(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges.All(ChargeFilter6 ?? (ChargeFilter6 = Instance.IsChargeNotPending));
            }

            internal bool IsChargeNotPending(ChargeInsuranceDTO charge)
            {
                return charge.ChargeStatus != BillingChargeStatus.PENDING;
            }

            internal int GetInvoiceRowId(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal bool IsJobUnresolved(InvoiceInsuranceDTO invoice)
            {
                return invoice.JobStatus != OrderRequisitionStatus.BILLED;
            }

            internal int GetChargeOrderNumber(ChargeInsuranceDTO charge)
            {
                return charge.OrderId;
            }

            /// <summary>
            /// A null Charges gives false, while an empty list gives true because All over no items
            /// is true. For example, [PAID, PAID] gives true and [PAID, PENDING] gives false. The
            /// delegate is cached in ChargeFilter7 the same way as ChargeFilter6.
            /// </summary>
            internal bool HasAllSettledCharges(InvoiceInsuranceDTO invoice)
            {
                if (invoice.Charges != null)
                {
                    return invoice.Charges.All(ChargeFilter7 ?? (ChargeFilter7 = Instance.IsChargeSettled));
                }
                return false;
            }

            internal bool IsChargeSettled(ChargeInsuranceDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.PAID;
            }

            internal int GetInvoiceKey(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal bool IsChargeTypeAllowed(ChargeInsuranceDTO charge)
            {
                return charge.ChargeType == BillingCharge.MANUAL
                    || charge.ChargeType == BillingCharge.PROFILE
                    || charge.ChargeType == BillingCharge.LAB_TEST;
            }

            internal int GetChargeOrderKey(ChargeInsuranceDTO charge)
            {
                return charge.OrderId;
            }

            internal int GetPhysicianId(OrderingPhysicianDTO physician)
            {
                return physician.Id;
            }

            /// <summary>
            /// HasCharges and HasChargeList only test for null, so an invoice with an empty charge
            /// list still passes.
            /// </summary>
            internal bool HasCharges(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges != null;
            }

            internal IEnumerable<ChargeInsuranceDTO> GetInvoiceChargeList(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool IsPatientResponsible(InvoiceInsuranceDTO invoice)
            {
                return invoice.PatientResponsability;
            }

            internal int GetInvoiceSlotId(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceSlotKey(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceSlotNumber(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal bool IsJobPendingReview(InvoiceInsuranceDTO invoice)
            {
                return invoice.JobStatus != OrderRequisitionStatus.BILLED;
            }

            internal bool IsJobPendingApproval(InvoiceInsuranceDTO invoice)
            {
                return invoice.JobStatus != OrderRequisitionStatus.BILLED;
            }

            internal int GetChargeSlotId(ChargeInsuranceDTO charge)
            {
                return charge.Id;
            }

            internal int GetInvoiceSlotCode(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal bool IsJobOpen(InvoiceInsuranceDTO invoice)
            {
                return invoice.JobStatus != OrderRequisitionStatus.BILLED;
            }

            internal int GetInvoiceRowKey(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceRowNumber(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Every condition must hold. With a null Billing, BillType or Payer, the
            /// null-conditional gives a null int?, and a lifted comparison with null is false. For
            /// example, BillType.Id = 3 with a null Payer returns false. Null or empty
            /// InsurancedID, InsuranceZipCodeExtra, BirthDate or PatientGender also fail, as does
            /// any billing mode other than ELECTRONIC or an invoice flagged IsMissingPhysicians.
            /// </summary>
            internal bool IsReadyForElectronicBilling(InvoiceInsuranceDTO invoice)
            {
                return invoice.Billing?.BillType?.Id > 0
                    && invoice.Billing?.Payer?.Id > 0
                    && !string.IsNullOrEmpty(invoice.Billing?.InsurancedID)
                    && !string.IsNullOrEmpty(invoice.Billing?.InsuranceZipCodeExtra)
                    && !string.IsNullOrEmpty(invoice.BirthDate)
                    && !string.IsNullOrEmpty(invoice.PatientGender)
                    && invoice.BillingMode == BillingSystemStatus.ELECTRONIC
                    && !invoice.IsMissingPhysicians;
            }

            internal int GetInvoiceRowSequence(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal bool IsJobActive(InvoiceInsuranceDTO invoice)
            {
                return invoice.JobStatus != OrderRequisitionStatus.BILLED;
            }

            internal int GetInvoiceRowIdentity(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Works on id-to-status pairs, true only for BILLED; GetEntryKey then pulls the id
            /// from a matching pair.
            /// </summary>
            internal bool IsStatusEntryCompleted(KeyValuePair<int, OrderRequisitionStatus> entry)
            {
                return entry.Value == OrderRequisitionStatus.BILLED;
            }

            internal int GetEntryKey(KeyValuePair<int, OrderRequisitionStatus> entry)
            {
                return entry.Key;
            }

            internal bool HasChargeList(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges != null;
            }

            internal IEnumerable<ChargeInsuranceDTO> GetInvoiceChargeSet(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// Returns the string value of an id-to-text pair and ignores the key.
            /// </summary>
            internal string GetEntryText(KeyValuePair<int, string> entry)
            {
                return entry.Value;
            }
        }

        /// <summary>
        /// Holds the allowed invoice ids, the owning form and the charge list; PhysicianMatchScope
        /// reaches Owner and Charges through its ParentScope field.
        /// </summary>
        private sealed class InsuranceChargeContext
        {
            public List<int> AllowedInvoiceIds;
            public InsuranceInvoiceForm Owner;
            public List<ChargeInsuranceDTO> Charges;

            /// <summary>
            /// Compares against only the first allowed id, and any later ids are ignored here.
            /// First() throws InvalidOperationException if AllowedInvoiceIds is empty, and a null
            /// list throws as well.
            /// </summary>
            internal bool MatchesFirstAllowedId(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id == AllowedInvoiceIds.First();
            }
        }

        /// <summary>
        /// Pairs a physician id and DTO with the InsuranceChargeContext whose charges should
        /// receive that physician.
        /// </summary>
        private sealed class PhysicianMatchScope
        {
            public int PhysicianId;
            public OrderingPhysicianDTO Physician;
            public InsuranceChargeContext ParentScope;

            /// <summary>
            /// Matches on Id alone, so any DTO with the same id passes.
            /// </summary>
            internal bool MatchesPhysicianId(OrderingPhysicianDTO physician)
            {
                return physician.Id == PhysicianId;
            }

            /// <summary>
            /// ParentScope, with its Owner and Charges, and Physician must be set before this call;
            /// the work is done by the owning form's AssignOrderingPhysician.
            /// </summary>
            internal void AddPhysicianToCharges()
            {
                ParentScope.Owner.AssignOrderingPhysician(ParentScope.Charges, Physician);
            }
        }
    }
}
