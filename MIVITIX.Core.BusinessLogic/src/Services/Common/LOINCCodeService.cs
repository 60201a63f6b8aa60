/*
 * Gives read access to LOINC codes through one DAO created from a connection string and SQL
 * configuration, returning entity queries or DTO queries of all or active codes; disposing the
 * service disposes the DAO.
 */
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Services.LOINCCodes;

namespace MIVITIX.Core.BusinessLogic.Services.Common
{
    public class LOINCCodeService : ILOINCCodeService
    {
        private readonly IDAOLOINCCode _dao;

        public LOINCCodeService(string connectionString, Domain.Data.EntityFramework.Services.SqlConfiguration configuration)
        {
            _dao = new DAOLOINCCode(connectionString, configuration);
        }

        /// <summary>
        /// Raw entities come from the DAO's generic GetAll, and DTOs come from its LOINC-specific
        /// methods.
        /// </summary>
        public IQueryable<LoincCode> GetAllEntities() => _dao.GetAll();

        public IQueryable<LOINCCodeDTO> GetAll() => _dao.GetAllLoincCodes();

        public IQueryable<LOINCCodeDTO> GetActives() => _dao.GetActiveLoincCodes();

        public void Dispose()
        {
            _dao?.Dispose();
        }
    }
}
