/*
 * Gives worksheet queries and the test list of a single worksheet by passing every call to one DAO
 * that it creates in its constructor and disposes along with itself. Entity queries and DTO
 * queries come back as IQueryable, so they run only when the caller enumerates them.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Worksheets;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    public class WorksheetService : IWorksheetService
    {
        private readonly IDAOWorksheet _dao;

        public WorksheetService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOWorksheet(connectionString, configuration);
        }
        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<Worksheet> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<WorksheetDTO> GetActives()
        {
            return _dao.GetActiveWorksheets();
        }

        public IQueryable<WorksheetDTO> GetAll()
        {
            return _dao.GetAllWorksheets();
        }

        public IEnumerable<int> GetTests(int id)
        {
            return _dao.GetTests(id);
        }

        /// <summary>
        /// Hands the worksheet id and the test ids to the DAO as given, and the service applies no
        /// checks of its own.
        /// </summary>
        public void UpdateTests(int id, IEnumerable<int> testIds)
        {
            _dao.UpdateTests(id, testIds);
        }
    }
}
