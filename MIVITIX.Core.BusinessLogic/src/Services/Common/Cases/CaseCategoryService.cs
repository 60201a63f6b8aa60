/*
 * Reads case categories through a DAOCaseCategory that the service creates from the connection
 * string and configuration, and releases that DAO in Dispose. Both query methods pass the call
 * straight to the DAO, one returning CaseCategory entities and the other CaseCategoryDTO rows, so
 * all query logic lives in the DAO.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using System.Linq;
using MIVITIX.Core.Domain.Services.CaseCategories;
using System;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseCategories;

namespace MIVITIX.Core.BusinessLogic.Services.Common.Cases
{
    public class CaseCategoryService : IDisposable
    {
        readonly IDAOCaseCategory _dao;
        public CaseCategoryService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCaseCategory(connectionString, configuration);
        }

        public void Dispose() => _dao?.Dispose();

        /// <summary>
        /// Passes false to the DAO's GetAll, and the DAO decides what that flag changes.
        /// </summary>
        public IQueryable<CaseCategory> GetAllEntities()
        {
            return _dao?.GetAll(false);
        }

        public IQueryable<CaseCategoryDTO> GetAllCaseCategories()
        {
            return _dao?.GetAllCaseCategories();
        }
    }
}
