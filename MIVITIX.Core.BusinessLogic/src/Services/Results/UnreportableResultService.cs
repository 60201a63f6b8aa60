namespace MIVITIX.Core.BusinessLogic.Services.Results;

using AutoMapper.QueryableExtensions;

using global::System;
using global::System.Collections.Generic;
using global::System.Data.Entity;
using global::System.Linq;
using global::System.Linq.Expressions;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

/// <summary>
///  The unreportable result service.
/// </summary>
public class UnreportableResultService : IUnreportableResultService
{
    /// <summary>
    ///  The context.
    /// </summary>
    private readonly EfUnitOfWork _context;

    /// <summary>
    /// Initializes a new instance of the <see cref="UnreportableResultService"/> class.
    /// </summary>
    /// <param name="connectionString">
    /// The connection string.
    /// </param>
    /// <param name="configuration">
    /// The configuration.
    /// </param>
    public UnreportableResultService(string connectionString, SqlConfiguration configuration)
    {
        // The configuration argument is not used here; only the connection string reaches the unit
        // of work, which this service owns and disposes.
        _context = new EfUnitOfWork(connectionString);
    }

    /// <summary>
    /// The get all.
    /// </summary>
    /// <returns>
    /// The <see cref="IQueryable"/>.
    /// </returns>
    public IQueryable<UnreportableResultDTO> GetAll() => _context.GetRepository<UnreportableResult>().GetAll(false).ProjectTo<UnreportableResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);

    /// <summary>
    /// The get actives.
    /// </summary>
    /// <returns>
    /// The <see cref="IQueryable"/>.
    /// </returns>
    public IQueryable<UnreportableResultDTO> GetActives() => _context.GetRepository<UnreportableResult>().GetActives().ProjectTo<UnreportableResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);

    /// <summary>
    /// The get active unreportable results.
    /// </summary>
    /// <param name="testId">
    /// The test id.
    /// </param>
    /// <returns>
    /// The <see cref="IEnumerable{UnreportableResultDTO}"/>.
    /// </returns>
    public IEnumerable<UnreportableResultDTO> GetActiveUnreportableResultByTest(int testId) => _context.GetRepository<UnreportableResult>().GetActives().Where(t => t.TestId == testId).ProjectTo<UnreportableResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);

    /// <summary>
    /// The get comment by id.
    /// </summary>
    /// <param name="resultId">
    /// The result id.
    /// </param>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    public string GetCommentById(int resultId) => _context.GetRepository<UnreportableResult>().GetById(resultId).AlertMessage;

    /// <summary>
    /// The update comment by id.
    /// </summary>
    /// <param name="resultId">
    /// The result id.
    /// </param>
    /// <param name="comment">
    /// The comment.
    /// </param>
    /// <param name="plainText">
    /// The plain text.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public bool UpdateCommentById(int resultId, string comment, string plainText) => _context.Update<UnreportableResult>(
        x => x.Id == resultId,
        result => new UnreportableResult
        {
            AlertMessage = comment,
            AlertMessagePlainText = plainText
        }) > 0;

    /// <summary>
    /// The match unreportable results.
    /// </summary>
    /// <param name="unreportableResult">
    /// The unreportable result.
    /// </param>
    /// <param name="actualValue">
    /// The actual value.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public static bool MatchUnreportableResults(UnreportableResultDTO unreportableResult, decimal actualValue) =>
        unreportableResult.ComparisonOperator switch
        {
            ComparisonOperator.LessThan => actualValue < unreportableResult.Value,
            ComparisonOperator.GreaterThan => actualValue > unreportableResult.Value,
            ComparisonOperator.Equal => actualValue == unreportableResult.Value,
            ComparisonOperator.LessOrEqualThan => actualValue <= unreportableResult.Value,
            ComparisonOperator.GreaterOrEqualThan => actualValue >= unreportableResult.Value,
            _ => false
        };

    #region GenericServiceCrud

    /// <summary>
    /// The add.
    /// </summary>
    /// <param name="instance">
    /// The instance.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public bool Add(UnreportableResultDTO instance)
    {
        // Validation messages and the duplicate expression are discarded, so a caller only learns
        // that the add failed, not why.
        if (!Validate(instance, out _, out _))
        {
            return false;
        }

        // A fresh entity is filled field by field rather than mapped, so any DTO property not
        // copied in UpdateEntityFromDTO is left at its default.
        var item = new UnreportableResult();

        this.UpdateEntityFromDTO(instance, ref item);

        _context.Insert(item);

        // Nothing is written to the database until this commit; the insert alone only stages the
        // entity.
        return _context.Commit(true);
    }

    /// <summary>
    /// The edit.
    /// </summary>
    /// <param name="instance">
    /// The instance.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public bool Edit(UnreportableResultDTO instance)
    {
        // Invalid input returns false before the entity is loaded, so no tracked changes are left
        // pending in the shared context.
        if (!Validate(instance, out _, out _))
        {
            return false;
        }

        // The loaded entity is tracked by the context, so assigning its fields is enough for the
        // commit to persist them.
        var entity = _context.GetRepository<UnreportableResult>().GetById(instance.Id);

        this.UpdateEntityFromDTO(instance, ref entity);

        return _context.Commit(true);
    }

    /// <summary>
    /// The edit.
    /// </summary>
    /// <param name="instance">
    /// The instance.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public bool Edit(IEnumerable<UnreportableResultDTO> instance)
    {
        // Invalid items are dropped silently and the rest are still saved; false is returned only
        // when no item passes validation.
        var dtos = instance.Where(x => this.Validate(x, out _, out _)).ToList();

        if (!dtos.Any())
        {
            return false;
        }

        // Ids are fetched in chunks of 1000 so each query stays within a bounded id list; for 2500
        // ids that is three queries of 1000, 1000 and 500.
        foreach (var item in dtos.Select(x => x.Id).Split(1000).
                     SelectMany(chunksIds => _context.GetRepository<UnreportableResult>().GetById(chunksIds, false, 1000)))
        {
            // The foreach variable cannot be passed by ref, so it is copied into a local first.
            var result = item;
            // SingleOrDefault throws if the input holds two DTOs with the same id, so duplicate
            // ids fail the whole batch before commit.
            var entity = dtos.SingleOrDefault(x => x.Id == result.Id);
            // An id with no DTO match is skipped rather than treated as an error.
            if (entity != null)
            {
                this.UpdateEntityFromDTO(entity, ref result);
            }
        }

        // All entities from every chunk are saved in one commit, so either the whole valid batch
        // is persisted or, on failure, the result is false.
        return _context.Commit(true);
    }

    /// <summary>
    /// The validate.
    /// </summary>
    /// <param name="entity">
    /// The entity.
    /// </param>
    /// <param name="messages">
    /// The messages.
    /// </param>
    /// <param name="duplicateExpression">
    /// The duplicate expression.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public bool Validate(UnreportableResultDTO entity, out List<string> messages, out Expression<Func<UnreportableResultDTO, bool>> duplicateExpression)
    {
        var e = new Validator<UnreportableResultDTO>();

        return e.Validate(_context.GetRepository<UnreportableResult>(), entity, out messages, out duplicateExpression);
    }

    /// <summary>
    /// The validate.
    /// </summary>
    /// <param name="fieldSelector">
    /// The field selector.
    /// </param>
    /// <param name="propertyValue">
    /// The property value.
    /// </param>
    /// <param name="messages">
    /// The messages.
    /// </param>
    /// <param name="duplicateExpression">
    /// The duplicate expression.
    /// </param>
    /// <typeparam name="TProperty">
    /// The property.
    /// </typeparam>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public bool Validate<TProperty>(Expression<Func<UnreportableResultDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<UnreportableResultDTO, bool>> duplicateExpression)
    {
        // This field-level overload accepts every value and reports no duplicates.
        messages = new List<string>();
        duplicateExpression = x => false;
        return true;
    }

    /// <summary>
    /// The update entity from dto.
    /// </summary>
    /// <param name="dto">
    /// The dto.
    /// </param>
    /// <param name="entity">
    /// The entity.
    /// </param>
    private void UpdateEntityFromDTO(UnreportableResultDTO dto, ref UnreportableResult entity)
    {
        // Id is deliberately not copied, so an edit can never move the values onto another row.
        entity.TestId = dto.TestId;
        entity.Active = dto.Active;
        entity.AlertMessage = dto.AlertMessage;
        entity.AlertMessagePlainText = dto.AlertMessagePlainText;
        entity.Value = dto.Value;
        entity.ComparisonOperator = dto.ComparisonOperator;
    }

    /// <summary>
    /// The dispose.
    /// </summary>
    public void Dispose()
    {
        // The null-conditional guards a disposal after a constructor that threw before the context
        // was assigned.
        _context?.Dispose();
    }

    #endregion
}
