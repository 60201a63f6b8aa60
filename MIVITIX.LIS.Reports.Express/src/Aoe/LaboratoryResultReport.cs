/*
 * Turns a list of laboratory orders into report view models, one per order per result section
 * (standard, microbiology, toxicology, pathology), each stamped with a numeric ReportType from 1
 * to 4. The constructor first gathers shared lookups: physician groups, employee and comment
 * managers, each client's confidential tests and a per-order confidential flag. It then builds
 * each section region and fills a model through a common assigner for every order that region
 * reports on. Toxicology goes through CreateToxicologyRegions, which picks a region type from the
 * preview configuration and may return none. GetOrderedResults returns the collected models sorted
 * by order id, highest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.LIS.Reports.Express.DataExpress.Microbiology;
using MIVITIX.LIS.Reports.Express.DataExpress.Pathology;
using MIVITIX.LIS.Reports.Express.DataExpress.Standard;
using MIVITIX.LIS.Reports.Express.DataExpress.Toxicology;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology;

namespace Aoe
{
    internal class LaboratoryResultReport : ResultManagerBase
    {
        /// <summary>
        /// An order reported by several regions contributes one entry per region, so entries are
        /// not unique per order.
        /// </summary>
        private readonly List<LaboratoryResultViewModel> _result;
        /// <summary>
        /// Physician groups keyed by order id, shared with the standard and toxicology regions and
        /// read by the assigner.
        /// </summary>
        private Dictionary<int, Dictionary<int, PhysicianOrderDTO>> _physicianList;

        public LaboratoryResultReport(IList<Order> orders, ICollection<IPreviewResultConfig> previewConfig, IUnitOfWork uow, ReportParams reportParams)
        {
            _result = new List<LaboratoryResultViewModel>();
            _physicianList = ReportHelpers.BuildPhysicianGroups(orders);

            var orderInfoEmployeeManager = new OrderInfoEmployeeManager(orders, uow);
            var orderCommentManager = new OrderInfoCommentManager(orders);
            // Holds the distinct PatientClientId values, so confidential tests are fetched once
            // per client rather than once per order.
            var orderIds = orders.Select(od => od.PatientClientId).Distinct();
            var clientConfidentialTestsDTo = GetTestConfidentialsByClient(orderIds).ToList();
            // Must be computed before the assigner runs, because the assigner indexes it by order
            // id.
            var orderHaveConfidentialTest = GetHaveConfidentialTests(orders, clientConfidentialTestsDTo);

            // Fills the header fields every section shares; the section-specific results are
            // already set by the caller's object initializer before the model is passed in.
            var assigner = new Func<Order, LaboratoryResultViewModel, LaboratoryResultViewModel>((ord, model) =>
            {
                    model.Client = ClientInfoManager.Get(ord);
                    model.Patient = PatientInfoManager.Get(ord);
                    model.Order = OrderInfoManager.Get(ord, ReportHelpers.GetOrderPhysicianDtos(_physicianList, ord.Id));
                    model.LabDirector = orderInfoEmployeeManager.Get(ord.Id).LabDirector;
                    model.LaboratoryTechnologistName = orderInfoEmployeeManager.Get(ord.Id).LaboratoryTechnologistName;
                    model.AdditionalCopies = orderCommentManager.Get(ord.Id).AdditionalCopies;
                    model.ReportComent = orderCommentManager.Get(ord.Id).ReportComent;
                    model.CancellationReason = orderCommentManager.Get(ord.Id).CancellationReason;
                    // The indexer always finds a key, because GetHaveConfidentialTests adds an
                    // entry for every order in the same list.
                    model.HaveConfidentialTests = orderHaveConfidentialTest[ord.Id];
                    model.InfoComment = ReportStrings.CommentConfidentialTests;
                return model;
            });

            #region Standard
            var standardRegion = new StandardResultRegion(clientConfidentialTestsDTo, _physicianList);
            standardRegion.Build(orders, previewConfig);
            // AddRange enumerates the Select right away, so each model is built here from the
            // already populated region, and only for orders the region reports on.
            _result.AddRange(orders.Where(ord => standardRegion.OrderIds.Contains(ord.Id)).Select(o =>
            {
                var ser = assigner(o, new LaboratoryResultViewModel
                {
                    ReportType = 1,
                    NormalResult = standardRegion.GetResults(o.Id),
                    AbnormalResult = standardRegion.GetAbnormalResults(o.Id)
                });
                return ser;
            }));
            #endregion

            #region Microbiology
            var microbiologyRegion = new MicrobiologyNormalRegion(clientConfidentialTestsDTo);
            microbiologyRegion.Build(orders, previewConfig);
            _result.AddRange(orders.Where(ord => microbiologyRegion.OrderIds.Contains(ord.Id)).Select(o =>
            {
                var ser = assigner(o, new LaboratoryResultViewModel
                {
                    ReportType = 2,
                    MicrobiologyResult = microbiologyRegion.GetResults(o.Id).Cast<MicrobiologyNormalResultViewModel>()
                });
                return ser;
            }));
            #endregion

            #region Toxicology
            var toxicologyRegions = CreateToxicologyRegions(orders, previewConfig, uow, clientConfidentialTestsDTo, reportParams);
            // A null region means the configuration selected no toxicology output, so the whole
            // section is skipped.
            if(toxicologyRegions != null)
            _result.AddRange(orders.Where(ord => toxicologyRegions.OrderIds.Contains(ord.Id)).Select(o =>
            {
                var ser = assigner(o, new LaboratoryResultViewModel
                {
                    ReportType = 3,
                    ToxicologyNormalResult = toxicologyRegions.GetNormal(o.Id),
                    SpecimenValidity = toxicologyRegions.GetSpecimenValidity(o.Id),
                    ImmunoassayScreen = toxicologyRegions.GetImmunoassayScreen(o.Id),
                    ExpectedPositiveResult = toxicologyRegions.GetExpectedPositive(o.Id),
                    UnexpectedPositiveResult = toxicologyRegions.GetUnexpectedPositive(o.Id),
                    UnexpectedNegativeResult = toxicologyRegions.GetUnexpectedNegative(o.Id),
                    PreviousPositiveResult = toxicologyRegions.GetPreviousResult(o.Id),
                    OtherMedication = toxicologyRegions.GetOtherMedication(o.Id)
                });
                return ser;
            }));
            #endregion

            #region Pathology

            var pathologyRegions = new PathologyResultRegion(clientConfidentialTestsDTo);
            pathologyRegions.Build(orders, previewConfig);
            _result.AddRange(orders.Where(ord => pathologyRegions.OrderIds.Contains(ord.Id)).Select(o =>
            {
                var ser = assigner(o, new LaboratoryResultViewModel
                {
                    ReportType = 4,
                    PathologyResult = pathologyRegions.GetResults(o.Id)
                });
                return ser;
            }));
            #endregion

        }

        public System.Collections.IList GetOrderedResults()
        {
            // OrderByDescending is stable, so models of the same order keep the region order they
            // were added in: standard, microbiology, toxicology, pathology.
            return _result.OrderByDescending(r => r.Order.Id).ToList();
        }

        /// <summary>
        /// Checks the configuration in fixed priority: order-level configs first, then test-level
        /// configs, then any toxicology-category config, then all configs having ShowAllTest. The
        /// first match decides.
        /// </summary>
        private IToxicologyRegion CreateToxicologyRegions(IList<Order> orders, IEnumerable<IPreviewResultConfig> previewConfig, IUnitOfWork uow, List<ClientConfidentialTestDTO> clientConfidentialTestsDto, ReportParams reportParams)
        {
            // Materializes once so the several scans below do not re-enumerate the source.
            var toxicologyConfig = previewConfig as IPreviewResultConfig[] ?? previewConfig.ToArray();
            var orderConfig = toxicologyConfig.Select(c => c as OrderPreviewResultConfig).ToArray();
            if (orderConfig.Any(c => c != null))
            {
                var toxicologyRegions = new ToxicologyRegions(clientConfidentialTestsDto, _physicianList);
                // Example: with orders 5 and 7 and a single order config for id 7, only order 7 is
                // passed to Build.
                toxicologyRegions.Build(orders.Where(o => orderConfig.Where(c => c != null).Select(c => c.OrderId).Contains(o.Id)).ToList(), uow, reportParams, true);
                return toxicologyRegions;
            }

            var testConfig = toxicologyConfig.Select(c => c as TestPreviewResultConfig).ToArray();
            if (testConfig.Any(c => c != null))
            {
                // Collects TestId values, not order ids, and only from configs in the toxicology
                // category.
                var orderIds = testConfig.Where(c => c != null && c.Category == ReportCategory.Toxicology)
                    .Select(c => c.TestId).ToArray();
                var toxicologyRegions = new ToxicologyRegions(clientConfidentialTestsDto, _physicianList);
                toxicologyRegions.Build(orders, orderIds, uow, reportParams, true);
                return toxicologyRegions;
            }

            if (toxicologyConfig.Any(c => c.Category == ReportCategory.Toxicology))
            {
                var toxicologyRegions  = new ToxicologyPreviewRegions(orders, toxicologyConfig, uow, reportParams);
                return toxicologyRegions;
            }

            // All returns true for an empty configuration, so an empty list also builds every
            // order with the flag false.
            if (toxicologyConfig.All(c => c.ShowAllTest))
            {
                var toxicologyRegions = new ToxicologyRegions(clientConfidentialTestsDto, _physicianList);
                toxicologyRegions.Build(orders, uow, reportParams, false);
                return toxicologyRegions;
            }

            // Reached when no earlier rule matches, for example when some configs have ShowAllTest
            // off and none is toxicology.
            return null;
        }

        /// <summary>
        /// Maps each order id to whether the order has any test its client marks confidential. For
        /// example, client 3 has confidential tests 10 and 12, and order 20 for client 3 has tests
        /// 12 and 15, so order 20 maps to true.
        /// </summary>
        private Dictionary<int, bool> GetHaveConfidentialTests(IEnumerable<Order> orders,
            IEnumerable<ClientConfidentialTestDTO> clientConfidentialTestsDTO)
        {
            var orderHaveConfidentialTests = new Dictionary<int, bool>();
            foreach (var order in orders)
            {
                // Dictionary.Add throws if the same order id appears twice in orders.
                orderHaveConfidentialTests.Add(order.Id,
                    clientConfidentialTestsDTO.Where(c => c.ClientId == order.PatientClientId).SelectMany(c => c.Tests)
                        .Any(c => order.Tests.Select(t => t.TestId).Contains(c)));
            }

            return orderHaveConfidentialTests;
        }
    }
}
