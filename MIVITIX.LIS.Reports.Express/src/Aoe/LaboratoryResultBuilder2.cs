/*
 * Turns a set of orders into one LaboratoryResultViewModel per order and region, ready for a lab
 * result report. Callers must use it in order: WithPhysicianOrders stores the orders, the unit of
 * work and the physician lookup; WithLaboratoryRegions then builds the list; GetSortedResults
 * reads it. The standard, microbiology, toxicology and pathology regions each select orders by id
 * and fill in their own result fields. Cancelled orders with no tests, and orders that no region
 * claims, still get a view model with header data only. A shared per-order confidential-test flag
 * is computed once and copied into each view model.
 */
namespace Aoe
{
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Reports.Express.DataExpress;
    using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
    using MIVITIX.LIS.Reports.Express.DataExpress.Microbiology;
    using MIVITIX.LIS.Reports.Express.DataExpress.Pathology;
    using MIVITIX.LIS.Reports.Express.DataExpress.Standard;
    using MIVITIX.LIS.Reports.Express.DataExpress.Toxicology;
    using MIVITIX.LIS.Reports.Express.ViewModels;
    using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    internal class LaboratoryResultBuilder2 : IReportDataBuilder
    {
        /// <summary>
        /// Kept as the caller's sequence and enumerated again on every pass below, so a deferred
        /// query would be re-run each time.
        /// </summary>
        private IEnumerable<Order> orders;
        private List<LaboratoryResultViewModel> results;
        private IUnitOfWork unitOfWork;
        /// <summary>
        /// Read only through ReportHelpers.GetOrderPhysicianDtos with an order id, once per view
        /// model built.
        /// </summary>
        private Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicianOrders;
        /// <summary>
        /// Stores the references as given and returns this for chaining; it must run before
        /// WithLaboratoryRegions, which reads orders and unitOfWork.
        /// </summary>
        public IReportDataBuilder WithPhysicianOrders(IUnitOfWork unitOfWork, IEnumerable<Order> orders, Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicianOrders)
        {
            this.unitOfWork = unitOfWork;
            this.orders = orders;
            this.physicianOrders = physicianOrders;
            return this;
        }

        /// <summary>
        /// Builds one view model per order in each region whose OrderIds contain it, then adds the
        /// leftovers. An order id listed in two regions yields two view models.
        /// </summary>
        public IReportDataBuilder WithLaboratoryRegions(ILaboratoryResultRegions regions)
        {
            // A fresh list on every call, so calling this again replaces the earlier results
            // instead of adding to them.
            results = new List<LaboratoryResultViewModel>();
            // Holds one entry per order, so the indexer lookups below can't miss for any order in
            // orders.
            var confidentialTestsByOrder = GetConfidentialTestsByOrder(regions.getConfidentialTests());
            var standardRegion = regions.getStandardRegion();
            var microbiologyRegion = regions.getMicroBiologyRegion();
            var toxicologyRegion = regions.getToxicologyRegion();
            var pathologyRegion = regions.getPathologyRegion();
            // Both managers are built once over all orders and then queried by order id for every
            // view model.
            var employeeInfo = new OrderInfoEmployeeManager(orders, unitOfWork);
            var commentInfo = new OrderInfoCommentManager(orders);

            // ReportType 1 marks a standard-region entry, which carries separate normal and
            // abnormal result lists.
            results.AddRange(orders
                .Where(order => standardRegion.OrderIds.Contains(order.Id))
                .Select(order => new LaboratoryResultViewModel
                {
                    Client = ClientInfoManager.Get(order),
                    Patient = PatientInfoManager.Get(order),
                    Order = OrderInfoManager.Get(order, ReportHelpers.GetOrderPhysicianDtos(physicianOrders, order.Id)),
                    ReportType = 1,
                    LabDirector = employeeInfo.Get(order.Id).LabDirector,
                    LaboratoryTechnologistName = employeeInfo.Get(order.Id).LaboratoryTechnologistName,
                    NormalResult = standardRegion.GetResults(order.Id),
                    AbnormalResult = standardRegion.GetAbnormalResults(order.Id),
                    AdditionalCopies = commentInfo.Get(order.Id).AdditionalCopies,
                    ReportComent = commentInfo.Get(order.Id).ReportComent,
                    CancellationReason = commentInfo.Get(order.Id).CancellationReason,
                    HaveConfidentialTests = confidentialTestsByOrder[order.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                }).ToList());

            // Cast is deferred, so an element that isn't a MicrobiologyNormalResultViewModel
            // throws only when the report enumerates MicrobiologyResult.
            results.AddRange(orders
                .Where(order => microbiologyRegion.OrderIds.Contains(order.Id))
                .Select(order => new LaboratoryResultViewModel
                {
                    Client = ClientInfoManager.Get(order),
                    Patient = PatientInfoManager.Get(order),
                    Order = OrderInfoManager.Get(order, ReportHelpers.GetOrderPhysicianDtos(physicianOrders, order.Id)),
                    ReportType = 2,
                    LabDirector = employeeInfo.Get(order.Id).LabDirector,
                    LaboratoryTechnologistName = employeeInfo.Get(order.Id).LaboratoryTechnologistName,
                    MicrobiologyResult = microbiologyRegion.GetResults(order.Id).Cast<MicrobiologyNormalResultViewModel>(),
                    AdditionalCopies = commentInfo.Get(order.Id).AdditionalCopies,
                    ReportComent = commentInfo.Get(order.Id).ReportComent,
                    CancellationReason = commentInfo.Get(order.Id).CancellationReason,
                    HaveConfidentialTests = confidentialTestsByOrder[order.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                }).ToList());

            // ReportType 3 entries split toxicology results into eight category-specific
            // collections, each fetched from the region by order id.
            results.AddRange(orders
                .Where(order => toxicologyRegion.OrderIds.Contains(order.Id))
                .Select(order => new LaboratoryResultViewModel
                {
                    Client = ClientInfoManager.Get(order),
                    Patient = PatientInfoManager.Get(order),
                    Order = OrderInfoManager.Get(order, ReportHelpers.GetOrderPhysicianDtos(physicianOrders, order.Id)),
                    ReportType = 3,
                    LabDirector = employeeInfo.Get(order.Id).LabDirector,
                    LaboratoryTechnologistName = employeeInfo.Get(order.Id).LaboratoryTechnologistName,
                    ToxicologyNormalResult = toxicologyRegion.GetNormal(order.Id),
                    SpecimenValidity = toxicologyRegion.GetSpecimenValidity(order.Id),
                    ImmunoassayScreen = toxicologyRegion.GetImmunoassayScreen(order.Id),
                    ExpectedPositiveResult = toxicologyRegion.GetExpectedPositive(order.Id),
                    UnexpectedPositiveResult = toxicologyRegion.GetUnexpectedPositive(order.Id),
                    UnexpectedNegativeResult = toxicologyRegion.GetUnexpectedNegative(order.Id),
                    PreviousPositiveResult = toxicologyRegion.GetPreviousResult(order.Id),
                    OtherMedication = toxicologyRegion.GetOtherMedication(order.Id),
                    AdditionalCopies = commentInfo.Get(order.Id).AdditionalCopies,
                    ReportComent = commentInfo.Get(order.Id).ReportComent,
                    CancellationReason = commentInfo.Get(order.Id).CancellationReason,
                    HaveConfidentialTests = confidentialTestsByOrder[order.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                }).ToList());
            // Pathology uses GetPathologyOrder instead of Get for the order header; otherwise the
            // shape matches the other regions with ReportType 4.
            results.AddRange(orders
                .Where(order => pathologyRegion.OrderIds.Contains(order.Id))
                .Select(order => new LaboratoryResultViewModel
                {
                    Client = ClientInfoManager.Get(order),
                    Patient = PatientInfoManager.Get(order),
                    Order = OrderInfoManager.GetPathologyOrder(order, ReportHelpers.GetOrderPhysicianDtos(physicianOrders, order.Id)),
                    ReportType = 4,
                    LabDirector = employeeInfo.Get(order.Id).LabDirector,
                    LaboratoryTechnologistName = employeeInfo.Get(order.Id).LaboratoryTechnologistName,
                    PathologyResult = pathologyRegion.GetResults(order.Id),
                    AdditionalCopies = commentInfo.Get(order.Id).AdditionalCopies,
                    ReportComent = commentInfo.Get(order.Id).ReportComent,
                    CancellationReason = commentInfo.Get(order.Id).CancellationReason,
                    HaveConfidentialTests = confidentialTestsByOrder[order.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                }).ToList());

            // Catches cancelled orders that have no tests at all. These leave ReportType,
            // HaveConfidentialTests and InfoComment at their defaults.
            results.AddRange(orders
                .Where(order => order.Status == OrderStatus.Cancelled && !order.Tests.Any())
                .Select(order => new LaboratoryResultViewModel
                {
                    Client = ClientInfoManager.Get(order),
                    Patient = PatientInfoManager.Get(order),
                    Order = OrderInfoManager.Get(order, ReportHelpers.GetOrderPhysicianDtos(physicianOrders, order.Id)),
                    LabDirector = employeeInfo.Get(order.Id).LabDirector,
                    LaboratoryTechnologistName = employeeInfo.Get(order.Id).LaboratoryTechnologistName,
                    AdditionalCopies = commentInfo.Get(order.Id).AdditionalCopies,
                    ReportComent = commentInfo.Get(order.Id).ReportComent,
                    CancellationReason = commentInfo.Get(order.Id).CancellationReason
                }).ToList());

            // Snapshot of the order ids already covered, taken through each result's Order view
            // model, so it depends on Order.Id matching the source order's Id.
            var processedOrderIds = results.Select(result => result.Order.Id).ToArray();
            // Any order not matched above falls through here, so every order in orders appears at
            // least once in results.
            var remainingResults = orders
                .Where(order => !processedOrderIds.Contains(order.Id))
                .Select(order => new LaboratoryResultViewModel
                {
                    Client = ClientInfoManager.Get(order),
                    Patient = PatientInfoManager.Get(order),
                    Order = OrderInfoManager.Get(order, ReportHelpers.GetOrderPhysicianDtos(physicianOrders, order.Id)),
                    LabDirector = employeeInfo.Get(order.Id).LabDirector,
                    LaboratoryTechnologistName = employeeInfo.Get(order.Id).LaboratoryTechnologistName,
                    AdditionalCopies = commentInfo.Get(order.Id).AdditionalCopies,
                    ReportComent = commentInfo.Get(order.Id).ReportComent,
                    CancellationReason = commentInfo.Get(order.Id).CancellationReason,
                    HaveConfidentialTests = confidentialTestsByOrder[order.Id],
                    InfoComment = ReportStrings.CommentConfidentialTests
                });
            // The filter reads the processedOrderIds array, not results, so adding to results
            // while the query runs can't change which orders pass.
            results.AddRange(remainingResults.ToList());
            return this;
        }

        /// <summary>
        /// Throws if WithLaboratoryRegions hasn't run, because results is still null. Sorts by
        /// order id, highest first; for ids 5, 9, 7 the order is 9, 7, 5. The sort is stable, so
        /// entries sharing an id keep their region order.
        /// </summary>
        public IList GetSortedResults()
        {
            return results.OrderByDescending(result => result.Order.Id).ToList();
        }

        /// <summary>
        /// Maps each order id to whether the order contains a test that its patient's client marks
        /// confidential. Dictionary.Add throws if orders holds the same id twice; an empty
        /// confidentialTests gives false for every order.
        /// </summary>
        private Dictionary<int, bool> GetConfidentialTestsByOrder(IEnumerable<ClientConfidentialTestDTO> confidentialTests)
        {
            var confidentialTestsByOrder = new Dictionary<int, bool>();
            foreach (var order in orders)
            {
                // Merges the test ids of every DTO for the order's PatientClientId, then checks
                // them against the order's TestIds. For example, client 3 with confidential tests
                // 10 and 12 and an order with tests 12 and 40 gives true; tests 40 alone gives
                // false.
                confidentialTestsByOrder.Add(order.Id, confidentialTests.Where(clientTest => clientTest.ClientId == order.PatientClientId).SelectMany(clientTest => clientTest.Tests).Any(testId => order.Tests.Select(orderTest => orderTest.TestId).Contains(testId)));
            }
            return confidentialTestsByOrder;
        }
    }
}
