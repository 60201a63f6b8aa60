/*
 * Reads and writes a reference lab's export settings and the output path of its file target.
 * GetReferenceLabExportConfiguration creates and commits an empty settings row the first time a
 * lab is asked for. UpdateConfig requires exactly one row, so it relies on that read happening
 * first. The path methods work on the separate target-configuration repository of the same unit of
 * work, where only file targets carry an OutputPath.
 */
namespace MIVITIX.Core.Domain.Services.ReferenceLab.Configuration
{
    using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using System.Linq;

    public class DAOReferenceLabExportConfiguration : DAO<ReferenceLabExportConfiguration>, IDAOReferenceLabExportConfiguration
    {
        #region Constructors

        public DAOReferenceLabExportConfiguration(EfUnitOfWork context) : base(context)
        {
        }

        public DAOReferenceLabExportConfiguration(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        #endregion Constructors

        public ReferenceLabConfigurationExportDTO GetReferenceLabExportConfiguration(int id)
        {
            // SingleOrDefault throws if more than one row has this ReferenceLabId, so each lab is
            // expected to have at most one export configuration.
            var item = this.GetAll().SingleOrDefault(x => x.ReferenceLabId == id);
            if (item is null)
            {
                // A missing row is created with only ReferenceLabId set and committed at once, so
                // the DTO below gets the new Id and default values for every other field.
                item = new ReferenceLabExportConfiguration { ReferenceLabId = id };
                _context.Insert(item);
                _context.Commit();
            }

            return new ReferenceLabConfigurationExportDTO
            {
                Id = item.Id,
                ReferenceLabId = id,
                AccountId = item.AccountId,
                ReceivingApplication = item.ReceivingApplication,
                EnabledIntegrationTransmission = item.EnabledIntegrationTransmission,
                ExportFormat = item.ExportFormat,
                TargetConfigurationId = item.TargetConfigurationId,
                SchedulerId = item.SchedulerId,
                SuccessFolder = item.SuccessFolder,
                FailFolder = item.FailFolder,
            };
        }
        public void UpdateConfig(ReferenceLabConfigurationDTO dto)
        {
            // Single throws when no row exists for the lab, and the row is only created by
            // GetReferenceLabExportConfiguration, not here. Several DTO names differ from the
            // entity's: EnableExport, SendFormat, ExportSchedulerId, ExportSuccessPath and
            // ExportFailPath.
            var item = this.GetAll().Single(x => x.ReferenceLabId == dto.ReferenceLabId);

            item.AccountId = dto.AccountId;
            item.ReceivingApplication = dto.ReceivingApplication;
            item.EnabledIntegrationTransmission = dto.EnableExport;
            item.ExportFormat = dto.SendFormat;
            item.TargetConfigurationId = dto.TargetConfigurationId;
            item.SchedulerId = dto.ExportSchedulerId;
            item.SuccessFolder = dto.ExportSuccessPath;
            item.FailFolder = dto.ExportFailPath;
            _context.Update(item);
            _context.Commit();
        }

        public string GetPathConfiguration(int id)
        {
            var configuration = _context
                .GetRepository<ReferenceLabTargetConfiguration>()
                .GetAll()
                .SingleOrDefault(x => x.ConfigurationId == id);

            // The pattern cast yields null for a target that is not a file target, so a missing
            // configuration and a non-file one both return an empty string.
            return (configuration as ReferenceLabFileTargetConfiguration)?.OutputPath ?? string.Empty;
        }

        public int UpdatePathConfiguration(int configurationId, int referenceLabId, string path)
        {
            var currentConfiguration = _context
                .GetRepository<ReferenceLabTargetConfiguration>()
                .GetAll()
                .SingleOrDefault(x => x.ConfigurationId == configurationId);

            if (currentConfiguration is null)
            {
                currentConfiguration = new ReferenceLabFileTargetConfiguration();
                currentConfiguration.ConfigurationId = referenceLabId;
            }
            ReferenceLabFileTargetConfiguration itemToBeModified = new ReferenceLabFileTargetConfiguration();

            if (currentConfiguration is ReferenceLabFileTargetConfiguration configuration)
            {
                itemToBeModified = configuration;
            }

            itemToBeModified.OutputPath = path;


            // ConfigurationId is given as the key selector for the insert-or-update. The method
            // returns the ConfigurationId held by the saved entity after Commit.
            _context.InsertOrUpdate<ReferenceLabFileTargetConfiguration>(
                a => new { a.ConfigurationId },
                itemToBeModified);
            _context.Commit();

            return itemToBeModified.ConfigurationId;
        }
    }
}
