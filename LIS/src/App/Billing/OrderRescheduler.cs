/*
 * Reactivates a cancelled order by copying it into a new requisition when an active cancellation
 * rule permits another scheduling. The constructor loads the order, and Run chains four steps that
 * share the instance fields: it finds a matching rule, checks its reschedule limit, builds and
 * commits the requisition, and then logs the requisition's changes. Each step relies on state set
 * by the one before it: _rule from the search and _requisition from the mapping. The unit of work
 * is supplied by the caller and is committed twice, once for the requisition and once for the
 * audit log.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    internal class OrderRescheduler : IDisposable
    {
        #region Internal Members

        /// <summary>
        /// Supplied by the caller and used for every query, insert and commit; Dispose only drops
        /// this reference and never disposes it.
        /// </summary>
        private IUnitOfWork _CUnitOfWork;
        private Order _order;
        private Requisition _requisition;
        /// <summary>
        /// Stays null when no rule matches, which makes IsValidReactivationRule return false and
        /// stops Run.
        /// </summary>
        private CancellationRule _rule;

        #endregion

        #region Constructors

        public OrderRescheduler(int orderId, IUnitOfWork unitOfWork)
        {
            _CUnitOfWork = unitOfWork;

            // Tests are eagerly included because FindReactivationRule compares the order's test
            // ids against rule tests.
            _order = _CUnitOfWork.GetRepository<Order>().GetAll(false)
                .Include(x => x.Tests).FirstOrDefault(x => x.Id == orderId);
        }

        #endregion

        #region Public Methods

        public void Run()
        {
            // Only cancelled orders are candidates; every other status exits without touching the
            // database.
            if (_order.Status != OrderStatus.Cancelled)
                return;

            FindReactivationRule();

            if (!IsValidReactivationRule())
                return;

            FulfillReactivationRuleActions();

            GenerateChangeLog();
        }

        #endregion

        #region Private Methods

        private void FindReactivationRule()
        {
            // These id lists are taken into memory so the rule query below can test membership
            // with Contains.
            List<int> cancellationReasons = _order.CancellationReasons.Select(x => x.Id).ToList();
            List<int> physicians = _order.Physicians.Select(x => x.Id).ToList();

            // A null PatientId, CancellationReasonId or PhysicianId on a rule acts as a wildcard,
            // while ClientId must always equal the order's client.
            IEnumerable<CancellationRule> matchingRules =
                _CUnitOfWork.GetRepository<CancellationRule>()
                    .GetActives()
                    .Where(x =>
                        x.ClientId == _order.PatientClientId &&
                        (x.PatientId == null || x.PatientId == _order.PatientId) &&
                        (x.CancellationReasonId == null ||
                         cancellationReasons.Contains(x.CancellationReasonId.Value)) &&
                        (x.PhysicianId == null || physicians.Contains(x.PhysicianId.Value)))
                    .ToList();

            if (matchingRules.Count() == 0)
                return;

            List<CancellationRule> cSortedRuleList = matchingRules.ToList();

            // The comparer sets priority, because the loop below takes the first acceptable rule
            // in this sorted order.
            cSortedRuleList.Sort(new CancellationRuleComparer());

            // Only tests that are not cancelled take part in matching, sorted so they can be
            // compared position by position with the rule's tests.
            List<int> testList = _order.NotCancelledTests().Select(x => x.TestId).ToList();
            testList.Sort();

            foreach (CancellationRule rule in cSortedRuleList)
            {
                // A rule without tests matches any test set, so it wins as soon as it is reached
                // in sorted order.
                if (rule.Tests.Count() == 0)
                {
                    _rule = rule;

                    return;
                }
                else if (rule.Tests.Count() == testList.Count())
                {
                    List<int> ruleTestList = rule.Tests.Select(x => x.Id).ToList();
                    ruleTestList.Sort();

                    // Both sorted lists must agree at every index; for example, order tests {7, 3}
                    // become [3, 7] and match rule tests {3, 7}, while [3, 8] fails at index 1.
                    if (!testList.Where((c, i) => c != ruleTestList[i]).Any())
                    {
                        _rule = rule;

                        return;
                    }
                }
            }
        }


        private bool IsValidReactivationRule()

        {
            // Si el número de repeticiones = N el número máximo de recogidas que se pueden hacer son N +1 (incluida la primera).
            if (_rule != null && _rule.RescheduleTimes >= 0)
            {
                // ScheduleTimes counts reschedules already done; with RescheduleTimes = 2, values
                // 0 and 1 pass and 2 fails.
                return _order.ScheduleTimes < _rule.RescheduleTimes;
            }

            return false;
        }

        private void FulfillReactivationRuleActions()
        {
            // The counter is raised before mapping so MapOtherAttributes copies the new value onto
            // the requisition.
            _order.ScheduleTimes += 1;
            _order.ReactivationRuleApplied = 1;

            MapOrderOverriddenAttributesToRequisition();

            // A single commit saves both the order's counter changes and the inserted requisition.
            bool save = _CUnitOfWork.Commit(true);
        }

        private void MapOrderOverriddenAttributesToRequisition()
        {
            // Must run first, since every later mapping writes into _requisition.
            CreateRequisition();
            AddPatient();

            MapDates();
            MapRequisitionComments();
            MapBilling();
            MapOtherAttributes();
            AddRelatedList();
        }

        private void MapOtherAttributes()
        {
            // Priority is stored on the requisition as a string converted from the order's value.
            _requisition.Priority = _order.Priority.ValueToString<string>(true);
            _requisition.IsOnHold = _order.IsOnHold;
            _requisition.EmployerId = _order.EmployerId;
            _requisition.CollectedById = _order.CollectedById;
            _requisition.ExternalCollectedBy = _order.ExternalCollectedBy;
            _requisition.AttorneyId = _order.AttorneyId;
            _requisition.InjuryDate = _order.InjuryDate;
            _requisition.RelatedToEmployment = _order.RelatedToEmployment;
            _requisition.RelatedToAuto = _order.RelatedToAuto;
            _requisition.ScheduleTimes = _order.ScheduleTimes;
        }

        private void MapBilling()
        {
            _requisition.BillingUnits = _order.BillingUnits;
            _requisition.TravelFeeType = _order.TravelFeeType;
            _requisition.BillingInfoType = _order.BillingInfoType;
        }

        private void MapRequisitionComments()
        {
            _requisition.ReportComment = _order.ReportComment;

            // Comments from the rule replace the order's comments unless the rule's text is null
            // or empty.
            _requisition.RequisitionComments =
                string.IsNullOrEmpty(_rule.RequisitionComments)
                    ? _order.RequisitionComments
                    : _rule.RequisitionComments;

            // Adds an internal comment carrying the rule's OrderComments, stamped with the current
            // user and local time.
            _requisition.InternalComments.Add(new RequisitionInternalComment
            {
                Date = DateTime.Now,
                Origin = LocationType.CDA,
                EmployeeId = UserAuthenticator.CurrentUserId,
                Text = _rule.OrderComments
            });
        }

        private void MapDates()
        {
            // OrderDate keeps its time of day, while CollectionDate is cut to midnight; 14:30 on
            // one day yields 14:30 and 00:00 on the next day.
            _requisition.OrderDate = _order.OrderDate.AddDays(1);
            _requisition.CollectionDate = _order.OrderDate.Date.AddDays(1);
            _requisition.ReceivedDate = _order.ReceivedDate;
            // Uses the server clock rather than the local DateTime.Now used for the internal
            // comment.
            _requisition.LastModifiedDate = _CUnitOfWork.GetServerTime();
        }

        private void CreateRequisition()
        {
            _requisition = _CUnitOfWork.New<Requisition>();

            // The requisition is inserted while still empty and filled in afterwards; the later
            // commit saves the filled state.
            _CUnitOfWork.Insert(_requisition);
        }


        private void AddPatient()
        {
            // Patient data
            _requisition.PatientId = _order.PatientId;
            _requisition.PatientFirstName = _order.PatientFirstName;
            _requisition.PatientLastName = _order.PatientLastName;
            _requisition.PatientMiddleName = _order.PatientMiddleName;
            _requisition.PatientGender = _order.PatientGender;
            _requisition.PatientAddress = _order.PatientAddress;
            _requisition.PatientBed = _order.PatientBed;
            _requisition.PatientCivilStatus = _order.PatientCivilStatus;
            _requisition.PatientMedicalRecordId = _order.PatientMedicalRecordId;
            _requisition.PatientClientId = _order.PatientClientId;
            _requisition.PatientPrimaryPhysicianId = _order.PatientPrimaryPhysicianId;
            _requisition.PatientRoomId = _order.PatientRoomId;
            _requisition.PatientZipCodeId = _order.PatientZipCodeId;
            _requisition.PatientZipCodeExtra = _order.PatientZipCodeExtra;
            _requisition.PatientCityId = _order.PatientCityId;
            _requisition.PatientStateId = _order.PatientStateId;
            _requisition.PatientCountryId = _order.PatientCountryId;
        }

        private void AddRelatedList()
        {
            // ToList makes a new list that holds the same physician and collection site entities
            // as the order.
            if (_order.Physicians != null) _requisition.Physicians = _order.Physicians.ToList();

            if (_order.CollectionSites != null) _requisition.CollectionSites = _order.CollectionSites.ToList();

            // A null or empty source leaves the requisition's collection as created; otherwise the
            // whole collection is replaced by converted copies.
            if (_order.InternalComments != null)
                if (_order.InternalComments.Count > 0)
                    _requisition.InternalComments =
                        _order.InternalComments.Select(x => InternalCommentHelper.ConvertFromOrderToRequisition(x)).ToList();

            if (_order.AdditionalCopies != null)
                if (_order.AdditionalCopies.Count > 0)
                    _requisition.AdditionalCopies =
                        _order.AdditionalCopies.Select(x => AdditionalCopyHelper.ConvertFromOrderToRequisition(x)).ToList();

            if (_order.Specimens != null)
                if (_order.Specimens.Count > 0)
                    _requisition.Specimens = _order.Specimens.Select(x => x.ConvertFromOrderToRequisition()).ToList();

            if (_order.Tests != null)
                if (_order.Tests.Count > 0)
                    _requisition.Tests = _order.Tests.Select(s =>
                    {
                        RequisitionTest test = _CUnitOfWork.New<RequisitionTest>();

                        test.TestId = s.TestId;
                        test.Level = s.Level;
                        test.ParentTestId = s.ParentTestId;
                        test.PhysicianId = s.PhysicianId;

                        return test;
                    }).ToList();
        }

        private void GenerateChangeLog()
        {
            // The monitor gets its own SQL provider from global services instead of the caller's
            // unit of work, and it is disposed when the block ends.
            using (
                RequisitionChangesMonitor locator =
                    new RequisitionChangesMonitor(
                        GlobalConfiguration.Current.Services.Get<ISqlProviderService>()
                            .Create()))

            {
                int? userId = UserAuthenticator.CurrentUserId;

                ActionLog actionLog = locator.StartMonitoringObject(_requisition,
                    new ActionLogMetadata
                    {
                        Location = LocationType.CDA,
                        UserId = userId
                    });

                // An audit entry is inserted and committed only when the monitor reports at least
                // one change.
                if (actionLog.Changes.Count > 0)
                {
                    _CUnitOfWork.Insert(actionLog);

                    bool save = _CUnitOfWork.Commit(true);
                }
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only clears references; the caller still owns the unit of work and must dispose it.
        /// </summary>
        public void Dispose()
        {
            _CUnitOfWork = null;

            _order = null;
            _requisition = null;
            _rule = null;
        }

        #endregion
    }
}
