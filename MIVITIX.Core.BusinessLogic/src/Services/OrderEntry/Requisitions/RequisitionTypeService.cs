/*
 * Passes requisition type queries through to a DAORequisitionType built from the same connection
 * string and configuration, offering either the raw RequisitionType entities or RequisitionTypeDTO
 * results. The service owns that DAO and releases it in Dispose, and neither query method adds
 * filtering or mapping of its own.
 */
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionTypes;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.RequisitionTypes;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions
{
    public class RequisitionTypeService
    {
        private readonly IDAORequisitionType _dao;

        public RequisitionTypeService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAORequisitionType(connectionString, configuration);
       
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }
        public IQueryable<RequisitionType> GetAllEntities()
        {
            return _dao?.GetAllRequisitionTypeEntities();
        }

        public IQueryable<RequisitionTypeDTO> GetAll()
        {
            return _dao?.GetAllRequisitionType();
        }
    }
}
