/*
 * Exposes Setting rows as SettingDTO queries, projected by AutoMapper over a unit of work the
 * service creates and disposes. GetAll uses the repository's GetAll(false), and GetActives uses
 * the repository's active filter. The queries stay unexecuted until enumerated, so callers must
 * read them before Dispose.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Settings;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using MIVITIX.Core.Projections;
using System.Linq;


namespace MIVITIX.Core.BusinessLogic.Services.Settings
{
    public class SettingService : ISettingService
    {
        private readonly IUnitOfWork _context;
        public SettingService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }
        public void Dispose()
        {
            _context?.Dispose();
        }
        public IQueryable<SettingDTO> GetAll()
        {
            // ProjectTo builds the mapping into the query, so only the DTO's columns are requested
            // when it runs.
            return _context
                .GetRepository<Setting>()
                .GetAll(false)
                .ProjectTo<SettingDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
        public IQueryable<SettingDTO> GetActives()
        {
            return _context
                .GetRepository<Setting>()
                .GetActives()
                .ProjectTo<SettingDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
