/*
 * Reads and updates a reference lab's import and export configuration, including its file path.
 * Each call is routed to one of two DAOs built from the same connection string and configuration.
 * Export methods go to the export DAO and import methods to the import DAO, and Dispose releases
 * both.
 */
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.ReferenceLab.Configuration;
using System;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs
{
    public class ReferenceLabConfigurationService : IDisposable
    {
        /// <summary>
        /// The two DAOs are separate objects, so an export update and an import update run through
        /// different data-access instances.
        /// </summary>
        private readonly IDAOReferenceLabExportConfiguration _daoExport;
        private readonly IDAOReferenceLabImportConfiguration _daoImport;

        public ReferenceLabConfigurationService(string connectionString, SqlConfiguration configuration)
        {
            _daoExport = new DAOReferenceLabExportConfiguration(connectionString, configuration);
            _daoImport = new DAOReferenceLabImportConfiguration(connectionString, configuration);
        }

        public void Dispose()
        {
            _daoExport?.Dispose();
            _daoImport?.Dispose();
        }

        public ReferenceLabConfigurationImportDTO GetReferenceLabImportConfiguration(int id)
        {
            return _daoImport.GetReferenceLabImportConfiguration(id);
        }

        public ReferenceLabConfigurationExportDTO GetReferenceLabExportConfiguration(int id)
        {
            return _daoExport.GetReferenceLabExportConfiguration(id);
        }

        /// <summary>
        /// Both update methods take the same DTO type, so which side is written depends only on the
        /// method called, not on the DTO.
        /// </summary>
        public void UpdateConfigExport(ReferenceLabConfigurationDTO dto)
        {
            _daoExport.UpdateConfig(dto);
        }

        public void UpdateConfigImport(ReferenceLabConfigurationDTO dto)
        {
            _daoImport.UpdateConfig(dto);
        }

        public string GetPathConfigurationExport(int id)
        {
            return _daoExport.GetPathConfiguration(id);
        }

        public string GetPathConfigurationImport(int id)
        {
            return _daoImport.GetPathConfiguration(id);
        }

        /// <summary>
        /// Passes the configuration id, reference lab id and path through unchanged and returns
        /// whatever integer the export DAO reports.
        /// </summary>
        public int UpdatePathConfigurationExport(int configurationId, int referenceLabId, string path)
        {
            return _daoExport.UpdatePathConfiguration(configurationId, referenceLabId, path);
        }

        public int UpdatePathConfigurationImport(int configurationId, int referenceLabId, string path)
        {
            return _daoImport.UpdatePathConfiguration(configurationId, referenceLabId, path);
        }
    }
}
