/*
 * Builds the sections of a toxicology report and serves each section's rows per order. A Build
 * overload filters the incoming order tests down to non-confidential toxicology and panel tests
 * and collects each order's distinct medication ids. It then builds one result object per
 * ToxicologyRegionEnum value and stores them in a shared dictionary. The Get methods, OrderIds and
 * GetResult only read that dictionary, so a Build overload must run before any of them. Running a
 * Build again replaces every section at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Standard;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public class ToxicologyRegions : RegionBase, IToxicologyRegion
    {
        /// <summary>
        /// Set only by Build; until then it is null and every getter throws. Each Build overload
        /// adds the same nine keys, so any lookup after a build finds its region.
        /// </summary>
        private IDictionary<ToxicologyRegionEnum, IToxicologyResult> results;

        /// <summary>
        /// The confidential test list and optional physician map go to the base class; no sections
        /// exist until a Build call.
        /// </summary>
        public ToxicologyRegions(IEnumerable<ClientConfidentialTestDTO> confidentialTests, Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicians = null) : base(confidentialTests, physicians)
        {
        }

        /// <summary>
        /// Ratio-type tests are dropped from the medication-based sections. The validity and
        /// immunoassay sections receive the unfiltered input instead.
        /// </summary>
        private static readonly ToxicologyType[] toxicologyNonResult = { ToxicologyType.Immunoassay_Screen_Ratio, ToxicologyType.Specimen_Validity_Ratio };

        /// <summary>
        /// Distinct order ids drawn from the normal, validity and immunoassay sections; other
        /// sections add no ids. Every row must implement IOrderCode, or enumeration throws
        /// InvalidCastException. GroupBy on OrderId leaves one id per order: rows for orders 5, 5,
        /// 7 and 7, 9 yield 5, 7, 9. The query is lazy and reads whichever sections the latest
        /// Build stored.
        /// </summary>
        public IEnumerable<int> OrderIds => this.results[ToxicologyRegionEnum.Normal].GetResults().Cast<IOrderCode>()
            .Union(this.results[ToxicologyRegionEnum.ValidityResult].GetResults().Cast<IOrderCode>())
            .Union(this.results[ToxicologyRegionEnum.ImmunoassayScreen].GetResults().Cast<IOrderCode>()).GroupBy(p => p.OrderId)
            .Select(p => p.Key);

        /// <summary>
        /// Like every typed getter below, this casts the region's rows lazily, so a row of the
        /// wrong type fails only when the sequence is enumerated.
        /// </summary>
        public IEnumerable<ToxicologyNormalResultViewModel> GetNormal(int orderId)
        {
            return this.results[ToxicologyRegionEnum.Normal].GetResultsByOrder(orderId).Cast<ToxicologyNormalResultViewModel>();
        }

        public IEnumerable<StandardResultViewModel> GetAlpha(int orderId)
        {
            return this.results[ToxicologyRegionEnum.AlphaResult].GetResultsByOrder(orderId).Cast<StandardResultViewModel>();
        }

        public IEnumerable<RatioResultViewModel> GetSpecimenValidity(int orderId)
        {
            return this.results[ToxicologyRegionEnum.ValidityResult].GetResultsByOrder(orderId).Cast<RatioResultViewModel>();
        }

        public IEnumerable<RatioResultViewModel> GetImmunoassayScreen(int orderId)
        {
            return this.results[ToxicologyRegionEnum.ImmunoassayScreen].GetResultsByOrder(orderId).Cast<RatioResultViewModel>();
        }

        /// <summary>
        /// Rows come from ExpectedPositiveRegion, built from the order's filtered tests and its
        /// medication id list.
        /// </summary>
        public IEnumerable<MedicationResultViewModel> GetExpectedPositive(int orderId)
        {
            return this.results[ToxicologyRegionEnum.ExpectedPositive].GetResultsByOrder(orderId).Cast<MedicationResultViewModel>();
        }

        public IEnumerable<MedicationResultViewModel> GetUnexpectedNegative(int orderId)
        {
            return this.results[ToxicologyRegionEnum.UnexpectedNegative].GetResultsByOrder(orderId).Cast<MedicationResultViewModel>();
        }

        public IEnumerable<MedicationResultViewModel> GetUnexpectedPositive(int orderId)
        {
            return this.results[ToxicologyRegionEnum.UnexpectedPositive].GetResultsByOrder(orderId).Cast<MedicationResultViewModel>();
        }

        /// <summary>
        /// Uses the unit of work captured by the Build call that created this region.
        /// </summary>
        public IEnumerable<PreviousPositiveResults> GetPreviousResult(int orderId)
        {
            return this.results[ToxicologyRegionEnum.Previuos].GetResultsByOrder(orderId).Cast<PreviousPositiveResults>();
        }

        public IEnumerable<OtherMedicationViewModel> GetOtherMedication(int orderId)
        {
            return this.results[ToxicologyRegionEnum.OtherMedications].GetResultsByOrder(orderId).Cast<OtherMedicationViewModel>();
        }

        /// <summary>
        /// Builds from a flat list of order tests, with preview fixed to false. The normal section
        /// gets physicians: null here, not the map held by the base class.
        /// </summary>
        public void Build(IList<M2MOrderTest> items, IUnitOfWork context, ReportParams reportParams)
        {
            // Keeps toxicology and panel tests, then removes confidential ones through the base
            // class helper.
            var m2MOrderTests = GetTestwithoutConfidentials(items.Where(p => p.Test.Type == TestType.Toxicology || p.Test.Type == TestType.Panel)).ToList();
            // Distinct orders behind the tests, grouped by the Order key itself; they feed
            // medications, OtherMedications and AlphaResult.
            var orders = items.GroupBy(p => p.Order).Select(p => p.Key).ToList();

            var m2MMedicationOrders = m2MOrderTests.Where(p => !toxicologyNonResult.Contains(p.Test.ToxicologyType)).ToList();

            var medications = GetMedications(orders);

            // Passed by ref to ExpectedPositiveRegion and UnexpectedNegativeRegion, then handed to
            // OtherMedicationRegion.
            List<Tuple<int, int>> testExcluded = new List<Tuple<int, int>>();

            // Initializer entries are evaluated top to bottom, so both ref constructors run before
            // OtherMedicationRegion receives testExcluded. Moving the OtherMedications entry above
            // them would hand it the list before they run.
            this.results = new Dictionary<ToxicologyRegionEnum, IToxicologyResult>
            {
                {
                    ToxicologyRegionEnum.Normal,
                    new ToxicologyNormalResultRegion(m2MMedicationOrders, physicians: null, preview: false)
                },

                {ToxicologyRegionEnum.ValidityResult, new SpecimenValidityResultRegion(items)},
                {ToxicologyRegionEnum.ImmunoassayScreen, new ToxicologyResults(items)},
                {ToxicologyRegionEnum.ExpectedPositive,
                        new ExpectedPositiveRegion(
                            m2MMedicationOrders,
                            medications,
                            ref testExcluded)},
                {
                    ToxicologyRegionEnum.UnexpectedNegative,
                    new UnexpectedNegativeRegion(
                        m2MMedicationOrders,
                        medications,
                        ref testExcluded,
                        reportParams)
                },
                {
                    ToxicologyRegionEnum.UnexpectedPositive,
                    new UnexpectedPositiveRegion(
                        m2MMedicationOrders,
                        reportParams)
                },
                {
                    ToxicologyRegionEnum.Previuos,
                    new PreviousResultsRegion(
                        m2MMedicationOrders,
                        context,
                        reportParams)
                },
                {
                    ToxicologyRegionEnum.OtherMedications,
                    new OtherMedicationRegion(
                        orders,
                        testExcluded)
                },
                {
                    ToxicologyRegionEnum.AlphaResult,
                    new AlphaToxicologyResultRegions(orders)
                },
            };
        }

        /// <summary>
        /// Same sections as the other order-based overload, except that only order tests whose Id
        /// is in testIds count for the medication-based sections.
        /// </summary>
        public void Build(IList<Order> items, IEnumerable<int> testIds, IUnitOfWork context, ReportParams reportParams, bool preview = false)
        {
            // testIds.Contains runs once per candidate test; a lazy sequence is enumerated again
            // each time, and a null testIds throws once the list is materialized.
            var m2MMedicationOrders = GetTestwithoutConfidentials(items.SelectMany(p => p.Tests).Where(p => (p.Test.Type == TestType.Toxicology || p.Test.Type == TestType.Panel) &&
                               !toxicologyNonResult.Contains(p.Test.ToxicologyType) && testIds.Contains(p.Id))).ToList();
            // Medications come from all given orders, not only those holding a selected test.
            var medications = GetMedications(items);

            List<Tuple<int, int>> testExcluded = new List<Tuple<int, int>>();

            this.results = new Dictionary<ToxicologyRegionEnum, IToxicologyResult>
            {
                {
                    ToxicologyRegionEnum.Normal,
                    new ToxicologyNormalResultRegion(m2MMedicationOrders, physicians: null, preview: preview)
                },

                {ToxicologyRegionEnum.ValidityResult, new SpecimenValidityResultRegion(items, preview: preview)},
                {ToxicologyRegionEnum.ImmunoassayScreen, new ToxicologyResults(items)},
                {
                    ToxicologyRegionEnum.ExpectedPositive,
                    new ExpectedPositiveRegion(
                        m2MMedicationOrders,
                        medications,
                        ref testExcluded)
                },
                {
                    ToxicologyRegionEnum.UnexpectedNegative,
                    new UnexpectedNegativeRegion(
                        m2MMedicationOrders,
                        medications,
                        ref testExcluded,
                        reportParams)
                },
                {
                    ToxicologyRegionEnum.UnexpectedPositive,
                    new UnexpectedPositiveRegion(
                        m2MMedicationOrders,
                        reportParams)
                },
                {
                    ToxicologyRegionEnum.Previuos,
                    new PreviousResultsRegion(
                        m2MMedicationOrders,
                         context,
                         reportParams)
                },
                {
                    ToxicologyRegionEnum.OtherMedications,
                    new OtherMedicationRegion(items, testExcluded)
                },
                {
                    ToxicologyRegionEnum.AlphaResult,
                    new AlphaToxicologyResultRegions(items, preview)
                },
            };
        }

        /// <summary>
        /// Builds from whole orders with no test-id filter; each non-confidential, non-ratio
        /// toxicology or panel test feeds the medication-based sections.
        /// </summary>
        public void Build(IList<Order> items, IUnitOfWork context, ReportParams reportParams, bool preview = false)
        {
            var m2MMedicationOrders = GetTestwithoutConfidentials(items.SelectMany(p => p.Tests).Where(p => (p.Test.Type == TestType.Toxicology || p.Test.Type == TestType.Panel) &&
                !toxicologyNonResult.Contains(p.Test.ToxicologyType))).ToList();

            // Each order's distinct medication ids; ExpectedPositive and UnexpectedNegative both
            // receive this list.
            var medications = GetMedications(items);

            // Shared with the two ref constructors and then OtherMedicationRegion, as in the other
            // overloads.
            List<Tuple<int, int>> testExcluded = new List<Tuple<int, int>>();

            // Entry order matters for the same reason as in the first overload:
            // OtherMedicationRegion must come after the two regions that take testExcluded by ref.
            this.results = new Dictionary<ToxicologyRegionEnum, IToxicologyResult>
            {
                {
                    ToxicologyRegionEnum.Normal,
                    new ToxicologyNormalResultRegion(m2MMedicationOrders, physicians: null, preview: preview)
                },

                {ToxicologyRegionEnum.ValidityResult, new SpecimenValidityResultRegion(items, preview: preview)},
                {ToxicologyRegionEnum.ImmunoassayScreen, new ToxicologyResults(items)},
                {
                    ToxicologyRegionEnum.ExpectedPositive,
                    new ExpectedPositiveRegion(
                        m2MMedicationOrders,
                        medications,
                        ref testExcluded)
                },
                {
                    ToxicologyRegionEnum.UnexpectedNegative,
                    new UnexpectedNegativeRegion(
                        m2MMedicationOrders,
                        medications,
                        ref testExcluded,
                        reportParams)
                },
                {
                    ToxicologyRegionEnum.UnexpectedPositive,
                    new UnexpectedPositiveRegion(
                        m2MMedicationOrders,
                        reportParams)
                },
                {
                    ToxicologyRegionEnum.Previuos,
                    new PreviousResultsRegion(
                        m2MMedicationOrders,
                         context,
                         reportParams)
                },
                {
                    ToxicologyRegionEnum.OtherMedications,
                    new OtherMedicationRegion(items, testExcluded)
                },
                {
                    ToxicologyRegionEnum.AlphaResult,
                    new AlphaToxicologyResultRegions(items, preview)
                },
            };
        }

        /// <summary>
        /// Untyped access for callers that pick the region at run time. It throws
        /// KeyNotFoundException only for a region absent from the dictionary, and
        /// NullReferenceException before any Build.
        /// </summary>
        public IList GetResult(ToxicologyRegionEnum region, int orderId)
        {
            return this.results[region].GetResultsByOrder(orderId);
        }

        /// <summary>
        /// Pairs each order id with its distinct medication ids. Orders without medications produce
        /// no pair, because SelectMany yields nothing for them. Example: order 10 with medications
        /// 3, 3, 4 gives (10, [3, 4]). Two Order objects with the same Id fall into one group.
        /// </summary>
        private IList<Tuple<int, int[]>> GetMedications(IEnumerable<Order> orders)
        {
            // The anonymous key holds only the order id, so grouping works on the id value. The
            // inner GroupBy removes repeated medication ids within that order.
            return orders.SelectMany(order => order.Medications, (order, medication) => new { OrderId = order.Id, MedicationID = medication.MedicationId })
                .GroupBy(p => new { p.OrderId })
                .Select(p => new Tuple<int, int[]>(p.Key.OrderId, p.GroupBy(m => m.MedicationID).Select(m => m.Key).ToArray()))
                .ToList();
        }
    }
}
