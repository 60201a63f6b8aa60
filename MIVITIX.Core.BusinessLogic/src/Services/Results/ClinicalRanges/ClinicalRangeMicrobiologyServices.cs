using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;

public class ClinicalRangeMicrobiologyServices : IDisposable, IClinicalRangeMicrobiologyServices
{
    /// <summary>
    ///     The context
    /// </summary>
    private readonly EfUnitOfWork _context;

    /// <summary>
    ///     Initializes a new instance of the <see cref="ClinicalRangeMicrobiologyServices" /> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    public ClinicalRangeMicrobiologyServices(string connectionString, SqlConfiguration configuration)
    {
        _context = new EfUnitOfWork(connectionString);
    }

    /// <summary>
    ///     Adds the specified instance.
    /// </summary>
    /// <param name="instance">The instance.</param>
    /// <returns></returns>
    public bool Add(ClinicalRangeMicroDTO instance)
    {
        // Fields are applied to a new entity only after validation passes. The Id is copied back
        // after Commit because the database assigns it on insert.
        if (!Validate(instance, out _, out _)) return false;
        var dao = new ClinicalRangeMicro();
        UpdateEntityFromDTO(instance, ref dao);
        _context.Insert(dao);
        if (!_context.Commit(true)) return false;
        instance.Id = dao.Id;
        return true;
    }

    /// <summary>
    ///     Edits the specified instance.
    /// </summary>
    /// <param name="instance">The instance.</param>
    /// <returns></returns>
    public bool Edit(ClinicalRangeMicroDTO instance)
    {
        if (!Validate(instance, out _, out _)) return false;
        // If the id does not exist, the edit reports failure without writing.
        var dao = _context.GetRepository<ClinicalRangeMicro>().GetById(instance.Id);
        if (dao == null) return false;
        UpdateEntityFromDTO(instance, ref dao);
        // Commits only when the tracked entity actually changed. An edit with no changes reports
        // success without writing.
        return !_context.HasChanged(dao) || _context.Commit(true);
    }

    /// <summary>
    ///     Edits the specified instance.
    /// </summary>
    /// <param name="instance">The instance.</param>
    /// <returns></returns>
    public bool Edit(IEnumerable<ClinicalRangeMicroDTO> instance)
    {
        // Invalid items are silently left out. The batch fails only when none of the items pass
        // validation.
        var dto = instance.Where(x => Validate(x, out _, out _)).ToList();
        var change = false;
        if (!dto.Any()) return false;
        var ids = dto.Select(x => x.Id).ToList();
        foreach (var item in _context.GetRepository<ClinicalRangeMicro>().GetById(ids).ToList())
        {
            var dao = item;
            // SingleOrDefault throws if the input has two DTOs with the same Id.
            var tmpDto = dto.SingleOrDefault(x => x.Id == dao.Id);
            if (tmpDto == null) continue;
            UpdateEntityFromDTO(tmpDto, ref dao);
            // Once one change has been seen, HasChanged is not called for later entities. The
            // single commit below covers all of them.
            if (!change && _context.HasChanged(dao)) change = true;
        }

        return !change || _context.Commit(true);
    }

