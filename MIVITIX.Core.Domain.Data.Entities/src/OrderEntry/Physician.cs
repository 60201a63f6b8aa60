/*
 * Stores a physician's code, names, credentials, contact details, address references and
 * identifiers such as UPIN and NPI. Collections link the physician to clients, contacts,
 * destinations, locations, reference laboratories, orders, requisitions and cases. Two optional
 * key-and-reference pairs tie the physician to a Location and to a ReferenceLaboratory through the
 * LabDirector properties. ToString builds a display name from the last and first names.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry
{
    public class Physician : LISEntity, ICoded, ICase
    {
        /// <summary>
        /// Nothing is initialized here, so every collection, such as Orders and Clients, is null on
        /// a new instance until assigned.
        /// </summary>
        public Physician()
        {
        }

        [MaxLength(20)]
        public virtual string Code { get; set; }
        [MaxLength(50)]
        public virtual string FirstName { get; set; }
        [MaxLength(50)]
        public virtual string MiddleName { get; set; }
        [MaxLength(50)]
        public virtual string LastName { get; set; }
        [MaxLength(50)]
        public virtual string NickName { get; set; }
        [MaxLength(100)]
        public virtual string Credentials { get; set; }
        [MaxLength(10)]
        public virtual string Gender { get; set; }
        [MaxLength(100)]
        public virtual string Address { get; set; }
        public virtual int? CountryId { get; set; }
        public virtual Country Country { get; set; }
        public virtual int? StateId { get; set; }
        public virtual State State { get; set; }
        public virtual int? CityId { get; set; }
        public virtual City City { get; set; }
        public virtual int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }
        /// <summary>
        /// ZipCodeExtra is not virtual, unlike most other properties here, so a subclass cannot
        /// override it.
        /// </summary>
        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }
        [MaxLength(21)]
        public virtual string Phone { get; set; }
        [MaxLength(21)]
        public virtual string Mobile { get; set; }
        [MaxLength(21)]
        public virtual string Fax { get; set; }
        [MaxLength(255)]
        public virtual string Website { get; set; }
        [MaxLength(50)]
        public virtual string Email { get; set; }
        [MaxLength(50)]
        public virtual string Provider { get; set; }
        [MaxLength(25)]
        public virtual string UPIN { get; set; }
        [MaxLength(10)]
        public virtual string NPI { get; set; }
        public virtual string Comments { get; set; }

        public virtual ICollection<Client> Clients { get; set; }
        public virtual ICollection<Contact> Contacts { get; set; }
        public virtual ICollection<Destination> Destinations { get; set; }
        public virtual ICollection<Location> Locations { get; set; }
        public virtual ICollection<ReferenceLaboratory> ReferenceLaboratories { get; set; }
        public virtual ICollection<Order> Orders { get; set; }
        public virtual ICollection<Requisition> Requisitions { get; set; }
        public virtual ICollection<Case> Cases { get; set; }
        /// <summary>
        /// A physician holds at most one Location and one ReferenceLaboratory through these two
        /// pairs, since each has a single nullable key.
        /// </summary>
        public virtual Location LabDirector { get; set; }
        public virtual int? LabDirectorId { get; set; }
        public virtual ReferenceLaboratory LabDirectorRL { get; set; }
        public virtual int? LabDirectorRLId { get; set; }

        //BEGIN DEPRECATE
        [MaxLength(50)]
        public string TaxonomyCode { get; set; }
        //END DEPRECATE

        public override string ToString()
        {
            // The comma appears only when both names are non-empty. LastName X with FirstName Y
            // gives "X, Y"; with FirstName empty it gives "X"; with LastName null and FirstName Y
            // it gives "Y", because concatenating null adds nothing; with both null it gives an
            // empty string.
            return LastName + (!String.IsNullOrEmpty(FirstName) && !String.IsNullOrEmpty(LastName) ? ", " : "") + FirstName;
        }
    }
}
