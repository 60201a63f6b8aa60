/*
 * Turns a set of collected orders into a flat list of top-level test DTOs that a report reads one
 * order at a time. The constructor first numbers the physicians of each order that has more than
 * one, then builds the test DTOs, which look up that numbering to set each test's physician
 * position. Specimen type names are queried through the unit of work once per test. OrderIds and
 * GetOrderTests only read the stored list.
 */
namespace Aoe
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.LIS.Reports.Express.ViewModels.Order;

    /// <summary>
    ///     The order test report.
    /// </summary>
    internal class OrderTestReport
    {
        /// <summary>
        ///     The physicians.
        /// </summary>
        private readonly List<OrderRequisitionKey> physicians;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OrderTestReport" /> class.
        /// </summary>
        /// <param name="collectedOrders">
        ///     The collected orders.
        /// </param>
        /// <param name="unitOfWork">
        ///     The unit of work.
        /// </param>
        public OrderTestReport(IList<Order> collectedOrders, IUnitOfWork unitOfWork)
        {
            this.physicians = new List<OrderRequisitionKey>();
            // Must run before PopulateTests, which reads the physicians list; in reverse order
            // every PhyPosition would come out null.
            this.PopulatePhysicians(collectedOrders);
            this.PopulateTests(collectedOrders, unitOfWork);
        }

        /// <summary>
        /// The order tests.
        /// </summary>
        private IEnumerable<OrderTestDTO> orderTests;

        /// <summary>
        ///     Gets the order ids.
        /// </summary>
        public IEnumerable<int> OrderIds
        {
            get
            {
                // Gives each distinct order id once, in the order it first appears among the
                // tests; an order with no level-0 tests yields no id.
                return this.orderTests.GroupBy(o => o.OrderId).Select(o => o.Key);
            }
        }

        /// <summary>
        ///     The get tests by id.
        /// </summary>
        /// <param name="orderId">
        ///     The order id.
        /// </param>
        /// <returns>
        ///     The list of orders tests.
        /// </returns>
        public IEnumerable<OrderTestDTO> GetOrderTests(int orderId)
        {
            // An unknown id gives an empty list.
            return this.orderTests.Where(test => test.OrderId == orderId).ToList();
        }

        /// <summary>
        ///     The populate physicians.
        /// </summary>
        /// <param name="orders">
        ///     The orders.
        /// </param>
        private void PopulatePhysicians(IEnumerable<Order> orders)
        {
            // Orders with a single physician get no entries, so their tests keep a null
            // PhyPosition.
            foreach (var order in orders.Where(order => order.Physicians.Count() > 1))
            {
                // The counter restarts for each order, so positions are 1-based within one
                // requisition: three physicians get 1, 2 and 3.
                var pos = 0;
                this.physicians.AddRange(
                    order.Physicians.Select(
                        physician =>
                        new OrderRequisitionKey
                            {
                                ID = physician.Id, Order = ++pos,
                                RequisitionId = order.Id
                            }));
            }
        }

        /// <summary>
        ///     The populate tests.
        /// </summary>
        /// <param name="orders">
        ///     The orders.
        /// </param>
        /// <param name="unitOfWork">
        ///     The unit of work.
        /// </param>
        private void PopulateTests(IEnumerable<Order> orders, IUnitOfWork unitOfWork)
        {
            // ToList runs the projection here, so the specimen queries happen once in the
            // constructor rather than on every enumeration of orderTests.
            this.orderTests = orders.SelectMany(
                o => o.Tests.Where(t => t.Level == 0),
                (o, test) =>
                    {
                        var newTest = new OrderTestDTO { Id = test.Id, TestName = test.Test.ShortName };
                        newTest.SpecimenTypeName = GetSpecimenTypeName(test, unitOfWork);
                        newTest.OrderId = test.OrderId;

                        // Matches on both the requisition and the physician id; with no match the
                        // null-conditional yields null.
                        newTest.PhyPosition =
                            this.physicians.FirstOrDefault(
                                k => k.RequisitionId == o.Id && k.ID == test.PhysicianId)?.Order;
                        // Tests without a standing-order owner get an empty comment.
                        newTest.StandindOrderRequisitionComment = test.StandingOrderOwner != null
                                                                      ? test.StandingOrderOwner.RequisitionComments
                                                                      : string.Empty;
                        newTest.TestSpecimentComment = test.Test.SpecimenRequirements;
                        newTest.ClinicalSignificance = test.Test.ClinicalSignificance;
                        return newTest;
                    }).ToList();
        }

        private static string GetSpecimenTypeName(M2MOrderTest orderTest, IUnitOfWork unitOfWork)
        {
            if (orderTest == null)
            {
                return string.Empty;
            }

            // Collects the specimen type of every label test group that contains this test and has
            // one, appending ", " after each name: groups with Serum and Plasma give "Serum,
            // Plasma, ".
            var specimenTypeNames = unitOfWork.GetRepository<LabelTestGroup>()
                .GetAll(false)
                .Include(t => t.SpecimenType)
                .Where(t => t.Tests.Any(x => x.Id == orderTest.TestId) && t.SpecimenType != null)
                .Select(t => t.SpecimenType)
                .ToList()
                .Aggregate(string.Empty, (s, specimenType) => s + specimenType.Name + ", ");

            // Drops the trailing ", " to leave "Serum, Plasma"; when no group matches, the string
            // is empty and is returned unchanged.
            if (specimenTypeNames.Length > 1)
            {
                specimenTypeNames = specimenTypeNames.Substring(0, specimenTypeNames.Length - 2);
            }

            return specimenTypeNames;
        }
    }
}
