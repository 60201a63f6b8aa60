/*
 * Builds one report view model per order for microbiology printing. Confidential tests are loaded
 * once for the distinct patient clients, the microbiology region is built from all orders, and
 * employee and comment data are gathered once, then looked up by order id. Orders with at least
 * one microbiology result come first, with the P template and the confidential-tests comment.
 * Every other order follows with only header data and its cancellation reason.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Microbiology
{
    /// <summary>
    /// Генерация результатов для микробиологии.
    /// </summary>
    public class MicrobiologyResultManager : ResultManagerBase
    {
        /// <summary>
        /// Filled only in the constructor: orders with results come before those without, and each
        /// group keeps the input order.
        /// </summary>
        private readonly List<LaboratoryResultViewModel> _results;

        /// <summary>
        /// Генерация результатов для микробиологии.
        /// </summary>
        /// <param name="items">Заявки и т.д.</param>
        /// <param name="context">Unit of work.</param>
        public MicrobiologyResultManager(IList<Order> items, IUnitOfWork context)
        {
            // Distinct gives one entry per client even when many orders share a patient client.
            // ToList materialises the entries because they are enumerated again for each order
            // below.
            var clientConfidentialTests = GetTestConfidentialsByClient(items.Select(s => s.PatientClientId).Distinct()).ToList();

            var microbiologyNormalRegion = new MicrobiologyNormalRegion(clientConfidentialTests);
            // The region must be built before GetResults is queried in the selections below.
            microbiologyNormalRegion.Build(items, false);

            var employeeManager = new OrderInfoEmployeeManager(items, context);
            var infoComment = new OrderInfoCommentManager(items);

            // An order qualifies only when its region results, cast to the microbiology view
            // model, are non-empty. The same results are fetched again for MicrobiologyResult.
            _results = items.Where(o => microbiologyNormalRegion.GetResults(o.Id).Cast<MicrobiologyNormalResultViewModel>().Any()).Select(o =>
                new LaboratoryResultViewModel
                {
                    Client = ClientInfoManager.Get(o),
                    Patient = PatientInfoManager.Get(o),
                    Order = OrderInfoManager.Get(o),
                    LabDirector = employeeManager.Get(o.Id).LabDirector,
                    LaboratoryTechnologistName = employeeManager.Get(o.Id).LaboratoryTechnologistName,
                    MicrobiologyResult = microbiologyNormalRegion.GetResults(o.Id).Cast<MicrobiologyNormalResultViewModel>(),
                    AdditionalCopies = infoComment.Get(o.Id).AdditionalCopies,
                    ReportComent = infoComment.Get(o.Id).ReportComent,
                    HaveConfidentialTests = clientConfidentialTests.Where(c => c.ClientId == o.PatientClientId).SelectMany(t => t.Tests).Any(),
                    ReportType = ReportType.P, // для микробиологии всегда конфиденциальный шаблон
                    InfoComment = ReportStrings.CommentConfidentialTests,
                }).ToList();

            // Ids of the orders already added, so the second pass takes only the remaining orders.
            var ids = _results.Select(s => s.Order.Id).ToArray();

            _results.AddRange(items.Where(c => !ids.Contains(c.Id)).Select(o =>
                new LaboratoryResultViewModel
                {
                    Client = ClientInfoManager.Get(o),
                    Patient = PatientInfoManager.Get(o),
                    Order = OrderInfoManager.Get(o),
                    LabDirector = employeeManager.Get(o.Id).LabDirector,
                    LaboratoryTechnologistName = employeeManager.Get(o.Id).LaboratoryTechnologistName,
                    AdditionalCopies = infoComment.Get(o.Id).AdditionalCopies,
                    ReportComent = infoComment.Get(o.Id).ReportComent,
                    CancellationReason = infoComment.Get(o.Id).CancellationReason,
                }).ToList());
        }

        public IList ToList()
        {
            // Returns the held list itself, so changes made through it alter this manager's
            // results.
            return _results;
        }
    }
}
