/*
 * Exposes requisition types as entities or as DTOs carrying Id, Active and Name; both paths start
 * from the inherited GetAll(false) query and stay deferred until enumerated.
 */
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System;
using System.Linq;
using IDAO = MIVITIX.Core.Domain.Services.RequisitionTypes.IDAORequisitionType;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionTypes;

namespace MIVITIX.Core.Domain.Services.RequisitionTypes
{
    public class DAORequisitionType
        : DAO<RequisitionType>, IDAO
    {

        public DAORequisitionType(EfUnitOfWork context) : base(context) { }
        public DAORequisitionType(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        /// <summary>
        /// Returns a reusable mapping function so any requisition type query can be projected the
        /// same way; the Select lambda becomes an expression tree a LINQ provider can translate.
        /// </summary>
        public static Func<IQueryable<RequisitionType>, IQueryable<RequisitionTypeDTO>> Projection()
            => t => t.Select(l => new RequisitionTypeDTO
            {
                Id = l.Id,
                Active = l.Active,
                Name = l.Name
            });
        public IQueryable<RequisitionTypeDTO> GetAllRequisitionType()
        {
            var projection = DAORequisitionType.Projection();
            // Nothing executes here; the query runs when the caller enumerates it.
            var retVal = projection(GetAll(false));

            return retVal;
        }
        public IQueryable<RequisitionType> GetAllRequisitionTypeEntities()
        {
            return GetAll(false);
        }

    }
}
