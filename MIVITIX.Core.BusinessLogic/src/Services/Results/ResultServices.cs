/*
 * Reads, reviews, releases, reruns and attaches documents to lab test results, which are stored as
 * M2MOrderTest rows, through one unit of work that each instance creates and disposes. The read
 * methods split their id lists into chunks and build one query per chunk, projected with
 * AutoMapper to result DTOs and optionally narrowed by a DTO-level filter. Release,
 * PreliminaryRelease and MarkForRerun change entities, save them, and only then call
 * UpdateOrderStatus for the affected orders. RefreshStatus carries a child result's state up to
 * its panel or profile parents. The static helpers merge comment text.
 */
#nullable enable
 using System;
 using System.Collections.Generic;
 using System.Linq;
 using System.Linq.Expressions;
 using AutoMapper.QueryableExtensions;
 using LinqKit;
 using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
 using MIVITIX.Core.BusinessLogic.Services.Common;
 using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
 using MIVITIX.Core.DataTransferObjects.Common.Comments;
 using MIVITIX.Core.DataTransferObjects.Common.Documents;
 using MIVITIX.Core.DataTransferObjects.Results;
 using MIVITIX.Core.Domain.Data;
 using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
 using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
 using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
 using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
 using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
 using MIVITIX.Core.Domain.Data.EntityFramework;
 using MIVITIX.Core.Domain.Data.EntityFramework.Services;
 using MIVITIX.Core.Projections;
 using MIVITIX.Core.Shared.Enums;
 using MIVITIX.Core.Shared.Enums.ReferenceLab;
 using MIVITIX.Core.Shared.Extensions;

 namespace MIVITIX.Core.BusinessLogic.Services.Results
 {
     public class ResultServices : IResultServices, Interfaces.IBasicOperationService<ResultHistoryDTO>
     {
         /// <summary>
         /// Holds the single unit of work for this instance. It is shared with the OrderServices,
         /// OrderService and DocumentService objects created in the helpers below, so their changes
         /// are saved by the same Commit or BulkCommit calls.
         /// </summary>
         protected readonly IUnitOfWork _context;

         // History rows are read only, as in ResultToxicologyServices.
         IQueryable<ResultHistoryDTO> Interfaces.IBasicOperationService<ResultHistoryDTO>.GetAll() =>
             _context.GetRepository<M2MOrderTest>().GetAll().ProjectTo<ResultHistoryDTO>(DataAccessMapper.Instance.ConfigurationProvider);

         /// <summary>
         /// All write and validate members of this interface throw NotSupportedException, so a
         /// caller that goes through IBasicOperationService can only use GetAll.
         /// </summary>
         bool Interfaces.IBasicOperationService<ResultHistoryDTO>.Add(ResultHistoryDTO instance) => throw new NotSupportedException();

         bool Interfaces.IBasicOperationService<ResultHistoryDTO>.Edit(ResultHistoryDTO instance) => throw new NotSupportedException();

         bool Interfaces.IBasicOperationService<ResultHistoryDTO>.Edit(IEnumerable<ResultHistoryDTO> instance) => throw new NotSupportedException();

         bool Interfaces.IBasicOperationService<ResultHistoryDTO>.Validate(ResultHistoryDTO entity, out List<string> messages, out Expression<Func<ResultHistoryDTO, bool>> duplicateExpression) => throw new NotSupportedException();

         bool Interfaces.IBasicOperationService<ResultHistoryDTO>.Validate<TProperty>(Expression<Func<ResultHistoryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ResultHistoryDTO, bool>> duplicateExpression) => throw new NotSupportedException();
         /// <summary>
         /// Creates a new EfUnitOfWork, so every instance owns its own database context and must be
         /// disposed.
         /// </summary>
         public ResultServices(string connectionString, SqlConfiguration configuration)
         {
             _context = new EfUnitOfWork(connectionString);
         }

         public virtual void Dispose()
         {
             // Disposes the shared unit of work. Queries already returned by the read methods but
             // not yet enumerated cannot run after this.
             _context?.Dispose();
         }

         /// <summary>
         /// SelectMany is deferred, so no per-chunk query runs until the caller enumerates the
         /// result. Each chunk becomes its own database query, and the results are concatenated in
         /// chunk order.
         /// </summary>
         public virtual IEnumerable<ResultDTO> GetResultById(IEnumerable<int> resultIds, Expression<Func<ResultDTO, bool>>? filter = null)
         {
             return resultIds
                 .Split()
                 .SelectMany(chunk =>
                 {
                     // The two branches differ only in the trailing Where. The filter is written
                     // against ResultDTO, so it is applied after ProjectTo, on the projected shape
                     // rather than on the entity.
                     if (filter is null)
                     {
                         var resultQueryable = _context.GetRepository<M2MOrderTest>()
                             .GetAll()
                             .Where(x => chunk.Contains(x.Id))
                             .ProjectTo<ResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);

                         return resultQueryable;
                     }

                     return _context.GetRepository<M2MOrderTest>()
                         .GetAll()
                         .Where(x => chunk.Contains(x.Id))
                         .ProjectTo<ResultDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                         .Where(filter);
                 });
         }

         /// <summary>
         /// Same chunked, deferred pattern as GetResultById, but it matches on OrderId. It returns
         /// every result row of the given orders, not only the rows whose ids are known.
         /// </summary>
         public virtual IEnumerable<ResultDTO> GetResultByOrderId(IEnumerable<int> orderIds, Expression<Func<ResultDTO, bool>>? filter = null)
         {
             return orderIds
                 .Split()
                 .SelectMany(chunk =>
                 {
                     if (filter is null)
                     {
                         var resultQueryable = _context.GetRepository<M2MOrderTest>()
                             .GetAll()
                             .Where(x => chunk.Contains(x.OrderId))
                             .ProjectTo<ResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);

                         return resultQueryable;
                     }

                     return _context.GetRepository<M2MOrderTest>()
                         .GetAll()
                         .Where(x => chunk.Contains(x.OrderId))
                         .ProjectTo<ResultDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                         .Where(filter);
                 });
         }

         /// <summary>
         /// Same as GetResultByOrderId, but it projects to ResultReleaseDTO, and the optional
         /// filter is expressed on that type.
         /// </summary>
         public virtual IEnumerable<ResultReleaseDTO> GetResultReleaseByOrderId(IEnumerable<int> orderIds, Expression<Func<ResultReleaseDTO, bool>>? filter = null)
         {
             return orderIds
                 .Split()
                 .SelectMany(chunk =>
                 {
                     if (filter is null)
                     {
                         var resultQueryable = _context.GetRepository<M2MOrderTest>()
                             .GetAll()
                             .Where(x => chunk.Contains(x.OrderId))
                             .ProjectTo<ResultReleaseDTO>(DataAccessMapper.Instance.ConfigurationProvider);

                         return resultQueryable;
                     }

                     return _context.GetRepository<M2MOrderTest>()
                         .GetAll()
                         .Where(x => chunk.Contains(x.OrderId))
                         .ProjectTo<ResultReleaseDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                         .Where(filter);
                 });
         }

         public void Review(IReadOnlyCollection<int> resultIds)
         {
             // Takes the server's UTC clock when the unit of work is an EfUnitOfWork, which the
             // constructor always creates. Otherwise it falls back to the local machine's UtcNow.
             var reviewDate = _context is EfUnitOfWork ufg ? ufg.GetUTCServerTime() : DateTime.UtcNow;
             foreach (var chunk in resultIds.Split())
             {
                 // The !x.Reviewed condition leaves rows that are already reviewed untouched, so
                 // their original ReviewedDate is kept.
                 _context.Update<M2MOrderTest>(x => chunk.Contains(x.Id) && !x.Reviewed, x => new M2MOrderTest
                 {
                     Reviewed = true,
                     ReviewedDate = reviewDate
                 });
             }
         }

         public void CancelReview(IReadOnlyCollection<int> resultIds)
         {
             foreach (var chunk in resultIds.Split())
             {
                 // Only unreleased rows lose their review. A released result stays reviewed even
                 // if its id is passed here.
                 _context.Update<M2MOrderTest>(x => chunk.Contains(x.Id) && !x.Released, x => new M2MOrderTest
                 {
                     Reviewed = false,
                     ReviewedDate = null
                 });
             }
         }

         public virtual void Release(IReadOnlyCollection<int> resultIds, int? releasedById = null)
         {
             var releaseDate = _context.GetUTCServerTime();
             // Goes from the requested results to their distinct orders and then to all tests of
             // those orders. Siblings and panel or profile parents are therefore loaded too, which
             // RefreshStatus needs. The list is materialized before grouping by OrderId.
             var orders = _context.GetRepository<M2MOrderTest>().GetById(resultIds, chunkSize: 1000)
                 .Select(x => x.Order)
                 .Distinct()
                 .SelectMany(x => x.Tests)
                 .ToList().GroupBy(x => x.OrderId)
                 .ToList();
             foreach (var groupResultByOrder in orders)
             {
                 // Canceled tests are left out both of releasing and of the list that
                 // RefreshStatus checks. A canceled child therefore does not keep its panel from
                 // becoming Finalized.
                 var itemToRelease = groupResultByOrder.Where(x => x.Status != TestStatus.Canceled).ToList();

                 // Only ids that were requested, not yet released and accepted by ValidateRelease
                 // are changed. The other tests of the order are loaded only for the parent
                 // refresh.
                 foreach (var m2MOrderTest in itemToRelease.Where(x => resultIds.Contains(x.Id) && !x.Released)
                              .Where(ValidateRelease))
                 {
                     // A microbiology result is released as preliminary in two cases: its final
                     // result has organisms and SlowGrowth is set, or it has no final organisms
                     // but has preliminary findings. Example: one final organism with SlowGrowth
                     // true gives Status PreliminaryFinal, Released false and ReleasedDate null.
                     // Any non-microbiology test always takes the Finalized path.
                     var hasPreliminaryResult = m2MOrderTest.Test.ResultType == ResultType.Microbiology
                                                && ((m2MOrderTest.MicrobiologyFinalResult != null
                                                     && m2MOrderTest.MicrobiologyFinalResult.Organisms.Any()
                                                     && m2MOrderTest.MicrobiologyFinalResult.SlowGrowth)
                                                    || ((m2MOrderTest.MicrobiologyFinalResult == null ||
                                                         !m2MOrderTest.MicrobiologyFinalResult.Organisms.Any())
                                                        && m2MOrderTest.MicrobiologyPreliminaryResult != null
                                                        && m2MOrderTest.MicrobiologyPreliminaryResult
                                                            .M2MFindingMicrobiologyPreliminaryResults.Any()));
                    
                     m2MOrderTest.Released = !hasPreliminaryResult;
                     m2MOrderTest.ReleasedDate = !hasPreliminaryResult ? releaseDate : null;
                     m2MOrderTest.PreliminaryReleased = hasPreliminaryResult;
                     m2MOrderTest.PreliminaryReleasedDate = !hasPreliminaryResult ? null : releaseDate;
                     // Review is overwritten with the release date on both paths, even if the row
                     // was reviewed earlier.
                     m2MOrderTest.Reviewed = true;
                     m2MOrderTest.ReviewedDate = releaseDate;
                     m2MOrderTest.Status = hasPreliminaryResult ? TestStatus.PreliminaryFinal : TestStatus.Finalized;
                     // Releasing clears any reference lab tracking on the row.
                     m2MOrderTest.ReferenceLabResultStatus = ReferenceLabStatus.None;
                     m2MOrderTest.ResultsSentFromReferenceLabDate = null;
                     m2MOrderTest.ReleasedById = releasedById;
                    

                     // When a final result is present, its draft organisms are promoted to Final
                     // on release. Organisms with other statuses are left as they are.
                     if (m2MOrderTest.MicrobiologyFinalResult != null)
                     {
                         if (m2MOrderTest.MicrobiologyFinalResult.Organisms
                             .Any(x => x.Status == MicrobiologyResultStatus.Draft))
                         {
                             foreach (var finalResultOrganism in m2MOrderTest.MicrobiologyFinalResult.Organisms
                                          .Where(x => x.Status == MicrobiologyResultStatus.Draft))
                             {
                                 finalResultOrganism.Status = MicrobiologyResultStatus.Final;
                             }
                         }
                     }

                     // Draft preliminary findings are promoted to Final in the same way.
                     if (m2MOrderTest.MicrobiologyPreliminaryResult != null)
                     {
                         if (m2MOrderTest.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults
                             .Any(x => x.Status == MicrobiologyResultStatus.Draft))
                         {
                             foreach (var finalResultOrganism in m2MOrderTest.MicrobiologyPreliminaryResult
                                          .M2MFindingMicrobiologyPreliminaryResults
                                          .Where(x => x.Status == MicrobiologyResultStatus.Draft))
                             {
                                 finalResultOrganism.Status = MicrobiologyResultStatus.Final;
                             }
                         }
                     }
                 }

                 // parentIds is taken from every test of the order, canceled ones included, and
                 // holds test definition ids. It is therefore matched against TestId, not against
                 // the row Id.
                 var parentIds = groupResultByOrder.Where(x => x.ParentTestId.HasValue)
                     .Select(x => x.ParentTestId!.Value).ToList();
                 if (parentIds.Any())
                 {
                     // This runs after the loop above has set the children's new statuses, so
                     // RefreshStatus sees them. A panel with several children may be refreshed
                     // more than once. That only sets the same values again.
                     foreach (var result in itemToRelease.Where(x => parentIds.Contains(x.TestId)))
                     {
                         RefreshStatus(result, itemToRelease, releasedById, releaseDate);
                     }
                 }
             }

             // The entity changes are saved before the order statuses are recomputed from them.
             _context.BulkCommit();
             UpdateOrderStatus(orders.Select(x => x.Key).ToList());
         }

         protected virtual bool ValidateRelease(M2MOrderTest m2MOrderTest)
         {
             // A result can be released only when it has a chosen valid run with a non-empty
             // Result. Derived classes can override this rule.
             return m2MOrderTest.ValidRun is not null && !string.IsNullOrEmpty(m2MOrderTest.ValidRun.Result);
         }

         public void PreliminaryRelease(IReadOnlyCollection<int> resultIds, int? releasedById = null)
         {
             var releaseDate = _context is EfUnitOfWork ufg ? ufg.GetUTCServerTime() : DateTime.UtcNow;
             // Only Id, OrderId and ParentTestId are read here. Unlike in Release, each group
             // holds just the requested results, not every test of the order.
             var orders = resultIds
                 .Split()
                 .SelectMany(chunk => _context.GetRepository<M2MOrderTest>()
                     .GetById(chunk, chunkSize: 1000)
                     .Select(x => new
                     {
                         x.Id,
                         x.OrderId,
                         x.ParentTestId
                     })
                 )
                 .ToList().GroupBy(x => x.OrderId)
                 .ToList();
             foreach (var groupResultByOrder in orders)
             {
                 // The order is loaded with tracking so that the changes below are saved by
                 // BulkCommit. An order that is not found yields an empty list, and that group is
                 // then skipped.
                 var itemToRelease = _context.GetRepository<Order>()
                         .GetAll(noTracking: false)
                         .SingleOrDefault(x => x.Id == groupResultByOrder.Key)?
                         .Tests.Where(x => x.Status != TestStatus.Canceled)
                         .ToList()
                     ?? new List<M2MOrderTest>();

                 // Results that are already preliminary released keep their original
                 // PreliminaryReleasedDate. Released and ReleasedDate are not changed here.
                 foreach (var m2MOrderTest in itemToRelease.Where(x => resultIds.Contains(x.Id) && !x.PreliminaryReleased))
                 {
                     m2MOrderTest.PreliminaryReleased = true;
                     m2MOrderTest.PreliminaryReleasedDate = releaseDate;
                     m2MOrderTest.Reviewed = true;
                     m2MOrderTest.ReviewedDate = releaseDate;
                     m2MOrderTest.Status = TestStatus.PreliminaryFinal;
                     m2MOrderTest.ReleasedById = releasedById;
                 }

                 // Parents are looked up only from the requested results, because the group
                 // contains nothing else.
                 var parentIds = groupResultByOrder.Where(x => x.ParentTestId.HasValue)
                     .Select(x => x.ParentTestId!.Value).ToList();
                 if (parentIds.Any())
                 {
                     foreach (var result in itemToRelease.Where(x => parentIds.Contains(x.TestId)))
                     {
                         RefreshStatus(result, itemToRelease, releasedById, releaseDate);
                     }
                 }
             }

             _context.BulkCommit();
             UpdateOrderStatus(orders.Select(x => x.Key).ToList());
         }


         public void MarkForRerun(IEnumerable<int> resultIds, UpdatedResultAdditionalInfoDTO? additionalInfo = null,
             LocationType origin = LocationType.Test, int? userId = null)
         {
             // The results are loaded as tracked entities, chunk by chunk, and materialized so
             // that MarkForReRun can change and commit them.
             var results = resultIds.Split().SelectMany(chunk =>
                     _context.GetRepository<M2MOrderTest>().GetById(chunk, split: false, chunkSize: 1000))
                 .ToList();
             // With no matching results, nothing is changed: no commit, no order status update and
             // no comment update.
             if (!results.Any())
             {
                 return;
             }

             // MarkForReRun commits before the order statuses are recomputed. The internal
             // comments are written last, with their own commit.
             MarkForReRun(results, additionalInfo);
             var orderIds = results.Select(x => x.OrderId).Distinct().ToList();
             UpdateOrderStatus(orderIds);

             UpdateOrderInternalComments(orderIds, additionalInfo, origin, userId);
         }

         #region Helper

         /// <summary>
         /// Replaces the last copy of currentReportComments inside currentComments with
         /// newReportComments, or appends newReportComments if there is nothing to replace. Example
         /// with NL for the newline: current "A" NL "Old", report "Old", new "New". Removing "Old"
         /// leaves "A" NL, which already ends with a newline, so the result is "A" NL "New".
         /// </summary>
         public static string AddOrUpdateReportComment(string currentComments, string currentReportComments,
             string newReportComments)
         {
             if (string.IsNullOrEmpty(currentComments))
             {
                 currentComments = newReportComments;
                 return currentComments;
             }

             // With no previous report comment known, the new text is appended on a new line and
             // nothing is removed.
             if (string.IsNullOrEmpty(currentReportComments))
             {
                 currentComments = currentComments + Environment.NewLine + newReportComments;
                 return currentComments;
             }

             // The match is ordinal and uses the last occurrence, so identical text earlier in the
             // comments is kept.
             var index = currentComments.LastIndexOf(currentReportComments, StringComparison.Ordinal);
             // If the previous report comment was edited away, the new one is appended instead of
             // replacing anything.
             if (index < 0)
             {
                 currentComments = currentComments + Environment.NewLine + newReportComments;
                 return currentComments;
             }

             currentComments = currentComments.Remove(index, currentReportComments.Length);
             currentComments = currentComments + (currentComments.EndsWith(Environment.NewLine) ? string.Empty : Environment.NewLine) + newReportComments;
             return currentComments;
         }

         /// <summary>
         /// Appends newComments on its own line. Example: "X" and "Y" give "X" NL "Y", but "X" NL
         /// and "Y" give "X" NL "Y" with no blank line. An empty currentComments is simply
         /// replaced.
         /// </summary>
         public static string AddOrUpdateComments(string currentComments, string newComments)
         {
             if (string.IsNullOrEmpty(currentComments))
             {
                 currentComments = newComments;
                 return currentComments;
             }

             currentComments = currentComments + (currentComments.EndsWith(Environment.NewLine) ? string.Empty : Environment.NewLine) + newComments;
             return currentComments;
         }

         #endregion

         /// <summary>
         /// Makes the result's document set equal to documentIds: missing links are added and extra
         /// links are removed. Duplicate ids count once, because Except yields distinct values. A
         /// result id that is not found does nothing.
         /// </summary>
         public void UpdateDocuments(int resultId, IEnumerable<int> documentIds)
         {
             var documentIdsList = documentIds.ToList();
             var result = _context.GetRepository<M2MOrderTest>().GetById(resultId);
             if (result is null)
             {
                 return;
             }

             var currentDocumentIds = result.Documents.Select(x => x.Id).ToList();
             var toInsert = documentIdsList.Except(currentDocumentIds).ToList();
             foreach (var id in currentDocumentIds.Except(documentIdsList).ToList())
             {
                 var doc = result.Documents.SingleOrDefault(x => x.Id == id);
                 if (doc is not null)
                 {
                     result.Documents.Remove(doc);
                 }
             }

             // Only the ids that are new are loaded from the Document repository, in chunks, and
             // then linked.
             var resultInsertQueryable = toInsert.Split().SelectMany(chunkIds =>
                 _context.GetRepository<Document>().GetById(chunkIds, split: false, chunkSize: 1000));
             foreach (var resultInsert in resultInsertQueryable)
             {
                 result.Documents.Add(resultInsert);
             }

             _context.BulkCommit();
         }

         /// <summary>
         /// Adds links only; documents already on a result are kept and never removed. The
         /// documents are loaded once, and the same entity instances are attached to every result.
         /// </summary>
         public void AddDocuments(IEnumerable<int> resultIds, IEnumerable<int> documentIds)
         {
             var documentIdsList = documentIds.ToList();
             var documents = documentIdsList.Split().SelectMany(chunkIds =>
                     _context.GetRepository<Document>().GetById(chunkIds, split: false, chunkSize: 1000))
                 .ToList();

             // Results that the repository returns as null are skipped.
             foreach (var result in resultIds.ToList().Split().SelectMany(chunk =>
                          _context.GetRepository<M2MOrderTest>().GetById(chunk, split: false, chunkSize: 1000)
                              .Where(x => x != null)))
             {
                 // Each result gets only the requested documents it does not already have, so
                 // repeated calls add nothing twice.
                 var toInsert = documentIdsList.Except(result.Documents.Select(x => x.Id)).ToList();
                 foreach (var document in documents.Where(x => toInsert.Contains(x.Id)))
                 {
                     result.Documents.Add(document);
                 }
             }

             _context.BulkCommit();
         }

         /// <summary>
         /// Walks from a result up through its parents. A panel or profile becomes Finalized,
         /// reviewed and released only when every child in orderResults, matched by ParentTestId
         /// equal to its TestId, is Finalized. Otherwise it goes back to Started. A panel with no
         /// children in the list counts as Finalized, because All is true on an empty sequence.
         /// </summary>
         protected void RefreshStatus(M2MOrderTest? result, IReadOnlyCollection<M2MOrderTest> orderResults,
             int? releasedById, DateTime releaseDate)
         {
             if (result is null)
             {
                 return;
             }

             if (result.Test.Type is TestType.Panel or TestType.Profile)
             {
                 result.Status =
                     orderResults.Where(m => m.ParentTestId == result.TestId).All(t => t.Status == TestStatus.Finalized)
                         ? TestStatus.Finalized
                         : TestStatus.Started;
                 var releaseDateOrNull = result.Status == TestStatus.Finalized ? releaseDate : (DateTime?)null;
                 // Reviewed and Released follow the computed status. The dates and ReleasedById
                 // use ??=, so values set by an earlier release are kept, and a panel that falls
                 // back to Started keeps its old dates.
                 result.Reviewed = result.Released = result.Status == TestStatus.Finalized;
                 result.ReviewedDate ??= releaseDateOrNull;
                 result.ReleasedDate ??= releaseDateOrNull;
                 result.ReleasedById ??= result.Status == TestStatus.Finalized ? releasedById : null;
             }

             // The recursion stops when no test in the list has the parent's TestId, for example
             // at a top-level test whose ParentTestId is null. SingleOrDefault throws if two tests
             // in the list share that TestId.
             var parentResult = orderResults.SingleOrDefault(t => t.TestId == result.ParentTestId);
             RefreshStatus(parentResult, orderResults, releasedById, releaseDate);
         }

         /// <summary>
         /// Does nothing without additionalInfo. Otherwise, for each order it merges
         /// additionalInfo.InternalComments into that order's existing internal comments, by origin
         /// and user, and then saves the outcome.
         /// </summary>
         protected void UpdateOrderInternalComments(IReadOnlyCollection<int> orderIds, UpdatedResultAdditionalInfoDTO? additionalInfo,
             LocationType origin, int? userId)
         {
             if (additionalInfo is null)
             {
                 return;
             }

             var orders = orderIds.Split().SelectMany(chunk =>
                     _context.GetRepository<Order>().GetById(chunk, split: false, chunkSize: 1000)
                         .SelectMany(x => x.InternalComments))
                 .ToList();

             // The existing comments are mapped to DTOs so that
             // OrderServices.AddOrUpdateInternalComment can merge against them per order.
             var internalComments = DataAccessMapper.Instance.Mapper.Map<ICollection<OrderInternalComment>, ICollection<OrderInternalCommentDTO>>(orders).ToList();
             var orderInternalComments = orderIds.SelectMany(orderId => OrderServices.AddOrUpdateInternalComment(orderId, internalComments.Where(x => x.OrderId == orderId),
                 additionalInfo.InternalComments, origin, userId)).ToList();

             // The OrderServices instance is built on the same unit of work, so its changes are
             // saved by the Commit that follows.
             var ordersServices = new OrderServices(_context);
             ordersServices.AddOrUpdateInternalComments(orderInternalComments);

             _context.Commit(true);
         }

         /// <summary>
         /// Flags and clears every result and then commits once for the whole set. It is virtual,
         /// so derived services can extend what a rerun resets.
         /// </summary>
         protected virtual void MarkForReRun(IReadOnlyCollection<M2MOrderTest> results, UpdatedResultAdditionalInfoDTO? additionalInfo)
         {
             foreach (var m2MOrderTest in results)
             {
                 m2MOrderTest.MarkedForRerun = true;
                 ClearResult(m2MOrderTest, additionalInfo);
             }

             _context.Commit(true);
         }

         protected void ClearResult(M2MOrderTest result, UpdatedResultAdditionalInfoDTO? additionalInfo)
         {
             // Removes the chosen valid run, and no run stays marked as the chosen one. This also
             // makes the result fail ValidateRelease until a new valid run is set.
             result.ValidRunId = null;
             foreach (var testRun in result.Runs)
             {
                 testRun.IsTheOne = false;
             }

             result.ReferenceRange = string.Empty;
             result.MeasuringUnit = string.Empty;
             result.Comments = string.Empty;

             if (additionalInfo is not null)
             {
                 // ??= keeps any existing UpdatedResultAdditionalInfo. The given comments are
                 // stored only when the result has none yet.
                 result.UpdatedResultAdditionalInfo ??= new Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo
                 {
                     ReportComments = additionalInfo.ReportComments,
                     InternalComments = additionalInfo.InternalComments,
                 };
             }

             // All release, preliminary release and review state is reset, so the result has to go
             // through review and release again.
             result.Released = false;
             result.Reviewed = false;
             result.ReleasedDate = null;
             result.ReviewedDate = null;
             result.PreliminaryReleased = false;
             result.PreliminaryReleasedDate = null;

             result.ReferenceLabResultStatus = ReferenceLabStatus.None;
             result.ResultsSentFromReferenceLabDate = null;
             result.Status = TestStatus.Started;
         }

         protected void UpdateDocuments(List<ResultDTO> results)
         {
             // Builds one entry per result with that result's DocumentIds. An empty list returns
             // before a DocumentService is created.
             var resultDocuments = results.Select(x => new OrderTestDocumentDTO
             {
                 OrderTestId = x.Id,
                 Documents = x.DocumentIds
             }).ToList();
             if (!resultDocuments.Any())
             {
                 return;
             }

             var document = new DocumentService(_context);
             document.UpdateDocumentM2MOrderTests(resultDocuments);
         }

         protected void UpdateOrderStatus(IEnumerable<int> orderIds)
         {
             // The order statuses are recomputed by OrderService on the shared unit of work.
             var orderService = new OrderService(_context);
             orderService.UpdateStatus(orderIds.ToList());
         }

         /// <summary>
         /// The entity-level expression is applied before ProjectTo, on M2MOrderTest fields. The
         /// optional ResultDTO filter is applied after the projection to T. Both are evaluated per
         /// chunk when the caller enumerates.
         /// </summary>
         protected IEnumerable<ResultDTO> GetResultByOrderId<T>(IEnumerable<int> orderIds, Expression<Func<M2MOrderTest, bool>> expression,
             Expression<Func<ResultDTO, bool>>? filter)
             where T : ResultDTO
         {
             return orderIds.Split().SelectMany(chunk =>
             {
                 if (filter is null)
                 {
                     var resultQueryable = _context.GetRepository<M2MOrderTest>()
                         .GetAll()
                         .Where(x => chunk.Contains(x.OrderId))
                         .Where(expression)
                         .ProjectTo<T>(DataAccessMapper.Instance.ConfigurationProvider);

                     return resultQueryable;
                 }

                 return _context.GetRepository<M2MOrderTest>()
                     .GetAll()
                     .Where(x => chunk.Contains(x.OrderId))
                     .Where(expression)
                     .ProjectTo<T>(DataAccessMapper.Instance.ConfigurationProvider)
                     .Where(filter);
             });
         }

         /// <summary>
         /// The ResultReleaseDTO counterpart of the generic GetResultByOrderId. The entity
         /// expression comes before the projection and the DTO filter after it.
         /// </summary>
         protected IEnumerable<ResultReleaseDTO> GetResultReleaseByOrderId<T>(IEnumerable<int> orderIds,
             Expression<Func<M2MOrderTest, bool>> expression,
             Expression<Func<ResultReleaseDTO, bool>>? filter)
             where T : ResultReleaseDTO
         {
             return orderIds.Split().SelectMany(chunk =>
             {
                 if (filter is null)
                 {
                     var resultQueryable = _context.GetRepository<M2MOrderTest>()
                         .GetAll()
                         .Where(x => chunk.Contains(x.OrderId))
                         .Where(expression)
                         .ProjectTo<T>(DataAccessMapper.Instance.ConfigurationProvider);

                     return resultQueryable;
                 }

                 return _context.GetRepository<M2MOrderTest>()
                     .GetAll()
                     .Where(x => chunk.Contains(x.OrderId))
                     .Where(expression)
                     .ProjectTo<T>(DataAccessMapper.Instance.ConfigurationProvider)
                     .Where(filter);
             });
         }
     }
 }
