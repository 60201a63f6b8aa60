/*
 * Builds, at construction, an in-memory list of report rows for the top-level tests of a set of
 * requisitions, then serves those rows grouped by requisition. The constructor first numbers the
 * physicians of each requisition that has more than one, because each test row looks up its
 * physician in that list to get a position. Each row also gets a joined specimen type name from
 * label test group configuration, read through the unit of work, and a frequency from the
 * requisition's matching standing order. Callers then read the distinct requisition ids and fetch
 * the rows for each one.
 */
using System;

using MIVITIX.Core.Domain.Data;
using System.Collections.Generic;
using MIVITIX.LIS.Reports.Express.ViewModels.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System.Linq;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace Aoe
{
    internal class RequisitionTestBuilder
    {
        private IEnumerable<RequisitionTestViewModel> _requisitionTestsCollection;
        /// <summary>
        /// Physician positions per requisition, filled only for requisitions with more than one
        /// physician; a test whose requisition and physician pair isn't listed here gets a null
        /// position.
        /// </summary>
        private List<RequisitionLine> schedulePhysicianVMList = new List<RequisitionLine>();

        public RequisitionTestBuilder(IEnumerable<Requisition> requisitions, IUnitOfWork unitOfWork)
        {
            // Must run before CreateEntityTree, because that projection reads
            // schedulePhysicianVMList and its ToList evaluates it immediately.
            GetSchedulePhysicianDetails(requisitions);
            CreateEntityTree(requisitions, unitOfWork);
        }

        /// <summary>
        /// Gets the physician positions of requisitions with more than one physician
        /// </summary>
        /// <param name="requisitions"></param>
        private void GetSchedulePhysicianDetails(IEnumerable<Requisition> requisitions)
        {
            var orderWithMultiplePhysician = requisitions.Where(c => c.Physicians.Count() > 1);
            foreach (var requisition in orderWithMultiplePhysician)
            {
                // Reset for each requisition so positions are 1-based within it; physicians A, B
                // and C get 1, 2 and 3.
                int count = 0;

                // Select is lazy, but AddRange enumerates it right away, so count advances during
                // this call and not later.
                schedulePhysicianVMList.AddRange(requisition.Physicians.Select(p => new RequisitionLine()
                {
                    ID = p.Id,
                    Order = ++count,
                    RequisitionId = requisition.Id
                }
                ));
            }
        }

        public IEnumerable<int> RequisitionIdGroups
        {
            get
            {
                // Distinct requisition ids in order of first appearance, recomputed on every read.
                return this._requisitionTestsCollection.GroupBy(x => x.RequisitionId).Select(c => c.Key);
            }
        }

        /// <summary>
        /// Gets requisitionTests by Requisition id 
        /// </summary>
        /// <param name="requisitionId"></param>
        /// <returns>List requisitionTests</returns>
        public IEnumerable<RequisitionTestViewModel> GetTestsForRequisition(int requisitionId)
        {
            // Returns a new list on each call; an id with no tests gives an empty list.
            return _requisitionTestsCollection.Where(c => c.RequisitionId == requisitionId).ToList();
        }

        /// <summary>
        /// Loads the Entity tree
        /// </summary>
        /// <param name="requisitions"></param>
        /// <param name="unitOfWork"></param>
        private void CreateEntityTree(IEnumerable<Requisition> requisitions,  IUnitOfWork unitOfWork)
        {
            // Only tests with Level 0 are projected. ToList materializes the rows now, so the
            // specimen type query runs once per test here and not on later reads.
            this._requisitionTestsCollection = requisitions.SelectMany(req => req.Tests.Where(p => p.Level == 0), (req, requisitionTest) => new RequisitionTestViewModel()
            {
                Id = requisitionTest.Id,
                TestName = requisitionTest.Test.ShortName,
                SpecimenTypeName = GetLabelSpecimenType(requisitionTest, unitOfWork),
                Frecuency = GetStandingOrderFrecuency(requisitionTest),
                RequisitionId = requisitionTest.RequisitionId,
                PhyPosition = schedulePhysicianVMList.Where(v => v.RequisitionId == req.Id &&
                (v.ID == requisitionTest.PhysicianId)
                ).FirstOrDefault()?.Order,
                StandindOrderRequisitionComment = requisitionTest.StandingOrderOwner != null ? requisitionTest.StandingOrderOwner.RequisitionComments : string.Empty,
                TestSpecimentComment = requisitionTest.Test.SpecimenRequirements,
                ClinicalSignificance = requisitionTest.Test.ClinicalSignificance
            }).ToList();
        }

        /// <summary>
        /// Gets the RequisitionTest Label Specimen Type
        /// </summary>
        /// <param name="test"></param>
        /// <param name="unitOfWork"></param>
        /// <returns></returns>
        private static string GetLabelSpecimenType(RequisitionTest test, IUnitOfWork unitOfWork)
        {
            if (test == null)
                return string.Empty;

            // Label test groups that contain this test and have a specimen type, loaded with that
            // specimen type included.
            var labelConfigurations = unitOfWork.GetRepository<LabelTestGroup>()
                                                                  .GetAll()
                                                                  .Include(c => c.SpecimenType)
                                                                  .Where(c => c.Tests.Any(p => p.Id == test.TestId) && c.SpecimenType != null).ToList();

            // Appends " / " after each name, so Serum and Plasma give "Serum / Plasma / ".
            string specimenTypeName = labelConfigurations.Select(c => c.SpecimenType).Aggregate(string.Empty, (acc, cur) => acc + cur.Name + " / ");

            // An empty result stays empty; otherwise the last two characters, the final slash and
            // its following space, are removed.
            if (specimenTypeName.Length > 1)
                specimenTypeName = specimenTypeName.Substring(0, specimenTypeName.Length - 2);

            return specimenTypeName;
        }

        /// <summary>
        /// Gets the standing order frecuency for a pair requisitionId - TestId
        /// </summary>
        /// <param name="test"></param>
        /// <returns></returns>
        private static string GetStandingOrderFrecuency(RequisitionTest test)
        {
            // Takes the first standing order on the requisition whose test matches this test.
            StandingOrder foundStandingOrder =
                                    test
                                    .Requisition
                                    .StandingOrders
                                    .Where(x => x.StandingOrder.TestId == test.TestId)
                                    .Select(v => v.StandingOrder)
                                    .FirstOrDefault();

            // Returns an empty string when no standing order matches.
            return foundStandingOrder == null ? String.Empty : foundStandingOrder.SchedulerDisplayFrecuency();
        }
    }
}
