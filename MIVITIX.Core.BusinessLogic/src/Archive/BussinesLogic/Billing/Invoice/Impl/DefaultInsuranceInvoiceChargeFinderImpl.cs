/*
 * Builds the insurance invoice charges of an order in one of two ways: priced from the order's
 * current data, or taken from billed entities that carry a positive patient responsibility. Each
 * public method checks the flags of the requested BillableType and chains the charges of each
 * selected kind in a fixed order, handing each kind to its own private iterator. Most of these
 * methods are lazy iterators, so the argument checks, the test billing rules, the waiver and the
 * repository lookups run only while the result is enumerated, and they run again on each
 * enumeration. The Context property must be set before the travel fee, organism and sensitivity
 * paths are enumerated, because those paths read fees and CPT codes through it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.PriceManagers;
using MIVITIX.Core.BusinessLogic.Properties;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice.Impl
{
    /// <summary>
    /// Implements IInsuranceInvoiceChargeFinder and is marked obsolete with the error flag set to
    /// false, so using it raises a warning rather than a compile error.
    /// </summary>
    [Obsolete("This wont be used anymore.", false)]
    public class DefaultInsuranceInvoiceChargeFinderImpl : IInsuranceInvoiceChargeFinder
    {
        private const string NaCptCode = "N/A";

        /// <summary>
        /// Unit of work used for CPT code reads, the travel fee lookup, building the test billing
        /// rules applier and the waiver. Helpers that need it throw InvalidOperationException when
        /// it is null, and they throw at enumeration time, not at call time.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public IUnitOfWork Context { get; set; }

       
        /// <summary>
        /// Yields charges priced from the order itself, one group for each flag set in type.
        /// Because this is an iterator, a null order raises ArgumentNullException on the first
        /// MoveNext, not when the method is called. Example: type = TravelFee | Organism yields the
        /// travel fee charge first, then one charge per organism that is not eliminated.
        /// </summary>
        public IEnumerable<InsuranceInvoiceCharge> GetChargesWithoutPatientResponsibility(Order order, BillableType type, IUnitOfWork context)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }

            // Flags are tested independently, so a combined type yields several groups in one
            // sequence, always in the order test, travel fee, procedure, organism, sensitivity.
            if (type.HasFlag(BillableType.Test))
            {
                // The applier is constructed with the Context property but applies its rules with
                // the context argument. The rules must run before RemainingType is read, because
                // that value is read only after ApplyTestBillingRules.
                var billingRulesApplier = new TestBillingRulesApplier(order, Context);
                billingRulesApplier.ApplyTestBillingRules(context);
                // When the applier reports ByCostCenter, the order's existing test invoice lines
                // are excluded before any test charges are produced. This side effect happens
                // during enumeration and repeats if the sequence is enumerated again.
                if (billingRulesApplier.RemainingType == RemainingType.ByCostCenter)
                {
                    WaiveTestCharges(order);
                }
                foreach (InsuranceInvoiceCharge charge in GetTestsCharges(order))
                {
                    yield return charge;
                }
            }

            if (type.HasFlag(BillableType.TravelFee))
            {
                foreach (InsuranceInvoiceCharge charge in GetTravelFeeCharges(order))
                {
                    yield return charge;
                }
            }

            if (type.HasFlag(BillableType.Procedure))
            {
                foreach (InsuranceInvoiceCharge charge in GetProcedureCharges(order))
                {
                    yield return charge;
                }
            }
            if (type.HasFlag(BillableType.Organism))
            {
                foreach (InsuranceInvoiceCharge charge in GetOrganismCharges(order))
                {
                    yield return charge;
                }
            }
            // Sensitivity is the last group, so the inverted check simply ends the sequence when
            // its flag is absent. Any group added to this method must go before this check.
            if (!type.HasFlag(BillableType.Sensitivity))
            {
                yield break;
            }
            foreach (InsuranceInvoiceCharge charge in GetSensitivityCharges(order))
            {
                yield return charge;
            }
        }


        /// <summary>
        /// Yields charges taken from the order's billed entities whose patient responsibility is
        /// positive, one group per flag in type. Unlike the method above, this one also honors
        /// AdditionalFee. When Test is set, the same test rules and waiver run first, and a null
        /// order is reported only on enumeration.
        /// </summary>
        public IEnumerable<InsuranceInvoiceCharge> GetChargesWithPatientResponsibility(Order order, BillableType type, IUnitOfWork context)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }


            if (type.HasFlag(BillableType.Test))
            {
                var billingRulesApplier = new TestBillingRulesApplier(order, Context);
                billingRulesApplier.ApplyTestBillingRules(context);
                if (billingRulesApplier.RemainingType == RemainingType.ByCostCenter)
                {
                    WaiveTestCharges(order);
                }
                foreach (InsuranceInvoiceCharge charge in GetTestChargesWithPatientResponsability(order))
                {
                    yield return charge;
                }
            }
            if (type.HasFlag(BillableType.AdditionalFee))
            {
                foreach (InsuranceInvoiceCharge charge in GetAdditionalFeeChargesWithPatientResponsability(order))
                {
                    yield return charge;
                }
            }
            if (type.HasFlag(BillableType.TravelFee))
            {
                foreach (InsuranceInvoiceCharge charge in GetTravelFeeChargesWithPatientResponsability(order))
                {
                    yield return charge;
                }
            }
            if (type.HasFlag(BillableType.Procedure))
            {
                foreach (InsuranceInvoiceCharge charge in GetProcedureChargesWithPatientResponsability(order))
                {
                    yield return charge;
                }
            }
            if (type.HasFlag(BillableType.Organism))
            {
                foreach (InsuranceInvoiceCharge charge in GetOrganismChargesWithPatientResponsability(order))
                {
                    yield return charge;
                }
            }
            if (!type.HasFlag(BillableType.Sensitivity))
            {
                yield break;
            }

            foreach (var charge in GetSensitivityChargesWithPatientResponsability(order))
            {
                yield return charge;
            }
        }

        private static IEnumerable<InsuranceInvoiceCharge> GetTestsCharges(Order order)
        {
            return Enumerable.Empty<InsuranceInvoiceCharge>();
        }

        /// <summary>
        /// Yields at most one charge, for the order's travel fee. Context is checked first, so a
        /// null Context throws even when the order has no billable units.
        /// </summary>
        private IEnumerable<InsuranceInvoiceCharge> GetTravelFeeCharges(Order order)
        {
            if (Context == null)
            {
                throw new InvalidOperationException("Context reference property in undefined.");
            }

            // Zero or negative billing units, or a travel fee level of Eliminate, means nothing is
            // billed for travel.
            if (order.BillingUnits <= 0 || order.TravelFeeBillingLevel == BillChargeStatus.Eliminate)
            {
                yield break;
            }

            var fee = OrderHelper.GetTravelFee(Context, order.TravelFeeType);

            // A travel fee type with no matching fee is treated as an error rather than as an
            // empty result.
            if (fee == null)
            {
                throw new InvalidOperationException("Correspobnding travel fee of the order could not be found.");
            }

            var filter = order.GetBillingFilters();

            bool nativePrice;
            // A fee without a CPT code is priced from the fee itself. A fee with a CPT code is
            // priced through the CPT code manager, keyed by the fee id and the TravelFee type.
            // Both calls report through nativePrice whether the price was native.
            var chargePrice = fee.CptCode == null
                                  ? PriceManager.GetVirtualPrice(fee, filter, out nativePrice)
                                  : CptCodePriceManager.GetVirtualPrice(fee.CptCode, filter, fee.Id, BillableType.TravelFee, out nativePrice);

            // UnitCount carries the order's billing units, so the charge covers every unit. Status
            // copies the order's travel fee level unchanged.
            var charge = new InsuranceInvoiceCharge
            {
                ChargePrice = chargePrice,
                IsNativePrice = nativePrice,
                CptCodeId = fee.CptCodeId,
                ReferenceId = fee.Id,
                UnitCount = order.BillingUnits,
                Type = BillableType.TravelFee,
                Status = order.TravelFeeBillingLevel
            };

            yield return charge;
        }

        private static IEnumerable<InsuranceInvoiceCharge> GetProcedureCharges(Order order)
        {
            return Enumerable.Empty<InsuranceInvoiceCharge>();
        }

        /// <summary>
        /// Yields one charge per organism of the order that is not eliminated. All of them use the
        /// single CPT code named by the OrganismsCptCode resource.
        /// </summary>
        private IEnumerable<InsuranceInvoiceCharge> GetOrganismCharges(Order order)
        {
            if (Context == null)
            {
                throw new InvalidOperationException("Context property is not defined.");
            }

            // SingleOrDefault throws if more than one CPT code has that code. If no code matches,
            // the method quietly yields no organism charges.
            var organismCptCode = Context.GetRepository<CptCode>().GetAll(false).SingleOrDefault(m => m.Code == Resources.OrganismsCptCode);

            if (organismCptCode == null)
            {
                yield break;
            }

            BillingFilter filter = order.GetBillingFilters();

           

           var organisms = order.Organisms().Where(m => m.BillingLevel != BillChargeStatus.Eliminate);

            foreach (var organism in organisms)
            {
                bool nativePrice;
                // Each organism is priced under the organism CPT code, keyed by its own organism
                // id. ForeignId links the charge to the test that owns the organism's final
                // microbiology result.
                decimal chargePrice = CptCodePriceManager.GetVirtualPrice(organismCptCode, filter, organism.OrganismId, BillableType.Organism, out nativePrice);
                // The number is worked out from the order's existing invoice data as it stands.
                // See GetNextChargeNumber for how the lowest free number is chosen.
                int chargeNumber = GetNextChargeNumber(order.InvoiceDatas.ToList(), BillableType.Organism);
                var charge = new InsuranceInvoiceCharge
                             {
                                 ChargePrice = chargePrice,
                                 IsNativePrice = nativePrice,
                                 CptCodeId = organismCptCode.Id,
                                 ReferenceId = organism.OrganismId,
                                 ForeignId = organism.MicrobiologyFinalResult.Parent.TestId,
                                 UnitCount = 1,
                                 Type = BillableType.Organism,
                                 Number = chargeNumber,
                                 Status = organism.BillingLevel
                             };

                yield return charge;
            }
        }

        /// <summary>
        /// Yields one charge per organism whose sensitivity is billable and not eliminated, priced
        /// under the CPT code named by the SensitivityCptCode resource. As with organisms, a
        /// duplicate code throws and a missing one yields nothing.
        /// </summary>
        private IEnumerable<InsuranceInvoiceCharge> GetSensitivityCharges(Order order)
        {
            if (Context == null)
            {
                throw new InvalidOperationException("Context property is not defined.");
            }


            var sensitivitytCptCode = Context.GetRepository<CptCode>().GetAll(false).SingleOrDefault(m => m.Code == Resources.SensitivityCptCode);

            if (sensitivitytCptCode == null)
            {
                yield break;
            }

            BillingFilter filter = order.GetBillingFilters();

            // A null sensitivity billing level counts as billable here. Such charges get Pending
            // as their status further down.
            var elements = order.Organisms().Where(m => !m.SensitivityBillingLevel.HasValue || m.SensitivityBillingLevel.Value != BillChargeStatus.Eliminate);

            foreach (var element in elements)
            {

                if (element.HasSensitivityForBilling())
                {
                    bool nativePrice;
                    // The price lookup passes -1 as the reference id rather than the organism id,
                    // while the charge's ReferenceId still holds the organism id.
                    decimal chargePrice = CptCodePriceManager.GetVirtualPrice(sensitivitytCptCode, filter, -1, BillableType.Sensitivity, out nativePrice);
                    int chargeNumber = GetNextChargeNumber(order.InvoiceDatas.ToList(), BillableType.Sensitivity);
                    var charge = new InsuranceInvoiceCharge
                                 {
                                     ChargePrice = chargePrice,
                                     IsNativePrice = nativePrice,
                                     CptCodeId = sensitivitytCptCode.Id,
                                     ReferenceId = element.OrganismId,
                                     ForeignId = element.MicrobiologyFinalResult.Parent.TestId,
                                     UnitCount = 1,
                                     Type = BillableType.Sensitivity,
                                     Number = chargeNumber,
                                     Status = element.SensitivityBillingLevel.GetValueOrDefault(BillChargeStatus.Pending)
                                 };

                    yield return charge;
                }


            }
        }

        /// <summary>
        /// Yields a charge for each billed test with a positive patient responsibility. The price
        /// is that responsibility amount rather than a looked-up price, so IsNativePrice is false
        /// and UnitCount is 1. Entities whose BillableEntity is not a BillableM2MOrderTest are
        /// skipped even when their type says Test.
        /// </summary>
        private static IEnumerable<InsuranceInvoiceCharge> GetTestChargesWithPatientResponsability(Order order)
        {

            var tests = order.BilledEntities.Where(m => m.BillableEntity != null
                                         && m.BillableEntity.BillableType == BillableType.Test
                                         && m.PatientResponsibility > 0);

            foreach (var test in tests)
            {


                var element = test.BillableEntity as BillableM2MOrderTest;
                if (element == null)
                {
                    continue;
                }

                var charge = new InsuranceInvoiceCharge
                                 {
                                     CptCodeId = test.CptCodeId,
                                     ChargePrice = test.PatientResponsibility,
                                     ReferenceId = element.TestId,
                                     IsNativePrice = false,
                                     UnitCount = 1,
                                     Type = BillableType.Test
                                 };

                yield return charge;
            }
        }

        /// <summary>
        /// Follows the same pattern for additional fees: only positive responsibilities with a
        /// BillableM2MOrderAdditionaFee entity are kept, and the additional fee id becomes the
        /// reference.
        /// </summary>
        private static IEnumerable<InsuranceInvoiceCharge> GetAdditionalFeeChargesWithPatientResponsability(Order order)
        {
            var addisionalFees = order.BilledEntities.Where(m => m.BillableEntity != null
                                         && m.BillableEntity.BillableType == BillableType.AdditionalFee
                                         && m.PatientResponsibility > 0);

            foreach (var element in addisionalFees)
            {
                var typedElement = element.BillableEntity as BillableM2MOrderAdditionaFee;
                if (typedElement == null)
                {
                    continue;
                }

                var charge = new InsuranceInvoiceCharge
                                 {
                                     CptCodeId = element.CptCodeId,
                                     ChargePrice = element.PatientResponsibility,
                                     ReferenceId = typedElement.AditionalFeeId,
                                     IsNativePrice = false,
                                     UnitCount = 1,
                                     Type = BillableType.AdditionalFee
                                 };

                yield return charge;
            }
        }

        /// <summary>
        /// Follows the same pattern for travel fees. A null TravelFeeId becomes reference 0 through
        /// GetValueOrDefault instead of skipping the entity. UnitCount is 1 here, unlike the priced
        /// travel fee path, which uses the billing units.
        /// </summary>
        private static IEnumerable<InsuranceInvoiceCharge> GetTravelFeeChargesWithPatientResponsability(Order order)
        {
            var travelFees = order.BilledEntities.Where(m => m.BillableEntity != null
                                                            && m.BillableEntity.BillableType == BillableType.TravelFee
                                                            && m.PatientResponsibility > 0);
            foreach (var element in travelFees)
            {
                var typedElement = element.BillableEntity as BillableM2MOrderTravelFee;
                if (typedElement == null)
                {
                    continue;
                }

                var charge = new InsuranceInvoiceCharge
                                 {
                                     CptCodeId = element.CptCodeId,
                                     ChargePrice = element.PatientResponsibility,
                                     ReferenceId = typedElement.TravelFeeId.GetValueOrDefault(),
                                     IsNativePrice = false,
                                     UnitCount = 1,
                                     Type = BillableType.TravelFee
                                 };

                yield return charge;
            }
        }

        /// <summary>
        /// Follows the same pattern for procedures, with the procedure id as the reference.
        /// </summary>
        private static IEnumerable<InsuranceInvoiceCharge> GetProcedureChargesWithPatientResponsability(Order order)
        {
            var procedures = order.BilledEntities.Where(m => m.BillableEntity != null
                                          && m.BillableEntity.BillableType == BillableType.Procedure
                                          && m.PatientResponsibility > 0);

            foreach (var element in procedures)
            {
                var typedElement = element.BillableEntity as BillableM2MOrderProcedure;
                if (typedElement == null)
                {
                    continue;
                }

                var charge = new InsuranceInvoiceCharge
                                 {
                                     CptCodeId = element.CptCodeId,
                                     ChargePrice = element.PatientResponsibility,
                                     ReferenceId = typedElement.ProcedureId,
                                     IsNativePrice = false,
                                     UnitCount = 1,
                                     Type = BillableType.Procedure
                                 };

                yield return charge;
            }
        }

        /// <summary>
        /// Organism responsibility charges also set ForeignId, here to the organism test id, just
        /// as the priced organism path links its charges to a test.
        /// </summary>
        private static IEnumerable<InsuranceInvoiceCharge> GetOrganismChargesWithPatientResponsability(Order order)
        {
            var organisms = order.BilledEntities.Where(m => m.BillableEntity != null
                                                            && m.BillableEntity.BillableType == BillableType.Organism
                                                            && m.PatientResponsibility > 0);

            foreach (var element in organisms)
            {
                var typedElement = element.BillableEntity as BillableM2MOrderOrganism;
                if (typedElement == null)
                {
                    continue;
                }

                var charge = new InsuranceInvoiceCharge
                {
                    CptCodeId = element.CptCodeId,
                    ChargePrice = element.PatientResponsibility,
                    ReferenceId = typedElement.OrganismId,
                    ForeignId = typedElement.OrganismTestId,
                    IsNativePrice = false,
                    UnitCount = 1,
                    Type = BillableType.Organism
                };

                yield return charge;
            }
        }

        /// <summary>
        /// Sensitivity entries without a sensitivity organism id are skipped, because that id
        /// becomes the charge reference.
        /// </summary>
        private static IEnumerable<InsuranceInvoiceCharge> GetSensitivityChargesWithPatientResponsability(Order order)
        {

            var sensitivities = order.BilledEntities.Where(m => m.BillableEntity != null
                                                                && m.BillableEntity.BillableType == BillableType.Sensitivity
                                                                && m.PatientResponsibility > 0);

            foreach (var element in sensitivities)
            {
                var typedElement = element.BillableEntity as BillableM2MOrderSensitivity;
                if (typedElement == null || !typedElement.SensitivityOrganismId.HasValue)
                {
                    continue;
                }

                var charge = new InsuranceInvoiceCharge
                {
                    CptCodeId = element.CptCodeId,
                    ChargePrice = element.PatientResponsibility,
                    ReferenceId = typedElement.SensitivityOrganismId.Value,
                    ForeignId = typedElement.OrganismTestId,
                    IsNativePrice = false,
                    UnitCount = 1,
                    Type = BillableType.Sensitivity
                };

                yield return charge;
            }
        }

        /// <summary>
        /// Returns the smallest positive number not already used by invoice data of the given
        /// billable type. Example: existing numbers 1, 2 and 4 give 3, and no matching data gives
        /// 1. Numbers held by other types are ignored, so an organism line and a sensitivity line
        /// can share the same number.
        /// </summary>
        private static int GetNextChargeNumber(IList<InvoiceData> elements, BillableType type)
        {
            var number = 1;
            while (elements.Where(m => m.GetBillableType() == type).Any(m => m.Number == number))
            {
                number++;
            }

            return number;
        }

        /// <summary>
        /// Builds a bill charge for each test invoice line that has a test id, then asks
        /// BillingHelper to exclude those charges from the order through Context. Test lines
        /// without a test id are left out of the exclusion.
        /// </summary>
        private void WaiveTestCharges(Order order)
        {

            var charges = order.InvoiceDatas.Where(m => m.GetBillableType() == BillableType.Test && m.TestId.HasValue)
                .Select(m => new Utils.Billing.BillCharge { BillableId = m.TestId.Value, BillableType = BillableType.Test }).Cast<ViewModels.Interfaces.IBillCharges>().
                ToList();

            BillingHelper.ExcludeChargesFromOrder(Context, order, charges);
        }
    }
}
