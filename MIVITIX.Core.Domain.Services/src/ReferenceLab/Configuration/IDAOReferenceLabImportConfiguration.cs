/*
 * Declares the reference-lab import configuration contract. It reads an import DTO by id, updates
 * from a ReferenceLabConfigurationDTO, and gets or updates a path string.
 */
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Domain.Services.ReferenceLab.Configuration
{
    public interface IDAOReferenceLabImportConfiguration : IDAO<ReferenceLabImportConfiguration>
    {
		ReferenceLabConfigurationImportDTO GetReferenceLabImportConfiguration(int id);

		void UpdateConfig(ReferenceLabConfigurationDTO dto);

        string GetPathConfiguration(int id);

        /// <summary>
        /// Takes a configuration id, a reference lab id and a path, and returns an int.
        /// </summary>
        int UpdatePathConfiguration(int configurationId, int referenceLabId, string path);
	}
}
