/*
 * Derives address, report and confidentiality data for a client. The primary address getters
 * follow the ZipCode, City, State and Country chain, while the Other* getters read optional fields
 * and fall back to "". The report pair treats eleven report flags as one switch. The two
 * FilterConfidentials overloads apply the same rules to order tests and to requisition tests,
 * picking entries that are confidential themselves or sit under a confidential panel or super
 * panel, and GetConfidentialTests feeds the first overload from a client and an order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class ClientExtension
    {
        /// <summary>
        /// Unlike the Other* getters, the primary address getters check nothing, so ZipCode, its
        /// City and, where read, State and Country must be set or a NullReferenceException is
        /// thrown.
        /// </summary>
        public static String GetCityName(this Client self)
        {
            return self.ZipCode.City.Name;
        }

        public static String GetStateName(this Client self)
        {
            return self.ZipCode.City.State.Name;
        }

        public static String GetStateUSPCode(this Client self)
        {
            return self.ZipCode.City.State.USPCode;
        }

        public static String GetCountryName(this Client self)
        {
            return self.ZipCode.City.State.Country.Name;
        }

        public static String GetZipCodeName(this Client self)
        {
            return self.ZipCode.Code;
        }

        public static String GetOtherCountryName(this Client self)
        {
            return self.OtherCountry == null ? "" : self.OtherCountry.Name;
        }

        public static String GetOtherCityName(this Client self)
        {
            return self.OtherCity == null ? "" : self.OtherCity.Name;
        }

        public static String GetOtherStateName(this Client self)
        {
            return self.OtherState == null ? "" : self.OtherState.Name;
        }

        public static String GetOtherZipCodeName(this Client self)
        {
            return self.OtherZipCode == null ? "" : self.OtherZipCode.Code;
        }

        public static String GetBillToName(this Client self)
        {
            return self.BillTo == null ? "" : self.BillTo.Name;
        }

        public static String GetFullAddress(this Client self)
        {
            // Puts a period after the street and a comma after a non-empty city: "12 Main St",
            // "Springfield", "Illinois", "62701" give "12 Main St. Springfield, Illinois 62701".
            // An empty city leaves two spaces in its place.
            return String.Format("{0}. {1} {2} {3}", self.Address,
                                 String.IsNullOrEmpty(GetCityName(self)) ? "" : GetCityName(self) + ",",
                                 GetStateName(self), GetZipCodeName(self));
        }

        public static String GetFullOtherAddress(this Client self)
        {
            // Uses the same layout as GetFullAddress but with no period after the street, and any
            // part may be empty, in which case only the separating spaces remain.
            return String.Format("{0} {1} {2} {3}", self.OtherAddress,
                                 String.IsNullOrEmpty(GetOtherCityName(self)) ? "" : GetOtherCityName(self) + ",",
                                 GetOtherStateName(self), GetOtherZipCodeName(self));
        }

        public static Boolean GetAllReports(this Client self)
        {
            // True only when all eleven flags are set, so a single false flag makes it false; it
            // reads back true after SetAllReports(true).
            return self.EpidemiologyByCultureTypeSummary && self.BacterialIncidenceByOrganism &&
                   self.OrganismsSensitiveToAntibiotics && self.OrganismsResistantToAntibiotics &&
                   self.MultiDrugResistantOrganisms && self.IncidenceOfInfectionByOrganism &&
                   self.MicrobiologySummary && self.BacterialIncidence && self.BacterialIncidenceSummary &&
                   self.EpidemiologyByCultureType && self.InfectionRate;
        }

        public static void SetAllReports(this Client self, Boolean value)
        {
            self.EpidemiologyByCultureTypeSummary = value;
            self.BacterialIncidenceByOrganism = value;
            self.OrganismsSensitiveToAntibiotics = value;
            self.OrganismsResistantToAntibiotics = value;
            self.MultiDrugResistantOrganisms = value;
            self.IncidenceOfInfectionByOrganism = value;
            self.MicrobiologySummary = value;
            self.BacterialIncidence = value;
            self.BacterialIncidenceSummary = value;
            self.EpidemiologyByCultureType = value;
            self.InfectionRate = value;
        }

        public static List<M2MOrderTest> GetConfidentialTests(this Client client, Entities.OrderEntry.Order order)
        {
            // Copies both collections to lists so that the List-based overload can filter them.
            return FilterConfidentials(client.ConfidentialTests.ToList(), order.Tests.ToList());
        }

        /// <summary>
        /// An order test counts as confidential if its own test is listed, if its parent is a
        /// listed panel or super panel, or if its grandparent is a listed super panel. A null or
        /// empty list returns an empty result.
        /// </summary>
        public static List<M2MOrderTest> FilterConfidentials(this List<Test> clientConfidentialTests, List<M2MOrderTest> m2mOrderTests)
        {
            if (clientConfidentialTests == null || !clientConfidentialTests.Any())
            {
                return new List<M2MOrderTest>();
            }

            // Every listed id, whatever its type, matches order tests directly; the panel and
            // super panel id lists drive only the parent checks below.
            var confidentialTestIds = clientConfidentialTests.Select(c => c.Id).ToList();
            var confidentialPanelsIds = clientConfidentialTests.Where(t => t.Type == TestType.Panel).Select(c => c.Id).ToList();
            var confidentialSuperPanelsIds = clientConfidentialTests.Where(t => t.Type == TestType.SuperPanel).Select(c => c.Id).ToList();

            var result = m2mOrderTests.Where(m => confidentialTestIds.Contains(m.TestId)).ToList();

            if (confidentialPanelsIds.Any())
            {
                result.AddRange(m2mOrderTests.Where(m => m.ParentTestId.HasValue && confidentialPanelsIds.Contains(m.ParentTestId.Value)));
            }

            if (confidentialSuperPanelsIds.Any())
            {
                result.AddRange(m2mOrderTests.Where(m => m.ParentTestId.HasValue && confidentialSuperPanelsIds.Contains(m.ParentTestId.Value)));

                // Reaches the grandparent through the Parent lookup. With super panel 5 holding
                // panel 7 holding test 9, panel 7 matches the rule above and test 9 matches here.
                result.AddRange(m2mOrderTests.Where(m => m.ParentTestId.HasValue && (m.Parent(false)).ParentTestId.HasValue &&
                                                         confidentialSuperPanelsIds.Contains(m.Parent(false).ParentTestId.Value)));
            }

            // An entry can match several rules, such as a listed test under a listed panel, so
            // Distinct removes the repeats.
            return result.Distinct().ToList();
        }

        /// <summary>
        /// Applies the same rules as the order-test overload to requisition tests, using Parent()
        /// for the grandparent step.
        /// </summary>
        public static List<RequisitionTest> FilterConfidentials(this List<Test> clientConfidentialTests, List<RequisitionTest> RequisitionTests)
        {
            if (clientConfidentialTests == null || !clientConfidentialTests.Any())
            {
                return new List<RequisitionTest>();
            }

            var confidentialTestIds = clientConfidentialTests.Select(c => c.Id).ToList();
            var confidentialPanelsIds = clientConfidentialTests.Where(t => t.Type == TestType.Panel).Select(c => c.Id).ToList();
            var confidentialSuperPanelsIds = clientConfidentialTests.Where(t => t.Type == TestType.SuperPanel).Select(c => c.Id).ToList();

            var result = RequisitionTests.Where(m => confidentialTestIds.Contains(m.TestId)).ToList();

            if (confidentialPanelsIds.Any())
            {
                result.AddRange(RequisitionTests.Where(m => m.ParentTestId.HasValue && confidentialPanelsIds.Contains(m.ParentTestId.Value)));
            }

            if (confidentialSuperPanelsIds.Any())
            {
                result.AddRange(RequisitionTests.Where(m => m.ParentTestId.HasValue && confidentialSuperPanelsIds.Contains(m.ParentTestId.Value)));

                result.AddRange(RequisitionTests.Where(m => m.ParentTestId.HasValue && (m.Parent()).ParentTestId.HasValue &&
                                                         confidentialSuperPanelsIds.Contains(m.Parent().ParentTestId.Value)));
            }

            return result.Distinct().ToList();
        }
    }
}
