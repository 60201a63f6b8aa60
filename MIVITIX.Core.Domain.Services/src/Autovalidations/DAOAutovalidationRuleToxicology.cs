/*
 * Reads and updates toxicology autovalidation rules, and finds orders whose toxicology or
 * ammunition tests are waiting for autovalidation. Rule queries keep rows of type Toxicology and
 * pass them through Projection to build DTOs. Order queries filter by order date or id and by test
 * status, then ProjectionResults shapes each order with its qualifying tests and runs.
 * UpdateToxicology copies a few rule fields and calls UpdateClinicalRanges, which commits on its
 * own before UpdateToxicology commits again. Both projections are Select expressions on
 * IQueryable, so nothing is read until a caller enumerates the result.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Toxicology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Autovalidations
{
    /// <summary>
    /// Order queries go through the unit of work's Order repository rather than this rule
    /// repository.
    /// </summary>
    public class DAOAutovalidationRuleToxicology : DAO<AutovalidationRuleToxicology>, IDAOAutovalidationRuleToxicology
    {
        /// <summary>
        /// Builds its own context from the connection string; the overload below reuses an existing
        /// unit of work instead.
        /// </summary>
        public DAOAutovalidationRuleToxicology(String connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public DAOAutovalidationRuleToxicology(EfUnitOfWork context)
            : base(context)
        {
        }

        public IQueryable<AutovalidationRuleToxicologyDTO> GetAllAutovalidationRuleToxicology()
        {
            // Starts from GetAll(false), not GetActives as the next method does, so the result is
            // not limited by the active filter.
            return Projection(this.GetAll(false).Where(x => x.Type == TestType.Toxicology));
        }

        public IQueryable<AutovalidationRuleToxicologyDTO> GetActivesAutovalidationRuleToxicology()
        {
            return Projection(this.GetActives().Where(x => x.Type == TestType.Toxicology));
        }

        /// <summary>
        /// An order qualifies when at least one toxicology or ammunition test is Resulted with at
        /// least one run, or is Final or InProcess. This is the union of the conditions in the next
        /// two methods, applied on or after checkAfterDate.
        /// </summary>
        public IEnumerable<OrderAutovalidationToxicologyDTO> GetAllOrderWithPendingAutovalidation(DateTime checkAfterDate)
        {
            return ProjectionResults(this._context.GetRepository<Order>().GetAll(false)
                    .Where(o => o.OrderDate >= checkAfterDate)
                    .Where(o => o.Tests.Any(t =>
                        (t.Test.Type == TestType.Toxicology || t.Test.Type == TestType.Ammunition) &&
                        ((t.Status == TestStatus.Resulted && t.Runs.Any()) || t.Status == TestStatus.Final || t.Status == TestStatus.InProcess))));
        }

        /// <summary>
        /// Only the Resulted-with-runs condition selects the order, but ProjectionResults applies
        /// its own wider test filter. Final or InProcess tests on the same order still show up in
        /// ToxicologyTests.
        /// </summary>
        public IEnumerable<OrderAutovalidationToxicologyDTO> GetOrderWithPendingAutovalidationUpdate(DateTime checkAfterDate)
        {
            return ProjectionResults(this._context.GetRepository<Order>().GetAll(false)
                    .Where(o => o.OrderDate >= checkAfterDate)
                    .Where(o => o.Tests.Any(t =>
                        (t.Test.Type == TestType.Toxicology || t.Test.Type == TestType.Ammunition) &&
                        t.Status == TestStatus.Resulted && t.Runs.Any())));
        }

        /// <summary>
        /// Selects orders by Final or InProcess tests only. As above, the returned ToxicologyTests
        /// also include any Resulted tests of that order that have runs.
        /// </summary>
        public IEnumerable<OrderAutovalidationToxicologyDTO> GetOrderWithPendingAutovalidationReviewRelease(DateTime checkAfterDate)
        {
            return ProjectionResults(this._context.GetRepository<Order>().GetAll(false)
                    .Where(o => o.OrderDate >= checkAfterDate)
                    .Where(o => o.Tests.Any(t =>
                        (t.Test.Type == TestType.Toxicology || t.Test.Type == TestType.Ammunition) &&
                        (t.Status == TestStatus.Final || t.Status == TestStatus.InProcess))));
        }

        /// <summary>
        /// Uses the same test condition as GetAllOrderWithPendingAutovalidation but ignores dates.
        /// It returns null when no order has this id or when none of its tests qualifies.
        /// </summary>
        public OrderAutovalidationToxicologyDTO GetOrderWithPendingAutovalidation(int orderId)
        {
            return ProjectionResults(this._context.GetRepository<Order>().GetAll(false)
                    .Where(x => x.Id == orderId)
                    .Where(o => o.Tests.Any(t => 
                        (t.Test.Type == TestType.Toxicology || t.Test.Type == TestType.Ammunition) &&
                        ((t.Status == TestStatus.Resulted && t.Runs.Any()) || t.Status == TestStatus.Final || t.Status == TestStatus.InProcess)))).FirstOrDefault();
        }

        /// <summary>
        /// Public and static, so other queries can reuse the same rule-to-DTO shape. ClinicalRanges
        /// is sent twice, once as ids and once as full ClinicalRangeAlphaDTO rows.
        /// </summary>
        public static IQueryable<AutovalidationRuleToxicologyDTO> Projection(IQueryable<AutovalidationRuleToxicology> query)
        {
            return query
                .Select(x => new AutovalidationRuleToxicologyDTO
                {
                    Id = x.Id,
                    Code = x.Code,
                    Name = x.Name,
                    Type = x.Type,
                    ResultType = x.ResultType,
                    AutovalidationAction = x.Action,
                    Tests = x.Tests.Select(t => t.Id).ToList(),
                    Clients = x.Clients.Select(t => t.Id).ToList(),
                    Patients = x.Patients.Select(t => t.Id).ToList(),
                    Physicians = x.Physicians.Select(t => t.Id).ToList(),

                    IgnoreDeltaCheck = x.IgnoreDeltaCheck,
                    Expression = x.Expression,
                    Result = x.Expression != ComparisonOperator.Interval ? x.Result : default(double?),
                    RxVerification = x.RxVerification,

                    Comments = x.Comments,
                    ClinicalRanges = x.ClinicalRanges.Select(t => t.Id).ToList(),
                    ClinicalRangesData = x.ClinicalRanges.Select(c => new DataTransferObjects.Results.ClinicalRanges.ClinicalRangeAlphaDTO
                    {
                        Id = c.Id,
                        TestId = c.TestId,
                        EffectiveDate = c.EffectiveDate,
                        Result = c.Result,
                        Flag = c.Flag,
                        ReferenceRange = c.ReferenceRange,
                        ReportComment = c.ReportComment,
                        Active = c.Active,
                    }).ToList(),

                    StatusFormatted = x.Active ? "ACTIVE" : "INACTIVE",
                    Active = x.Active
                });
        }

        /// <summary>
        /// The test filter repeats the union condition independently of the caller's Where. A
        /// caller's narrower filter decides which orders are returned, not which of their tests are
        /// listed.
        /// </summary>
        private IQueryable<OrderAutovalidationToxicologyDTO> ProjectionResults(IQueryable<Order> query)
        {
            return query
                .Select(x => new OrderAutovalidationToxicologyDTO
                {
                    Id = x.Id,
                    Client = x.PatientClientId,
                    Patient = x.PatientId,
                    Physicians = x.Physicians.Select(p => p.Id).ToList(),
                    ToxicologyTests = x.Tests.Where(t => (t.Test.Type == TestType.Toxicology || t.Test.Type == TestType.Ammunition)
                    && ((t.Status == TestStatus.Resulted && t.Runs.Any()) || t.Status == TestStatus.Final || t.Status == TestStatus.InProcess))
                    .Select(t => new ResultAutovalidationToxicologyDTO()
                    {
                        Id = t.Id,
                        Order = t.OrderId,
                        Test = t.TestId,
                        OrderCollectionDate = x.CollectionDate != null ? x.CollectionDate.Value : x.OrderDate,
                        Type = t.Test.Type,
                        ResultType = t.Test.ResultType,
                        Status = t.Status,
                        MarkedForRerun = t.MarkedForRerun,
                        ToxicologyRuns = t.Runs.Select(r => new TestRunAutovalidationToxicologyDTO()
                        {
                            Id = r.Id,
                            ParentId = r.ParentId,
                            RunNumber = r.RunNumber,
                            Symbol = r.Symbol,
                            Result = r.Result,
                            SpecialResult = r.SpecialResult,
                            ReportAs = r.ReportAs,
                            IsTheOne = r.IsTheOne,
                            Flag = r.Flag,
                            HasDeltaCheck = r.DeltaCheckId.HasValue,
                            ResultEnteredDate = r.ResultEnteredDate,
                            Cutoff = r.Cutoff,
                            ToxicologyVerificationValue = r.ToxicologyVerificationValue,
                        }).ToList()
                    }).ToList()
                });
        }

        /// <summary>
        /// Updates only IgnoreDeltaCheck, Expression, Result, RxVerification and the clinical range
        /// links. Code, Name, tests, clients, patients and physicians in the DTO are left
        /// untouched.
        /// </summary>
        public void UpdateToxicology(AutovalidationRuleToxicologyDTO dto)
        {
            AutovalidationRuleToxicology autovalidationRuleToxicology = GetById(dto.Id);

            autovalidationRuleToxicology.IgnoreDeltaCheck = dto.IgnoreDeltaCheck;
            autovalidationRuleToxicology.Expression = dto.Expression;
            // A null Result is stored as 0. For example, an Interval rule read through Projection
            // comes back with Result null and is saved back as 0.
            autovalidationRuleToxicology.Result = dto.Result.HasValue ? dto.Result.Value : default(Double);
            autovalidationRuleToxicology.RxVerification = dto.RxVerification;

            // UpdateClinicalRanges loads the rule by id again and commits by itself. That commit
            // comes before the Update and Commit below.
            UpdateClinicalRanges(autovalidationRuleToxicology.Id, dto.ClinicalRanges);

            _context.Update(autovalidationRuleToxicology);
            _context.Commit();
        }

        /// <summary>
        /// Syncs the rule's ClinicalRanges with the given ids by set difference. For example,
        /// current {1,2,3} and updated {2,3,4} give inserted {4} and deleted {1}, while 2 and 3 are
        /// left as they are. Except yields distinct values, so repeated ids in the input are
        /// handled once.
        /// </summary>
        public void UpdateClinicalRanges(Int32 id, IEnumerable<int> clinicalRangeIds)
        {
            List<Int32> updatedList = clinicalRangeIds.ToList();
            AutovalidationRuleToxicology autovalidationRuleToxicology = GetById(id);

            List<Int32> currentList = autovalidationRuleToxicology.ClinicalRanges.Select(x => x.Id).ToList();
            List<Int32> insertedItems = updatedList.Except(currentList).ToList();
            List<Int32> deletedItems = currentList.Except(updatedList).ToList();

            // Loads all new ranges in one repository call and attaches them to the rule's
            // collection.
            foreach (var item in _context.GetRepository<Data.Entities.Results.ClinicalRanges.ClinicalRangeAlpha>().GetById(insertedItems).ToList())
            {
                autovalidationRuleToxicology.ClinicalRanges.Add(item);
            }

            foreach (Int32 itemId in deletedItems)
            {
                // deletedItems come from currentList, which was read from this same collection, so
                // Single finds a match for each id.
                Data.Entities.Results.ClinicalRanges.ClinicalRangeAlpha item = autovalidationRuleToxicology.ClinicalRanges.Single(x => x.Id == itemId);
                autovalidationRuleToxicology.ClinicalRanges.Remove(item);
            }

            _context.Update(autovalidationRuleToxicology);
            _context.Commit();
        }
    }
}
