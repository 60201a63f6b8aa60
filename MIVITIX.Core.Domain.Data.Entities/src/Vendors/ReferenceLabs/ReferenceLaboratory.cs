using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Attributes;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    /// <summary>
    /// Laboratorio de referencia.
    /// </summary>
    [EntityName(One = "Reference Lab")]
    public class ReferenceLaboratory : Laboratory
    {
        /// <summary>
        /// Logo stored inline as bytes. The file name is kept separately, so the file type can be
        /// read from its extension.
        /// </summary>
        public string LogoFileName { get; set; }
        public byte[] LogoContent { get; set; }

        public virtual ICollection<Contact> Contacts { get; set; }

        /// <summary>
        /// Gets or sets the physicians.
        /// </summary>
        public virtual ICollection<Physician> Physicians { get; set; }

        /// <summary>
        /// Gets or sets the lab director physicians.
        /// </summary>
        public virtual ICollection<Physician> LabDirectorPhysicians { get; set; }

        /// <summary>
        /// Gets or sets the lab director contacts.
        /// </summary>
        public virtual ICollection<Contact> LabDirectorContacts { get; set; }

        /// <summary>
        /// Destinos de envío para los informes.
        /// </summary>
        public virtual ICollection<Destination> Destinations { get; set; }
        /// <summary>
        /// Locations whose nullable ReferenceLaboratoryId points to this laboratory.
        /// </summary>
        public virtual ICollection<LocationRefLab> LocationsLabs { get; set; }

        /// <summary>
        /// Nullable, so a laboratory with no export settings is valid. The export record also holds
        /// its own ReferenceLabId back to here.
        /// </summary>
        public int? ExportConfigurationId { get; set; }

        public virtual ReferenceLabExportConfiguration ExportConfiguration { get; set; }

        /// <summary>
        /// Nullable, so a laboratory with no import settings is valid. The import record also holds
        /// its own ReferenceLabId back to here.
        /// </summary>
        public int? ImportConfigurationId { get; set; }

        public virtual ReferenceLabImportConfiguration ImportConfiguration { get; set; }
    }
}
