/*
 * Reads and writes microbiology results held on order-test rows: preliminary findings, final
 * organisms with their antibiotic results, procedures, sources, collection sites, flags and
 * comments, plus ResultType.Alpha results stored as test runs. The save paths load the
 * M2MOrderTest rows for the posted ids and sync each child collection by id: new ids are added,
 * missing ids deleted and shared ids updated. A result-flag change clears release and review
 * state; each batch ends in one bulk commit, after which order status is recomputed through the
 * base class. Static helpers turn clinical ranges into flags and validate entered values. Every
 * method works on the inherited _context, and the helper services are created lazily on it.
 */
#region Using Directives

using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

#endregion Using Directives

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    /// <summary>
    /// Two parameterless GetAll methods that differ only in return type cannot both be public, so
    /// the history interface is implemented explicitly. Callers must hold an
    /// IBasicOperationService&lt;ResultHistoryMicrobiologyDTO&gt; reference to reach the history
    /// query.
    /// </summary>
    public class MicrobiologyResultServices : ResultServices, Interfaces.Services.Results.Microbiology.IMicrobiologyResultServices, Interfaces.IBasicOperationService<ResultHistoryMicrobiologyDTO>
    {

        // History rows are read only, as in ResultToxicologyServices.
        IQueryable<ResultHistoryMicrobiologyDTO> Interfaces.IBasicOperationService<ResultHistoryMicrobiologyDTO>.GetAll() =>
            _context.GetRepository<M2MOrderTest>().GetAll().Where(x => x.Test.Type == TestType.Microbiology).ProjectTo<ResultHistoryMicrobiologyDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        /// <summary>
        /// These explicit members are reachable only through the interface type, and each one
        /// throws NotSupportedException when called rather than failing at compile time.
        /// </summary>
        bool Interfaces.IBasicOperationService<ResultHistoryMicrobiologyDTO>.Add(ResultHistoryMicrobiologyDTO instance) => throw new NotSupportedException();

        bool Interfaces.IBasicOperationService<ResultHistoryMicrobiologyDTO>.Edit(ResultHistoryMicrobiologyDTO instance) => throw new NotSupportedException();

        bool Interfaces.IBasicOperationService<ResultHistoryMicrobiologyDTO>.Edit(IEnumerable<ResultHistoryMicrobiologyDTO> instance) => throw new NotSupportedException();

        bool Interfaces.IBasicOperationService<ResultHistoryMicrobiologyDTO>.Validate(ResultHistoryMicrobiologyDTO entity, out List<string> messages, out Expression<Func<ResultHistoryMicrobiologyDTO, bool>> duplicateExpression) => throw new NotSupportedException();

        bool Interfaces.IBasicOperationService<ResultHistoryMicrobiologyDTO>.Validate<TProperty>(Expression<Func<ResultHistoryMicrobiologyDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ResultHistoryMicrobiologyDTO, bool>> duplicateExpression) => throw new NotSupportedException();
        #region Fields

        /// <summary>
        /// Stays null until SaveResults first needs it and is then built on the same _context, so
        /// order-status changes go through the same context as this class's changes. Dispose
        /// handles the null case.
        /// </summary>
        private OrderService _orderService;
        /// <summary>
        /// Created lazily in SaveResults on the shared _context, like the order service, and
        /// disposed together with it.
        /// </summary>
        private IDocumentService _documentService;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// _context is not declared here, so it comes from ResultServices; neither helper service
        /// is created until a method needs it.
        /// </summary>
        public MicrobiologyResultServices(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns a deferred query: nothing runs until the caller enumerates it, so the context
        /// must still be alive then. ProjectTo selects only what ResultHistoryMicrobiologyAlphaDTO
        /// maps.
        /// </summary>
        public IQueryable<ResultHistoryMicrobiologyAlphaDTO> GetAll()
        {
            // Filters on the test's ResultType, whereas the explicit history GetAll filters on the
            // test's Type.
            return _context.GetRepository<M2MOrderTest>()
                .GetAll()
                .Where(x => x.Test.ResultType == ResultType.Alpha).ProjectTo<ResultHistoryMicrobiologyAlphaDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// The null-conditional calls cover the case where SaveResults never ran and the helper
        /// services were never created.
        /// </summary>
        public override void Dispose()
        {
            _context?.Dispose();
            _orderService?.Dispose();
            _documentService?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Adds one preliminary finding to an order test and creates the preliminary record the
        /// first time. Calling it again with a finding already on the record changes only the
        /// instrument; the stored culture quantity of that finding is kept. Everything is written
        /// by the single BulkCommit at the end.
        /// </summary>
        public void InsertPreliminaryResult(Int32 orderTestId, FindingMicrobiologyPreliminaryResultsDTO result, Int32? instrumentId)
        {
            // GetById is expected to return the order test; a missing id leads to a null
            // dereference on the next line.
            var orderTest = _context.GetRepository<M2MOrderTest>().GetById(orderTestId);
            var entity = orderTest.MicrobiologyPreliminaryResult;
            if (entity == null)
            {
                // Linking through Parent ties the new record to this order test, and Insert
                // registers it so the BulkCommit below writes it.
                entity = new MicrobiologyPreliminaryResult
                {
                    Parent = orderTest
                };
                _context.Insert(entity);
            }

            // A null instrumentId leaves any instrument already stored on the record untouched, so
            // repeated calls without an instrument do not erase it.
            if (instrumentId.HasValue)
            {
                entity.InstrumentId = instrumentId;
            }

            // A freshly created record has no collection yet, so one is created before Any is
            // called on it.
            entity.M2MFindingMicrobiologyPreliminaryResults ??= new List<M2MFindingMicrobiologyPreliminaryResult>();

            //findings
            if (!entity.M2MFindingMicrobiologyPreliminaryResults.Any(f => f.FindingId == result.Finding.Id))
            {
                // The link points at the parent object rather than an id, so it can refer to a
                // preliminary record created earlier in this call that has not been saved yet.
                var m2MFindingMicrobiologyPreliminaryResult = new M2MFindingMicrobiologyPreliminaryResult
                {
                    FindingId = result.Finding.Id,
                    CultureQuantityId = result.CultureQuantityId,
                    MicrobiologyPreliminaryResult = entity,
                };

                _context.Insert(m2MFindingMicrobiologyPreliminaryResult);
            }

            // The commit runs even when no finding was added, so a change of instrument on its own
            // is still saved.
            _context.BulkCommit();
        }

        /// <summary>
        /// Adds one organism with its antibiotic results to the final result of an order test and
        /// creates the final result on first use. SlowGrowth is written only when the record is
        /// created; later calls keep the stored value. If the organism is already present, no
        /// antibiotics are added and the existing ones stay as they were.
        /// </summary>
        public void InsertFinalResult(Int32 orderTestId, OrganismMicrobiologyFinalResultDTO result, Int32? instrumentId)
        {
            var orderTest = _context.GetRepository<M2MOrderTest>().GetById(orderTestId);
            var entity = orderTest.MicrobiologyFinalResult;
            if (entity == null)
            {
                entity = new MicrobiologyFinalResult
                {
                    Parent = orderTest,
                    SlowGrowth = result.SlowGrowth
                };
                _context.Insert(entity);
            }

            if (instrumentId.HasValue)
            {
                entity.InstrumentId = instrumentId;
            }

            // A newly created final result has no organism collection yet, so an empty one is
            // created before the duplicate check.
            entity.Organisms ??= new List<M2MOrganismMicrobiologyFinalResult>();

            //organisms
            if (!entity.Organisms.Any(f => f.OrganismId == result.Organism.Id))
            {
                var m2MOrganismMicrobiologyFinalResult = new M2MOrganismMicrobiologyFinalResult
                {
                    OrganismId = result.Organism.Id,
                    CultureQuantityId = result.CultureQuantityId,
                    MicrobiologyFinalResult = entity
                };

                _context.Insert(m2MOrganismMicrobiologyFinalResult);

                //antibiotics
                foreach (var newAntibiotic in result.Antibiotics)
                {
                    // Each antibiotic row references the organism link object rather than its id,
                    // because the link has not been saved and has no key at this point.
                    var antibiotic = new M2MAntibioticM2MOrganismMicrobiologyFinalResult
                    {
                        AntibioticId = newAntibiotic.Antibiotic.Id,
                        Dossage = newAntibiotic.Dossage,
                        Mic = newAntibiotic.Mic,
                        M2MOrganismMicrobiologyFinalResult = m2MOrganismMicrobiologyFinalResult,
                        InterpretationType = newAntibiotic.InterpretationType
                    };

                    _context.Insert(antibiotic);
                }

                _context.BulkCommit();
            }
        }

        /// <summary>
        /// Ids are split into chunks and each chunk runs as its own projected Order query; the
        /// results are concatenated lazily, so the queries run only when the caller enumerates the
        /// sequence. An id with no matching order yields nothing.
        /// </summary>
        public IEnumerable<OrderMicrobiologyResultDTO> GetMicrobiologyResultsByOrderIds(IEnumerable<int> orderIds)
        {
            return orderIds.Split().SelectMany(chunks => _context.GetRepository<Domain.Data.Entities.OrderEntry.Order>().GetAll().Where(o => chunks.Contains(o.Id)).ProjectTo<OrderMicrobiologyResultDTO>(DataAccessMapper.Instance.ConfigurationProvider));
        }

        /// <summary>
        /// Sets the flag on a single order test and commits at once; GetById must find a row,
        /// because MicroFlag is set on it without a null check.
        /// </summary>
        public void SaveMicrobiologyResultFlag(Int32 orderTestId, String flag)
        {
            var m2mResult = _context.GetRepository<M2MOrderTest>().GetById(orderTestId);
            m2mResult.MicroFlag = flag;

            _context.Commit();
        }

        /// <summary>
        /// Writes many flags in one pass: the rows are loaded in chunks through GetAll(false), the
        /// form this file uses wherever loaded rows are changed, and one BulkCommit saves them all.
        /// </summary>
        public void SaveMicrobiologyResultFlag(Dictionary<Int32, String> orderTestFlags)
        {
            var m2mResults = orderTestFlags
                .Select(d => d.Key)
                .ToList()
                .Split()
                .SelectMany(chunks => _context.GetRepository<M2MOrderTest>().GetAll(false).Where(x => chunks.Contains(x.Id)));

            // The loop looks up each loaded row in the dictionary, so ids with no matching row are
            // ignored without error.
            foreach (var orderTest in m2mResults.ToList())
            {
                if (orderTestFlags.ContainsKey(orderTest.Id))
                {
                    orderTest.MicroFlag = orderTestFlags[orderTest.Id];
                }
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Finishes result entry for whole orders in four steps: test statuses, then order status
        /// with requisition job status, then flags, then documents. The first and third steps each
        /// commit on their own, so a failure in a later step leaves them saved.
        /// </summary>
        public void SaveResults(IEnumerable<OrderMicrobiologyResultDTO> orderDtos)
        {
            // The input is materialised once, because it is walked several times below and a lazy
            // sequence would be evaluated again each time.
            var ordersToUpdate = orderDtos.ToList();

            // Test statuses are written before the order status is recomputed, so UpdateStatus
            // sees the new test states.
            UpdateTestStatus(ordersToUpdate.SelectMany(o => o.Tests).ToList());

            //update order status
            foreach (var orderDto in ordersToUpdate)
            {
                // Built once and reused for every later order in the loop; it shares _context with
                // this class.
                _orderService ??= new OrderService(_context);

                _orderService.UpdateStatus(orderDto.OrderId);
                // Every order in the input is marked Completed at job level, whatever the states
                // of its tests.
                _orderService.UpdateOrderJobStatus(orderDto.OrderId, OrderRequisitionStatus.Completed);
            }

            var updateOrderTests = ordersToUpdate.SelectMany(x => x.Tests).ToList();

            //flag
            var orderTestFlags = updateOrderTests.ToDictionary(k => k.OrderTestId, v => v.MicroFlag);
            // The dictionary built above throws if two tests share an OrderTestId, so each test id
            // may appear only once across all posted orders. Example: tests 7 and 9 become {7:
            // flag, 9: flag} and are written in one commit.
            SaveMicrobiologyResultFlag(orderTestFlags);

            //documents
            var orderTestDocuments = new List<OrderTestDocumentDTO>();
            foreach (var orderTest in updateOrderTests)
            {
                // An empty DocumentIds list is still sent, since one entry is added for every
                // test.
                orderTestDocuments.Add(new OrderTestDocumentDTO { OrderTestId = orderTest.OrderTestId, Documents = orderTest.DocumentIds.ToList() });
            }

            // The list is empty only when the posted orders hold no tests; in that case the
            // document service is not created.
            if (orderTestDocuments.Any())
            {
                // Created on the shared _context like the order service and kept for reuse and
                // disposal.
                _documentService ??= new Common.DocumentService(_context);
                _documentService.UpdateDocumentM2MOrderTests(orderTestDocuments);
            }
        }

        /// <summary>
        /// Sets each test's status from its posted organisms and findings and commits once. Only
        /// rows returned by GetActives are touched, so ids it filters out are ignored. Example: a
        /// test with two organisms and no findings becomes PendingForRelease; a test with both
        /// lists empty becomes InProgress.
        /// </summary>
        public void UpdateTestStatus(IEnumerable<MicrobiologyResultTestDTO> resultsDto)
        {
            var results = resultsDto.ToList();
            var orderTestIds = results.Select(ot => ot.OrderTestId).ToList();

            var m2mOrderTests = orderTestIds
                .Split()
                .SelectMany(chunk => _context
                    .GetRepository<M2MOrderTest>()
                    .GetActives()
                    .Where(ot => chunk.Contains(ot.Id)))
                .ToList();

            foreach (var m2MOrderTest in m2mOrderTests)
            {
                // If the input lists the same order test twice, the first entry wins.
                var resultDto = results.FirstOrDefault(ot => ot.OrderTestId == m2MOrderTest.Id);
                if (resultDto is null)
                {
                    continue;
                }

                // A test with any organism or finding waits for release; one with neither stays in
                // progress.
                m2MOrderTest.Status = resultDto.Organisms.Any() || resultDto.Findings.Any() ? TestStatus.PendingForRelease : TestStatus.InProgress;
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Returns null both when the procedure is not linked to the order test and when it has no
        /// comment, so callers cannot tell these cases apart.
        /// </summary>
        public String GetProcedureComments(Int32 orderTestId, Int32 procedureId)
        {
            var result = _context.GetRepository<M2MProcedureM2MOrderTest>().GetAll().FirstOrDefault(x => x.M2MOrderTestId == orderTestId && x.ProcedureId == procedureId);

            return result?.Comment;
        }

        /// <summary>
        /// Does nothing when the procedure is not linked to the order test, since no link is
        /// created on demand; a null comments value is stored as null.
        /// </summary>
        public void SetProcedureComments(Int32 orderTestId, Int32 procedureId, String comments)
        {
            var m2mProcedureM2MOrderTest = _context.GetRepository<M2MProcedureM2MOrderTest>().GetAll(false).FirstOrDefault(x => x.M2MOrderTestId == orderTestId && x.ProcedureId == procedureId);
            if (m2mProcedureM2MOrderTest is null)
            {
                return;
            }

            m2mProcedureM2MOrderTest.Comment = comments;
            _context.Commit();
        }

        /// <summary>
        /// Lookup is by the pair of order test id and finding id; when no row matches, null is
        /// returned instead of a comment.
        /// </summary>
        public String GetPreliminaryFindingComments(Int32 orderTestId, Int32 findingId)
        {
            // The preliminary result shares its key with the order test, so the order test id
            // filters by parent id. The comment lives on the preliminary result, not on the
            // finding row.
            var result = _context.GetRepository<M2MFindingMicrobiologyPreliminaryResult>().GetAll().FirstOrDefault(x => x.MicrobiologyPreliminaryResultParentId == orderTestId && x.FindingId == findingId);

            return result?.MicrobiologyPreliminaryResult.Comment;
        }

        /// <summary>
        /// Ignores the call when the finding is absent, so this method cannot store a comment on a
        /// preliminary result that has no findings.
        /// </summary>
        public void SetPreliminaryFindingComments(Int32 orderTestId, Int32 findingId, String comments)
        {
            var m2mFindingMicrobiologyPreliminaryResult = _context.GetRepository<M2MFindingMicrobiologyPreliminaryResult>().GetAll(false).FirstOrDefault(x => x.MicrobiologyPreliminaryResultParentId == orderTestId && x.FindingId == findingId);
            if (m2mFindingMicrobiologyPreliminaryResult is null)
            {
                return;
            }

            // Setting the comment for one finding changes the comment shared by all findings of
            // the same preliminary result.
            m2mFindingMicrobiologyPreliminaryResult.MicrobiologyPreliminaryResult.Comment = comments;
            _context.Commit();
        }

        /// <summary>
        /// Returns null when the order test has no final result yet.
        /// </summary>
        public String GetFinalResultComments(Int32 orderTestId)
        {
            // The final result's Id is compared with the order test id, so it is keyed by its
            // parent order test.
            var result = _context.GetRepository<MicrobiologyFinalResult>().GetAll().FirstOrDefault(x => x.Id == orderTestId);

            return result?.Comment;
        }

        /// <summary>
        /// Writes only to an existing final result and never creates one, unlike UpdateFinalResult.
        /// </summary>
        public void SetFinalResultComments(Int32 orderTestId, String comments)
        {
            var m2mMicrobiologyFinalResult = _context.GetRepository<MicrobiologyFinalResult>().GetAll(false).FirstOrDefault(x => x.Id == orderTestId);
            if (m2mMicrobiologyFinalResult is null)
            {
                return;
            }

            m2mMicrobiologyFinalResult.Comment = comments;
            _context.Commit();
        }

        /// <summary>
        /// The organism comment is a column on the organism link itself, so organisms of the same
        /// test keep separate comments, unlike preliminary findings.
        /// </summary>
        public String GetFinalResultOrganismComments(Int32 orderTestId, Int32 organismId)
        {
            var result = _context.GetRepository<M2MOrganismMicrobiologyFinalResult>().GetAll().FirstOrDefault(x => x.MicrobiologyFinalResultParentId == orderTestId && x.OrganismId == organismId);

            return result?.Comment;
        }

        /// <summary>
        /// The organism must already be attached to the final result; otherwise the call is
        /// ignored.
        /// </summary>
        public void SetFinalResultOrganismComments(Int32 orderTestId, Int32 organismId, String comments)
        {
            var m2mOrganismMicrobiologyFinalResult = _context.GetRepository<M2MOrganismMicrobiologyFinalResult>().GetAll(false).FirstOrDefault(x => x.MicrobiologyFinalResultParentId == orderTestId && x.OrganismId == organismId);
            if (m2mOrganismMicrobiologyFinalResult is null)
            {
                return;
            }

            m2mOrganismMicrobiologyFinalResult.Comment = comments;
            _context.Commit();
        }

        /// <summary>
        /// Keyed by the organism link's own Id rather than by order test and organism, so the
        /// caller must first know which organism link row the antibiotic belongs to.
        /// </summary>
        public String GetFinalResultOrganismAntibioticComments(Int32 organismFinalResultId, Int32 antibioticId)
        {
            var result = _context.GetRepository<M2MAntibioticM2MOrganismMicrobiologyFinalResult>().GetAll().FirstOrDefault(x => x.M2MOrganismMicrobiologyFinalResultId == organismFinalResultId && x.AntibioticId == antibioticId);

            return result?.Comment;
        }

        /// <summary>
        /// Follows the same no-op rule as the other setters when the antibiotic is not on that
        /// organism link.
        /// </summary>
        public void SetFinalResultOrganismAntibioticComments(Int32 organismFinalResultId, Int32 antibioticId, String comments)
        {
            var m2mAntibioticMMicrobiologyFinalResult = _context.GetRepository<M2MAntibioticM2MOrganismMicrobiologyFinalResult>().GetAll(false).FirstOrDefault(x => x.M2MOrganismMicrobiologyFinalResultId == organismFinalResultId && x.AntibioticId == antibioticId);
            if (m2mAntibioticMMicrobiologyFinalResult is null)
            {
                return;
            }

            m2mAntibioticMMicrobiologyFinalResult.Comment = comments;
            _context.Commit();
        }

        /// <summary>
        /// Writes the posted microbiology results, then recalculates status only for orders that
        /// have a test with a result-flag change. Example: tests of orders 5, 5 and 8, where only
        /// the two tests of order 5 changed their flag, lead to one recalculation, for order 5.
        /// </summary>
        public void Save(IEnumerable<MicrobiologyResultTestDTO> resultDtos)
        {
            var results = resultDtos.ToList();
            UpdateResults(results);

            // Only orders whose result flag changed get their status recalculated.
            var ordersToUpdate = results.Where(x => x.HasResultFlagChange).Select(x => x.OrderId).Distinct().ToList();

            // UpdateResults has already committed before this call, so the test changes stay saved
            // even if the status step fails.
            UpdateOrderStatus(ordersToUpdate);
        }

        /// <summary>
        /// The alpha counterpart of Save: it passes the alpha UpdateResults overload only entries
        /// that hold a result.
        /// </summary>
        public void Save(IEnumerable<ResultMicrobiologyAlphaDTO> resultDtos)
        {
            // Alpha results with no result value are dropped before saving, and their orders are
            // not recalculated.
            var results = resultDtos.Where(x => x.HasResult).ToList();
            // The overload of UpdateResults is chosen by the element type of the list, so this
            // call writes test runs rather than organisms and findings.
            UpdateResults(results);

            var ordersToUpdate = results.Where(x => x.HasResultFlagChange).Select(x => x.OrderId).Distinct().ToList();

            UpdateOrderStatus(ordersToUpdate);
        }

        /// <summary>
        /// For each given order, finds other orders of the same patient on the same calendar day
        /// that are not cancelled, not in excludeOrderIds and have at least one Micro test with
        /// final organisms. It then lists the names of tests whose organism results differ. One
        /// entry is produced per pair of orders with at least one differing test; pairs without a
        /// difference are left out.
        /// </summary>
        public IEnumerable<OrderMicrobiologyDistinctResultDTO> GetDistinctResults(IReadOnlyCollection<OrderMicrobiologyComparisonDTO> orders, IReadOnlyCollection<Int32> excludeOrderIds)
        {
            var currentOrderResults = new List<OrderMicrobiologyDistinctResultDTO>();
            foreach (var order in orders)
            {
                // The date is compared by year, month and day, so orders at 08:00 and 17:30 on the
                // same day match and the time part is ignored. One query runs per input order.
                var ordersToCompare = _context.GetRepository<Domain.Data.Entities.OrderEntry.Order>()
                    .GetAll()
                    .Where(x => x.OrderDate.Year == order.OrderDate.Year && x.OrderDate.Month == order.OrderDate.Month && x.OrderDate.Day == order.OrderDate.Day &&
                                x.PatientId == order.PatientId && !excludeOrderIds.Contains(x.Id)).Where(t => t.Status != OrderStatus.Cancelled)
                    .Where(t => t.Tests.Any(a => a.Test.Type == TestType.Micro && a.MicrobiologyFinalResult.Organisms.Any()));

                // The projection loads only test ids, names, organisms, culture quantities and
                // antibiotic interpretations, which is all the comparison reads; ToList runs the
                // query, and the comparison itself is done in memory.
                var orderToCompare = ordersToCompare
                    .Select(o => new
                                 {
                                     Code = o.CodeValue,
                                     Results = (o.Tests
                                                 .Where(t => t.Test.Type == TestType.Micro)
                                                 .Select(t => new ResultMicrobiologyComparisonDTO
                                                              {
                                                                  TestId = t.TestId,
                                                                  Name = t.Test.ShortName,
                                                                  Organisms = t.MicrobiologyFinalResult.Organisms.Select(or => new OrganismFinalResultComparisonDTO
                                                                                                                               {
                                                                                                                                   Id = or.Id,
                                                                                                                                   OrganismId = or.OrganismId,
                                                                                                                                   CultureQuantityId = or.CultureQuantityId,
                                                                                                                                   Antibiotics = or.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Select(a => new AntibioticFinalResultComparisonDTO
                                                                                                                                                                                                               {
                                                                                                                                                                                                                   Id = a.Id,
                                                                                                                                                                                                                   AntibioticId = a.AntibioticId,
                                                                                                                                                                                                                   InterpretationType = a.InterpretationType
                                                                                                                                                                                                               }).ToList()
                                                                                                                               }).ToList()
                                                              }
                                                            ).ToList()
                                       )
                                 }
                           ).ToList();

                foreach (var s in orderToCompare)
                {
                    // Calls the static overload below with the input order's tests first and the
                    // stored tests of the other order second.
                    var distinctResult = GetDistinctResults(order.Results, s.Results);
                    var distinctResultList = distinctResult.ToList();
                    if (distinctResultList.Any())
                    {
                        // OrderCode1 always holds the input order and OrderCode2 the order it was
                        // compared with.
                        currentOrderResults.Add(new OrderMicrobiologyDistinctResultDTO { OrderCode1 = order.Code, OrderCode2 = s.Code, DistinctTests = distinctResultList });
                    }
                }
            }

            return currentOrderResults;
        }

        /// <summary>
        /// Splits the ids into chunks and runs one projected query per chunk. A filter is composed
        /// onto the projected query, so it is evaluated as part of the same query. Unlike
        /// GetResultAlphaByOrderId, no result-type condition is applied, and the whole sequence is
        /// lazy until it is enumerated.
        /// </summary>
        public IEnumerable<ResultDTO> GetResultAlphaById(IEnumerable<Int32> resultIds, Expression<Func<ResultDTO, Boolean>> filter = null)
        {
            return resultIds.Split().SelectMany(chunk =>
            {
                if (filter == null)
                {
                    return _context.GetRepository<M2MOrderTest>().GetAll().Where(x => chunk.Contains(x.Id)).ProjectTo<ResultMicrobiologyAlphaDTO>(DataAccessMapper.Instance.ConfigurationProvider);
                }

                return _context.GetRepository<M2MOrderTest>()
                    .GetAll()
                    .Where(x => chunk.Contains(x.Id))
                    .ProjectTo<ResultMicrobiologyAlphaDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                    .Where(filter);
            });
        }

        /// <summary>
        /// Uses the same chunked, lazy pattern as GetResultAlphaById but matches on order id and
        /// keeps only tests whose ResultType is Alpha, so one order id can yield several results.
        /// </summary>
        public IEnumerable<ResultDTO> GetResultAlphaByOrderId(IEnumerable<Int32> orderIds, Expression<Func<ResultDTO, Boolean>> filter = null)
        {
            return orderIds.Split().SelectMany(chunk =>
            {
                if (filter == null)
                {
                    return _context.GetRepository<M2MOrderTest>()
                        .GetAll()
                        .Where(x => chunk.Contains(x.OrderId))
                        .Where(x => x.Test.ResultType == ResultType.Alpha)
                        .ProjectTo<ResultMicrobiologyAlphaDTO>(DataAccessMapper.Instance.ConfigurationProvider);
                }

                return _context.GetRepository<M2MOrderTest>()
                    .GetAll()
                    .Where(x => chunk.Contains(x.OrderId))
                    .Where(x => x.Test.ResultType == ResultType.Alpha)
                    .ProjectTo<ResultMicrobiologyAlphaDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                    .Where(filter);
            });
        }

        /// <summary>
        /// Never throws to the caller: any exception, including one from the clinical-range
        /// refresh, becomes an Exception entry holding the exception message. On success the result
        /// DTO has been updated in place and the returned validation result carries no errors.
        /// </summary>
        public ResultEntryValidationResult PostAndUpdateResult(OrderResultEditableDTO order, ResultEditableDTO result)
        {
            var validationResult = new ResultEntryValidationResult();
            try
            {
                // A result of any other editable type is reported as a run error through the catch
                // below, not thrown to the caller.
                if (result is not ResultMicrobiologyAlphaEditableDTO resultMicroAlpha)
                {
                    throw new InvalidOperationException("The result parameter could not be converter to ResultMicrobiologyAlphaEditableDTO");
                }

                PostEditResult(order, resultMicroAlpha, ref validationResult);
            }
            catch (Exception e)
            {
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.Exception, e.Message));
            }

            return validationResult;
        }

        public IEnumerable<ResultReleaseDTO> GetResultAlphaReleaseByOrderId(IEnumerable<Int32> orderIds, Expression<Func<ResultReleaseDTO, Boolean>> filter = null)
        {
            // Alpha results are released only when they are not cancelled and have a valid run.
            Expression<Func<M2MOrderTest, bool>> exp = x => !x.Cancelled && x.ValidRunId.HasValue && x.Test.ResultType == ResultType.Alpha;

            // Passes the predicate and the target DTO type to the base GetResultReleaseByOrderId
            // overload.
            return GetResultReleaseByOrderId<ResultReleaseMicrobiologyAlphaDTO>(orderIds, exp, filter);
        }

        /// <summary>
        /// Uses GetAll(false) with the same lazy, chunked projection as the other by-id lookups.
        /// </summary>
        public IEnumerable<MicrobiologyResultTestDetailsDTO> GetResultDetailsById(IEnumerable<Int32> resultIds)
        {
            return resultIds.Split().SelectMany(chunk => _context.GetRepository<M2MOrderTest>().GetAll(false).Where(x => chunk.Contains(x.Id)).ProjectTo<MicrobiologyResultTestDetailsDTO>(DataAccessMapper.Instance.ConfigurationProvider));
        }

        /// <summary>
        /// Recomputes the microbiology flag and clinical-range comment of an editable result in
        /// place. The stored flag text is parsed into ResultFlagMicro for the range logic and
        /// written back as text; a null or empty flag starts as null. A result without a Test is
        /// left unchanged.
        /// </summary>
        public static void CalculateFlag(ResultMicrobiologyEditableDTO result)
        {
            if (result.Test is null)
            {
                return;
            }

            // A separate range DTO is built so that the RefreshClinicalRange overload for
            // organisms and culture quantities is chosen; only the flag and the comment are copied
            // back.
            var entity = new ResultMicrobiologyClinicalRangeDTO
            {
                Test = result.Test,
                MicroFlag = String.IsNullOrEmpty(result.MicroFlag) ? null : result.MicroFlag.StringToValue<ResultFlagMicro>(),
                Organisms = result.Organisms,
                CultureQuantities = result.CultureQuantities
            };

            RefreshClinicalRange(entity);

            // If the refresh leaves the flag null, MicroFlag becomes null rather than an empty
            // string.
            result.MicroFlag = entity.MicroFlag?.ValueToString();
            result.ClinicalRangeComment = entity.ClinicalRangeComment;
        }

        /// <summary>
        /// Pairs the tests of both lists by TestId and returns the names of paired tests whose
        /// organism results differ. Example: lists with tests {10, 11} and {11, 12} pair only test
        /// 11, so at most one name can come back.
        /// </summary>
        public static IEnumerable<String> GetDistinctResults(IReadOnlyCollection<ResultMicrobiologyComparisonDTO> results, IReadOnlyCollection<ResultMicrobiologyComparisonDTO> toCompareResults)
        {
            // Tests are paired by TestId. A test present in only one of the orders is never
            // reported, only tests whose organism results differ.
            var currentResults = new List<String>();

            // Join keeps duplicates: a TestId that appears twice in one list yields one pair per
            // combination, so the same name can be added more than once.
            var comparisons = results
                .Join(toCompareResults, t => new { T = t.TestId }, m => new { T = m.TestId }, (t, m) => new { t, m }).ToList();

            foreach (var comparison in comparisons)
            {
                // The other order's organisms are passed as the first argument and the current
                // order's as the second.
                if (!CompareOrganismResult(comparison.m.Organisms.ToList(), comparison.t.Organisms.ToList()))
                {
                    // The name is taken from the current list, not from the compared one.
                    currentResults.Add(comparison.t.Name);
                }
            }

            return currentResults;
        }

        /// <summary>
        /// Same chunked, lazy projection as GetResultAlphaById, but into MicrobiologyResultTestDTO.
        /// </summary>
        public override IEnumerable<ResultDTO> GetResultById(IEnumerable<int> resultIds, Expression<Func<ResultDTO, bool>> filter = null)
        {
            return resultIds.Split().SelectMany(chunk =>
            {
                if (filter == null)
                {
                    return _context.GetRepository<M2MOrderTest>().GetAll().Where(x => chunk.Contains(x.Id)).ProjectTo<MicrobiologyResultTestDTO>(DataAccessMapper.Instance.ConfigurationProvider);
                }

                return _context.GetRepository<M2MOrderTest>()
                    .GetAll()
                    .Where(x => chunk.Contains(x.Id))
                    .ProjectTo<MicrobiologyResultTestDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                    .Where(filter);
            });
        }

        /// <summary>
        /// Restricts the tests to ResultType.Microbiology and passes the predicate and target DTO
        /// type to the base GetResultByOrderId overload.
        /// </summary>
        public override IEnumerable<ResultDTO> GetResultByOrderId(IEnumerable<int> orderIds, Expression<Func<ResultDTO, bool>> filter = null)
        {
            Expression<Func<M2MOrderTest, bool>> exp = x => x.Test.ResultType == ResultType.Microbiology;

            return GetResultByOrderId<MicrobiologyResultTestDTO>(orderIds, exp, filter);
        }

        public override IEnumerable<ResultReleaseDTO> GetResultReleaseByOrderId(IEnumerable<Int32> orderIds, Expression<Func<ResultReleaseDTO, Boolean>> filter = null)
        {
            // A microbiology test can be released with either final organisms or preliminary
            // findings; an empty final or preliminary record does not count.
            Expression<Func<M2MOrderTest, bool>> exp = x => !x.Cancelled &&
                                                            x.Test.ResultType == ResultType.Microbiology &&
                                                            ((x.MicrobiologyFinalResult != null && x.MicrobiologyFinalResult.Organisms.Any()) ||
                                                             (x.MicrobiologyPreliminaryResult != null && x.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Any()));

            return GetResultReleaseByOrderId<ResultReleaseMicrobiologyDTO>(orderIds, exp, filter);
        }

        protected override Boolean ValidateRelease(M2MOrderTest m2MOrderTest)
        {
            //Microbiology should have at least final or preliminary result
            if (m2MOrderTest.Test.ResultType != ResultType.Microbiology)
            {
                // Tests that are not microbiology need a valid run with a non-empty result.
                return m2MOrderTest.ValidRun is not null && !String.IsNullOrEmpty(m2MOrderTest.ValidRun.Result);
            }

            // A missing final result makes this comparison null rather than true, so the check
            // falls through to the preliminary result. Example: no final result and two findings
            // returns true from the next check.
            if (m2MOrderTest.MicrobiologyFinalResult?.Organisms.Any() == true)
            {
                return true;
            }

            if (m2MOrderTest.MicrobiologyPreliminaryResult?.M2MFindingMicrobiologyPreliminaryResults.Any() == true)
            {
                return true;
            }

            // Reached when neither record exists or the existing ones hold no organisms and no
            // findings.
            return false;
        }

        /// <summary>
        /// Starts from a new ResultEntryValidationResult and returns it with any errors that were
        /// found.
        /// </summary>
        public static ResultEntryValidationResult Validate(ResultMicrobiologyAlphaEditableDTO result, String resultValue)
        {
            var validationResult = new ResultEntryValidationResult();

            Validate(result, resultValue, ref validationResult);

            return validationResult;
        }

        /// <summary>
        /// Adds errors to the passed validation result instead of replacing it, so errors from
        /// earlier steps stay in place; HasErrors is only ever set to true here.
        /// </summary>
        public static Boolean Validate(ResultMicrobiologyAlphaEditableDTO result, String resultValue, ref ResultEntryValidationResult validationResult)
        {
            // An empty value passes validation, so critical and released-change checks apply only
            // to entered values.
            if (String.IsNullOrEmpty(resultValue))
            {
                return true;
            }

            // Both checks run even when the first fails, so every error found is collected.
            var validationResultOk = true;
            //Critical Validation

            if (!ValidationCriticalResult(result, resultValue))
            {
                validationResult.HasErrors = true;
                // The critical error carries an empty message, so the error kind alone identifies
                // it.
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.CriticalResult, String.Empty));

                validationResultOk = false;
            }

            //Released Changes Validation
            if (!ValidationReleasedChanges(result, resultValue))
            {
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.ReleasedChanged, String.Empty));

                validationResultOk = false;
            }

            return validationResultOk;
        }

        /// <summary>
        /// Returns true when the value is acceptable. If the result does not allow critical
        /// additional information, the check always passes; otherwise a value whose best alpha
        /// range gives flag P1 fails.
        /// </summary>
        public static Boolean ValidationCriticalResult(ResultMicrobiologyAlphaEditableDTO result, String resultValue)
        {
            if (!result.AllowCriticalAdditionalInfo)
            {
                return true;
            }

            // The input is built from the editable result, but with the entered value in place of
            // the stored Result.
            return !HasCriticalData(new ResultCriticalDataDTO
            {
                ResultType = result.ResultType,
                Symbol = result.Symbol,
                Result = resultValue,
                Gender = result.PatientGender,
                Age = result.PatientAge,
                ResultScale = result.ResultScale,
                Test = result.Test
            });
        }

        public static Boolean ValidationReleasedChanges(ResultMicrobiologyAlphaEditableDTO result, String resultValue)
        {
            // Results that have not been released can be changed freely; a released result must
            // keep the same value.
            if (!result.Released)
            {
                return true;
            }

            // IsSameResult decides what counts as the same value; any other value on a released
            // result fails this check.
            return result.IsSameResult(resultValue);
        }

        /// <summary>
        /// Works out the flag an alpha value would get by running it through
        /// RefreshClinicalRangeAlpha on a temporary DTO, then asks whether that flag is critical.
        /// The temporary DTO is discarded, so the caller's objects do not change.
        /// </summary>
        public static Boolean HasCriticalData(ResultCriticalDataDTO result)
        {
            var resultCriticalDataDto = new ResultClinicalRangeDTO
            {
                ResultType = result.ResultType,
                Symbol = result.Symbol,
                Result = result.Result,
                Gender = result.Gender,
                Age = result.Age,
                ClinicalRanges = result.Test
            };

            RefreshClinicalRangeAlpha(resultCriticalDataDto);

            // When no range matches, the refresh clears Flag to an empty string, and the overload
            // below then returns false.
            return HasCriticalData(result.ResultType, resultCriticalDataDto.Flag);
        }

        /// <summary>
        /// Parses the flag text into ResultFlagAlpha and compares it with P1; a null or empty flag
        /// returns false before any parsing.
        /// </summary>
        public static Boolean HasCriticalData(ResultType resultType, String flag)
        {
            if (String.IsNullOrEmpty(flag))
            {
                return false;
            }

            // Only an alpha result with flag P1 counts as critical.
            if (resultType == ResultType.Alpha && flag.StringToValue<ResultFlagAlpha>() == ResultFlagAlpha.P1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only ResultType.Alpha results are refreshed; any other type is returned unchanged.
        /// </summary>
        public static void RefreshUnitAndRange(ResultClinicalRangeDTO resultClinicalRange)
        {
            if (resultClinicalRange.ResultType != ResultType.Alpha)
            {
                return;
            }

            RefreshClinicalRangeAlpha(resultClinicalRange);

            resultClinicalRange.ReferenceRange = resultClinicalRange.ReferenceRange;
            resultClinicalRange.MeasuringUnit = resultClinicalRange.MeasuringUnit;
            resultClinicalRange.ClinicalRangeComment = resultClinicalRange.ClinicalRangeComment;
        }

        /// <summary>
        /// Sets empty strings, not null. ReferenceRange, SpecialResult and ClinicalRangeComment are
        /// left as they were; the no-match branch of RefreshClinicalRangeAlpha clears
        /// ReferenceRange itself.
        /// </summary>
        private static void ClearResult(ResultClinicalRangeDTO result)
        {
            result.Flag = String.Empty;
            result.ReportAs = String.Empty;
            result.CutOff = String.Empty;
            result.AlphaResultCode = String.Empty;
        }

        /// <summary>
        /// Treats the lists as equal when the number of pairs matching on antibiotic id and
        /// interpretation equals the size of toCompareAntibiotics. Example: antibiotics {(3, S),
        /// (4, R)} against toCompare {(3, S), (4, S)} give one match for two entries, so the lists
        /// differ.
        /// </summary>
        private static Boolean CompareAntibiotic(IReadOnlyCollection<AntibioticFinalResultComparisonDTO> antibiotics, IReadOnlyCollection<AntibioticFinalResultComparisonDTO> toCompareAntibiotics)
        {
            var numberResults = toCompareAntibiotics?.Count ?? 0;
            // If the list to compare is null, the count falls back to the size of the other list
            // while numberResults is zero, so the result is equal only when that list is empty as
            // well.
            var count = toCompareAntibiotics?.Join(antibiotics, t => new { T = t.AntibioticId, TI = t.InterpretationType }, m => new { T = m.AntibioticId, TI = m.InterpretationType }, (t, m) => new { t, m }
            ).Count() ?? antibiotics.Count;

            return numberResults == count;
        }

        /// <summary>
        /// Matches organisms on organism id plus culture quantity, so the same organism with a
        /// different quantity counts as a difference. Example: toCompare {(A, q1), (B, q2)} against
        /// {(A, q1), (B, q3)} joins one pair for two entries and returns false. The antibiotics of
        /// each pair are checked only when the pair count equals the size of toCompareOrganisms.
        /// </summary>
        private static Boolean CompareOrganismResult(IReadOnlyCollection<OrganismFinalResultComparisonDTO> organisms, IReadOnlyCollection<OrganismFinalResultComparisonDTO> toCompareOrganisms)
        {
            var resultLists = toCompareOrganisms
                .Join(organisms, t => new { T = t.OrganismId, TC = t.CultureQuantityId }, m => new { T = m.OrganismId, TC = m.CultureQuantityId }, (t, m) => new { t, m }).ToList();

            if (resultLists.Count != toCompareOrganisms.Count)
            {
                return false;
            }

            // All stops at the first pair whose antibiotics differ; when toCompareOrganisms is
            // empty there are no pairs and the lists count as equal.
            return resultLists.All(results => CompareAntibiotic(results.m.Antibiotics.ToList(), results.t.Antibiotics.ToList()));
        }

        /// <summary>
        /// Recomputes the clinical-range fields of the alpha result in place through the alpha
        /// overload of RefreshClinicalRange.
        /// </summary>
        private void PostEditResult(OrderResultEditableDTO order, ResultMicrobiologyAlphaEditableDTO result, ref ResultEntryValidationResult validationResult)
        {
            RefreshClinicalRange(result);
        }

        /// <summary>
        /// Picks the best microbiology range from the test's ranges, organisms and culture
        /// quantities, and updates flag and comment only when the flag would change. Example:
        /// stored flag X and best-range flag Y replace both flag and comment with Y's values;
        /// stored X with best-range X leaves an edited comment in place.
        /// </summary>
        private static void RefreshClinicalRange(ResultMicrobiologyClinicalRangeDTO result)
        {
            // A null best range yields a null flag and comment, which clears a flag that was set
            // before.
            var resultClinicRange = MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges.ClinicalRangeMicrobiologyServices
                .GetBestMicrobiologyClinicalRange(result.Test.ClinicalRangesMicro, result.Organisms, result.CultureQuantities);

            // The flag and comment are replaced only when the best range's flag differs from the
            // current one. When both are null nothing changes, so a comment already set is kept.
            if (!Equals(result.MicroFlag, resultClinicRange?.Flag) && !(result.MicroFlag is null && resultClinicRange?.Flag is null))
            {
                result.MicroFlag = resultClinicRange?.Flag;
                result.ClinicalRangeComment = resultClinicRange?.ReportComment;
            }
        }

        /// <summary>
        /// Copies the editable result into a ResultClinicalRangeDTO, refreshes it and copies eight
        /// fields back. Gender, age, symbol and scale only flow in. A result without a Test is left
        /// unchanged.
        /// </summary>
        private static void RefreshClinicalRange(ResultMicrobiologyAlphaEditableDTO result)
        {
            if (result.Test is null)
            {
                return;
            }

            ResultClinicalRangeDTO entity = new()
            {
                ResultType = result.ResultType,
                ReferenceRange = result.ReferenceRange,
                MeasuringUnit = result.MeasuringUnit,
                Symbol = result.Symbol,
                Result = result.Result,
                Flag = result.Flag,
                ReportAs = result.ReportAs,
                CutOff = result.CutOff,
                Gender = result.PatientGender,
                Age = result.PatientAge,
                ResultScale = result.ResultScale,
                ClinicalRangeComment = result.ClinicalRangeComment,
                ClinicalRanges = result.Test
            };

            RefreshClinicalRangeAlpha(entity);

            // When a range matches, ReportAs and CutOff come back as they were copied in, because
            // RefreshClinicalRangeAlpha only clears them; they change only when the value is empty
            // or no range matches.
            result.ReferenceRange = entity.ReferenceRange;
            result.MeasuringUnit = entity.MeasuringUnit;
            result.SpecialResult = entity.SpecialResult;
            result.Flag = entity.Flag;
            result.ReportAs = entity.ReportAs;
            result.CutOff = entity.CutOff;
            result.ClinicalRangeComment = entity.ClinicalRangeComment;
            result.AlphaResultCode = entity.AlphaResultCode;

        }

        /// <summary>
        /// Derives the display fields of an alpha result from the best alpha range for its value.
        /// An empty value clears the flag, report-as, cut-off and code but keeps the reference
        /// range and the old comment.
        /// </summary>
        public static void RefreshClinicalRangeAlpha(ResultClinicalRangeDTO result)
        {
            // The unit is always N/A for alpha results, even when the result is empty or no range
            // matches.
            result.MeasuringUnit = "N/A";

            if (String.IsNullOrEmpty(result.Result))
            {
                ClearResult(result);
                return;
            }

            // When no range matches, the flag, report-as, cut-off, code and reference range are
            // cleared. SpecialResult and ClinicalRangeComment keep their old values.
            var resultClinicRange = ClinicalRangeAlphaMicroServices.GetBestAlphaClinicalRange(result.ClinicalRanges.ClinicalRangesAlphaMicro, result.Result);

            if (resultClinicRange is not null)
            {
                // SpecialResult takes the range's own result value, which can differ from the
                // value that was entered.
                result.SpecialResult = resultClinicRange.Result;
                // The flag enum is stored as text through ValueToString; HasCriticalData parses it
                // back with StringToValue.
                result.Flag = resultClinicRange.Flag.ValueToString();
                result.ReferenceRange = resultClinicRange.ReferenceRange;
                result.ClinicalRangeComment = resultClinicRange.ReportComment;
                // The matching range id is stored as text using the invariant culture, so the code
                // does not depend on the server's culture.
                result.AlphaResultCode = resultClinicRange.Id.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                ClearResult(result);
                result.ReferenceRange = String.Empty;
            }
        }

        /// <summary>
        /// Syncs the antibiotics of one existing organism link with the input. Example: stored {1,
        /// 2, 3} and posted {2, 3, 4} delete 1, add 4 and update 2 and 3 with the posted dosage,
        /// interpretation, MIC and comments.
        /// </summary>
        private void UpdateAntibiotics(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult, OrganismMicrobiologyFinalResultDTO organismMicrobiologyFinalResultDto)
        {
            // A record loaded without antibiotics gets an empty list, so every posted antibiotic
            // becomes an insert.
            organismMicrobiologyFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults ??= new List<M2MAntibioticM2MOrganismMicrobiologyFinalResult>();

            // Stored ids come from AntibioticId and posted ids from Antibiotic.Id, so rows are
            // compared by antibiotic, not by link row id.
            var m2MAntibioticM2MOrganismMicrobiologyFinalResultsIds = organismMicrobiologyFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Select(x => x.AntibioticId).ToList();
            var newIds = organismMicrobiologyFinalResultDto.Antibiotics.Select(x => x.Antibiotic.Id).ToList();

            // Antibiotics are synced by id: ids only in the input are added, ids only on the
            // record are deleted, and shared ids are updated in place. Duplicate ids in either
            // list make SingleOrDefault throw.
            var insertIds = newIds.Except(m2MAntibioticM2MOrganismMicrobiologyFinalResultsIds).ToList();
            var removeIds = m2MAntibioticM2MOrganismMicrobiologyFinalResultsIds.Except(newIds).ToList();
            var updateIds = m2MAntibioticM2MOrganismMicrobiologyFinalResultsIds.Where(newIds.Contains).ToList();

            foreach (var removeId in removeIds)
            {
                var m2mAntibioticM2MOrganismMicrobiologyFinalResult =
                    organismMicrobiologyFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults.SingleOrDefault(x => x.AntibioticId == removeId);
                if (m2mAntibioticM2MOrganismMicrobiologyFinalResult != null)
                {
                    // The row is handed to the context for deletion; the change is written by the
                    // BulkCommit in UpdateResults.
                    _context.Delete(m2mAntibioticM2MOrganismMicrobiologyFinalResult);
                }
            }

            foreach (var insertId in insertIds)
            {
                var antibiotic = organismMicrobiologyFinalResultDto.Antibiotics.SingleOrDefault(x => x.Antibiotic.Id == insertId);

                if (antibiotic is not null)
                {
                    // New rows are added to the parent's collection rather than passed to
                    // _context.Insert, and are written by the later BulkCommit in UpdateResults.
                    organismMicrobiologyFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Add(
                        new M2MAntibioticM2MOrganismMicrobiologyFinalResult
                        {
                            AntibioticId = insertId,
                            Dossage = antibiotic.Dossage,
                            InterpretationType = antibiotic.InterpretationType,
                            Mic = antibiotic.Mic,
                            Comment = antibiotic.Comments,
                            Active = true
                        });
                }
            }

            foreach (var updateId in updateIds)
            {
                var organismMFinalResult =
                    organismMicrobiologyFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults.SingleOrDefault(x => x.AntibioticId == updateId);

                var organismMFinalResultDto =
                    organismMicrobiologyFinalResultDto.Antibiotics.SingleOrDefault(x => x.Antibiotic.Id == updateId);

                if (organismMFinalResult is not null && organismMFinalResultDto is not null)
                {
                    organismMFinalResult.Dossage = organismMFinalResultDto.Dossage;
                    organismMFinalResult.InterpretationType = organismMFinalResultDto.InterpretationType;
                    organismMFinalResult.Mic = organismMFinalResultDto.Mic;
                    organismMFinalResult.Comment = organismMFinalResultDto.Comments;
                }
            }
        }

        /// <summary>
        /// Syncs collection-site links by CollectionSiteId: unknown ids are linked, ids no longer
        /// posted are deleted, and nothing else changes. An empty posted list removes every link.
        /// </summary>
        private void UpdateCollectionSites(M2MOrderTest orderTest, MicrobiologyResultTestDTO result)
        {
            orderTest.CollectionSites ??= new List<MicrobiologyOrderCollectionSite>();

            var m2MOrderTestCollectionSitesIds = orderTest.CollectionSites.Select(x => x.CollectionSiteId).ToList();
            var newIds = result.CollectionSites.Select(x => x.Id).ToList();

            var insertIds = newIds.Except(m2MOrderTestCollectionSitesIds).ToList();
            var removeIds = m2MOrderTestCollectionSitesIds.Except(newIds).ToList();

            foreach (var removeId in removeIds)
            {
                var m2MOrderTestCollectionSite = orderTest.CollectionSites.SingleOrDefault(x => x.CollectionSiteId == removeId);
                if (m2MOrderTestCollectionSite is not null)
                {
                    _context.Delete(m2MOrderTestCollectionSite);
                }
            }

            foreach (var insertId in insertIds)
            {
                // OrderTestId is taken from the loaded row, so the new link refers to an order
                // test that already exists.
                orderTest.CollectionSites.Add(new MicrobiologyOrderCollectionSite { OrderTestId = orderTest.Id, CollectionSiteId = insertId, Active = true });
            }
        }

        /// <summary>
        /// Called for every posted test in UpdateResults, not only when something on the final
        /// result changed.
        /// </summary>
        private void UpdateFinalResult(M2MOrderTest orderTest, MicrobiologyResultTestDTO result)
        {
            // The final and preliminary results are always created if missing, even when the input
            // holds no organisms or findings.
            orderTest.MicrobiologyFinalResult ??= new MicrobiologyFinalResult { Parent = orderTest, Active = true };
            // These three fields are written for every posted test, so a null comment in the input
            // replaces the stored one.
            orderTest.MicrobiologyFinalResult.SlowGrowth = result.SlowGrowth;
            orderTest.MicrobiologyFinalResult.Comment = result.FinalResultComment;
            orderTest.MicrobiologyFinalResult.RemindMeLaterFlag = result.RemindMeLaterFlag;

            // Organisms are rewritten only when the input marks an organism change; comment, slow
            // growth and reminder flag are always overwritten.
            if (result.HasOrganismChange)
            {
                UpdateOrganisms(orderTest, result);
            }
        }

        /// <summary>
        /// Syncs organisms by OrganismId in the same add, delete and update pattern as antibiotics.
        /// A new organism is added with its antibiotics built inline; an existing one has its
        /// culture quantity and comment replaced and its antibiotics synced through
        /// UpdateAntibiotics.
        /// </summary>
        private void UpdateOrganisms(M2MOrderTest orderTest, MicrobiologyResultTestDTO result)
        {
            orderTest.MicrobiologyFinalResult.Organisms ??= new List<M2MOrganismMicrobiologyFinalResult>();

            var m2MOrganismMicrobiologyFinalResultsIds = orderTest.MicrobiologyFinalResult.Organisms.Select(x => x.OrganismId).ToList();
            // Duplicate organism ids in the input make the SingleOrDefault lookups below throw, so
            // each organism may appear only once per test.
            var newIds = result.Organisms.Select(x => x.Organism.Id).ToList();

            var insertIds = newIds.Except(m2MOrganismMicrobiologyFinalResultsIds).ToList();
            var removeIds = m2MOrganismMicrobiologyFinalResultsIds.Except(newIds).ToList();
            var updateIds = m2MOrganismMicrobiologyFinalResultsIds.Where(newIds.Contains).ToList();

            foreach (var removeId in removeIds)
            {
                var m2MOrganismMicrobiologyFinalResult = orderTest.MicrobiologyFinalResult.Organisms.SingleOrDefault(x => x.OrganismId == removeId);
                if (m2MOrganismMicrobiologyFinalResult is not null)
                {
                    _context.Delete(m2MOrganismMicrobiologyFinalResult);
                }
            }

            foreach (var insertId in insertIds)
            {
                var organism = result.Organisms.SingleOrDefault(x => x.Organism.Id == insertId);

                if (organism is not null)
                {
                    // The new link is both added to the collection and given
                    // MicrobiologyFinalResult, and each inline antibiotic is marked Active when it
                    // is created.
                    orderTest.MicrobiologyFinalResult.Organisms.Add(
                        new M2MOrganismMicrobiologyFinalResult
                        {
                            OrganismId = insertId,
                            Comment = organism.Comments,
                            MicrobiologyFinalResult = orderTest.MicrobiologyFinalResult,
                            CultureQuantityId = organism.CultureQuantityId,
                            M2MAntibioticM2MOrganismMicrobiologyFinalResults = organism.Antibiotics.Select(x => new M2MAntibioticM2MOrganismMicrobiologyFinalResult
                                                                                                                {
                                                                                                                    AntibioticId = x.Antibiotic.Id,
                                                                                                                    Dossage = x.Dossage,
                                                                                                                    InterpretationType = x.InterpretationType,
                                                                                                                    Mic = x.Mic,
                                                                                                                    Comment = x.Comments,
                                                                                                                    Active = true
                                                                                                                }).ToList(),
                            Active = true
                        });
                }
            }

            foreach (var updateId in updateIds)
            {
                var organismMFinalResult = orderTest.MicrobiologyFinalResult.Organisms.SingleOrDefault(x => x.OrganismId == updateId);
                var organismMFinalResultDto = result.Organisms.SingleOrDefault(x => x.Organism.Id == updateId);

                if (organismMFinalResult is not null && organismMFinalResultDto is not null)
                {
                    organismMFinalResult.CultureQuantityId = organismMFinalResultDto.CultureQuantityId;
                    organismMFinalResult.Comment = organismMFinalResultDto.Comments;

                    // Antibiotics of kept organisms are synced only here; organisms that are new
                    // in this call take theirs from the inline list above.
                    UpdateAntibiotics(organismMFinalResult, organismMFinalResultDto);
                }
            }
        }

        /// <summary>
        /// Creates the preliminary record if missing and always writes its comment; findings are
        /// synced only when the input marks a finding change. Example: stored findings {5, 6} and
        /// posted {6, 7} delete 5, add 7 and update the culture quantity of 6.
        /// </summary>
        private void UpdatePreliminaryResult(M2MOrderTest orderTest, MicrobiologyResultTestDTO result)
        {
            // Created even for a test without findings, so the comment can still be written.
            orderTest.MicrobiologyPreliminaryResult ??= new MicrobiologyPreliminaryResult { Parent = orderTest, Active = true };
            orderTest.MicrobiologyPreliminaryResult.Comment = result.PreliminaryResultComment;

            // The comment is saved even when the findings are left unchanged.
            if (!result.HasFindingChange)
            {
                return;
            }

            // Needed only past the early return, because findings are not touched otherwise.
            orderTest.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults ??= new List<M2MFindingMicrobiologyPreliminaryResult>();

            var m2MFindingMicrobiologyPreliminaryResultsIds = orderTest.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Select(x => x.FindingId).ToList();
            var newIds = result.Findings.Select(x => x.Finding.Id).ToList();

            var insertIds = newIds.Except(m2MFindingMicrobiologyPreliminaryResultsIds).ToList();
            var removeIds = m2MFindingMicrobiologyPreliminaryResultsIds.Except(newIds).ToList();
            var updateIds = m2MFindingMicrobiologyPreliminaryResultsIds.Where(newIds.Contains).ToList();

            foreach (var removeId in removeIds)
            {
                var m2MMicrobiologyFindingPreliminaryResult =
                    orderTest.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.SingleOrDefault(x => x.FindingId == removeId);
                if (m2MMicrobiologyFindingPreliminaryResult is not null)
                {
                    _context.Delete(m2MMicrobiologyFindingPreliminaryResult);
                }
            }

            foreach (var insertId in insertIds)
            {
                var finding = result.Findings.SingleOrDefault(x => x.Finding.Id == insertId);

                if (finding is not null)
                {
                    orderTest.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Add(
                        new M2MFindingMicrobiologyPreliminaryResult
                        {
                            MicrobiologyPreliminaryResult = orderTest.MicrobiologyPreliminaryResult,
                            FindingId = insertId,
                            CultureQuantityId = finding.CultureQuantityId,
                            Active = true
                        });
                }
            }

            foreach (var updateId in updateIds)
            {
                var findingMFinalResult = orderTest.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.SingleOrDefault(x => x.FindingId == updateId);
                var findingMFinalResultDto = result.Findings.SingleOrDefault(x => x.Finding.Id == updateId);

                if (findingMFinalResult is not null && findingMFinalResultDto is not null)
                {
                    // Only the culture quantity is synced for existing findings; findings carry no
                    // comment of their own.
                    findingMFinalResult.CultureQuantityId = findingMFinalResultDto.CultureQuantityId;
                }
            }
        }

        /// <summary>
        /// Syncs procedure links by ProcedureId. For new and kept procedures the employee, action
        /// date and comment come from the input; a procedure without an employee stores a null
        /// EmployeeId.
        /// </summary>
        private void UpdateProcedures(M2MOrderTest orderTest, MicrobiologyResultTestDTO result)
        {
            orderTest.M2MProcedureM2MOrderTests ??= new List<M2MProcedureM2MOrderTest>();

            var m2MProcedureM2MOrderTestsIds = orderTest.M2MProcedureM2MOrderTests.Select(x => x.ProcedureId).ToList();
            var newIds = result.Procedures.Select(x => x.Procedure.Id).ToList();

            var insertIds = newIds.Except(m2MProcedureM2MOrderTestsIds).ToList();
            var removeIds = m2MProcedureM2MOrderTestsIds.Except(newIds).ToList();
            var updateIds = m2MProcedureM2MOrderTestsIds.Where(newIds.Contains).ToList();

            foreach (var removeId in removeIds)
            {
                var m2mProcedureM2MOrderTests = orderTest.M2MProcedureM2MOrderTests.SingleOrDefault(x => x.ProcedureId == removeId);
                if (m2mProcedureM2MOrderTests is not null)
                {
                    _context.Delete(m2mProcedureM2MOrderTests);
                }
            }

            foreach (var insertId in insertIds)
            {
                var procedureM2mFinalResult = result.Procedures.SingleOrDefault(x => x.Procedure.Id == insertId);

                if (procedureM2mFinalResult is not null)
                {
                    orderTest.M2MProcedureM2MOrderTests.Add(
                        new M2MProcedureM2MOrderTest
                        {
                            M2MOrderTestId = orderTest.Id,
                            ProcedureId = insertId,
                            EmployeeId = procedureM2mFinalResult.Employee?.Id,
                            ActionDate = procedureM2mFinalResult.ActionDate,
                            Comment = procedureM2mFinalResult.Comments,
                            Active = true
                        });
                }
            }

            foreach (var updateId in updateIds)
            {
                var m2mProcedureM2MOrderTest = orderTest.M2MProcedureM2MOrderTests.SingleOrDefault(x => x.ProcedureId == updateId);
                var procedureM2mFinalResultDto = result.Procedures.SingleOrDefault(x => x.Procedure.Id == updateId);

                if (m2mProcedureM2MOrderTest is not null && procedureM2mFinalResultDto is not null)
                {
                    // The kept row is overwritten field by field, so a posted null comment
                    // replaces the stored one.
                    m2mProcedureM2MOrderTest.EmployeeId = procedureM2mFinalResultDto.Employee?.Id;
                    m2mProcedureM2MOrderTest.ActionDate = procedureM2mFinalResultDto.ActionDate;
                    m2mProcedureM2MOrderTest.Comment = procedureM2mFinalResultDto.Comments;
                }
            }
        }

        /// <summary>
        /// Writes alpha results as runs. For each loaded test with a posted run, a run id of 0
        /// creates a new run; any other id selects an existing run as the valid run. The run's
        /// values, critical and additional info, unit, range, code and comments are then
        /// overwritten, and one BulkCommit saves the batch.
        /// </summary>
        private void UpdateResults(IReadOnlyCollection<ResultMicrobiologyAlphaDTO> results)
        {
            // Read once, so every new run in this batch gets the same entry time, taken from the
            // server and not from the local clock.
            DateTime utcNow = _context.GetUTCServerTime();
            // Rows are loaded once for all input ids; posted ids without a row are skipped, since
            // the loop runs only over loaded rows.
            foreach (var m2mResult in _context.GetRepository<M2MOrderTest>().GetById(results.Select(x => x.Id)).ToList())
            {
                // Results without a valid run are skipped; SingleOrDefault throws if two entries
                // share the same id and both have a run.
                var result = results.SingleOrDefault(x => x.Id == m2mResult.Id && x.ValidRun is not null);
                if (result is null)
                {
                    continue;
                }

                //new run
                if (result.ValidRun.Id == 0)
                {
                    // RunNumber is always 1 here, even when earlier runs exist for the same test.
                    TestRun testRun = new TestRun { ResultEnteredDate = utcNow, RunNumber = 1, IsTheOne = true, ParentId = result.Id };

                    // Only one run may be marked IsTheOne, because the lookup below uses Single on
                    // that flag; clearing the older runs first keeps that rule before the new run
                    // is added.
                    foreach (var run in m2mResult.Runs)
                    {
                        run.IsTheOne = false;
                    }

                    // The new run has no id assigned yet, which is why it is found by its IsTheOne
                    // flag below rather than by id.
                    m2mResult.Runs.Add(testRun);
                }

                // For a new run the posted id is 0, so this branch runs unless the stored
                // ValidRunId is also 0.
                if (!m2mResult.ValidRunId.HasValue || m2mResult.ValidRunId.Value != result.ValidRun.Id)
                {
                    // When a new run was just added it is the only run with IsTheOne set, so
                    // Single finds it; Single throws if the requested run id is not among this
                    // test's runs.
                    m2mResult.ValidRun = result.ValidRun.Id == 0 ? m2mResult.Runs.Single(x => x.IsTheOne) : m2mResult.Runs.Single(x => x.Id == result.ValidRun.Id);
                }

                m2mResult.ValidRun.IsTheOne = true;
                // Result, report-as and flag come from the posted run, but the run's comments come
                // from the result's Comments, the same value stored on the order test below.
                m2mResult.ValidRun.Result = result.ValidRun.Result;
                m2mResult.ValidRun.ReportAs = result.ValidRun.ReportAs;
                m2mResult.ValidRun.Flag = result.ValidRun.Flag;
                m2mResult.ValidRun.Comments = result.Comments;
                // CriticalResultData and UpdatedResultAdditionalInfo on the input must not be
                // null, because their members are read directly; the stored objects are replaced
                // as a whole, not merged.
                m2mResult.CriticalResultData = new ResultAdditionalInfo
                {
                    Comments = result.CriticalResultData.Comments,
                    ProperlyLabeled = result.CriticalResultData.ProperlyLabeled,
                    ConfirmationReason = result.CriticalResultData.ConfirmationReason,
                    SpecimenIntegrity = result.CriticalResultData.SpecimenIntegrity
                };
                m2mResult.UpdatedResultAdditionalInfo = new UpdatedResultAdditionalInfo
                {
                    InternalComments = result.UpdatedResultAdditionalInfo.InternalComments,
                    ReportComments = result.UpdatedResultAdditionalInfo.ReportComments
                };
                // Unit, reference range and code are stored as posted and are not recomputed here
                // from the clinical ranges.
                m2mResult.MeasuringUnit = result.MeasuringUnit;
                m2mResult.ReferenceRange = result.ReferenceRange;
                m2mResult.AlphaResultCode = result.AlphaResultCode;
                m2mResult.Comments = result.Comments;
                m2mResult.ClinicalRangeComment = result.ClinicalRangeComment;

                // Changing the result flag undoes release and review, so the test has to go
                // through release again.
                if (result.HasResultFlagChange)
                {
                    // MarkedForRerun is cleared as well, so a flag change also removes a pending
                    // rerun mark.
                    m2mResult.MarkedForRerun = false;
                    m2mResult.Released = false;
                    m2mResult.Reviewed = false;
                    m2mResult.ReleasedDate = null;
                    m2mResult.ReviewedDate = null;
                    m2mResult.Status = TestStatus.PendingForRelease;
                }
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Applies each posted microbiology test to its row. Sources, procedures and collection
        /// sites are synced only when their change markers are set, preliminary and final results
        /// always; then come the flag and release state, and one commit covers the batch.
        /// </summary>
        private void UpdateResults(IReadOnlyCollection<MicrobiologyResultTestDTO> results)
        {
            // Rows are loaded once for all ids and then matched to the input; SingleOrDefault
            // throws if an id is repeated in the input.
            foreach (var m2mResult in _context.GetRepository<M2MOrderTest>().GetById(results.Select(x => x.Id)).ToList())
            {
                var result = results.SingleOrDefault(x => x.Id == m2mResult.Id);
                if (result is null)
                {
                    continue;
                }

                //Sources
                if (result.HasSourcesChange)
                {
                    UpdateSources(m2mResult, result);
                }

                //Procedures
                if (result.HasProcedureChange)
                {
                    UpdateProcedures(m2mResult, result);
                }

                //CollectionSites
                if (result.HasCollectionSitesChange)
                {
                    UpdateCollectionSites(m2mResult, result);
                }

                //PreliminaryResult
                UpdatePreliminaryResult(m2mResult, result);

                //FinalResult
                UpdateFinalResult(m2mResult, result);

                //Flag
                if (result.HasFlagChange)
                {
                    // The flag and its clinical-range comment are written together, so a changed
                    // flag always brings along the comment computed for it.
                    m2mResult.MicroFlag = result.MicroFlag;
                    m2mResult.ClinicalRangeComment = result.ClinicalRangeComment;
                }

                if (result.HasResultFlagChange)
                {
                    m2mResult.MarkedForRerun = false;
                    m2mResult.Released = false;
                    m2mResult.Reviewed = false;
                    m2mResult.ReleasedDate = null;
                    m2mResult.ReviewedDate = null;
                    m2mResult.Status = TestStatus.PendingForRelease;
                    // The status is set twice on purpose of the last write: the second assignment
                    // overrides the first, so a test with no organisms and no findings ends up
                    // InProgress rather than PendingForRelease.
                    m2mResult.Status = result.Organisms.Any() || result.Findings.Any() ? TestStatus.PendingForRelease : TestStatus.InProgress;
                }
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Syncs source links by SourceId; an empty posted list removes every source from the test.
        /// </summary>
        private void UpdateSources(M2MOrderTest orderTest, MicrobiologyResultTestDTO result)
        {
            orderTest.M2MSourceM2MOrderTests ??= new List<M2MSourceM2MOrderTest>();

            var m2MSourceM2MOrderTestsIds = orderTest.M2MSourceM2MOrderTests.Select(x => x.SourceId).ToList();
            var newIds = result.Sources.Select(x => x.Id).ToList();

            // Sources and collection sites have no update step; only membership is synced.
            var insertIds = newIds.Except(m2MSourceM2MOrderTestsIds).ToList();
            var removeIds = m2MSourceM2MOrderTestsIds.Except(newIds).ToList();

            foreach (var removeId in removeIds)
            {
                var m2MSourceM2MOrderTest = orderTest.M2MSourceM2MOrderTests.SingleOrDefault(x => x.SourceId == removeId);
                if (m2MSourceM2MOrderTest is not null)
                {
                    _context.Delete(m2MSourceM2MOrderTest);
                }
            }

            foreach (var insertId in insertIds)
            {
                // The new link stores the loaded row's id and is marked Active.
                orderTest.M2MSourceM2MOrderTests.Add(new M2MSourceM2MOrderTest { M2MOrderTestId = orderTest.Id, SourceId = insertId, Active = true });
            }
        }

        #endregion Methods
    }
}
