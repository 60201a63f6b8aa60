/*
 * Keeps one import configuration per reference lab, looked up by ReferenceLabId.
 * GetReferenceLabImportConfiguration creates and commits an empty row the first time a lab is
 * read. UpdateConfig requires that this row already exists. Two further methods read and write an
 * input path on provider configurations. A path is held only by the
 * ReferenceLabFileProviderConfiguration subtype, which is inserted or updated by ConfigurationId.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Domain.Services.ReferenceLab.Configuration
{
    public class DAOReferenceLabImportConfiguration : DAO<ReferenceLabImportConfiguration>,
        IDAOReferenceLabImportConfiguration
    {
        public DAOReferenceLabImportConfiguration(EfUnitOfWork context) : base(
            context)
        {
        }

        public DAOReferenceLabImportConfiguration(string connectionString, SqlConfiguration configuration) : base(
            connectionString, configuration)
        {
        }

        public ReferenceLabConfigurationImportDTO GetReferenceLabImportConfiguration(int id)
        {
            // The lab id is the lookup key, not the row Id. SingleOrDefault throws if more than
            // one row has the same ReferenceLabId.
            var entity = GetAll(false).SingleOrDefault(x => x.ReferenceLabId == id);
            if (entity == null)
            {
                // Get-or-create: the new row is inserted and committed at once, so later reads and
                // UpdateConfig find it.
                entity = new ReferenceLabImportConfiguration
                {
                    ReferenceLabId = id
                };
                _context.Insert<ReferenceLabImportConfiguration>(entity);
                _context.Commit();
            }
            return new ReferenceLabConfigurationImportDTO
            {
                Id = entity.Id,
                ReferenceLabId = id,
                AccountId = entity.AccountId,
                SendingApplication = entity.SendingApplication,
                EnabledIntegrationTransmission = entity.EnabledIntegrationTransmission,
                ImportFormat = entity.ImportFormat,
                ProviderConfigurationId = entity.ProviderConfigurationId,
                SchedulerId = entity.SchedulerId,
                SuccessFolder = entity.SuccessFolder,
                FailFolder = entity.FailFolder
            };
        }

        public void UpdateConfig(ReferenceLabConfigurationDTO dto)
        {
            // Single throws when no row exists for the lab. Because of this,
            // GetReferenceLabImportConfiguration must have run for that lab first.
            var entity = GetAll(false).Single(x => x.ReferenceLabId == dto.ReferenceLabId);
            entity.AccountId = dto.AccountId;
            entity.SendingApplication = dto.SendingApplication;
            // The DTO names differ from the entity's: EnableImport, ReceiveFormat,
            // ImportSchedulerId, ImportSuccessPath and ImportFailPath map to the entity fields
            // below.
            entity.EnabledIntegrationTransmission = dto.EnableImport;
            entity.ImportFormat = dto.ReceiveFormat;
            entity.ProviderConfigurationId = dto.ProviderConfigurationId;
            entity.SchedulerId = dto.ImportSchedulerId;
            entity.SuccessFolder = dto.ImportSuccessPath;
            entity.FailFolder = dto.ImportFailPath;
            _context.Update<ReferenceLabImportConfiguration>(entity);
            _context.Commit();
        }

        public string GetPathConfiguration(int id)
        {
            var x = _context.GetRepository<ReferenceLabProviderConfiguration>().GetAll(false).SingleOrDefault(c => c.ConfigurationId == id);
            // If no configuration matches, or the match is not file based, the result is an empty
            // string rather than null.
            return (x as ReferenceLabFileProviderConfiguration)?.InputPath ?? string.Empty;
        }

        public int UpdatePathConfiguration(int configurationId, int referenceLabId, string path)
        {
            var x = _context.GetRepository<ReferenceLabProviderConfiguration>().GetAll(false).SingleOrDefault(c => c.ConfigurationId == configurationId);
            if (x == null)
            {
                // The new file configuration is keyed by referenceLabId, not by configurationId.
                x = new ReferenceLabFileProviderConfiguration();
                x.ConfigurationId = referenceLabId;
            }
            ReferenceLabFileProviderConfiguration file = new ReferenceLabFileProviderConfiguration();
            // An existing file configuration is reused as it is. Any other subtype is replaced by
            // the fresh object created above.
            if (x is ReferenceLabFileProviderConfiguration e)
            {
                file = e;
            }
            file.InputPath = path;
            // ConfigurationId is the match key, so an existing row with that id is updated and
            // otherwise a new one is inserted.
            _context.InsertOrUpdate<ReferenceLabFileProviderConfiguration>(a=>new{a.ConfigurationId}, file);
            _context.Commit();
            // The caller gets back the ConfigurationId under which the path was saved.
            return file.ConfigurationId;
        }
    }
}
