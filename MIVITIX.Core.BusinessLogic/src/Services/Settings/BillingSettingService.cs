/*
 * Gives read-only access to BillingSetting rows as BillingSettingDTO queries, projected by
 * AutoMapper over a unit of work that the service creates and disposes. GetAll goes through the
 * repository's GetAll(false), while GetActives relies on the repository's own active filter. Both
 * return unexecuted queries, so callers must enumerate them before Dispose.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Settings;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Projections;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Settings
{
    public class BillingSettingService : IBillingSettingService
    {
        private readonly IUnitOfWork _context;
        public BillingSettingService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }
        public void Dispose()
        {
            _context?.Dispose();
        }
        public IQueryable<BillingSettingDTO> GetAll()
        {
            return _context
                .GetRepository<BillingSetting>()
                .GetAll(false)
                .ProjectTo<BillingSettingDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
        public IQueryable<BillingSettingDTO> GetActives()
        {
            // Which rows count as active is decided by the repository's GetActives, not by this
            // service.
            return _context
                .GetRepository<BillingSetting>()
                .GetActives()
                .ProjectTo<BillingSettingDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
