/*
 * Declares disposable reading and updating of a reference lab's import and export configuration.
 * Each side has its own DTO, its own update method and its own stored path.
 */
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs
{
    public interface IReferenceLabConfigurationService : IDisposable
    {
        ReferenceLabConfigurationImportDTO GetReferenceLabImportConfiguration(int id);
        ReferenceLabConfigurationExportDTO GetReferenceLabExportConfiguration(int id);
        void UpdateConfigExport(ReferenceLabConfigurationDTO dto);
        void UpdateConfigImport(ReferenceLabConfigurationDTO dto);
        string GetPathConfigurationExport(int id);
        string GetPathConfigurationImport(int id);
        /// <summary>
        /// Takes both the configuration id and the reference lab id and returns an int, and the
        /// import counterpart below has the same shape.
        /// </summary>
        int UpdatePathConfigurationExport(int configurationId, int referenceLabId, string path);
        int UpdatePathConfigurationImport(int configurationId, int referenceLabId, string path);
    }
}
