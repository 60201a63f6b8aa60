/*
 * Reads requisitions from the data context and projects each one into a RequisitionDTO, carrying
 * physician ids and test ids as lists, then materializes the result asynchronously.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using System;
using System.Threading.Tasks;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        public async Task<List<RequisitionDTO>> GetAllOpenRequisitions()
        {
            IQueryable<Requisition> requisitions = _context.GetSet<Requisition>();
            // The projection stays an IQueryable, so Entity Framework translates it, including the
            // nested Physicians and Tests selects, into SQL rather than loading full entities.
            IQueryable<RequisitionDTO> requisitionDTOs = requisitions.Select(r => new RequisitionDTO()
            {
                Code = r.CodeValue,
                Priority = r.Priority,
                CollectionDate = r.CollectionDate,
                Status = r.Status,
                Fasting = r.Fasting,
                PatientId = r.PatientId,
                PatientPrimaryPhysicianId = r.PatientPrimaryPhysicianId,
                Physicians = r.Physicians.Select(x => x.Id).ToList(),
                Tests = r.Tests.Select(x => x.TestId).ToList()
            });

            // Nothing runs against the database until ToListAsync enumerates the query.
            return await requisitionDTOs.ToListAsync();
        }
    }
}
