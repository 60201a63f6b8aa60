/*
 * Declares the reference-lab export configuration contract. It reads an export DTO by id, updates
 * from a ReferenceLabConfigurationDTO, and gets or updates a path string.
 */
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Domain.Services.ReferenceLab.Configuration
{
    public interface IDAOReferenceLabExportConfiguration : IDAO<ReferenceLabExportConfiguration>
    {
        ReferenceLabConfigurationExportDTO GetReferenceLabExportConfiguration(int id);

		void UpdateConfig(ReferenceLabConfigurationDTO dto);

        string GetPathConfiguration(int id);

        /// <summary>
        /// Takes a configuration id, a reference lab id and a path, and returns an int.
        /// </summary>
        int UpdatePathConfiguration(int configurationId, int referenceLabId, string path);
	}
}
