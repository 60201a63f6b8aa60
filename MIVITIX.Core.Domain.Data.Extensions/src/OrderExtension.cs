/*
 * Extension methods on Order that turn the order and its related entities into display strings,
 * filtered test sets, billing figures and alert labels. Most helpers read navigation properties
 * directly, such as patient, client, room, tests and billed entities, so those must be loaded
 * before the call. Some check for null and return an empty string; others dereference without a
 * check. The test-selection helpers build on NotCancelledTests and RootTests, and the microbiology
 * accessors (Procedures, Organisms, Sensitivities) build on SingleLinks. Alert/HasAlert and
 * SignedBy/Signed are pairs in which the boolean only tests the string for emptiness.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class OrderExtension
    {
        /// <summary>
        /// Joins the pathology prefix codes with hyphens, in enumeration order, and appends the
        /// order code. For example, prefixes "A" and "B" with code "123" give "A-B-123". With no
        /// prefixes the code is returned alone.
        /// </summary>
        public static string CaseID(this Order self)
        {
            if (self.PrefixesPathology.Any() is false)
            {
                return self.CodeValue;
            }

            return string.Join("-", self.PrefixesPathology.Select(t => t.Code).ToArray()) + "-" + self.CodeValue;
        }

        /// <summary>
        /// Billed levels 0 and 1 count as not yet rebilled (IsPatientResponsibilityEnabled treats
        /// them the same way), so only level 2 or higher returns true.
        /// </summary>
        public static bool HasBeenRebilledPatientResponsibility(this Order self)
        {
            return self.PatientResponsibilityBilledLevel >= 2;
        }

        /// <summary>
        /// Groups orders by their patient client so that each client's confidential test list
        /// filters only that client's orders. The per-client results are concatenated in group
        /// order, and grouping uses the equality of the client objects.
        /// </summary>
        public static List<M2MOrderTest> GetConfidentialsTests(this IEnumerable<Order> orders)
        {
            List<M2MOrderTest> confidentialsM2Ms = new List<M2MOrderTest>();
            var ordersByClients = orders.GroupBy(order => order.PatientClient);
            foreach (var clientGroup in ordersByClients)
            {
                // The client's confidential tests are matched against the flattened not-cancelled
                // tests of every order in the group, not order by order.
                var confidentials = clientGroup.Key.ConfidentialTests.ToList().FilterConfidentials(clientGroup
                    .ToList().SelectMany(order => order.NotCancelledTests()).ToList());
                confidentialsM2Ms.AddRange(confidentials);
            }

            return confidentialsM2Ms;
        }

        /// <summary>
        /// Uses the collection date when present and otherwise the order date, the same fallback as
        /// DefaultCollectionDate. The comparison is &gt;=, so a date exactly at midnight of the
        /// cutoff day returns true.
        /// </summary>
        public static bool IsIcd10(this Order order)
        {
            return (order.CollectionDate ?? order.OrderDate) >= new DateTime(2015, 10, 1);
        }

        /// <summary>
        /// Bill type and payer come from the primary billing information and are null when the
        /// order has none. The other values are copied straight from the order.
        /// </summary>
        public static BillingFilter GetBillingFilters(this Order order)
        {
            var patientId = order.PatientId;
            var clientId = order.PatientClientId;
            var orderDate = order.OrderDate;

            return new BillingFilter()
            {
                PatientId = patientId,
                ClientId = clientId,
                BillTypeId = order.PrimaryBillingInformation?.BillTypeId,
                PayerId = order.PrimaryBillingInformation?.PayerId,
                BillingInfoType = order.BillingInfoType,
                OrderDate = orderDate
            };
        }

        public static string DisplayEntryStatus(this Order self)
        {
            // Gives the enum member name in upper case, not a display label.
            return self.Status.ToString().ToUpper();
        }

        [Display(Name = "Tests")]
        public static string RootTestsDisplay(this Order self)
        {
            // Cancelled root tests are dropped. Each remaining test shows its ShortName, falling
            // back to Name when the short name is null or empty, and the names are joined with ";
            // ".
            var tests = self.RootTests().Where(t => !t.Cancelled).ToArray();
            if (tests.Any())
            {
                return string.Join("; ",
                    tests.Select(m => string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.Name : m.Test.ShortName));
            }

            return string.Empty;

        }

        [Display(Name = "NonConfidentialTests")]
        public static string NonConfidentialRootTestsDisplay(this Order self)
        {
            // The confidential set comes from the client's rules applied to this order. Root tests
            // are excluded when their Id appears in that set.
            var confidentialTestsIds = self.PatientClient.GetConfidentialTests(self).Select(x => x.Id).ToList();
            var tests = self.RootTests().Where(t => !t.Cancelled && !confidentialTestsIds.Contains(t.Id)).ToArray();
            var confidentialAbbr = "";
            // The "CONFIDENTIAL TESTS" placeholder is returned only when confidential tests exist
            // and every root test is either cancelled or confidential. With no confidential tests
            // and nothing left to show, the result is an empty string.
            if (confidentialTestsIds.Any() && !tests.Any()) confidentialAbbr = "CONFIDENTIAL TESTS";
            if (tests.Any())
            {
                return string.Join("; ",
                    tests.Select(m => string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.Name : m.Test.ShortName));
            }

            return confidentialAbbr;
        }

        [Display(Name = "Client")]
        public static string ClientName(this Order self)
        {
            // Both a loaded client and a positive client id are required; otherwise the result is
            // an empty string.
            if (self.PatientClient != null && self.PatientClientId > 0)
            {
                return self.PatientClient.Name;
            }

            return "";
        }

        [Display(Name = "Patient")]
        public static string PatientName(this Order self)
        {
            // Reads the linked Patient entity and throws if it is not loaded. PatientFullName
            // instead uses the name fields stored on the order itself.
            return self.Patient.FullName();
        }

        public static string PatientFullName(this Order self)
        {
            // Formats as "Last, First" from the order's own patient fields, for example "Doe,
            // Jane".
            return string.Format("{0}, {1}", self.PatientLastName, self.PatientFirstName);
        }

        [Display(Name = "DOB")]
        public static DateTime? PatientDOB(this Order self)
        {
            return self.Patient.BirthDate;
        }

        public static string PatientCode(this Order self)
        {
            return self.Patient.Code;
        }

        public static string UnitCode(this Order self)
        {
            // Prefers the unit set directly on the order and falls back to the unit of the
            // patient's room. UnitName looks only at the room's unit, so the two can disagree.
            if (self.PatientUnitId.HasValue) return self.PatientUnit.Code;
            else if (self.PatientRoomId.HasValue && self.PatientRoom.UnitId.HasValue) return self.PatientRoom.Unit.Code;
            return String.Empty;
        }

        public static string UnitName(this Order self)
        {
            return self.PatientRoom?.Unit?.Name ?? String.Empty;
        }

        public static string RoomName(this Order self)
        {
            return self.PatientRoom?.Name ?? String.Empty;
        }

        public static string PatientBedReport(this Order self)
        {
            return self.PatientBed;
        }

        public static string ClientCode(this Order self)
        {
            // Empty when the Patient is missing or the client id is not positive; otherwise reads
            // the client's code.
            if (self.Patient != null && self.PatientClientId > 0)
            {
                return self.PatientClient.Code;
            }

            return "";
        }

        public static int ClientId(this Order self)
        {
            // Dereferences PatientClient with no guard, so an unloaded client raises
            // NullReferenceException.
            return self.PatientClient.Id;
        }

        public static string BriefingName(this Order self)
        {
            // Builds text such as "[123] Client - Patient". ClientName gives an empty string when
            // there is no client, but PatientName needs a loaded patient.
            return "[" + self.CodeValue + "] " + self.ClientName() + " - " + self.PatientName();
        }

        public static IEnumerable<M2MOrderTest> RootTests(this Order self)
        {
            // Root tests are the level-0 entries and include cancelled ones; callers filter
            // cancellation themselves.
            return self.Tests.Where(t => t.Level == 0);
        }

        public static IEnumerable<Test> SingleTests(this Order self)
        {
            // From the not-cancelled tests, keeps only active tests whose type is neither link nor
            // panel, returning the Test definitions.
            return self.NotCancelledTests().Select(m => m.Test).Where(t =>
                t.Active && t.Type != TestType.Link && t.Type != TestType.Panel);
        }

        public static IEnumerable<M2MOrderTest> SingleM2MTests(this Order self)
        {
            // Same type filter as SingleTests but without the Active check, and it returns the
            // order-test rows instead of the definitions.
            return self.NotCancelledTests().Where(t =>
                t.Test.Type != TestType.Link && t.Test.Type != TestType.Panel);
        }

        public static IEnumerable<Test> SingleNotMicroTests(this Order self)
        {
            // Like SingleTests, but also excludes microbiology tests.
            return self.NotCancelledTests().Select(m => m.Test).Where(t =>
                t.Active
                && t.Type != TestType.Link && t.Type != TestType.Panel && t.Type != TestType.Micro);
        }


        public static IEnumerable<M2MOrderTest> SingleLinks(this Order self)
        {
            // Applies the SingleTests filter but returns the order-test rows; the microbiology
            // accessors below are built on this set.
            return self.NotCancelledTests().Where(m => m.Test.Active && m.Test.Type != TestType.Link
                                                                     && m.Test.Type != TestType.Panel);
        }

        public static IEnumerable<M2MOrderTest> SingleNotPendingMicroTests(this Order self)
        {
            // Not-cancelled microbiology tests whose status has moved past Pending.
            return self.NotCancelledTests().Where(m => m.Test.Type == TestType.Micro && m.Status != TestStatus.Pending);
        }

        public static IEnumerable<M2MOrderTest> NotCancelledTests(this Order self)
        {
            return self.Tests.Where(m => !m.Cancelled);
        }

        public static string ClientAddress(this Order self)
        {
            if (self.Patient != null && self.PatientClientId > 0)
            {
                // Formats as "Address. City, ST Zip" from the client's own lookup helpers. The
                // guard checks Patient and the client id, then reads PatientClient.
                return self.PatientClient.Address + ". " + self.PatientClient.GetCityName() + ", " +
                       self.PatientClient.GetStateUSPCode() + " " + self.PatientClient.GetZipCodeName();
            }

            return "";
        }

        public static string PatientFullAddress(this Order self)
        {
            // Every part is followed by a space even when empty, so missing parts leave extra
            // spaces. For example, address "1 Main", no city, state "TX", zip "75001" and extra
            // "1234" give "1 Main.  TX 750011234". The zip extra is appended without a separator.
            return (string.IsNullOrEmpty(self.PatientAddress) ? string.Empty : self.PatientAddress + ".") + " " +
                   (self.PatientCity != null ? self.PatientCity.Name + "," : "") + " " +
                   (self.PatientState != null ? self.PatientState.USPCode : "") + " " +
                   (self.PatientZipCode != null
                       ? (string.IsNullOrEmpty(self.PatientZipCodeExtra)
                           ? self.PatientZipCode.Code
                           : self.PatientZipCode.Code + self.PatientZipCodeExtra)
                       : "");
        }

        public static string CollectionSitesDisplayText(this Order self)
        {
            if (self.CollectionSites == null || self.CollectionSites.Count == 0) return "";
            // Each name is followed by ", ", and the next step trims the final separator. For
            // example, "Blood" and "Urine" build "Blood, Urine, ", which becomes "Blood, Urine".
            var text = self.CollectionSites.Aggregate("", (current, ot) => current + (ot.Name + ", "));
            if (text.Length > 1) text = text.Substring(0, text.Length - 2);
            return text;
        }

        public static string ClientPhone(this Order self)
        {
            if (self.Patient != null && self.PatientClientId > 0)
            {
                return self.PatientClient.Phone;
            }

            return "";
        }

        public static string PatientShortGender(this Order self)
        {
            if (string.IsNullOrEmpty(self.PatientGender)) return "";
            // Returns the first character of the stored gender text, for example "F" from
            // "Female".
            return self.PatientGender.Substring(0, 1);
        }

        public static string PatientPrimaryPhysicianName(this Order self)
        {
            if (self.PatientPrimaryPhysician is null)
            {
                return "";
            }
            return self.PatientPrimaryPhysician.FullName();
        }

        public static string ClientFax(this Order self)
        {
            if (self.Patient != null && self.PatientClientId > 0)
            {
                return self.PatientClient.Fax;
            }

            return "";
        }

        public static string PatientPhone(this Order self)
        {
            if (self.Patient == null) return string.Empty;
            return self.Patient.Phone;
        }

        public static string PatientSSN(this Order self)
        {
            if (self.Patient != null)
            {
                return self.Patient.SSN;
            }

            return "";
        }

        public static string OrderingPhysicians(this Order self)
        {
            // Returns early when there are no active tests, so the join below always works on at
            // least one test.
            if (!self.NotCancelledTests().Any())
            {
                return "";
            }

            // Ordering physician names are taken per test, with empty ones skipped and duplicates
            // removed, then joined with "; ".
            var physicians = self.NotCancelledTests()
                .Where(t => !string.IsNullOrEmpty(t.OrderingPhysicianName()))
                .Select(t => t.OrderingPhysicianName()).Distinct().ToArray();

            return string.Join("; ", physicians);
        }

        public static bool EpidemiologyByCultureTypeSummary(this Order self)
        {
            // This and the following boolean report flags simply forward the matching setting of
            // the patient client, which must be loaded.
            return self.PatientClient.EpidemiologyByCultureTypeSummary;
        }

        public static bool BacterialIncidenceByOrganism(this Order self)
        {
            return self.PatientClient.BacterialIncidenceByOrganism;
        }

        public static bool OrganismsSensitiveToAntibiotics(this Order self)
        {
            return self.PatientClient.OrganismsSensitiveToAntibiotics;
        }

        public static bool OrganismsResistantToAntibiotics(this Order self)
        {
            return self.PatientClient.OrganismsResistantToAntibiotics;
        }

        public static bool MultiDrugResistantOrganisms(this Order self)
        {
            return self.PatientClient.MultiDrugResistantOrganisms;
        }

        public static bool IncidenceOfInfectionByOrganism(this Order self)
        {
            return self.PatientClient.IncidenceOfInfectionByOrganism;
        }

        public static bool MicrobiologySummary(this Order self)
        {
            return self.PatientClient.MicrobiologySummary;
        }

        public static bool BacterialIncidence(this Order self)
        {
            return self.PatientClient.BacterialIncidence;
        }

        public static bool BacterialIncidenceSummary(this Order self)
        {
            return self.PatientClient.BacterialIncidenceSummary;
        }

        public static bool EpidemiologyByCultureType(this Order self)
        {
            return self.PatientClient.EpidemiologyByCultureType;
        }

        public static bool InfectionRate(this Order self)
        {
            return self.PatientClient.InfectionRate;
        }

        public static IEnumerable<M2MProcedureM2MOrderTest> Procedures(this Order self)
        {
            // Collects the procedures of every active, non-link, non-panel test.
            return self.SingleLinks().SelectMany(item => item.GetProcedures());
        }

        public static IEnumerable<M2MOrganismMicrobiologyFinalResult> Organisms(this Order self)
        {
            // Tests without a final microbiology result, or with a null organism collection,
            // contribute nothing instead of throwing.
            return self.SingleLinks().SelectMany(item =>
                item.MicrobiologyFinalResult != null && item.MicrobiologyFinalResult.Organisms != null
                    ? item.MicrobiologyFinalResult.Organisms
                    : Enumerable.Empty<M2MOrganismMicrobiologyFinalResult>());
        }

        public static IEnumerable<M2MAntibioticM2MOrganismMicrobiologyFinalResult> Sensitivities(this Order self)
        {
            // Flattens twice, from tests to organisms to antibiotic rows. Null collections at
            // either level are treated as empty.
            return self.SingleLinks().SelectMany(item =>
                    item.MicrobiologyFinalResult != null && item.MicrobiologyFinalResult.Organisms != null
                        ? item.MicrobiologyFinalResult.Organisms
                        : Enumerable.Empty<M2MOrganismMicrobiologyFinalResult>())
                .SelectMany(item => item.M2MAntibioticM2MOrganismMicrobiologyFinalResults ??
                                    Enumerable.Empty<M2MAntibioticM2MOrganismMicrobiologyFinalResult>());
        }

        public static decimal AmountBilled(this Order self)
        {
            var billedEntities = self.BilledEntities;
            // A null collection gives 0, and an empty one also sums to 0.
            if (billedEntities == null) return 0;
            return billedEntities.Sum(m => m.Price);
        }

        public static string PatientCountryName(this Order self)
        {
            // This and the following address getters check the foreign-key id and then dereference
            // the navigation property, which must be loaded when the id is set.
            if (!self.PatientCountryId.HasValue) return string.Empty;
            return self.PatientCountry.Name;
        }
        public static string PatientStateName(this Order self)
        {
            if (!self.PatientStateId.HasValue) return string.Empty;
            return self.PatientState.Name;
        }
        public static string PatientStateCodeName(this Order self)
        {
            if (!self.PatientStateId.HasValue) return string.Empty;
            return self.PatientState.USPCode;
        }
        public static string PatientCityName(this Order self)
        {
            if (!self.PatientCityId.HasValue) return string.Empty;
            return self.PatientCity.Name;
        }
        public static string PatientZipCodeNumber(this Order self)
        {
            if (!self.PatientZipCodeId.HasValue) return string.Empty;
            return self.PatientZipCode.Code;
        }

        public static string PatientFullZipCodeNumber(this Order self)
        {
            // Concatenates the zip code and its extra part with no separator, for example "75001"
            // and "1234" give "750011234". With no zip id the result is an empty string.
            if (String.IsNullOrEmpty(self.PatientZipCodeExtra)) return self.PatientZipCodeNumber();
            return self.PatientZipCodeNumber() + self.PatientZipCodeExtra;
        }

        public static string GetCancelationReasonFormatted(this Order self)
        {
            string newLine = Environment.NewLine;
            // Lists the cancellation reason names one per line, using the platform newline.
            if (self.CancellationReasons.Count != 0)
                return string.Join(newLine, self.CancellationReasons.Select(t => t.Name).ToArray());
            return string.Empty;
        }

        public static DateTime DefaultCollectionDate(this Order self)
        {
            // Falls back to the order date when no collection date was recorded.
            return self.CollectionDate ?? self.OrderDate;
        }

        public static IEnumerable<M2MOrderTest> GetAvailableTestsForPanel(this Order self, M2MOrderTest test)
        {
            // Finds the not-cancelled tests whose parent is the given test and that have no
            // billing rules. HasUnavailableTestsForPanel checks the opposite group.
            return self.NotCancelledTests()
                .Where(t => t.HasParent(test.TestId) && !t.HasBillingRules());
        }

        public static bool HasUnavailableTestsForPanel(this Order self, M2MOrderTest test)
        {
            return self.NotCancelledTests().Any(t => t.HasParent(test.TestId) && t.HasBillingRules());
        }

        public static bool HasAck(this Order self)
        {
            // An order counts as acknowledged when an online acknowledgement user name is
            // recorded.
            return !String.IsNullOrEmpty(self.OnlineAckUser);
        }

        public static string Alert(this Order self)
        {
            // Alerts are checked in priority order: CRITICAL, then ABNORMAL, then MDRO, and the
            // first match wins. Only released, not-cancelled tests count. The CRITICAL check is a
            // case-sensitive substring match on the flag.
            if (self.NotCancelledTests().Any(t => t.Released && t.GetFlag() != null && t.GetFlag().Contains("CRITICAL")))
            {
                return "CRITICAL";
            }

            // ABNORMAL needs a toxicology verification of "ABNORMAL" and a valid run whose
            // ReportAs does not contain "presumptive" in any letter case.
            if (self.NotCancelledTests().Any(t => t.Released && t.GetToxicologyVerification() == "ABNORMAL" &&
                                                  t.ValidRun != null && !t.ValidRun.ReportAs.ToLower()
                                                      .Contains("presumptive")))
            {
                return "ABNORMAL";
            }

            // MDRO is raised when any organism in a released final microbiology result is marked
            // multi-drug resistant; otherwise the result is an empty string.
            return
                self.NotCancelledTests().Any(
                    t => t.Released && t.MicrobiologyFinalResult != null &&
                         t.MicrobiologyFinalResult.Organisms != null &&
                         t.MicrobiologyFinalResult.Organisms.Any(
                             o => o.Organism != null && o.Organism.MultiDrugResistant))
                    ? "MDRO"
                    : "";
        }

        public static bool HasAlert(this Order self)
        {
            // Recomputes the full Alert evaluation on each call.
            return !string.IsNullOrEmpty(self.Alert());
        }

        public static string SignedBy(this Order self)
        {
            if (self.M2MOrderSignatureImages == null) return null;
            // Only signature links whose OrderId matches this order are considered, and the first
            // one is used.
            var images = self.M2MOrderSignatureImages?.Where(s => s.OrderId == self.Id).ToList();
            if (!images.Any()) return null;

            if (string.IsNullOrEmpty(images[0].SignatureImage?.UserName)) return null;

            // Produces text like "Signed by NAME \nOn DATE\nAt TIME", using the current culture's
            // short date and time formats.
            return "Signed" +
                   (images[0].SignatureImage != null && !string.IsNullOrEmpty(images[0].SignatureImage.UserName)
                       ? " by " + images[0].SignatureImage?.UserName
                       : "") + " \nOn " + images[0].SignedDateTime.ToShortDateString() + "\nAt " +
                   images[0].SignedDateTime.ToShortTimeString();
        }

        public static bool Signed(this Order self)
        {
            // True exactly when SignedBy returns text, that is, when a matching signature with a
            // user name exists.
            return !string.IsNullOrEmpty(self.SignedBy());
        }

        public static List<InvoiceOrder> GetInvoiceOrders(this Order self)
        {
            var invoiceOrders = new List<InvoiceOrder>();
            // Collects each distinct invoice once, in first-seen order, using List.Contains and
            // the default equality of InvoiceOrder.
            foreach (var entity in self.BilledEntities)
            {
                if (!invoiceOrders.Contains(entity.Invoice))
                {
                    invoiceOrders.Add(entity.Invoice);
                }
            }

            return invoiceOrders;
        }

        public static bool IsPatientResponsibilityEnabled(this Order self, bool usePatientResponsibility)
        {
            // Because && binds tighter than ||, this is true when the order has patient
            // responsibility and either the billed level is 0 or 1 or usePatientResponsibility is
            // set. For example, level 2 with the flag off gives false, while level 2 with the flag
            // on and a responsibility of 5 gives true.
            return (self.PatientResponsibilityBilledLevel == 0 || self.PatientResponsibilityBilledLevel == 1) &&
                   self.HasPatientResponsibility() || usePatientResponsibility && self.HasPatientResponsibility();
        }

        public static bool HasPatientResponsibility(this Order self)
        {
            // True when at least one billed entity carries a positive patient responsibility
            // amount.
            return self.BilledEntities.Any(t => t.PatientResponsibility > 0);
        }

        [Display(Name = "Room/Bed")]
        public static string PatientRoomAndBed(this Order self)
        {
            // Starts as "-" for when neither room nor bed is known. A room of "101" with no bed
            // gives "101-", and a bed "B" with no room gives "-B".
            var responseOrder = "-";
            var existsRoom = self.PatientRoom != null && !string.IsNullOrWhiteSpace(self.PatientRoom.Name);
            var existsBed = !string.IsNullOrWhiteSpace(self.PatientBed);
            if (existsRoom && existsBed)
            {
                responseOrder = self.PatientRoom.Name + "-" + self.PatientBed;
            }
            else if (existsRoom)
            {
                responseOrder = self.PatientRoom.Name + "-";
            }
            else if (existsBed)
            {
                responseOrder = "-" + self.PatientBed;
            }

            return responseOrder;
        }

        public static BillingStatus FullBillingStatus(this Order self)
        {
            // A Ready status defers to DftBillingStatus; any other status is returned unchanged.
            return self.BillingStatus == BillingStatus.Ready ? self.DftBillingStatus : self.BillingStatus;
        }

        public static decimal PatientResponsibilityAmount(this Order self)
        {
            // Sums patient responsibility over all billed entities; an empty set gives 0.
            return self.BilledEntities.Sum(t => t.PatientResponsibility);
        }
        public static string GetPatientBillingInfo(this Order self)
        {
            // Only active billing entries are used. Missing bill types or payers become empty
            // names, and a null BillingInformation leaves the list null.
            var billingInformations = self.Patient.BillingInformation?.Where(m => m.Active).Select(m => new
            {
                BillTypeName = m.BillType != null ? m.BillType.Name : string.Empty,
                PayerName = m.Payer != null ? m.Payer.Name : string.Empty
            }).ToList();

            if (billingInformations is null || !billingInformations.Any()) return string.Empty;

            // The payer is added in parentheses after two spaces only when present, for example
            // "TypeA  (PayerB)", and entries are joined one per line.
            var content = billingInformations.Select(m =>
                string.IsNullOrEmpty(m.PayerName) ? m.BillTypeName : $"{m.BillTypeName}  ({m.PayerName})");

            return string.Join(Environment.NewLine, content);
        }
    }
}
