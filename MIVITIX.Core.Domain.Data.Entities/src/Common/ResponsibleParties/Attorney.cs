/*
 * Stores an attorney's name, address, license and contact details. It links the attorney to
 * contacts, to patients as a responsible party, and to transmission destinations. The address is a
 * free-text line plus optional country, state, city and zip code records, and each of these is
 * joined by a nullable key.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties
{
    public class Attorney : LISEntity, ICoded
    {
        [MaxLength(20)]
        public string Code { get; set; }

        [MaxLength(50)]
        public string FirstName { get; set; }

        [MaxLength(50)]
        public string LastName { get; set; }

        [MaxLength(50)]
        public string MiddleName { get; set; }

        [MaxLength(10)]
        public string Gender { get; set; }

        [MaxLength(250)]
        public string Address { get; set; }

        public int? CountryId { get; set; }
        public Country Country { get; set; }

        public int? StateId { get; set; }
        public virtual State State { get; set; }

        public int? CityId { get; set; }
        public virtual City City { get; set; }

        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }

        /// <summary>
        /// Holds up to four characters stored beside the zip code link, not in the ZipCode record.
        /// </summary>
        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }

        [MaxLength(50)]
        public string LicenseId { get; set; }

        [MaxLength(50)]
        public string OtherId { get; set; }

        [MaxLength(21)]
        public string Phone { get; set; }

        [MaxLength(50)]
        public string Email { get; set; }

        [MaxLength(21)]
        public string Fax { get; set; }

        [MaxLength(250)]
        [Display(Name = "URL")]
        public string Url { get; set; }

        [MaxLength(100)]
        public string Speciality { get; set; }

        public string Comments { get; set; }

        public virtual ICollection<Contact> Contacts { get; set; }

        /// <summary>
        /// Each entry is a ResponsiblePartyAttorney row that ties this attorney to one patient,
        /// with an order and a relationship.
        /// </summary>
        public virtual ICollection<ResponsiblePartyAttorney> ResponsibleParty { get; set; }

        public virtual ICollection<Destination> Destinations { get; set; }

        /// <summary>
        /// Joins LastName and FirstName with a comma and a space even when either is null, so a
        /// record with neither name prints as ", ".
        /// </summary>
        public override string ToString()
        {
            return LastName + ", " + FirstName;
        }
    }
}
