/*
 * Holds a laboratory's identity and registration data. It keeps a code and name, a set of
 * provider, submitter, taxonomy and registry identifiers stored as plain strings, and a postal
 * address built from optional country, state, city and ZIP references plus free text. Phone, fax,
 * email and federal id fields complete it. Location derives from this class, so every field here
 * is also a field of each location.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.LabManagement
{
    public class Laboratory : LISEntity, ICoded
    {
        [MaxLength(25)]
        public string Code { get; set; }
        [MaxLength(100)]
        public string Name { get; set; }
        /// <summary>
        /// These identifiers are free text capped at 50 characters, and nothing in this class
        /// checks their format.
        /// </summary>
        [MaxLength(50)]
        public string MedicareProvider { get; set; }
        [MaxLength(50)]
        public string MedicareSubmitter { get; set; }
        [MaxLength(50)]
        public string MedicaidProvider { get; set; }
        [MaxLength(50)]
        public string MedicaidSubmitter { get; set; }
        [MaxLength(50)]
        public string OtherProviders { get; set; }
        [MaxLength(50)]
        public string TaxonomyCode { get; set; }
        [MaxLength(50)]
        public string NPI { get; set; }
        [MaxLength(50)]
        public string CLIA { get; set; }
        /// <summary>
        /// The four location keys are nullable and independent of each other, so any of them can be
        /// set without the rest.
        /// </summary>
        public int? CountryId { get; set; }
        public virtual Country Country { get; set; }
        public int? StateId { get; set; }
        public virtual State State { get; set; }
        public int? CityId { get; set; }
        public virtual City City { get; set; }
        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }
        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }
        [MaxLength(250)]
        public string Address { get; set; }
        [MaxLength(21)]
        public string Phone { get; set; }
        /// <summary>
        /// Fax allows 21 characters here, where Employer allows 50.
        /// </summary>
        [MaxLength(21)]
        public string Fax { get; set; }
        [MaxLength(50)]
        public string Email { get; set; }
        [MaxLength(50)]
        public string FederalId { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Returns Name unchanged, so it can be null.
        /// </summary>
        public override string ToString() => Name;
    }
}
