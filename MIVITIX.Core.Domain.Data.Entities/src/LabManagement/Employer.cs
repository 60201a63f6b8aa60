/*
 * Holds an employer: a code, short and long names, and a postal address made of free text plus
 * optional country, state, city and ZIP references. It also keeps phone, fax, email and URL
 * fields, along with collections of contacts and destinations.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.LabManagement
{
    public class Employer : LISEntity, ICoded
    {
        [MaxLength(20)]
        public string Code { get; set; }
        [MaxLength(100)]
        public string ShortName { get; set; }
        [MaxLength(150)]
        public string LongName { get; set; }
        [MaxLength(250)]
        public string Address { get; set; }
        /// <summary>
        /// Each location key is nullable and set on its own, so an employer can have, for example,
        /// a state with no city.
        /// </summary>
        public int? CountryId { get; set; }
        public virtual Country Country { get; set; }
        public int? StateId { get; set; }
        public virtual State State { get; set; }
        public int? CityId { get; set; }
        public virtual City City { get; set; }
        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }
        /// <summary>
        /// Up to four extra characters, stored beside the ZipCode reference rather than inside it.
        /// </summary>
        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }
        [MaxLength(21)]
        public string Phone { get; set; }
        [MaxLength(50)]
        public string Fax { get; set; }
        [MaxLength(50)]
        public string Email { get; set; }
        [MaxLength(50), Display(Name = "URL")]
        public string Url { get; set; }
        public string Comments { get; set; }
        public virtual ICollection<Contact> Contacts { get; set; }
        public virtual ICollection<Destination> Destinations { get; set; }
        /// <summary>
        /// Interpolation turns a null ShortName into an empty string, so this returns "" rather
        /// than null.
        /// </summary>
        public override string ToString() => $"{ShortName}";
    }
}
