/*
 * Builds the data for a toxicology report preview from a set of orders. The constructor filters
 * the orders' tests, collects each order's distinct medication ids and builds every region once,
 * keyed by ToxicologyRegionEnum. Each getter looks up one region, asks it for one order's results
 * and casts them to that region's view-model type. OrderIds names the orders that have results in
 * the normal, validity or immunoassay regions.
 */
using Aoe;
using MIVITIX.Core.Domain;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Standard;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;
using System.Collections.Generic;
using System.Linq;

using System;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public class ToxicologyPreviewRegions : IToxicologyRegion
    {
        private readonly IDictionary<ToxicologyRegionEnum, IToxicologyResult> _toxicologyRegions;
        /// <summary>
        /// Tests whose ToxicologyType is in this array are excluded from the filtered test list,
        /// not kept.
        /// </summary>
        private static readonly ToxicologyType[] _allowedTypes = { ToxicologyType.Normal, ToxicologyType.SaliveScreen };

        public ToxicologyPreviewRegions(ICollection<Order> items, IEnumerable<IPreviewResultConfig> previewConfig,
            IUnitOfWork context, ReportParams reportParams)
        {
            // Cast runs during ToList, so any config item that is not a
            // ToxicologyPreviewResultConfig throws InvalidCastException here.
            var config = previewConfig.Cast<ToxicologyPreviewResultConfig>().ToList();
            // Keeps only profile and toxicology tests whose ToxicologyType is neither Normal nor
            // SaliveScreen; the validity, immunoassay, previous-result and alpha regions get the
            // unfiltered orders or tests instead.
            var tests = items.SelectMany(c => c.Tests)
                .Where(c => (c.Test.Type == TestType.Profile || c.Test.Type == TestType.Toxicology) &&
                       !_allowedTypes.Contains(c.Test.ToxicologyType)).ToList();
            var med = GetMedicationsByOrder(items);

            // The expected-positive and unexpected-negative regions take this list by ref, and the
            // other-medications region gets whatever list the variable holds after them.
            var medicationsIds = new List<Tuple<int, int>>();

            // Collection-initializer entries run top to bottom, so both ref regions are built
            // before OtherMedicationRegion reads medicationsIds; moving that entry above them
            // changes what it receives.
            _toxicologyRegions = new Dictionary<ToxicologyRegionEnum, IToxicologyResult>
            {
                { ToxicologyRegionEnum.Normal,  new ToxicologyNormalResultRegion(tests, config)},
                { ToxicologyRegionEnum.ValidityResult,  new SpecimenValidityResultRegion(items, config)},
                { ToxicologyRegionEnum.ImmunoassayScreen,  new ToxicologyResults(items, config)},
                { ToxicologyRegionEnum.ExpectedPositive,  new ExpectedPositiveRegion(tests, config, med, ref medicationsIds)},
                { ToxicologyRegionEnum.UnexpectedNegative,  new UnexpectedNegativeRegion(tests, config, med, ref medicationsIds, reportParams)},
                { ToxicologyRegionEnum.UnexpectedPositive,  new UnexpectedPositiveRegion(tests, config, reportParams)},
                { ToxicologyRegionEnum.Previuos,  new PreviousResultsRegion(items.SelectMany(c=>c.Tests), context, reportParams)},
                { ToxicologyRegionEnum.OtherMedications,  new OtherMedicationRegion(items, medicationsIds, true)},
                { ToxicologyRegionEnum.AlphaResult,  new AlphaToxicologyResultRegions(items, true)}
            };
        }

        public IEnumerable<ToxicologyNormalResultViewModel> GetNormal(int orderId)
        {
            // Each getter throws InvalidCastException, when enumerated, if the region returns an
            // item that is not the requested view-model type.
            return _toxicologyRegions[ToxicologyRegionEnum.Normal].GetResultsByOrder(orderId).Cast<ToxicologyNormalResultViewModel>();
        }
        public IEnumerable<StandardResultViewModel> GetAlpha(int orderId)
        {
            return _toxicologyRegions[ToxicologyRegionEnum.AlphaResult].GetResultsByOrder(orderId).Cast<StandardResultViewModel>();
        }
        public IEnumerable<RatioResultViewModel> GetSpecimenValidity(int orderId)
        {
            return _toxicologyRegions[ToxicologyRegionEnum.ValidityResult].GetResultsByOrder(orderId).Cast<RatioResultViewModel>();
        }
        public IEnumerable<RatioResultViewModel> GetImmunoassayScreen(int orderId)
        {
            return _toxicologyRegions[ToxicologyRegionEnum.ImmunoassayScreen].GetResultsByOrder(orderId).Cast<RatioResultViewModel>();
        }
        public IEnumerable<MedicationResultViewModel> GetExpectedPositive(int orderId)
        {
            return _toxicologyRegions[ToxicologyRegionEnum.ExpectedPositive].GetResultsByOrder(orderId).Cast<MedicationResultViewModel>();
        }
        public IEnumerable<MedicationResultViewModel> GetUnexpectedNegative(int orderId)
        {
            return _toxicologyRegions[ToxicologyRegionEnum.UnexpectedNegative].GetResultsByOrder(orderId).Cast<MedicationResultViewModel>();
        }
        public IEnumerable<MedicationResultViewModel> GetUnexpectedPositive(int orderId)
        {
            return _toxicologyRegions[ToxicologyRegionEnum.UnexpectedPositive].GetResultsByOrder(orderId).Cast<MedicationResultViewModel>();
        }
        public IEnumerable<PreviousPositiveResults> GetPreviousResult(int orderId)
        {
            return _toxicologyRegions[ToxicologyRegionEnum.Previuos].GetResultsByOrder(orderId)
                .Cast<PreviousPositiveResults>();
        }
        public IEnumerable<OtherMedicationViewModel> GetOtherMedication(int orderId)
        {
            return _toxicologyRegions[ToxicologyRegionEnum.OtherMedications].GetResultsByOrder(orderId).Cast<OtherMedicationViewModel>();
        }

        /// <summary>
        /// Pairs each order id with its distinct medication ids, for example order 7 with
        /// medications 3, 3 and 5 gives (7, [3, 5]). Orders without medications get no entry, and
        /// orders sharing an id are merged into one.
        /// </summary>
        private IList<Tuple<int, int[]>> GetMedicationsByOrder(IEnumerable<Order> items)
        {
            return items.SelectMany(c => c.Medications, (c, c1) =>
                new { OrderId = c.Id, MedicationId = c1.MedicationId })
                .GroupBy(c => new { c.OrderId })
                .Select(c => new Tuple<int, int[]>(c.Key.OrderId, c.GroupBy(c1 => c1.MedicationId).Select(c1 => c1.Key).ToArray()))
                .ToList();
        }

        /// <summary>
        /// Evaluated lazily, so each enumeration queries the three regions again.
        /// </summary>
        public IEnumerable<int> OrderIds
        {
            get
            {
                // Union drops duplicate items by default equality, and the later GroupBy keeps
                // each order id once, in order of first appearance.
                var codes = _toxicologyRegions[ToxicologyRegionEnum.Normal].GetResults().Cast<IOrderCode>()
                        .Union(_toxicologyRegions[ToxicologyRegionEnum.ValidityResult].GetResults().Cast<IOrderCode>())
                        .Union(_toxicologyRegions[ToxicologyRegionEnum.ImmunoassayScreen].GetResults().Cast<IOrderCode>());

                return codes.GroupBy(c => c.OrderId).Select(c => c.Key);
            }
        }
    }
}
