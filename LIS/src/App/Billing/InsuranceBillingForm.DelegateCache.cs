/*
 * Nested helper classes for the insurance billing form that either pick values out of invoice,
 * charge and diagnosis DTOs or run one billing call with values the caller stored beforehand.
 * DelegateCache keeps no state: its methods only read or set DTO properties, so they can serve as
 * selectors, filters and updates over invoice and charge collections. The other classes carry
 * public fields that must be assigned before their methods run, because the methods read those
 * fields directly. Some methods use a service instance the caller supplies and leave it open.
 * Others create a service from the global provider inside a using block and dispose of it when the
 * call ends, even if the call throws.
 */
namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
    using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
    using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal partial class InsuranceBillingForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Reads the property without a null check, so a null charge throws
            /// NullReferenceException; this holds for every accessor below.
            /// </summary>
            internal decimal GetChargeAmount(ChargeInsuranceDTO charge)
            {
                return charge.Amount;
            }

            internal int GetChargeOrderId(ChargeInsuranceDTO charge)
            {
                return charge.OrderId;
            }

            /// <summary>
            /// True only when the status equals Waived; Active and any other status give false.
            /// </summary>
            internal bool IsChargeStatusFour(ChargeInsuranceDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Waived;
            }

            internal bool IsChargeStatusOne(ChargeInsuranceDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Active;
            }

            /// <summary>
            /// Returns the same PatientID value as GetInvoicePatientKey and GetInvoicePatientOwner.
            /// </summary>
            internal int GetInvoicePatientId(InvoiceInsuranceDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceId3(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// The result may be null; HasCharges and HasChargeList2 test for that case.
            /// </summary>
            internal IEnumerable<ChargeInsuranceDTO> GetInvoiceCharges2(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// True only for the Services charge type.
            /// </summary>
            internal bool IsSpecialChargeType(ChargeInsuranceDTO charge)
            {
                return charge.ChargeType == BillingCharge.Services;
            }

            /// <summary>
            /// Reads ChargeId, a separate property from the Id read by GetChargeLisId.
            /// </summary>
            internal int GetChargeId(ChargeInsuranceDTO charge)
            {
                return charge.ChargeId;
            }

            internal int GetInvoicePatientKey(InvoiceInsuranceDTO invoice)
            {
                return invoice.PatientID;
            }

            /// <summary>
            /// Builds a new key from ClientId on each call.
            /// </summary>
            internal ClientKey<int> CreateClientKey(InvoiceInsuranceDTO invoice)
            {
                return new ClientKey<int>(invoice.ClientId);
            }

            internal int GetInvoicePatientOwner(InvoiceInsuranceDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceLisId(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetChargeLisId(ChargeInsuranceDTO charge)
            {
                return charge.Id;
            }

            internal int GetDiagnosisInsuranceLisId(DiagnosisInsuranceDTO diagnosis)
            {
                return diagnosis.Id;
            }

            internal int GetDiagnosisLisId(DiagnosisDTO diagnosis)
            {
                return diagnosis.Id;
            }

            internal string GetModifierCode(ModifierDTO modifier)
            {
                return modifier.Code;
            }

            internal IEnumerable<ChargeInsuranceDTO> GetInvoiceChargesList(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// Tests only for null, so an invoice with an empty charge list still returns true.
            /// </summary>
            internal bool HasCharges(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges != null;
            }

            internal IEnumerable<ChargeInsuranceDTO> GetChargesForUpdate(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool HasChargeList2(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges != null;
            }

            internal IEnumerable<ChargeInsuranceDTO> GetChargesForLoad(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// Both conditions must hold: Charges non-null and LoadCharges true. If Charges is null
            /// the result is false whatever the flag is.
            /// </summary>
            internal bool ShouldLoadCharges(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges != null && invoice.LoadCharges;
            }

            internal IEnumerable<ChargeInsuranceDTO> GetChargesForSave(InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// Only negates the flag and ignores Charges; it gives the same result as
            /// IsNotChargeLoaded.
            /// </summary>
            internal bool IsChargeLoadPending(InvoiceInsuranceDTO invoice)
            {
                return !invoice.LoadCharges;
            }

            internal int GetDiagnosisId2(DiagnosisDTO diagnosis)
            {
                return diagnosis.Id;
            }

            /// <summary>
            /// True for every status except Completed, so a Pended invoice returns true.
            /// </summary>
            internal bool IsNotJobStatusThree(InvoiceInsuranceDTO invoice)
            {
                return invoice.JobStatus != OrderRequisitionStatus.Completed;
            }

            /// <summary>
            /// Passes the sequence back unchanged, with no enumeration or copy made here.
            /// </summary>
            internal IEnumerable<int> ReturnIds(IEnumerable<int> ids)
            {
                return ids;
            }

            internal int GetChargeOrderIdValue(ChargeInsuranceDTO charge)
            {
                return charge.OrderId;
            }

            internal bool IsNotChargeLoaded(InvoiceInsuranceDTO invoice)
            {
                return !invoice.LoadCharges;
            }

            /// <summary>
            /// After this call IsChargeLoadPending and IsNotChargeLoaded return false, and
            /// ShouldLoadCharges depends only on Charges being non-null.
            /// </summary>
            internal void MarkChargesLoaded(InvoiceInsuranceDTO invoice)
            {
                invoice.LoadCharges = true;
            }

            internal void SetJobStatusTwo(InvoiceInsuranceDTO invoice)
            {
                // SetJobStatusTwoAgain assigns the same Pended value.
                invoice.JobStatus = OrderRequisitionStatus.Pended;
            }

            internal void SetJobStatusTwoAgain(InvoiceInsuranceDTO invoice)
            {
                invoice.JobStatus = OrderRequisitionStatus.Pended;
            }
        }

        private sealed class InvoiceHolder2
        {
            public List<int> OrderIds;

            /// <summary>
            /// Compares the invoice Id against the stored order ids, the same pairing
            /// ChargeScope.MatchesChargeOrder makes with a charge's OrderId. A null OrderIds list
            /// throws.
            /// </summary>
            internal bool ContainsInvoiceOrderId(InvoiceInsuranceDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        private sealed class ChargeSaveContext
        {
            public ChargeService ChargeManager;
            public BillingOrderService BillingStatusService;
            public InvoiceHolder2 OrderContext;

            /// <summary>
            /// The billing-status update runs second, over the same ids, after the waive call
            /// returns. If the waive throws, the status update does not run.
            /// </summary>
            internal void WaiveAndUpdateBilling()
            {
                ChargeManager.WaiveOrderCharges(OrderContext.OrderIds);

                BillingStatusService.UpdateBillingStatus(OrderContext.OrderIds);
            }
        }

        private sealed class TravelFeeAction
        {
            public List<int> OrderIds;
            public List<M2MBillingTravelFeeOrderDTO> TravelFeeOrders;

            internal void AddTravelFees()
            {
                // The service is created for this one call and disposed of when the using block
                // ends, even if the add throws.
                using (var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
                {
                    travelFeeService.AddTravelFeeFastToOrder(OrderIds, TravelFeeOrders);
                }
            }
        }

        private sealed class DiagnosisAddAction
        {
            public List<int> OrderIds;
            public List<int> DiagnosisIds;
            public DiagnosisService DiagnosisManager;

            internal void AddDiagnosis()
            {
                // DiagnosisManager comes from the caller and is not disposed of here.
                DiagnosisManager.AddDiagnosisToPatient(OrderIds, DiagnosisIds);
            }
        }

        private sealed class PatientIdFilter
        {
            public int[] PatientIds;

            /// <summary>
            /// Linear search over the array, one pass for each invoice tested.
            /// </summary>
            internal bool ContainsPatient(InvoiceInsuranceDTO invoice)
            {
                return PatientIds.Contains(invoice.PatientID);
            }
        }

        private sealed class ChargeIdFilter
        {
            public List<ChargeInsuranceDTO> Charges;

            internal bool HasChargeWithId(ChargeInsuranceDTO charge)
            {
                // Projects the Ids again on every call. With stored Ids 5, 7 and 9, a charge with
                // Id 7 returns true and one with Id 8 returns false.
                return Charges.Select(x => x.Id).Contains(charge.Id);
            }
        }

        private sealed class ChargeMatcher
        {
            public ChargeInsuranceDTO TargetCharge;
            public Func<ChargeInsuranceDTO, bool> ChargeMatcherFunc;

            internal bool HasMatchingCharge(InvoiceInsuranceDTO invoice)
            {
                // On the first call the field is null, so a delegate to MatchesTargetId is stored
                // and later calls reuse it. A delegate the caller has already placed there takes
                // precedence. Null Charges makes Any throw ArgumentNullException.
                return invoice.Charges.Any(ChargeMatcherFunc ?? (ChargeMatcherFunc = MatchesTargetId));
            }

            internal bool MatchesTargetId(ChargeInsuranceDTO charge)
            {
                return charge.Id == TargetCharge.Id;
            }

            /// <summary>
            /// Makes the same comparison as MatchesTargetId.
            /// </summary>
            internal bool IsSameChargeId(ChargeInsuranceDTO charge)
            {
                return charge.Id == TargetCharge.Id;
            }
        }

        private sealed class InvoiceFilterScope
        {
            public IEnumerable<int> InvoiceOrderIds;

            /// <summary>
            /// If InvoiceOrderIds is a deferred query, it is enumerated again for each invoice
            /// tested.
            /// </summary>
            internal bool ContainsOrderId(InvoiceInsuranceDTO invoice)
            {
                return InvoiceOrderIds.Contains(invoice.Id);
            }
        }

        private sealed class ChargeStatusContext
        {
            public ChargeService ChargeManager;
            public List<int> ChargeIds;
            public BillingChargeStatus TargetStatus;
            public BillingOrderService BillingStatusService;
            public List<int> BillingIds;

            /// <summary>
            /// Uses ChargeIds and TargetStatus; BillingIds is used only by UpdateBillingStatus, so
            /// the two methods can run on different id sets and in whatever order the caller
            /// chooses.
            /// </summary>
            internal void UpdateChargeStatus()
            {
                ChargeManager.UpdateStatus(ChargeIds, TargetStatus);
            }

            internal void UpdateBillingStatus()
            {
                BillingStatusService.UpdateBillingStatus(BillingIds);
            }
        }

        private sealed class InvoiceChargeUpdateAction
        {
            public List<int> OrderIds;
            public List<ChargeInsuranceDTO> Charges;

            internal void UpdateInvoiceCharges()
            {
                // Each of the three update methods creates and disposes of its own service, so
                // calling all three opens three separate services.
                using (InvoiceInsuranceService invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
                {
                    invoiceService.UpdateOrderCharges(OrderIds, Charges);
                }
            }

            internal void UpdateModifierCharges()
            {
                using (ModifierChargeServices modifierChargeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierChargeServices>())
                {
                    modifierChargeServices.UpdateInsuranceModifierCharges(Charges);
                }
            }

            internal void UpdateDiagnosisCharges()
            {
                using (DiagnosisChargeServices diagnosis = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisChargeServices>())
                {
                    diagnosis.UpdateInsuranceDiagnosisCharges(Charges);
                }
            }
        }

        private sealed class ChargeScope
        {
            public DiagnosisService DiagnosisManager;
            public int OrderId;
            public List<int> DiagnosisIds;
            public ChargeInsuranceDTO Charge;

            internal void AddDiagnosisToOrder()
            {
                // Wraps the single OrderId in a one-element array, because the call takes a set of
                // order ids.
                DiagnosisManager.AddDiagnosisToOrder(new int[] { OrderId }, DiagnosisIds);
            }

            internal bool MatchesChargeOrder(InvoiceInsuranceDTO invoice)
            {
                // True when this invoice's Id equals the charge's OrderId.
                return invoice.Id == Charge.OrderId;
            }

            internal void SetDiagnosisIds(InvoiceInsuranceDTO invoice)
            {
                // Assigns the scope's DiagnosisIds to the invoice; any earlier value on the
                // invoice is replaced.
                invoice.DiagnosisIds = DiagnosisIds;
            }
        }

        private sealed class DiagnosisFilter
        {
            public IList<int> AllowedIds;
            public Func<DiagnosisInsuranceDTO, bool> DiagnosisFilterFunc;

            internal bool ContainsDiagnosisId(DiagnosisInsuranceDTO diagnosis)
            {
                // A null AllowedIds list throws here.
                return AllowedIds.Contains(diagnosis.Id);
            }
        }

        private sealed class CodeApplicationAction
        {
            public InsuranceBillingForm Owner;
            public string[] Codes;

            /// <summary>
            /// Every charge passed in gets the same Codes array, applied through the owning form.
            /// </summary>
            internal void ApplyCodes(ChargeInsuranceDTO charge)
            {
                Owner.ApplyModifiers(charge, Codes);
            }
        }

        private sealed partial class BillingIdState
        {
            public int[] OrderIds;
            public List<int> DiagnosisIds;
        }
    }
}
