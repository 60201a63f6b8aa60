/*
 * Adds and edits questions through a unit of work that each instance creates and owns. Each path
 * validates the DTO against the question repository, copies its fields onto an entity and commits.
 * Add inserts a new entity and writes its id back into the DTO. The single Edit loads the entity
 * by id. The batch Edit skips invalid DTOs and updates only the entities it finds. GetAll projects
 * stored questions to DTOs inside the query.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.AOEs;

public class QuestionServices : IBasicOperationService<QuestionDTO>, IDisposable
{
    private readonly IUnitOfWork _context;

    public QuestionServices(string connectionString, SqlConfiguration configuration)
    {
        _context = new EfUnitOfWork(connectionString);
    }

    public bool Add(QuestionDTO instance)
    {
        // Validation messages are not passed back, so a false result only tells the caller that
        // nothing was inserted.
        var isValidData = Validate(instance, out var messages, out var duplicateExpression);
        if (!isValidData)
        {
            return false;
        }

        var entity = new Domain.Data.Entities.OrderEntry.AOEs.Question();
        UpdateFromDTO(instance, entity);

        _context.Insert(entity);
        _context.Commit(true);

        // The id is copied back after Commit so the caller's DTO carries the saved entity's id.
        instance.Id = entity.Id;
        return true;
    }

    public bool Edit(QuestionDTO instance)
    {
        var isValidData = Validate(instance, out var messages, out var duplicateExpression);
        if (!isValidData)
        {
            return false;
        }

        // The loaded entity is changed in place, and no separate update call is made, so the
        // Commit below is what saves it.
        var entity = _context.GetRepository<Domain.Data.Entities.OrderEntry.AOEs.Question>().GetById(instance.Id);
        UpdateFromDTO(instance, entity);
        _context.Commit(true);

        return true;
    }

    public bool Edit(IEnumerable<QuestionDTO> instances)
    {
        // Invalid DTOs are dropped without notice, and false comes back only when none is valid.
        // For example, with three DTOs and one invalid, two are updated and the result is true.
        var validInstances = instances.Where(x => Validate(x, out _, out _)).ToList();
        if (!validInstances.Any())
        {
            return false;
        }

        var ids = validInstances.Select(x => x.Id).ToList();
        // All valid ids are loaded in one call, and ids with no stored question are not updated.
        foreach (var q in _context.GetRepository<Domain.Data.Entities.OrderEntry.AOEs.Question>()
                     .GetById(ids, false, 1000).ToList())
        {
            // SingleOrDefault throws when two valid DTOs share an id, which stops the batch before
            // Commit.
            var item = validInstances.SingleOrDefault(x => x.Id == q.Id);
            if (item != null)
            {
                UpdateFromDTO(item, q);
            }
        }
        _context.Commit(true);

        return true;
    }

    public IQueryable<QuestionDTO> GetAll()
    {
        // ProjectTo builds the DTO mapping into the query itself, so only the mapped columns are
        // read when it is enumerated.
        return _context.GetRepository<Domain.Data.Entities.OrderEntry.AOEs.Question>().GetAll(true).ProjectTo<QuestionDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    public bool Validate(QuestionDTO entity, out List<string> messages, out Expression<Func<QuestionDTO, bool>> duplicateExpression)
    {
        var validator = new Validator<QuestionDTO>();
        return validator.Validate<Domain.Data.Entities.OrderEntry.AOEs.Question>(_context.GetRepository<Domain.Data.Entities.OrderEntry.AOEs.Question>(), entity, out messages, out duplicateExpression);
    }

    /// <summary>
    /// This field-level overload accepts any value: it returns true with no messages and a
    /// duplicate expression that matches nothing.
    /// </summary>
    public bool Validate<TProperty>(Expression<Func<QuestionDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<QuestionDTO, bool>> duplicateExpression)
    {
        messages = new List<string>();
        duplicateExpression = x => false;

        return true;
    }

    /// <summary>
    /// Every editable field is copied except Id, so the entity keeps its own key. Add and both Edit
    /// paths rely on this.
    /// </summary>
    private void UpdateFromDTO(QuestionDTO dto, Domain.Data.Entities.OrderEntry.AOEs.Question entity)
    {
        entity.Code = dto.Code;
        entity.Name = dto.Name;
        entity.Text = dto.Text;
        entity.Required = dto.Required;
        entity.AnswerType = dto.AnswerType;
        entity.Multiple = dto.Multiple;
        entity.AnswerList = dto.AnswerList;
        entity.Comments = dto.Comments;
        entity.Level = dto.Level;
        entity.TestType = dto.TestType;
        entity.Active = dto.Active;
    }

    public void Dispose()
    {
        _context?.Dispose();
    }
}
