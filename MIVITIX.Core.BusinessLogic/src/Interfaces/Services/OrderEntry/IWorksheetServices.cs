/*
 * Declares worksheet access built on IBasicOperationService and adds GetFullyMappedEntities, which
 * returns WorksheetDTO rows as an IQueryable for further composition.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface IWorksheetServices : IBasicOperationService<WorksheetDTO>, IDisposable
    {
        IQueryable<WorksheetDTO> GetFullyMappedEntities();
    }
}