    /// <summary>
    ///     Gets all.
    /// </summary>
    /// <returns></returns>
    public IQueryable<ClinicalRangeMicroDTO> GetAll()
    {
        return _context.GetRepository<ClinicalRangeMicro>().GetAll(true).ProjectTo<ClinicalRangeMicroDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    /// <summary>
    ///     Validates the specified entity.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <param name="messages">The messages.</param>
    /// <param name="duplicateExpression">The duplicate expression.</param>
    /// <returns></returns>
    public bool Validate(ClinicalRangeMicroDTO entity, out List<string> messages, out Expression<Func<ClinicalRangeMicroDTO, bool>> duplicateExpression)
    {
        var validator = new Validator<ClinicalRangeMicroDTO>();
        return validator.Validate(_context.GetRepository<ClinicalRangeMicro>(), entity, out messages, out duplicateExpression);
    }

    /// <summary>
    ///     Validates the specified field selector value.
    /// </summary>
    /// <param name="fieldSelector">
    ///     The field selector.
    /// </param>
    /// <param name="propertyValue">
    ///     The property value.
    /// </param>
    /// <param name="messages">
    ///     The messages.
    /// </param>
    /// <param name="duplicateExpression">
    ///     The duplicate expression.
    /// </param>
    /// <typeparam name="TProperty">
    /// </typeparam>
    /// <returns>
    /// </returns>
    public bool Validate<TProperty>(Expression<Func<ClinicalRangeMicroDTO, TProperty>> fieldSelector,
        TProperty propertyValue,
        out List<string> messages,
        out Expression<Func<ClinicalRangeMicroDTO, bool>> duplicateExpression)
    {
        messages = new List<string>();
        // This field-level check accepts every value and marks nothing as a duplicate.
        duplicateExpression = x => false;

        return true;
    }

    /// <summary>
    ///     Gets the actives.
    /// </summary>
    /// <returns></returns>
    public IQueryable<ClinicalRangeMicroDTO> GetActives()
    {
        return _context.GetRepository<ClinicalRangeMicro>().GetActives().ProjectTo<ClinicalRangeMicroDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    /// <summary>
    ///     Updates the comments.
    /// </summary>
    /// <param name="rangeId"></param>
    /// <param name="comments"></param>
    public void UpdateComments(int rangeId, string comments)
    {
        // This is a bulk update run straight against the database for rows with this Id, without
        // loading the entity. An Id that matches nothing changes no rows.
        _context.Update<ClinicalRangeMicro>(x => x.Id == rangeId,
            x => new ClinicalRangeMicro
            {
                ReportComment = comments
            });
    }

    /// <summary>
    ///     Updates the organisms.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <param name="organismIds"></param>
    public void UpdateOrganisms(int id, IReadOnlyCollection<int> organismIds)
    {
        var entity = _context.GetRepository<ClinicalRangeMicro>().GetById(id);
        // An unknown range id does nothing: no commit, and no error reported.
        if (entity == null) return;
        // The list given replaces the whole set of linked organisms. An empty collection removes
        // them all.
        UpdateOrganisms(new ClinicalRangeMicroDTO
        {
            Organisms = organismIds.Select(organismId => new OrganismDTO
            {
                Id = organismId
            }).ToList()
        }, ref entity);
        _context.Commit(true);
    }

    /// <summary>
    ///     Updates the culture quantities.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <param name="cultureQuantityIds"></param>
    public void UpdateCultureQuantities(int id, IReadOnlyCollection<int> cultureQuantityIds)
    {
        var entity = _context.GetRepository<ClinicalRangeMicro>().GetById(id);
        if (entity == null) return;
        // The list given replaces the whole set of linked culture quantities. An empty collection
        // unlinks them all.
        UpdateCultureQuantities(new ClinicalRangeMicroDTO
        {
            CultureQuantities = cultureQuantityIds.Select(cultureQuantityId => new CultureQuantityDTO
            {
                Id = cultureQuantityId
            }).ToList()
        }, ref entity);
        _context.Commit(true);
    }

    /// <summary>
    ///     Disposes this instance.
    /// </summary>
    public void Dispose()
    {
        _context?.Dispose();
    }

    /// <summary>
    ///     Gets the best microbiology clinical range.
    /// </summary>
    /// <param name="clinicalRanges">The clinical ranges.</param>
    /// <param name="organismsId">The organisms identifier.</param>
    /// <param name="cultureQuantityId">The culture quantity identifier.</param>
    /// <returns></returns>
    public static ClinicalRangeMicroDTO? GetBestMicrobiologyClinicalRange(IEnumerable<ClinicalRangeMicroDTO> clinicalRanges, IReadOnlyCollection<int> organismsId,
        IReadOnlyCollection<int> cultureQuantityId)
    {
        // Ranges are sorted by CreatedDate, newest first, before scoring. OrderByDescending on
        // Weight is a stable sort, so among equal weights the newest active range wins. Returns
        // null when no active range meets all three criteria.
        var calc = clinicalRanges.Where(t => t.Active).OrderByDescending(x => x.CreatedDate).ToList()
            .Select(c => new
            {
                Range = c,
                Score = CalculateWeight(c, organismsId, cultureQuantityId)
            }).Where(a => a.Score.Match)
            .OrderByDescending(a => a.Score.Weight)
            .FirstOrDefault();
        return calc?.Range;
    }

    /// <summary>
    ///     Calculates the weight.
    /// </summary>
    /// <param name="range">The range.</param>
    /// <param name="organismsId">The organisms identifier.</param>
    /// <param name="cultureQuantityId">The culture quantity identifier.</param>
    /// <returns></returns>
    private static MatchScore CalculateWeight(ClinicalRangeMicroDTO range, IReadOnlyCollection<int> organismsId,
        IReadOnlyCollection<int> cultureQuantityId)
    {
        // Weight gets one bit per criterion, in order: organism count, organism list, culture
        // quantity list. The earlier criterion is the higher bit, so all three met gives binary
        // 111 = 7. A range with no organism list or culture quantity list still sets those bits,
        // so it counts as matching.
        var weight = 0;
        var cont = 0;
        // A null MoreThanOrganisms leaves this bit at 0. That stops Match from reaching 3, so a
        // range without a count threshold can never be chosen.
        if (range.MoreThanOrganisms != null && organismsId.Count >= range.MoreThanOrganisms)
        {
            weight = (weight << 1) | 1;
            cont++;
        }
        else
        {
            weight <<= 1;
        }

        // An empty organism list matches any result, including one with no organisms. A non-empty
        // list needs at least one shared id.
        if (!range.Organisms.Any() || (range.Organisms.Any() && range.Organisms.Any(x => organismsId.Contains(x.Id))))
        {
            weight = (weight << 1) | 1;
            cont++;
        }
        else
        {
            weight <<= 1;
        }

        // Uses the same rule as the organism list: empty matches anything, otherwise at least one
        // culture quantity id must be shared.
        if (!range.CultureQuantities.Any() || (range.CultureQuantities.Any() && range.CultureQuantities.Any(x => cultureQuantityId.Contains(x.Id))))
        {
            weight = (weight << 1) | 1;
            cont++;
        }
        else
        {
            weight <<= 1;
        }

        return new MatchScore
        {
            Weight = weight,
            Match = cont == 3,
            Count = cont
        };
    }

    /// <summary>
    ///     Updates the culture quantities.
    /// </summary>
    private void UpdateCultureQuantities(ClinicalRangeMicroDTO dto, ref ClinicalRangeMicro entity)
    {
        entity.CultureQuantities ??= new List<CultureQuantity>();
        var ids = entity.CultureQuantities.Select(x => x.Id).ToList();
        var dtosIds = dto.CultureQuantities.Select(x => x.Id).ToList();
        // Only ids not already linked are fetched. Existing links that are still wanted stay
        // untouched, and duplicate ids in the input are removed by Except.
        var toUpdate = dtosIds.Except(ids).ToList();
        // ToList takes a snapshot of the ids to remove before the collection is changed. Removing
        // while enumerating the live collection would throw.
        foreach (var removeId in ids.Except(dtosIds).ToList())
        {
            var removeEntity = entity.CultureQuantities.SingleOrDefault(x => x.Id == removeId);
            if (removeEntity != null) entity.CultureQuantities.Remove(removeEntity);
        }

        // Missing ids are loaded in chunks of 1000 to keep each GetById query's id list bounded.
        // Ids not found in the repository are silently not added.
        foreach (var dao in toUpdate.Split(1000).SelectMany(chunk => _context.GetRepository<CultureQuantity>().GetById(chunk).ToList()))
            entity.CultureQuantities.Add(dao);
    }

    /// <summary>
    ///     Updates the entity from DTO.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <param name="entity">The entity.</param>
    private void UpdateEntityFromDTO(ClinicalRangeMicroDTO dto, ref ClinicalRangeMicro entity)
    {
        entity.Flag = dto.Flag;
        entity.MoreThanOrganisms = dto.MoreThanOrganisms;
        entity.Active = dto.Active;
        entity.TestId = dto.TestId;
        entity.ReportComment = dto.ReportComment;
    }

    /// <summary>
    ///     Updates the organisms.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <param name="entity">The entity.</param>
    private void UpdateOrganisms(ClinicalRangeMicroDTO dto, ref ClinicalRangeMicro entity)
    {
        entity.Organisms ??= new List<Organism>();
        var ids = entity.Organisms.Select(x => x.Id).ToList();
        var dtosIds = dto.Organisms.Select(x => x.Id).ToList();
        var toUpdate = dtosIds.Except(ids).ToList();

        // The set difference is taken into a list first, so removing items from entity.Organisms
        // does not invalidate the enumeration.
        foreach (var removeId in ids.Except(dtosIds).ToList())
        {
            var removeEntity = entity.Organisms.SingleOrDefault(x => x.Id == removeId);
            if (removeEntity != null) entity.Organisms.Remove(removeEntity);
        }

        // Uses the same chunking as for culture quantities. Unknown organism ids are dropped
        // without error.
        foreach (var dao in toUpdate.Split(1000).SelectMany(chunk => _context.GetRepository<Organism>().GetById(chunk).ToList()))
            entity.Organisms.Add(dao);
    }
}
