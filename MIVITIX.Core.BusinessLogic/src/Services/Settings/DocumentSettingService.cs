/*
 * Exposes DocumentSetting rows as DocumentSettingDTO queries, with AutoMapper projecting over a
 * unit of work the service owns and disposes. GetAll reads through the repository's GetAll(false),
 * and GetActives uses the repository's active-row filter. Nothing runs until the returned query is
 * enumerated, which must happen before Dispose.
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
    public class DocumentSettingService : IDocumentSettingService
    {
        private readonly IUnitOfWork _context;
        public DocumentSettingService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }
        public void Dispose()
        {
            _context?.Dispose();
        }
        public IQueryable<DocumentSettingDTO> GetAll()
        {
            return _context
                .GetRepository<DocumentSetting>()
                .GetAll(false)
                .ProjectTo<DocumentSettingDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
        public IQueryable<DocumentSettingDTO> GetActives()
        {
            // The active filter lives in the repository, so this result changes only if that
            // filter does.
            return _context
                .GetRepository<DocumentSetting>()
                .GetActives()
                .ProjectTo<DocumentSettingDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
