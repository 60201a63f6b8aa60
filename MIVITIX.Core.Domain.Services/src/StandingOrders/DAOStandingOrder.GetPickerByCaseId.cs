/*
 * Lists one case's standing orders as picker rows. One database query reaches the orders through
 * the case, copies the fields a row needs (including the client and test names) into an anonymous
 * shape, and loads the results. A second pass in memory turns each loaded row into a DTO and
 * flattens its schedule into start, end, next and frequency.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.StandingOrders
{
    public partial class DAOStandingOrder : DAO<StandingOrder>, IDAOStandingOrder
    {
        #region Get

        public IList<StandingOrderPickerDTO> GetPickerByCaseId(int caseId)
        {
            // An id that matches no case gives an empty list.
            IQueryable<StandingOrder> standingOrders = _context.GetRepository<Case>().GetAll(false)
                .Where(x => x.Id == caseId)
                .SelectMany(x => x.StandingOrders);

            // The query runs at ToList, before any schedule values are read.
            var projections = standingOrders.Select(l => new
            {
                Id = l.Id,
                Active = l.Active,
                PatientId = l.PatientId,
                PatientFirstName = l.PatientFirstName,
                PatientLastName = l.PatientLastName,
                ClientId = l.PatientClientId,
                ClientName = l.PatientClient.Name,
                Status = l.Status,
                Test = l.Test.Name,
                Schedule = l.Schedule
            }).ToList();

            // Without a schedule, Start, End, Next and Frequency are null. A schedule without a
            // recurrence leaves only Frequency null.
            return projections.Select(p => new StandingOrderPickerDTO
            {
                Id = p.Id,
                Active = p.Active,
                PatientId = p.PatientId,
                PatientFirstName = p.PatientFirstName,
                PatientLastName = p.PatientLastName,
                ClientId = p.ClientId,
                ClientName = p.ClientName,
                Status = p.Status,
                Test = p.Test,
                Start = p.Schedule?.StartDate,
                End = p.Schedule?.EndDate,
                Next = p.Schedule?.Next,
                Frequency = p.Schedule?.Recurrence?.Description
            }).ToList();
        }
        #endregion
    }
}
