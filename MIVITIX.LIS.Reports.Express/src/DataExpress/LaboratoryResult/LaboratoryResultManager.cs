/*
 * Builds the rows of a laboratory result report from a list of orders and hands them out sorted.
 * The constructor works out confidential-test flags and physician groups, then builds standard,
 * microbiology, toxicology and pathology regions from the same orders. It adds one row for each
 * order in each region that lists it, then rows for cancelled orders with no tests, then a row for
 * every order that still has none. ToList returns the rows with the highest order id first.
 * GetRefLabsData reads the finished rows to look up reference lab comments.
 */
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.Microbiology;
using MIVITIX.LIS.Reports.Express.DataExpress.Pathology;
using MIVITIX.LIS.Reports.Express.DataExpress.Standard;
using MIVITIX.LIS.Reports.Express.DataExpress.Toxicology;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Standard;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult
{
    public class LaboratoryResultManager : ResultManagerBase
    {
        /// <summary>
        /// Report rows. Only the constructor fills this list; ToList and GetRefLabsData read it
        /// afterwards.
        /// </summary>
        private readonly List<LaboratoryResultViewModel> _data;
        /// <summary>
        /// Physician groups keyed by order id, as GetOrderPhysicianDtos is called with c.Id. The
        /// standard and toxicology regions and every row's Order block share this map.
        /// </summary>
        private Dictionary<int, Dictionary<int, PhysicianOrderDTO>> _ordersPhysician;

        public LaboratoryResultManager(IList<Order> orders, IUnitOfWork context, ReportParams reportParams)
        {
            // Collects each distinct PatientClientId, because confidential tests are looked up per
            // client rather than per order.
            var orderIds = orders.Select(o => o.PatientClientId).Distinct();
            // Materialized once, so GetConfidential, all four regions and the last block reuse one
            // result instead of running the lookup again.
            var testsConfidential = GetTestConfidentialsByClient(orderIds).ToList();

            // Keyed by order id with an entry for every order, so the haveConfidentialTests[c.Id]
            // lookups below find a key. Two orders with the same Id would make Dictionary.Add
            // throw.
            var haveConfidentialTests = GetConfidential(orders, testsConfidential);

            _ordersPhysician = ReportHelpers.BuildPhysicianGroups(orders);
            _data = new List<LaboratoryResultViewModel>();

            // Each region's Build fills its OrderIds and the per-order results that the row
            // builders below read. Only the toxicology region also needs the unit of work and the
            // report parameters.
            var standardRegion = new StandardResultRegion(testsConfidential, _ordersPhysician);
            standardRegion.Build(orders);

            var microbiologyRegion = new MicrobiologyNormalRegion(testsConfidential);
            microbiologyRegion.Build(orders);

            var toxicologyRegion = new ToxicologyRegions(testsConfidential, _ordersPhysician);
            toxicologyRegion.Build(orders, context, reportParams);

            var pathologyRegion = new PathologyResultRegion(testsConfidential);
            pathologyRegion.Build(orders);

            // Both managers are built once for all orders and then queried by order id, several
            // times per row.
            var orInfoEmployeeManager = new OrderInfoEmployeeManager(orders, context);
            var orderInfoCommentManager = new OrderInfoCommentManager(orders);

            // Standard rows, ReportType 1. An order listed by more than one region gets one row
            // per region, so a single order can appear several times in the report.
            _data.AddRange(orders.Where(o => standardRegion.OrderIds.Contains(o.Id)).Select(
                c =>
                new LaboratoryResultViewModel()
                {
                    Client = ClientInfoManager.Get(c),
                    Patient = PatientInfoManager.Get(c),
                    Order = OrderInfoManager.Get(c, ReportHelpers.GetOrderPhysicianDtos(_ordersPhysician, c.Id)),
                    ReportType = 1,
                    LabDirector = orInfoEmployeeManager.Get(c.Id).LabDirector,
                    LaboratoryTechnologistName = orInfoEmployeeManager.Get(c.Id).LaboratoryTechnologistName,
                    NormalResult = standardRegion.GetResults(c.Id),
                    AbnormalResult = standardRegion.GetAbnormalResults(c.Id),
                    AdditionalCopies = orderInfoCommentManager.Get(c.Id).AdditionalCopies,
                    ReportComent = orderInfoCommentManager.Get(c.Id).ReportComent,
                    CancellationReason = orderInfoCommentManager.Get(c.Id).CancellationReason,
                    HaveConfidentialTests = haveConfidentialTests[c.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                }
                ).ToList());

            // Microbiology rows, ReportType 2. Cast throws InvalidCastException if any result is
            // not a MicrobiologyNormalResultViewModel, and only when the sequence is enumerated.
            _data.AddRange(orders.Where(o => microbiologyRegion.OrderIds.Contains(o.Id)).Select(
                c =>
                new LaboratoryResultViewModel()
                {
                    Client = ClientInfoManager.Get(c),
                    Patient = PatientInfoManager.Get(c),
                    Order = OrderInfoManager.Get(c, ReportHelpers.GetOrderPhysicianDtos(_ordersPhysician, c.Id)),
                    ReportType = 2,
                    LabDirector = orInfoEmployeeManager.Get(c.Id).LabDirector,
                    LaboratoryTechnologistName = orInfoEmployeeManager.Get(c.Id).LaboratoryTechnologistName,
                    MicrobiologyResult = microbiologyRegion.GetResults(c.Id).Cast<MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.MicrobiologyNormalResultViewModel>(),
                    AdditionalCopies = orderInfoCommentManager.Get(c.Id).AdditionalCopies,
                    ReportComent = orderInfoCommentManager.Get(c.Id).ReportComent,
                    CancellationReason = orderInfoCommentManager.Get(c.Id).CancellationReason,
                    HaveConfidentialTests = haveConfidentialTests[c.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                }
                ).ToList());

            // Toxicology rows, ReportType 3. Each toxicology section comes from its own getter on
            // the same region.
            _data.AddRange(orders.Where(o => toxicologyRegion.OrderIds.Contains(o.Id)).Select(
                c =>
                new LaboratoryResultViewModel()
                {
                    Client = ClientInfoManager.Get(c),
                    Patient = PatientInfoManager.Get(c),
                    Order = OrderInfoManager.Get(c, ReportHelpers.GetOrderPhysicianDtos(_ordersPhysician, c.Id)),
                    ReportType = 3,
                    LabDirector = orInfoEmployeeManager.Get(c.Id).LabDirector,
                    LaboratoryTechnologistName = orInfoEmployeeManager.Get(c.Id).LaboratoryTechnologistName,
                    ToxicologyNormalResult = toxicologyRegion.GetNormal(c.Id),
                    SpecimenValidity = toxicologyRegion.GetSpecimenValidity(c.Id),
                    ImmunoassayScreen = toxicologyRegion.GetImmunoassayScreen(c.Id),
                    ExpectedPositiveResult = toxicologyRegion.GetExpectedPositive(c.Id),
                    UnexpectedPositiveResult = toxicologyRegion.GetUnexpectedPositive(c.Id),
                    UnexpectedNegativeResult = toxicologyRegion.GetUnexpectedNegative(c.Id),
                    PreviousPositiveResult = toxicologyRegion.GetPreviousResult(c.Id),
                    OtherMedication = toxicologyRegion.GetOtherMedication(c.Id),
                    AdditionalCopies = orderInfoCommentManager.Get(c.Id).AdditionalCopies,
                    ReportComent = orderInfoCommentManager.Get(c.Id).ReportComent,
                    CancellationReason = orderInfoCommentManager.Get(c.Id).CancellationReason,
                    HaveConfidentialTests = haveConfidentialTests[c.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                }
                ).ToList());

            // Pathology rows, ReportType 4. The Order block comes from GetPathologyOrder instead
            // of Get.
            _data.AddRange(orders.Where(o => pathologyRegion.OrderIds.Contains(o.Id)).Select(
                c =>
                new LaboratoryResultViewModel()
                {
                    Client = ClientInfoManager.Get(c),
                    Patient = PatientInfoManager.Get(c),
                    Order = OrderInfoManager.GetPathologyOrder(c, ReportHelpers.GetOrderPhysicianDtos(_ordersPhysician, c.Id)),
                    ReportType = 4,
                    LabDirector = orInfoEmployeeManager.Get(c.Id).LabDirector,
                    LaboratoryTechnologistName = orInfoEmployeeManager.Get(c.Id).LaboratoryTechnologistName,
                    PathologyResult = pathologyRegion.GetResults(c.Id),
                    AdditionalCopies = orderInfoCommentManager.Get(c.Id).AdditionalCopies,
                    ReportComent = orderInfoCommentManager.Get(c.Id).ReportComent,
                    CancellationReason = orderInfoCommentManager.Get(c.Id).CancellationReason,
                    HaveConfidentialTests = haveConfidentialTests[c.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                }
                ).ToList());

            // Cancelled orders with no tests get a row that has header and comment data but no
            // results. ReportType keeps its default value.
            var ordersWithoutTests = orders.Where(o => o.Status == OrderStatus.Cancelled && !o.Tests.Any());

            _data.AddRange(ordersWithoutTests.Select(
                c =>
                new LaboratoryResultViewModel()
                {
                    Client = ClientInfoManager.Get(c),
                    Patient = PatientInfoManager.Get(c),
                    Order = OrderInfoManager.Get(c, ReportHelpers.GetOrderPhysicianDtos(_ordersPhysician, c.Id)),
                    LabDirector = orInfoEmployeeManager.Get(c.Id).LabDirector,
                    LaboratoryTechnologistName = orInfoEmployeeManager.Get(c.Id).LaboratoryTechnologistName,
                    AdditionalCopies = orderInfoCommentManager.Get(c.Id).AdditionalCopies,
                    ReportComent = orderInfoCommentManager.Get(c.Id).ReportComent,
                    CancellationReason = orderInfoCommentManager.Get(c.Id).CancellationReason,
                    HaveConfidentialTests = haveConfidentialTests[c.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                }).ToList());

            // Snapshot of the order ids that already have a row, taken once so the Contains check
            // for each order does not rerun the projection over _data.
            var ordersWithComments = _data.Select(d => d.Order.Id).ToArray();
            // Orders that still have no row, for example an order that is not cancelled and that
            // no region listed.
            var ordersWithoutResult = orders.Where(o => !ordersWithComments.Contains(o.Id));

            _data.AddRange(ordersWithoutResult.Select(
                c =>
                new LaboratoryResultViewModel()
                {
                    Client = ClientInfoManager.Get(c),
                    Patient = PatientInfoManager.Get(c),
                    Order = OrderInfoManager.Get(c, ReportHelpers.GetOrderPhysicianDtos(_ordersPhysician, c.Id)),
                    LabDirector = orInfoEmployeeManager.Get(c.Id).LabDirector,
                    LaboratoryTechnologistName = orInfoEmployeeManager.Get(c.Id).LaboratoryTechnologistName,
                    AdditionalCopies = orderInfoCommentManager.Get(c.Id).AdditionalCopies,
                    ReportComent = orderInfoCommentManager.Get(c.Id).ReportComent,
                    CancellationReason = orderInfoCommentManager.Get(c.Id).CancellationReason,
                    HaveConfidentialTests = testsConfidential.Where(t => t.ClientId == c.PatientClientId).SelectMany(t => t.Tests).Any(),
                    InfoComment = ReportStrings.CommentConfidentialTests
                }).ToList());

        }

        /// <summary>
        /// OrderByDescending is a stable sort, so rows of the same order keep the order they were
        /// added in. Example: rows for orders 5, 9 (standard), 9 (toxicology), 7 come out as 9
        /// (standard), 9 (toxicology), 7, 5.
        /// </summary>
        public IList ToList()
        {
            var result = _data.OrderByDescending(d => d.Order.Id).ToList();

            return result;
        }

        /// <summary>
        /// For each order, the flag is true when any confidential test id listed for the order's
        /// client equals a TestId among the order's tests. Example: the client's confidential tests
        /// are {10, 12} and the order's tests are {3, 12}, which gives true.
        /// </summary>
        private Dictionary<int, bool> GetConfidential(IEnumerable<Order> orders, IEnumerable<ClientConfidentialTestDTO> testsConfidential)
        {
            var result = new Dictionary<int, bool>();

            foreach (var order in orders)
            {
                result.Add(order.Id, testsConfidential.Where(c => c.ClientId == order.PatientClientId).SelectMany(c => c.Tests).Any(c => order.Tests.Select(o => o.TestId).Contains(c)));
            }

            return result;
        }

        /// <summary>
        /// Reads only standard and toxicology normal results. A null result collection on a row
        /// counts as empty, so microbiology, pathology and result-less rows add nothing.
        /// </summary>
        public List<string> GetRefLabsData(IUnitOfWork context)
        {
            // Union also removes duplicate ids. The query is deferred until Any below first runs
            // it.
            var testResults = _data.SelectMany(d => d.NormalResult ?? Enumerable.Empty<StandardResultViewModel>())
                .Select(nr => nr.TestId)
                .Union(_data.SelectMany(d => d.ToxicologyNormalResult ?? Enumerable.Empty<ToxicologyNormalResultViewModel>())
                .Select(nr => nr.TestId));

            // Returns early when there are no test ids, so the repository is not queried at all.
            if (!testResults.Any())
            {
                return new List<string>();
            }

            var testIds = testResults.Distinct().ToList();

            // Keeps tests that have a reference lab and a non-empty comment, trims the comments,
            // drops duplicates, sorts them alphabetically and keeps at most the first three. The
            // empty check runs before Trim, so a comment of only spaces passes and becomes an
            // empty string.
            var refLabTexts = context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>().GetAll(false)
                .Where(t => testIds.Contains(t.Id) && t.ReferenceLab != null)
                .Select(t => t.ReferenceLab.Comment)
                .Where(c => !string.IsNullOrEmpty(c))
                .Select(s => s.Trim())
                .Distinct()
                .OrderBy(s => s)
                .Take(3)
                .ToList();

            return refLabTexts;
        }
    }
}
