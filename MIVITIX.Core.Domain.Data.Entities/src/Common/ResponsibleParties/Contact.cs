/*
 * Stores a person who can be reached for many kinds of records: name, job details, phone numbers,
 * email, address, and optional birth and anniversary dates. Collections tie the contact to
 * destinations, attorneys, clients, physicians, patients, employers, salesmen, reference
 * laboratories, locations and departments, so one contact can be shared across all of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties
{
    public class Contact : LISEntity, ICoded
    {
        /// <summary>
        /// Leaves the two optional dates empty. Every other field keeps its type's default, so the
        /// strings start as null.
        /// </summary>
        public Contact()
        {
            BirthDate = null;
            Aniversary = null;
        }

        [MaxLength(25)]
        public string Code { get; set; }

        [MaxLength(50)]
        public string LastName { get; set; }

        [MaxLength(50)]
        public string FirstName { get; set; }

        [MaxLength(50)]
        public string NickName { get; set; }

        [MaxLength(50)]
        public string MiddleName { get; set; }

        [MaxLength(100)]
        public string Department { get; set; }

        [MaxLength(50)]
        public string JobTitle { get; set; }

        [MaxLength(10)]
        public string Gender { get; set; }

        /// <summary>
        /// Phone, mobile and fax share the 21-character limit that phone numbers have across these
        /// entities.
        /// </summary>
        [MaxLength(21)]
        public string Phone { get; set; }

        [MaxLength(21)]
        public string Mobile { get; set; }

        [MaxLength(21)]
        public string Fax { get; set; }

        [MaxLength(50)]
        public string Email { get; set; }

        [MaxLength(100)]
        public string Address { get; set; }

        public DateTime? BirthDate { get; set; }

        public DateTime? Aniversary { get; set; }

        public string Comments { get; set; }

        /// <summary>
        /// Country, state, city and zip code each link by a nullable key, so any part of the
        /// address may be missing and the record is still valid.
        /// </summary>
        public int? CountryId { get; set; }
        public Country Country { get; set; }

        public int? StateId { get; set; }
        public virtual State State { get; set; }

        public int? CityId { get; set; }
        public virtual City City { get; set; }

        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }

        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }

        /// <summary>
        /// This key and its navigation point to a ReferenceLaboratory record.
        /// </summary>
        public int? LabDirectorId { get; set; }
        public virtual ReferenceLaboratory LabDirector { get; set; }

        public virtual ICollection<Destination> Destinations { get; set; }

        public virtual ICollection<Attorney> Attorneys { get; set; }

        public virtual ICollection<Client> Clients { get; set; }

        public virtual ICollection<Physician> Physicians { get; set; }

        public virtual ICollection<Patient> Patients { get; set; }

        public virtual ICollection<Employer> Employers { get; set; }

        public virtual ICollection<Salesman> Salesmen { get; set; }

        public virtual ICollection<ReferenceLaboratory> ReferenceLaboratories { get; set; }

        public virtual ICollection<LabManagement.Location> Locations { get; set; }

        public virtual ICollection<LabManagement.Department> Departments { get; set; }

        /// <summary>
        /// Always inserts a comma and a space, so a contact with only the first name "Ann" prints
        /// as ", Ann".
        /// </summary>
        public override string ToString()
        {
            return LastName + ", " + FirstName;
        }
    }
}
