/*
 * Turns a batch of orders into one flat list of reference-lab report rows. The constructor does
 * all the work at once. It loads the first active location and every active answer for the batch,
 * then groups each order's tests by their reference lab. For each order and lab pair it appends to
 * one shared list, in this order: a footer row, answer rows, rows for unanswered top-level tests,
 * and order comment rows. Each row carries the lab's Id.
 */
namespace MIVITIX.LIS.Reports.Local.Data
{
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.LIS.Zebra.Thermal;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.ReferenceLab;
    using LIS.Reports.Local.Utils;
    using LIS.Reports.Local.ViewModels;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
    using MIVITIX.Core.Domain.Data.Entities.LabManagement;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
    using Billing;



    public class ReferenceLabReportHelper
    {
        /// <summary>
        /// Every Build and Add method only appends to this list, and Results returns this same
        /// instance.
        /// </summary>
        private readonly List<IRequisitionDetails> _Results;

        public ReferenceLabReportHelper(IList<Order> items, IUnitOfWork context)
        {
            // Must exist before processing starts, because the processing steps add to it while
            // the constructor runs.
            _Results = new List<IRequisitionDetails>();

            ProcessReferenceLabOrders(items, context);
        }

        public List<IRequisitionDetails> Results => _Results;

        private void BuildReferenceLabFooterDetails(RequisitionLaboratory laboratory, Order order, Location location, IUnitOfWork context)
        {
            var fotterDetail = new ReferenceLabResultsViewModel(order, laboratory.Laboratory, location)
            {
                LabId = laboratory.Laboratory.Id,
                codebar = TypedBarCodeResolver.GetBarCode(order.CodeValue, context),
                Logo = laboratory.Laboratory.LogoContent
            };

            // Only the first signature entry of the order's related requisition is used. With no
            // entries, SignedBy and ImageSignature keep whatever the view model's constructor gave
            // them.
            var requisitions = context.GetRepository<Requisition>().GetActives()
                .Where(req => req.Id == order.RelatedEntryId)
                .SelectMany(x => x.SignatureImages).ToList();
            if (requisitions.Any())
            {
                // A missing SignatureImage gives a name starting with " - " here and no image on
                // the next line.
                var name = requisitions.First().SignatureImage?.UserName + " - " + requisitions.First().SignedDateTime.ToShortDateString() + " " + requisitions.First().SignedDateTime.ToShortTimeString();
                fotterDetail.ImageSignature = requisitions.First().SignatureImage?.ImageSignature;
                fotterDetail.SignedBy = name;
            }
            Results.Add(fotterDetail);
        }

        private void BuildCollectionInformation(RequisitionLaboratory laboratory, Order order)
        {
            var isCollection = order.Tests.Any(l => (l.Test.LaboratoryId == laboratory.Laboratory.Id && l.ReferenceLabBillingType == TestBillingType.TestedInLab) ||
                                    (l.ReferenceLabBillingType == TestBillingType.SentToVendor && l.Order.BillingInfoType == BillingType.ThirdParty));
        }

        private void AddOrderComments(RequisitionLaboratory laboratory, Order order, IList<OrderAnswer> answers)
        {
            var labElements = order.Tests;
            var oAnswers = answers.Where(oa => oa.OrderId == order.Id);

            // One row per matching test and answer pair; a test with two answers produces two
            // rows, and this join is limited to the current lab.
            var labComments = (from l in labElements
                               where l.Test.LaboratoryId == laboratory.Laboratory.Id
                               join oa in oAnswers on l.TestId equals oa.TestId
                               select new ReferenceLabResultsViewModel(l, oa)
                               { LabId = laboratory.Laboratory.Id }).ToList();

            Results.AddRange(labComments);

            // These test Ids are taken from all answers on the order, not just this lab's, so any
            // answered test is left out of the rows built below.
            var headerAnswerTestIds = answers.Where(oa => oa.OrderId == order.Id).Select(oa => oa.TestId).ToArray();

            // For example, suppose this lab has T1 answered twice, T2 unanswered at level 0 and T3
            // unanswered at level 1. The join above gives two rows for T1, this step adds one row
            // for T2, and T3 gets no row.
            var labCommentsOrder = labElements.Where(l => !headerAnswerTestIds.Contains(l.TestId)
                && l.Test.LaboratoryId == laboratory.Laboratory.Id && l.Level == 0).Select(l => new ReferenceLabResultsViewModel(l)
                { LabId = laboratory.Laboratory.Id }).ToList();
            Results.AddRange(labCommentsOrder);
        }

        private void AddOrderCommentsReferenceLab(RequisitionLaboratory laboratory, Order order)
        {
            // The order is wrapped in a one-element array to fit the helper's collection
            // parameter, and each item it returns becomes one row for this lab.
            var comments = OrderReportHelpers.GetOrderComments(new Order[] { order }, ReportTypeEnum.ReferenceLabResultsReport)
                .Select(item => new ReferenceLabResultsViewModel
                {
                    OrderId = item.Id,
                    HideComments = item.HideComments,
                    OrderEntryAlert = item.ResultComment,
                    RequisitionComments = item.TestReportComment,
                    LineComment = item.index,
                    ReportType = 4,
                    LabId = laboratory.Laboratory.Id
                });

            Results.AddRange(comments);
        }

        private void ProcessReferenceLabOrders(IList<Order> orders, IUnitOfWork context)
        {
            // First throws InvalidOperationException when there is no active location. The same
            // location is used for every footer.
            var location = context.GetRepository<Location>().GetActives().First();
            var orderIds = orders.Select(x => x.Id).ToArray();
            // Answers for the whole batch come from one query and are later filtered per order, so
            // there is no query per order.
            var answers = context.GetRepository<OrderAnswer>()
                .GetActives()
                .Where(a => orderIds.Contains(a.OrderId))
                .ToList();

            // Tests with no reference lab are dropped. The anonymous key makes one group per
            // distinct order and lab pair, so tests at labs A, A and B on one order give two
            // groups and two footers. The query runs only when the foreach enumerates it.
            var referenceLabs = from order in orders
                                from test in order.Tests
                                where test.Test.ReferenceLab != null
                                group test by new { RequisitionId = test.OrderId, Laboratory = test.Test.ReferenceLab }
                into lab
                                select new RequisitionLaboratory
                                {
                                    RequisitionId = lab.Key.RequisitionId,
                                    Laboratory = lab.Key.Laboratory
                                };

            foreach (var laboratory in referenceLabs)
            {
                // First throws InvalidOperationException if no order has this Id and a test whose
                // LaboratoryId equals the lab's Id.
                var order = orders.First(o => o.Id == laboratory.RequisitionId
                    && o.Tests.Any(t => t.Test.LaboratoryId == laboratory.Laboratory.Id));

                // This call order sets the order of the rows in Results for each lab.
                BuildReferenceLabFooterDetails(laboratory, order, location, context);
                BuildCollectionInformation(laboratory, order);
                AddOrderComments(laboratory, order, answers);
                AddOrderCommentsReferenceLab(laboratory, order);
            }
        }
    }
}
