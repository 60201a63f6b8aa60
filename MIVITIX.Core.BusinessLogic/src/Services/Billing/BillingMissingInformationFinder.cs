/*
 * Checks an order against required-field rules and yields one RequiredMissingBillingInformation
 * for each gap it finds. Find picks the checks from the order's billing type. Insurance orders run
 * the bill date, patient, injury, physician, medical necessity and invoice checks in that order.
 * Responsible-party orders run only the responsible-party address check, and any other billing
 * type yields nothing. Each check is switched on by its own flag in
 * MissingInformationRuleSettings, and Find stamps each item with order, client and patient details
 * before passing it on. Every method is a lazy iterator, so no check runs until the result is
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class BillingMissingInformationFinder
    {
        /// <summary>
        /// Category strings passed as the second constructor argument to group items by the part of
        /// the order they concern.
        /// </summary>
        private const string OrderType = "Order";
        private const string PatientType = "Patient";
        private const string BillingTypeStr = "Billing";
        /// <summary>
        /// Used as both the message and the category of the missing-attorney item, trailing space
        /// included.
        /// </summary>
        private const string AttorneyType = "Attorney ";
        private const string PhysicianType = "Physician";

        /// <summary>
        /// Yields the gaps for one order, each already stamped with that order's details.
        /// </summary>
        public IEnumerable<RequiredMissingBillingInformation> Find(Order order, MissingInformationRuleSettings settings)
        {
            // Because this method uses yield, these argument checks run on the first MoveNext, not
            // when Find is called.
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            if (order.BillingInfoType == Shared.Enums.BillingType.Insurance)
            {
                foreach (var requiredMissingBillingInformation in FindOnBilldate(order, settings))
                {
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }

                foreach (var requiredMissingBillingInformation in FindOnPatient(order, settings))
                {
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }

                foreach (var requiredMissingBillingInformation in FindOnInjury(order, settings))
                {
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }

                foreach (var requiredMissingBillingInformation in FindOnPhysicians(order, settings))
                {
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }

                foreach (var requiredMissingBillingInformation in FindOnMedicalNecessity(order, settings))
                {
                    // Medical necessity items were already stamped inside FindOnMedicalNecessity;
                    // stamping them again writes the same values from the same order.
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }

                foreach (var requiredMissingBillingInformation in FindOnInvoicedata(order, settings))
                {
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }
            }
            else if (order.BillingInfoType == Shared.Enums.BillingType.ResponsibleParty)
            {
                foreach (var requiredMissingBillingInformation in FindOnResponsibleParty(order, settings))
                {
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }
            }
        }

        /// <summary>
        /// SelectMany keeps the sequence lazy, so each order is checked only when enumeration
        /// reaches it, and a null element throws ArgumentNullException at that point.
        /// </summary>
        public IEnumerable<RequiredMissingBillingInformation> Find(IEnumerable<Order> orders, MissingInformationRuleSettings settings)
        {
            return orders.SelectMany(o => Find(o, settings));
        }

        /// <summary>
        /// Yields at most one item: a missing collection date ends the iterator before the order
        /// date is checked.
        /// </summary>
        private static IEnumerable<RequiredMissingBillingInformation> FindOnBilldate(Order order, MissingInformationRuleSettings settings)
        {
            if (settings.CollectiondateRequired)
            {
                if (!order.CollectionDate.HasValue)
                {
                    yield return new RequiredMissingBillingInformation("Collection date", OrderType);
                    // Example: both flags set and both dates unset yields only "Collection date".
                    yield break;
                }
            }

            if (settings.OrderdateRequired)
            {
                // OrderDate is not nullable, so an unset value shows up as DateTime's default
                // (year 1).
                if (order.OrderDate == default(DateTime))
                {
                    yield return new RequiredMissingBillingInformation("Order date", OrderType);
                }
            }
        }

        private static IEnumerable<RequiredMissingBillingInformation> FindOnPatient(Order order, MissingInformationRuleSettings settings)
        {
            if (settings.PatientAddressRequired)
            {
                // A whitespace-only address passes this check because it uses IsNullOrEmpty,
                // unlike the responsible-party check, which uses IsNullOrWhiteSpace.
                if (string.IsNullOrEmpty(order.PatientAddress) || order.PatientCity == null || order.PatientState == null || order.PatientZipCode == null)
                {
                    yield return new RequiredMissingBillingInformation($"Address {PatientType} ", PatientType);
                }
            }

            // Independent of the address check above and applied only when IsIcd10 is true, so an
            // ICD-10 order with no address and no zip extension yields two items.
            if (settings.PatientAddressRequired && string.IsNullOrEmpty(order.PatientZipCodeExtra) && order.IsIcd10())
            {
                yield return new RequiredMissingBillingInformation("Missing the last 4 digits in the zipcode", PatientType);
            }

            if (settings.PatientBirthdateRequired)
            {
                if (!order.PatientDOB().HasValue)
                {
                    yield return new RequiredMissingBillingInformation($"{PatientType}'s Birthdate ", PatientType);
                }
            }

            if (settings.PatientGenderRequired && string.IsNullOrWhiteSpace(order.PatientGender))
            {
                yield return new RequiredMissingBillingInformation($"{PatientType}'s Gender ", PatientType);
            }

            if (settings.PatientEmployerRequired)
            {
                if (!order.EmployerId.HasValue)
                {
                    yield return new RequiredMissingBillingInformation($"{PatientType}'s Employer ", PatientType);
                }
            }

            if (settings.PatientPhoneRequired && string.IsNullOrWhiteSpace(order.PatientPhone()))
            {
                yield return new RequiredMissingBillingInformation($"{PatientType}'s Phone ", PatientType);
            }
        }

        private static IEnumerable<RequiredMissingBillingInformation> FindOnInjury(Order order, MissingInformationRuleSettings settings)
        {
            // A missing attorney yields only this item, because the address check below requires
            // AttorneyId to have a value.
            if (settings.AttorneyRequired)
            {
                if (!order.AttorneyId.HasValue)
                {
                    yield return new RequiredMissingBillingInformation(AttorneyType, AttorneyType);
                }
            }

            if (settings.AttorneyAddressRequired)
            {
                // Reads the Attorney navigation property only when AttorneyId is set.
                if (order.AttorneyId.HasValue && string.IsNullOrWhiteSpace(order.Attorney.Address))
                {
                    yield return new RequiredMissingBillingInformation("Attorney's Address ", AttorneyType);
                }
            }

            if (settings.DateOfInjuryRequired)
            {
                if (!order.InjuryDate.HasValue)
                {
                    yield return new RequiredMissingBillingInformation("Date Of Injury ", OrderType);
                }
            }
        }

        private static IEnumerable<RequiredMissingBillingInformation> FindOnPhysicians(Order order, MissingInformationRuleSettings settings)
        {
            // Materialized once so that the several Any calls below do not enumerate Physicians
            // again.
            var physicians = order.Physicians.ToList();

            if (settings.PhysicianRequired &&
                !physicians.Any())
            {
                yield return new RequiredMissingBillingInformation($"Ordering {PhysicianType} ", PhysicianType);
            }

            if (settings.NpiRequired)
            {
                // Yields one item for the whole order however many physicians lack an NPI; with no
                // physicians, Any is false and nothing is yielded. The same holds for the UPIN,
                // provider and address checks.
                if (physicians.Any(p => string.IsNullOrWhiteSpace(p.NPI)))
                {
                    yield return new RequiredMissingBillingInformation($"Ordering {PhysicianType}'s NPI ", $"{PhysicianType}.NPI");
                }
            }

            if (settings.UpinRequired)
            {
                if (physicians.Any(p => string.IsNullOrWhiteSpace(p.UPIN)))
                {
                    yield return new RequiredMissingBillingInformation($"Ordering {PhysicianType}'s UPIN ", $"{PhysicianType}.UPIN");
                }
            }

            if (settings.ProviderRequired)
            {
                if (physicians.Any(p => string.IsNullOrWhiteSpace(p.Provider)))
                {
                    yield return new RequiredMissingBillingInformation($"Ordering {PhysicianType}'s Provider ", $"{PhysicianType}.Provider");
                }
            }

            if (settings.PhysicianAddressRequired)
            {
                if (physicians.Any(p => string.IsNullOrWhiteSpace(p.Address)))
                {
                    yield return new RequiredMissingBillingInformation($"Ordering {PhysicianType}'s Address ", $"{PhysicianType}.Address");
                }
            }
        }

        /// <summary>
        /// Public, unlike the other checks; when called directly, its items do not go through
        /// UpdateProperties, so their order and patient details are not filled in.
        /// </summary>
        public IEnumerable<RequiredMissingBillingInformation> FindOnResponsibleParty(Order order, MissingInformationRuleSettings settings)
        {
            if (settings.PatientAddressRequired)
            {
                // Responsible parties are looked at only when the patient's own address is
                // incomplete.
                if (string.IsNullOrWhiteSpace(order.PatientAddress) || order.PatientCity == null || order.PatientState == null || order.PatientZipCode == null)
                {
                    // The contact with the lowest Order value is treated as the primary one; the
                    // same applies to the attorney below.
                    var resBPatient = order.Patient.Contacts.OrderBy(m => m.Order)
                        .FirstOrDefault();
                    var resBPatientAttorney = order.Patient.Attorney.OrderBy(m => m.Order)
                        .FirstOrDefault();

                    // Only a contact exists, so that contact's address, city, state and zip decide
                    // the result.
                    if (resBPatient != null && resBPatientAttorney == null)
                    {
                        var responsibleBilling = resBPatient.Contact;

                        if (string.IsNullOrWhiteSpace(responsibleBilling.Address) ||
                            (!responsibleBilling.CityId.HasValue ||
                            !responsibleBilling.StateId.HasValue ||
                            !responsibleBilling.ZipCodeId.HasValue))
                        {
                            yield return new RequiredMissingBillingInformation($"Missing Address for Responsible Party ", PatientType);
                        }
                    }
                    else if (resBPatient == null && resBPatientAttorney != null)
                    {
                        var responsibleBilling = resBPatientAttorney.Attorney;

                        if (string.IsNullOrWhiteSpace(responsibleBilling.Address) ||
                            (!responsibleBilling.CityId.HasValue ||
                            !responsibleBilling.StateId.HasValue ||
                            !responsibleBilling.ZipCodeId.HasValue))
                        {
                            yield return new RequiredMissingBillingInformation($"Missing Address for Responsible Party ", PatientType);
                        }
                    }
                    else if (resBPatient == null)
                    {
                        yield return new RequiredMissingBillingInformation($"Missing Address {PatientType} ", PatientType);
                    }
                    else
                    {
                        // Both exist, and the one with the lower Order is checked; on a tie the
                        // attorney wins. Example: contact Order 2 and attorney Order 1 checks the
                        // attorney.
                        if (resBPatient.Order < resBPatientAttorney.Order)
                        {
                            var responsibleBilling = resBPatient.Contact;

                            if (string.IsNullOrWhiteSpace(responsibleBilling.Address) ||
                            (!responsibleBilling.CityId.HasValue ||
                            !responsibleBilling.StateId.HasValue ||
                            !responsibleBilling.ZipCodeId.HasValue))
                            {
                                yield return new RequiredMissingBillingInformation($"Missing Address for Responsible Party ", PatientType);
                            }
                        }
                        else
                        {
                            var responsibleBilling = resBPatientAttorney.Attorney;

                            if (string.IsNullOrWhiteSpace(responsibleBilling.Address) ||
                                (!responsibleBilling.CityId.HasValue ||
                                !responsibleBilling.StateId.HasValue ||
                                !responsibleBilling.ZipCodeId.HasValue))
                            {
                                yield return new RequiredMissingBillingInformation($"Missing Address for Responsible Party ", PatientType);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each item's message has the form "(test name)type" with an empty category, and each item
        /// is stamped here and then again by Find.
        /// </summary>
        private static IEnumerable<RequiredMissingBillingInformation> FindOnMedicalNecessity(Order order, MissingInformationRuleSettings settings)
        {
            if (settings.CptCodesNotFoundRequired)
            {
                // Matches the necessity type by exact string, so "CPT Codes Not Found" does not
                // match the longer combined type checked next.
                var selection = from requiredMissingBillingInformation in order.NotCancelledTests()
                                .Where(m => m.MedicalNecessityType == "CPT Codes Not Found")
                                select new RequiredMissingBillingInformation($"({requiredMissingBillingInformation.Name()}){requiredMissingBillingInformation.MedicalNecessityType}", "");

                foreach (var requiredMissingBillingInformation in selection)
                {
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }
            }

            if (settings.PbRulesNotMatchedRequired)
            {
                var selection = from requiredMissingBillingInformation in order.NotCancelledTests()
                                .Where(m => m.MedicalNecessityType == "P.B. Rules Not Matched, CPT Codes Not Found")
                                select new RequiredMissingBillingInformation($"({requiredMissingBillingInformation.Name()}){requiredMissingBillingInformation.MedicalNecessityType}", "");

                foreach (var requiredMissingBillingInformation in selection)
                {
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }
            }

            if (settings.MissingDiagnosesRequired)
            {
                // UA tests and worksheets are left out of the missing-diagnosis check.
                var selection = from requiredMissingBillingInformation in order.NotCancelledTests()
                                .Where(m => m.Test.Type != Shared.Enums.TestType.UATest && m.Test.Type != Shared.Enums.TestType.Worksheet && m.MedicalNecessityType == "Missing Diagnosis")
                                select new RequiredMissingBillingInformation($"({requiredMissingBillingInformation.Name()}){requiredMissingBillingInformation.MedicalNecessityType}", "");

                foreach (var requiredMissingBillingInformation in selection)
                {
                    UpdateProperties(requiredMissingBillingInformation, order);
                    yield return requiredMissingBillingInformation;
                }
            }
        }

        private static IEnumerable<RequiredMissingBillingInformation> FindOnInvoicedata(Order order, MissingInformationRuleSettings settings)
        {
            if (settings.PriceRequired)
            {
                // Selects invoice lines with a zero price that is native and not tied to a travel
                // fee; each such line yields its own item.
                var invoiceData = order.InvoiceDatas
                    .Where(m => m.Price == 0.00M && m.IsNativePrice && m.TravelFee == null);

                foreach (var data in invoiceData)
                {
                    // Lines with a CPT code are reported as "(code)(Price = 0)"; lines without one
                    // are reported by their Name().
                    yield return data.CptCodeId.HasValue ?
                        new RequiredMissingBillingInformation(string.Format("({0})(Price = 0)", data.CptCode.Code), "") :
                        new RequiredMissingBillingInformation(data.Name(), "");
                }
            }
        }

        /// <summary>
        /// Overwrites the order, client and patient fields with values from this order, so stamping
        /// the same item twice gives the same result.
        /// </summary>
        private static void UpdateProperties(RequiredMissingBillingInformation information, Order order)
        {
            information.OrderId = order.Id;
            information.OrderCode = order.CodeValue;
            information.OrderDate = order.OrderDate;
            information.ClientCode = order.ClientCode();
            information.ClientName = order.ClientName();
            information.PatientCode = order.PatientCode();
            information.PatientBirthdate = order.PatientDOB();
            information.PatientName = order.Patient.FullName();
            information.PatientRoomBed = order.PatientRoomAndBed();
            information.PatientPhone = order.PatientPhone();
            information.PatientUnit = order.UnitName();
        }
    }
}
