using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    #region Usings

    using global::System.ComponentModel.DataAnnotations;

    #endregion

    /// <summary>
    /// Location of a reference laboratory. Every link below is optional, so a location can be saved
    /// before its laboratory or address parts are known.
    /// </summary>
    public class LocationRefLab : LISEntity
    {
        /// <summary>
        /// Código (Máximo 25 caracteres).
        /// </summary>
        [MaxLength(25)]
        public string Code { get; set; }

        /// <summary>
        /// Nombre (Máximo 100 caracteres).
        /// </summary>
        [MaxLength(100)]
        public string Name { get; set; }

        /// <summary>
        /// Abreviatura (máximo 100 caracteres).
        /// </summary>
        [MaxLength(100)]
        public string ShortName { get; set; }

        /// <summary> 
        /// Comments.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Complemento código postal.
        /// </summary>
        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }

        /// <summary>
        /// Dirección 1.
        /// </summary>
        [MaxLength(250)]
        public string Address { get; set; }

        /// <summary>
        /// Teléfono.
        /// </summary>
        [MaxLength(21)]
        public string Phone { get; set; }

        /// <summary>
        /// Fax.
        /// </summary>
        [MaxLength(21)]
        public string Fax { get; set; }

        /// <summary>
        /// Correo electrónico.
        /// </summary>
        [MaxLength(50)]
        public string Email { get; set; }

        /// <summary>
        /// Laboratorio
        /// </summary>
        public int? ReferenceLaboratoryId { get; set; }
        /// <summary>
        /// Nullable key, so a location may exist without a laboratory; it then never appears in any
        /// laboratory's LocationsLabs.
        /// </summary>
        public virtual ReferenceLaboratory ReferenceLaboratory { get; set; }

        /// <summary>
        /// Country, state, city and zip code are set independently; nothing here checks that they
        /// agree with one another.
        /// </summary>
        public int? CountryId { get; set; }
        public virtual Country Country { get; set; }

        public int? StateId { get; set; }
        public virtual State State { get; set; }

        public int? CityId { get; set; }
        public virtual City City { get; set; }

        /// <summary>
        /// ZipCodeExtra above holds only the up to 4 extra characters; the base code comes through
        /// this link.
        /// </summary>
        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }
    }
}
