/*
 * Reads per-order test results (M2MOrderTest rows), maps them to ResultDTO, and writes release,
 * status and document changes back through the unit of work in _context. Reads by id or by order
 * all go through the shared Projection mapping, while the requisition query builds its own DTO.
 * Each update loads the entities by id, copies fields from the matching DTOs and then saves,
 * either one entity at a time or with a single bulk commit. The document methods either match a
 * result's linked documents to a given list or add links to several results.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.Domain.Services.Results
{
  public class DAOResult : DAO<M2MOrderTest>, IDAOResult
  {
    public DAOResult(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
    {
    }

    public DAOResult(EfUnitOfWork context) : base(context)
    {
    }

    public ResultDTO GetResultById(int resultId)
    {
      // The filter and the mapping form one query, and FirstOrDefault returns null when no row has
      // this id.
      return Projection(GetAll().Where(x => x.Id == resultId)).FirstOrDefault();
    }

    public IEnumerable<ResultDTO> GetResultById(IEnumerable<int> resultIds)
    {
      // Ids with no stored row simply produce no DTO.
      return Projection(
        GetAll().Where(x => resultIds.Contains(x.Id)));
    }

    public IEnumerable<ResultDTO> GetResultsByOrder(int orderId)
    {
      var order = _context.GetRepository<Data.Entities.OrderEntry.Order>().GetById(orderId);
      // The order is loaded first, and then its Tests collection is mapped through AsQueryable.
      return Projection(order.Tests.AsQueryable());
    }

    public IEnumerable<ResultDTO> GetResultsByOrder(IEnumerable<int> orderIds)
    {
      var orders = _context.GetRepository<Data.Entities.OrderEntry.Order>().GetById(orderIds);
      // SelectMany joins the tests of every loaded order into one sequence before the mapping.
      return Projection(orders.SelectMany(x => x.Tests));
    }

    private IQueryable<ResultDTO> Projection(IQueryable<M2MOrderTest> query){
      // SourceReleased and SourceReviewed are filled from the same columns as Released and
      // Reviewed, so every DTO starts with both pairs equal.
      return query.Select(x => new ResultDTO
      {
        Id = x.Id,
        TestId = x.TestId,
        OrderId = x.OrderId,
        ParentId = x.ParentTestId,

        Type = x.Test.Type,
        ResultType = x.Test.ResultType,
        Status = x.Status,

        ValidRunId = x.ValidRunId,

        Released = x.Released,
        ReleasedDate = x.ReleasedDate,
        Reviewed = x.Reviewed,
        ReviewedDate = x.ReviewedDate,
        ReleasedById = x.ReleasedById,

        SourceReleased = x.Released,
        PreliminaryReleased = x.PreliminaryReleased,
        PreliminaryReleasedDate = x.PreliminaryReleasedDate,
        SourceReviewed = x.Reviewed
      });
    }

    
    public void UpdateReleaseFields(ResultDTO result)
    {
      var entity = GetById(result.Id);
      entity.Status = result.Status;
      entity.Released = result.Released;
      entity.ReleasedDate = result.ReleasedDate;
      entity.Reviewed = result.Reviewed;
      entity.ReviewedDate = result.ReviewedDate;
      entity.PreliminaryReleased = result.PreliminaryReleased;
      entity.PreliminaryReleasedDate = result.PreliminaryReleasedDate;
      entity.ReleasedById = result.ReleasedById;
      // Every release update sets the reference lab status back to Pending and clears the sent
      // date, whatever the DTO holds.
      entity.ReferenceLabResultStatus = ReferenceLabStatus.Pending;
      entity.ResultsSentFromReferenceLabDate = null;
      // Update followed by Commit saves this single entity right away.
      _context.Update(entity);
      _context.Commit();
    }

    public void UpdateReleaseFields(IEnumerable<ResultDTO> results)
    {
      // ToList loads the entities before the loop, so DTO ids with no stored row are skipped.
      foreach (var entity in GetById(results.Select(x => x.Id)).ToList())
      {
        // Single throws when two DTOs share an id; for example, ids {3, 3} load entity 3 once, and
        // Single then finds two matches.
        var result = results.Single(x => x.Id == entity.Id);

        entity.Status = result.Status;
        entity.Released = result.Released;
        entity.ReleasedDate = result.ReleasedDate;
        entity.Reviewed = result.Reviewed;
        entity.ReviewedDate = result.ReviewedDate;

        entity.PreliminaryReleased = result.PreliminaryReleased;
        entity.PreliminaryReleasedDate = result.PreliminaryReleasedDate;

        entity.ReleasedById = result.ReleasedById;
        entity.ReferenceLabResultStatus = ReferenceLabStatus.Pending;
        entity.ResultsSentFromReferenceLabDate = null;
      }
      // After the loop, one BulkCommit saves all the changed entities together.
      _context.BulkCommit();
    }

    /// <summary>
    /// Only Status and ValidRunId are copied here, and this method calls neither Commit nor
    /// BulkCommit.
    /// </summary>
    public void UpdateResultsFields(IEnumerable<ResultDTO> results)
    {
      foreach (var entity in GetById(results.Select(x => x.Id)).ToList())
      {
        var result = results.Single(x => x.Id == entity.Id);

        entity.Status = result.Status;
        entity.ValidRunId = result.ValidRunId;
      }
    }

    public void UpdateDocuments(int id, IEnumerable<int> documentIds)
    {
      // The ids are turned into a list once, so both Contains checks below use the same list.
      var documentsList = documentIds.ToList();
      var result = GetById(id);

      // Requested documents that are already linked are left out, so no link is added twice.
      var documentsToAdd = _context.GetRepository<Data.Entities.Common.Documents.Document>().GetById(documentsList, true)
        .ToList().Where(x => !result.Documents.Select(y => y.Id).Contains(x.Id)).ToList();
      // The removals are collected with ToList before the collection changes. For example, linked
      // {1,2} and requested {2,3} add 3 and remove 1, which leaves exactly the requested set.
      var documentsToRemove = result.Documents.Where(x => !documentsList.Contains(x.Id)).ToList();
      foreach (var document in documentsToAdd)
      {
        result.Documents.Add(document);
      }

      foreach (var document in documentsToRemove)
      {
        result.Documents.Remove(document);
      }

      _context.Update(result);
      _context.BulkCommit();
    }

    /// <summary>
    /// This method only adds links and never removes any: each loaded document is linked to each
    /// result that doesn't already have it.
    /// </summary>
    public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
    {
      var results = GetById(ids, true).ToList();
      var documents = _context.GetRepository<Data.Entities.Common.Documents.Document>().GetById(documentIds, true).ToList();
      foreach (var result in results)
      {
        var documentsToAdd = documents.Where(x => !result.Documents.Select(y => y.Id).Contains(x.Id)).ToList();
        foreach (var document in documentsToAdd)
        {
          result.Documents.Add(document);
        }
        _context.Update(result);
      }

      _context.BulkCommit();
    }

    public IEnumerable<OrderRequisitionResultDTO> GetOrderRequisitionResults(IEnumerable<int> ids)
    {
      // The filter is on OrderId and not on the result id, and ToList runs the query before it
      // returns.
      return GetAll().Where(t => ids.Contains(t.OrderId)).Select(x => new OrderRequisitionResultDTO
      {
        Id=x.Id,
        OwnerId = x.OrderId,
        OwnerCode = x.Order.CodeValue,
        TestCode = x.Test.Code,
        TestName = x.Test.ShortName,
        TestType = x.Test.Type,
        RefRange = x.ReferenceRange,
        Unit = x.MeasuringUnit,
        Status = x.Status,
        Comments = x.Comments,
        ResultType = x.Test.ResultType,
        Level = x.Level
      }).ToList();
    }
  }
}
