/*
 * Reads and updates standard autovalidation rules, and finds orders whose Standard or ISE tests
 * are waiting for autovalidation, turning entities into DTOs inside the query. Rule queries keep
 * only TestType.Standard rules and pass through Projection. Order queries filter by order date or
 * by id and pass through ProjectionResults, which filters each order's tests again with the
 * broadest status condition. UpdateStandard copies fields onto the stored rule, then calls
 * UpdateClinicalRanges, which fetches the rule by id again, reconciles its clinical range links
 * and commits; after that UpdateStandard updates and commits the rule itself.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Standard;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Services.Autovalidations
{
    public class DAOAutovalidationRuleStandard
    : DAO<AutovalidationRuleStandard>, IDAOAutovalidationRuleStandard
    {
        public DAOAutovalidationRuleStandard(string connectionString, SqlConfiguration configuration)
        : base(connectionString, configuration)
        {
        }

        public DAOAutovalidationRuleStandard(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// Returns a deferred query, so the filter and the projection run only when the caller
        /// enumerates it; unlike the next method it starts from GetAll rather than GetActives.
        /// </summary>
        public IQueryable<AutovalidationRuleStandardDTO> GetAllAutovalidationRuleStandard()
        {
            return Projection(GetAll(false).Where(x => x.Type == TestType.Standard));
        }
        public IQueryable<AutovalidationRuleStandardDTO> GetActivesAutovalidationRuleStandard()
        {
            return Projection(GetActives().Where(x => x.Type == TestType.Standard));
        }
        /// <summary>
        /// A test counts when it is Standard or ISE and is either Ordered with at least one run, or
        /// Processed, or Rejected. An order is returned when any of its tests counts and its
        /// OrderDate is on or after checkAfterDate, boundary included. For example, an order whose
        /// only test is Ordered with no runs is left out.
        /// </summary>
        public IEnumerable<OrderAutovalidationStandardDTO> GetAllOrderWithPendingAutovalidation(DateTime checkAfterDate)
        {
            return ProjectionResults(_context.GetRepository<Order>().GetAll(false)
                .Where(o => o.OrderDate >= checkAfterDate)
                .Where(o => o.Tests.Any(t => (t.Test.Type == TestType.Standard || t.Test.Type == TestType.ISE)
                    && (t.Status == TestStatus.Ordered && t.Runs.Any() || t.Status == TestStatus.Processed || t.Status == TestStatus.Rejected))));
        }

        /// <summary>
        /// Orders are chosen only by Ordered tests that have runs, but ProjectionResults applies
        /// the broader filter. As a result, Processed or Rejected tests on the same order still
        /// appear in StandardTests.
        /// </summary>
        public IEnumerable<OrderAutovalidationStandardDTO> GetOrderWithPendingAutovalidationUpdate(DateTime checkAfterDate)
        {
            return ProjectionResults(_context.GetRepository<Order>().GetAll(false)
                .Where(o => o.OrderDate >= checkAfterDate)
                .Where(o => o.Tests.Any(t => (t.Test.Type == TestType.Standard || t.Test.Type == TestType.ISE)
                    && t.Status == TestStatus.Ordered && t.Runs.Any())));
        }

        /// <summary>
        /// Orders are chosen only by Processed or Rejected tests, yet the projected StandardTests
        /// also include that order's Ordered tests that have runs.
        /// </summary>
        public IEnumerable<OrderAutovalidationStandardDTO> GetOrderWithPendingAutovalidationReviewRelease(DateTime checkAfterDate)
        {
            return ProjectionResults(_context.GetRepository<Order>().GetAll(false)
                .Where(o => o.OrderDate >= checkAfterDate)
                .Where(o => o.Tests.Any(t => (t.Test.Type == TestType.Standard || t.Test.Type == TestType.ISE)
                    && (t.Status == TestStatus.Processed || t.Status == TestStatus.Rejected))));
        }

        /// <summary>
        /// Uses the same test condition as GetAllOrderWithPendingAutovalidation but matches a
        /// single id. FirstOrDefault yields the default value when the order is missing or has no
        /// counting test.
        /// </summary>
        public OrderAutovalidationStandardDTO GetOrderWithPendingAutovalidation(int orderId)
        {
            return ProjectionResults(_context.GetRepository<Order>().GetAll(false)
                .Where(x => x.Id == orderId)
                .Where(o => o.Tests.Any(t => (t.Test.Type == TestType.Standard || t.Test.Type == TestType.ISE)
                    && (t.Status == TestStatus.Ordered && t.Runs.Any() || t.Status == TestStatus.Processed || t.Status == TestStatus.Rejected)))).FirstOrDefault();
        }

        /// <summary>
        /// Static, so any rule query can reuse it. Linked tests, clients, patients, physicians and
        /// clinical ranges are flattened to id lists. Clinical ranges are also copied in full into
        /// ClinicalRangesData, and StatusFormatted is computed from Active inside the query.
        /// </summary>
        public static IQueryable<AutovalidationRuleStandardDTO> Projection(IQueryable<AutovalidationRuleStandard> query)
        {
            return query.Select(x => new AutovalidationRuleStandardDTO
            {
                //Id
                Id = x.Id,
                //Code
                Code = x.Code,
                //Name
                Name = x.Name,
                //Type
                Type = x.Type,
                //ResultType
                ResultType = x.ResultType,
                //Action
                AutovalidationAction = x.Action,
                //Tests
                Tests = x.Tests.Select(t => t.Id).ToList(),
                //Clients
                Clients = x.Clients.Select(t => t.Id).ToList(),
                //Patients
                Patients = x.Patients.Select(t => t.Id).ToList(),
                //Physicians
                Physicians = x.Physicians.Select(t => t.Id).ToList(),
                //---------------------------------------------------------------------------------------------------------------------------------------------
                //Standard Rule
                IgnoreDeltaCheck = x.IgnoreDeltaCheck,
                Expression = x.Expression,
                Result = x.Result,
                Flags = x.Flags,
                FlagSpecificCutOff = x.FlagSpecificCutOff,
                Comments = x.Comments,
                ClinicalRanges = x.ClinicalRanges.Select(c => c.Id).ToList(),
                ClinicalRangesData = x.ClinicalRanges.Select(c => new ClinicalRangeAlphaDTO
                {
                    Id = c.Id,
                    TestId = c.TestId,
                    EffectiveDate = c.EffectiveDate,
                    Result = c.Result,
                    Flag = c.Flag,
                    ReferenceRange = c.ReferenceRange,
                    ReportComment = c.ReportComment,
                    Active = c.Active
                }).ToList(),
                //---------------------------------------------------------------------------------------------------------------------------------------------
                //Active
                StatusFormatted = x.Active ? "ACTIVE" : "INACTIVE",
                Active = x.Active
            });
        }

        /// <summary>
        /// The filter on StandardTests repeats the order-level condition, so an order's
        /// non-counting tests are dropped from the DTO. OrderCollectionDate falls back to
        /// OrderDate: an order with no CollectionDate and OrderDate D gives D on every test. A
        /// run's HasDeltaCheck is true exactly when DeltaCheckId has a value.
        /// </summary>
        public IQueryable<OrderAutovalidationStandardDTO> ProjectionResults(IQueryable<Order> query)
        {
            return query.Select(x => new OrderAutovalidationStandardDTO
            {
                //Id
                Id = x.Id,
                Client = x.PatientClientId,
                Patient = x.PatientId,
                Physicians = x.Physicians.Select(p => p.Id).ToList(),
                StandardTests = x.Tests.Where(t => (t.Test.Type == TestType.Standard || t.Test.Type == TestType.ISE)
                    && (t.Status == TestStatus.Ordered && t.Runs.Any() || t.Status == TestStatus.Processed || t.Status == TestStatus.Rejected))
                .Select(t => new ResultAutovalidationStandardDTO
                {
                    Id = t.Id,
                    Order = t.OrderId,
                    Test = t.TestId,
                    OrderCollectionDate = x.CollectionDate != null ? x.CollectionDate.Value : x.OrderDate,
                    Type = t.Test.Type,
                    ResultType = t.Test.ResultType,
                    Status = t.Status,
                    MarkedForRerun = t.MarkedForRerun,
                    StandardRuns = t.Runs.Select(r => new TestRunAutovalidationStandardDTO
                    {
                        Id = r.Id,
                        ParentId = r.ParentId,
                        RunNumber = r.RunNumber,
                        Symbol = r.Symbol,
                        Result = r.Result,
                        IsTheOne = r.IsTheOne,
                        Flag = r.Flag,
                        HasDeltaCheck = r.DeltaCheckId.HasValue,
                        ResultEnteredDate = r.ResultEnteredDate
                    }).ToList()
                }).ToList()
            });
        }

        public void UpdateStandard(AutovalidationRuleStandardDTO dto)
        {
            var entity = GetById(dto.Id);
            entity.IgnoreDeltaCheck = dto.IgnoreDeltaCheck;
            entity.Expression = dto.Expression;
            entity.Result = dto.Result;
            entity.Flags = dto.Flags;
            entity.FlagSpecificCutOff = dto.FlagSpecificCutOff;
            // UpdateClinicalRanges commits on its own, so the range links are saved before the
            // field changes that are committed below. Enumerable.ToList throws
            // ArgumentNullException if dto.ClinicalRanges is null.
            UpdateClinicalRanges(entity.Id, dto.ClinicalRanges);

            _context.Update(entity);
            _context.Commit(true);
        }
        public void UpdateClinicalRanges(int id, IEnumerable<int> clinicalRangeIds)
        {
            // Materialised once so that both Except calls work on the same snapshot of the
            // requested ids.
            var requestList = clinicalRangeIds.ToList();

            var item = GetById(id);

            var oldList = item.ClinicalRanges.Select(x => x.Id).ToList();

            // Set differences in both directions. Old {1,2,3} and requested {2,3,4} give adds {4}
            // and removes {1}. Except also drops repeats, so an id requested twice is added once.
            var adds = requestList.Except(oldList).ToList();
            var removes = oldList.Except(requestList).ToList();

            // Only the ranges this call returns for the added ids are attached to the rule.
            var newReferenceRanges = _context.GetRepository<ClinicalRangeAlpha>().GetById(adds, false, 1000);

            foreach (var newReferenceRange in newReferenceRanges.ToList())
            {
                item.ClinicalRanges.Add(newReferenceRange);
            }

            foreach (var itemId in removes)
            {
                // Single finds the range because removes was built from this same collection's
                // ids.
                var remove = item.ClinicalRanges.Single(x => x.Id == itemId);
                item.ClinicalRanges.Remove(remove);
            }

            // Commits the reconciled links; when called from UpdateStandard, this happens before
            // that method's own commit.
            _context.Update(item);
            _context.Commit(true);
        }
    }
}
