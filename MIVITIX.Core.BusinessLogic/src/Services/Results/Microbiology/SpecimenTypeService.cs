/*
 * Exposes specimen types as entity and DTO queries, and lets callers read or write the comment of
 * one specimen type by id. A single DAO, built in the constructor from the connection string and
 * SQL configuration, serves every call and is released by Dispose, so no member should be used
 * after disposal.
 */
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Services.SpecimenTypes;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    /// <summary>
    /// All members delegate to the DAO. The list and entity calls return null if the DAO is null,
    /// while the comment calls dereference it directly.
    /// </summary>
    public class SpecimenTypeService : ISpecimenTypeService
    {
        /// <summary>
        /// Readonly and set only in the constructor, so the instance keeps the same DAO from
        /// creation until Dispose.
        /// </summary>
        private readonly IDAOSpecimenType _dao;

        public SpecimenTypeService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOSpecimenType(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<SpecimenType> GetAllEntities()
        {
            return _dao?.GetAllSpecimenTypeEntities();
        }

        public IQueryable<SpecimenTypeDTO> GetAll()
        {
            return _dao?.GetAllSpecimenType();
        }

        public IQueryable<SpecimenTypeDTO> GetActives()
        {
            return _dao?.GetActiveSpecimenType();
        }

        public string GetComments(int id)
        {
            return _dao.GetComments(id);
        }

        public void SetComments(int id, string comment)
        {
            _dao.SetComments(id, comment);
        }
    }
}
