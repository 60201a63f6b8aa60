/*
 * Lists the selected tests tied to one additional copy by querying a DAO built in the constructor;
 * the DTO query comes straight from the DAO, and Dispose releases it.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Orders.TestsSelected;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Transmissions
{
    public class TestSelectedService : IDisposable
    {
        private readonly IDAOTestSelected _dao;

        public TestSelectedService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOTestSelected(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<TestSelectedDTO> GetByAdditionalCopyId(int additionalCopyId)
        {
            return _dao.GetByAdditionalCopyId(additionalCopyId);
        }
    }
}
