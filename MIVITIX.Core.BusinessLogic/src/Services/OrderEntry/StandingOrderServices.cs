using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Z.BulkOperations;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    public class StandingOrderServices : IStandingOrderServices, IDisposable
    {
        #region Attributes

        private readonly IUnitOfWork _context;

        #endregion

        #region Builders

        public StandingOrderServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            _context?.Dispose();
        }

        #endregion

        #region IStandingOrderServices Members

        public OperationDbResult MassStandingOrderCancellation(IEnumerable<int> ids)
        {
            try
            {
                // This is a deferred query, so it runs once for the cancellation loop and again for
                // the specimen loop; the second pass may yield different entity instances if the
                // context does not track them.
                var requisitions = GetPendingRequisitions(ids);
                var cancellationReason = GetOrCreateStandingOrderCancellationReason();
                var standingOrders = _context.GetRepository<StandingOrder>().GetById(ids).ToList();
                // Items are split by type afterwards, so the order they are added in does not
                // matter.
                var itemsToDelete = new ConcurrentBag<LISEntity>();

                //Asociated requisition cancelling tests
                foreach (var requisition in requisitions.ToList())
                {
                    //Obtains all the requisition's tests
                    var requisitionTestIds = new HashSet<int>(requisition.Tests.Select(t => t.TestId));
                    //Obtains all the standing order id's tests
                    var standingOrderTestIds = new HashSet<int>();
                    var standingOrderOrderTestIds = new HashSet<int>();

                    // Only links to the standing orders being cancelled are removed; links to
                    // other standing orders on the same requisition stay.
                    foreach (var standingOrderTest in requisition.StandingOrders.Where(t => t.StandingOrder != null && ids.Contains(t.StandingOrderId)).ToList())
                    {
                        //Determines if the the standingOrderId owns the test to delete
                        if (standingOrderTest.StandingOrder.TestId is not null) standingOrderTestIds.Add(standingOrderTest.StandingOrder.TestId!.Value);
                        itemsToDelete.Add(standingOrderTest);
                    }

                    //Obtains all the tests order in requisition that would be delete by cancelling de standingOrder
                    foreach (var id in requisition.Tests
                                 .Where(t => t.ParentTestId == null
                                             && standingOrderTestIds.Contains(t.TestId)
                                             && t.StandingOrderOwnerId != null
                                             && ids.Contains((int)t.StandingOrderOwnerId)
                                 ).Select(t => t.Id))
                    {
                        // Top-level tests are removed only when both the test matches a cancelled
                        // standing order and the test itself is owned by one of the cancelled
                        // standing orders, so tests added by hand survive.
                        standingOrderOrderTestIds.Add(id);
                    }

                    //Obtains all the Tests that contains standing orders in one of the level (> 1)
                    var tests = requisition.Tests.Where(t =>
                                        t.ParentTestId != null
                                        && standingOrderTestIds.Contains((int)t.ParentTestId)
                                        && t.StandingOrderOwnerId != null
                                        && ids.Contains((int)t.StandingOrderOwnerId)
                                 ).Select(t => new { Id = t.Id, TestId = t.TestId });


                    //Remove all the standing orders in test that contains in one of it's levels
                    //All the level tests will be added in a list to continue in the next loop
                    var requisitionLevel1TestIds = new List<int>();
                    foreach (var test in tests)
                    {
                        // Children of a removed top-level test are removed only when they are
                        // owned by a cancelled standing order.
                        standingOrderOrderTestIds.Add(test.Id);
                        requisitionLevel1TestIds.Add(test.TestId);
                    }

                    //That loop searches the tests of the next level in order to obtain the tests that the user don't want to execute
                    foreach (var id in requisition.Tests
                                 .Where(t => t.ParentTestId != null && requisitionLevel1TestIds.Contains((int)t.ParentTestId))
                                 .Select(t => t.Id))
                    {
                        // Grandchildren are removed whatever their owner, because their parent is
                        // already being removed. Only two levels below the top are followed;
                        // deeper levels are not collected.
                        standingOrderOrderTestIds.Add(id);
                    }


                    //Removes all the tests that must be removed by standing orders
                    foreach (var test in requisition.Tests.Where(t => standingOrderOrderTestIds.Contains(t.Id)).ToList())
                    {
                        itemsToDelete.Add(test);
                    }

                    // A requisition is cancelled only when every one of its tests is removed; the
                    // count compares the removed RequisitionTest ids with all the requisition's
                    // test rows.
                    if (standingOrderOrderTestIds.Count != requisition.Tests.Count)
                        continue;

                    // The same reason instance is shared by every requisition cancelled in this
                    // call.
                    requisition.CancellationReasons.Add(cancellationReason);

                    // With a reason now present, this sets the status to Canceled and returns
                    // before additional copies are touched.
                    UpdateStatusRequisition(requisition);
                }

                //Cancelling standing Orders
                foreach (var standingOrder in standingOrders)
                {
                    standingOrder.Status = StandingOrderStatus.Closed;
                    // Server time rather than local time, so the close date matches the database
                    // clock.
                    standingOrder.LastCancelDate = _context.GetServerTime();
                    _context.Update(standingOrder);
                }

                //We filter delete methods, must be placed in order to delete, tests must be before StandingOrders
                var standingOrdersToDelete = itemsToDelete.OfType<RequisitionStandingOrder>().ToList();
                var testsToDelete = itemsToDelete.OfType<RequisitionTest>().ToList();

                // Tests are deleted before the standing order links, the order this method keeps
                // for the deletes. Both leave the tracked requisitions at once, so the specimens
                // below are rebuilt without the removed tests, and are saved by the commit.
                testsToDelete.ForEach(_context.DeleteAttached);
                standingOrdersToDelete.ForEach(_context.DeleteAttached);

                foreach (var requisition in requisitions)
                {
                    // Specimens are rebuilt from the tests left on each requisition after the
                    // removals.
                    CalculateSpeciments(requisition);
                }

                // Nothing is written until this commit; a concurrency failure here is reported as
                // a result, while any other exception propagates.
                _context.BulkCommit(true);
            }
            catch (DbBulkOperationConcurrencyException)
            {
                return OperationDbResult.ConcurrencyException;
            }

            return OperationDbResult.Ok;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only active, pending requisitions linked to at least one of the given standing orders,
        /// with every navigation the cancellation reads loaded eagerly.
        /// </summary>
        private IQueryable<Requisition> GetPendingRequisitions(IEnumerable<int> standingOrderIds)
        {
            var pending = RequisitionStatus.Pending;

            var requisitionQuery = _context.GetRepository<Requisition>()
                .GetActives()
                .Include<Requisition, ICollection<Physician>>(t => t.Physicians)
                .Include<Requisition, ICollection<RequisitionStandingOrder>>(t => t.StandingOrders)
                .Include<Requisition, IEnumerable<StandingOrder>>(t =>
                    t.StandingOrders.Select(p => p.StandingOrder))
                .Include<Requisition, IEnumerable<Test>>(t =>
                    t.StandingOrders.Select(p => p.StandingOrder.Test))
                .Include<Requisition, ICollection<RequisitionTest>>(t => t.Tests)
                .Include<Requisition, IEnumerable<Test>>(t => t.Tests.Select(p => p.Test))
                .Include<Requisition, IEnumerable<Physician>>(t => t.Tests.Select(p => p.Physician))
                .Include<Requisition, IEnumerable<Test>>(t => t.Tests.Select(p => p.ParentTest))
                .Where(t => t.Status == pending && t.StandingOrders.Any(s => standingOrderIds.Contains(s.StandingOrderId)));

            return requisitionQuery;
        }

        /// <summary>
        /// Looks up the reason by code "SO" and inserts it when absent; the insert is saved with
        /// the same commit as the cancellation.
        /// </summary>
        private CancellationReason GetOrCreateStandingOrderCancellationReason()
        {
            var cancellationReason = _context.GetRepository<CancellationReason>().GetAll(false).FirstOrDefault(c => c.Code == "SO");
            if (cancellationReason == null)
            {
                cancellationReason = new CancellationReason { Code = "SO", Name = "Standing Order Cancelled", Comments = "An asociated Standing Order has been cancelled", };
                _context.GetRepository<CancellationReason>().Insert(cancellationReason);
            }

            return cancellationReason;
        }

        private void UpdateStatusRequisition(Requisition self)
        {
            // A cancelled requisition with no reasons left goes back to pending and loses its
            // cancel date.
            if (self.Status == RequisitionStatus.Canceled)
            {
                if (self.CancellationReasons.Any())
                    return;

                self.Status = RequisitionStatus.Pending;
                self.CancelledDate = null;
            }

            if (self.Status != RequisitionStatus.Canceled && self.CancellationReasons.Any())
            {
                self.Status = RequisitionStatus.Canceled;
                // Local time, unlike the server time used for standing orders.
                self.CancelledDate = DateTime.Now;
                return;
            }

            if (self.AdditionalCopies != null)
            {
                foreach (var ac in self.AdditionalCopies)
                {
                    UpdateStatusRequisitionAdditionalCopyFromRequisition(ac);
                }
            }

            // A requisition linked to another entry gets CorrectionResults instead of staying
            // pending.
            if (self.RelatedEntryId != null)
            {
                self.Status = RequisitionStatus.CorrectionResults;
            }
        }

        private static void UpdateStatusRequisitionAdditionalCopyFromRequisition(RequisitionAdditionalCopy self)
        {
            // Copies already sent or complete keep their status.
            switch (self.Status)
            {
                case AdditionalCopyStatus.Sent:
                case AdditionalCopyStatus.Complete:
                    return;
            }

            // Missing navigation data or a pending requisition leaves the copy pending.
            if (self.Requisition is null || self.Tests is null || self.Requisition.Status == RequisitionStatus.Pending)
            {
                self.Status = AdditionalCopyStatus.Pending;
                return;
            }

            var tests = self.Tests.Where(t => t.IsSelected).Select(t => t.TestId).ToList();
            var requisitionTests = self.Requisition.Tests.Where(m => !m.Cancelled)
                                                         .Where(t => tests.Contains(t.TestId))
                                                         .ToList();
            TestStatus testFinalText = TestStatus.FinalText;

            // One selected, non-cancelled test in FinalText is enough to mark the copy complete.
            self.Status = requisitionTests.Any(t => t.Status == testFinalText)
                ? AdditionalCopyStatus.Complete
                : AdditionalCopyStatus.Pending;
        }

        private void CalculateSpeciments(Requisition requisition)
        {
            // Existing specimens are deleted and replaced rather than adjusted, so a rerun gives
            // the same set.
            if (requisition.Specimens == null)
            {
                requisition.Specimens = new List<RequisitionSpecimen>();
            }
            else
            {
                var specimens = requisition.Specimens.ToArray();
                foreach (var specimen in specimens)
                {
                    _context.Delete(specimen);
                }
            }

            var testIds = requisition.Tests.Select(t => t.TestId).ToArray();
            var specimenTypes = TestHelper.GetSpecimenTypes(_context.GetRepository<LabelTestGroup>(), testIds);

            foreach (var specimenType in specimenTypes)
            {
                var specimen = new RequisitionSpecimen
                {
                    SpecimenTypeId = specimenType.Id,
                    Ammount = 1
                };
                requisition.Specimens.Add(specimen);
            }
        }

        #endregion
    }
}
