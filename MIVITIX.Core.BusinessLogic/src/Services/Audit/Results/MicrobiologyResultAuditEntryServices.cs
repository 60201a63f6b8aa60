/*
 * Reads and writes microbiology result audit entries through the inherited data context, and
 * offers two views of them: the entries as MicrobiologyResultAuditEntryDTO, and the distinct
 * orders they touch as MicrobiologyResultOrderAuditDTO. Adding validates the DTO with the shared
 * Validator against the entry repository, picks a final or preliminary entity subtype by log type,
 * then inserts and commits. The order view finds each entry's order along one of three paths,
 * chosen by log type. On the order-DTO interface only GetAll works; its other members throw.
 * Deleting by order ids walks chunks of ids and commits once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit.Results;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit.Results;

public class MicrobiologyResultAuditEntryServices : AuditEntryServices, IMicrobiologyResultAuditEntryServices, IBasicOperationService<MicrobiologyResultAuditEntryDTO>, IBasicOperationService<MicrobiologyResultOrderAuditDTO>
{
    /// <summary>
    /// Passes both values to the base class, and the _context used by every member below is
    /// inherited from that base.
    /// </summary>
    public MicrobiologyResultAuditEntryServices(string connectionString, SqlConfiguration configuration)
        : base(connectionString, configuration)
    {
    }

    public bool Add(MicrobiologyResultAuditEntryDTO instance)
    {
        // When validation fails, the method returns false before any entity is built, so nothing
        // is inserted or committed.
        if (!Validate(instance, out var messages, out var dummy))
        {
            return false;
        }
        
        MicrobiologyResultAuditEntry change;
        // Only AmendedFinalResult gives a final-result entry; any other log type,
        // AmendedPreliminaryResult included, gives a preliminary-result entry.
        if (instance.MicrobiologyLogType == MicrobiologyLogType.AmendedFinalResult)
        {
            change = new MicrobiologyFinalResultAuditEntry();
        }
        else
        {
            change = new MicrobiologyPreliminaryResultAuditEntry();
        }

        UpdateFromMicrobiologyResultAuditEntryDTO(instance, ref change);
        // Insert and Commit run only after validation has passed, so a stored entry has always
        // passed Validate.
        _context.Insert(change);
        _context.Commit(true);
        return true;
    }

    public bool Edit(MicrobiologyResultAuditEntryDTO instance)
    {
        if (!Validate(instance, out var messages, out var dummy))
        {
            return false;
        }
        
        return true;
    }

    public bool Edit(IEnumerable<MicrobiologyResultAuditEntryDTO> instance)
    {
        return true;
    }

    public IQueryable<MicrobiologyResultAuditEntryDTO> GetAll()
    {
        // The query stays deferred: ProjectTo turns the DataAccessMapper mapping into the select,
        // so a caller's further filters are applied with it as one query.
        var dbQuery = _context.GetRepository<MicrobiologyResultAuditEntry>().GetAll();
        return dbQuery.ProjectTo<MicrobiologyResultAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    public bool Validate(MicrobiologyResultAuditEntryDTO entity, out List<string> messages,
        out Expression<Func<MicrobiologyResultAuditEntryDTO, bool>> duplicateExpression)
    {
        Validator<MicrobiologyResultAuditEntryDTO> validator = new();
        // The validator checks the DTO against the entry repository and hands its messages and
        // duplicate expression straight back to the caller.
        return validator.Validate(_context.GetRepository<MicrobiologyResultAuditEntry>(), entity, out messages, out duplicateExpression);
    }

    public bool Validate<TProperty>(Expression<Func<MicrobiologyResultAuditEntryDTO, TProperty>> fieldSelector,
        TProperty propertyValue, out List<string> messages,
        out Expression<Func<MicrobiologyResultAuditEntryDTO, bool>> duplicateExpression)
    {
        messages = [];
        duplicateExpression = x => false;
        return true;
    }
    
    /// <summary>
    /// The order DTO is read-only here: writes and validation for it throw, which points callers to
    /// the entry-DTO members.
    /// </summary>
    bool IBasicOperationService<MicrobiologyResultOrderAuditDTO>.Add(MicrobiologyResultOrderAuditDTO instance) => throw new InvalidOperationException("Use IBasicOperationService<MicrobiologyResultAuditEntryDTO>'s functions instead");
    bool IBasicOperationService<MicrobiologyResultOrderAuditDTO>.Edit(MicrobiologyResultOrderAuditDTO instance) => throw new InvalidOperationException("Use IBasicOperationService<MicrobiologyResultAuditEntryDTO>'s functions instead");
    bool IBasicOperationService<MicrobiologyResultOrderAuditDTO>.Edit(IEnumerable<MicrobiologyResultOrderAuditDTO> instance) => throw new InvalidOperationException("Use IBasicOperationService<MicrobiologyResultAuditEntryDTO>'s functions instead");
    bool IBasicOperationService<MicrobiologyResultOrderAuditDTO>.Validate(MicrobiologyResultOrderAuditDTO entity, out List<string> messages, out Expression<Func<MicrobiologyResultOrderAuditDTO, bool>> duplicateExpression) => throw new InvalidOperationException("Use IBasicOperationService<MicrobiologyResultAuditEntryDTO>'s functions instead");
    bool IBasicOperationService<MicrobiologyResultOrderAuditDTO>.Validate<TProperty>(Expression<Func<MicrobiologyResultOrderAuditDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<MicrobiologyResultOrderAuditDTO, bool>> duplicateExpression) => throw new InvalidOperationException("Use IBasicOperationService<MicrobiologyResultAuditEntryDTO>'s functions instead");

    IQueryable<MicrobiologyResultOrderAuditDTO> IBasicOperationService<MicrobiologyResultOrderAuditDTO>.GetAll()
    {
        // Chooses the order by log type: AmendedFinalResult goes through the final result's
        // parent, AmendedPreliminaryResult through the preliminary result's parent, and any other
        // type through M2MOrderTest. Distinct then turns several entries on one order into one
        // row.
        var dbQuery = _context.GetRepository<MicrobiologyResultAuditEntry>().GetAll(false)
            .Select(x => x.MicrobiologyLogType == MicrobiologyLogType.AmendedFinalResult
                ? (x as MicrobiologyFinalResultAuditEntry).MicrobiologyFinalResult.Parent.Order
                : x.MicrobiologyLogType == MicrobiologyLogType.AmendedPreliminaryResult
                    ? (x as MicrobiologyPreliminaryResultAuditEntry).MicrobiologyPreliminaryResult.Parent.Order
                    : x.M2MOrderTest.Order).Distinct();
        return dbQuery.ProjectTo<MicrobiologyResultOrderAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    public void DeleteResultRelatedAuditEntries(IEnumerable<int> orderIds)
    {
        // Each chunk from Split(1000) becomes the id list for Contains in the three delete
        // filters.
        foreach (var chunk in orderIds.Split(1000))
        {
            // The three deletes follow the same three paths the order view uses: base entries by
            // M2MOrderTest order, then preliminary and final entries by their result's parent
            // order. An entry is removed whichever path ties it to a listed order.
            _context.BulkDeleteMultiple<MicrobiologyResultAuditEntry>(
                _context.GetRepository<MicrobiologyResultAuditEntry>().GetAll(false).Where(x => chunk.Contains(x.M2MOrderTest.OrderId)));
            
            _context.BulkDeleteMultiple<MicrobiologyPreliminaryResultAuditEntry>(
                _context.GetRepository<MicrobiologyPreliminaryResultAuditEntry>().GetAll(false).Where(x => chunk.Contains(x.MicrobiologyPreliminaryResult.Parent.OrderId)));
            
            _context.BulkDeleteMultiple<MicrobiologyFinalResultAuditEntry>(
                _context.GetRepository<MicrobiologyFinalResultAuditEntry>().GetAll(false).Where(x => chunk.Contains(x.MicrobiologyFinalResult.Parent.OrderId)));
        }
        // Commits once after every chunk's deletes, not once per chunk.
        _context.Commit(true);
    }
    
    private void UpdateFromMicrobiologyResultAuditEntryDTO(MicrobiologyResultAuditEntryDTO dto,
        ref MicrobiologyResultAuditEntry change)
    {
    }
}
