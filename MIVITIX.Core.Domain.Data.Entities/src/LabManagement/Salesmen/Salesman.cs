/*
 * Holds a salesman: code, personal names, gender, birth date, address, phone numbers and email. It
 * also keeps the clients reached through M2MClientSalesman rows, plus contacts, destinations and
 * cases. It implements ICase alongside ICoded and holds a Cases collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen
{
    public class Salesman : LISEntity, ICoded, ICase
    {
        [MaxLength(25)]
        public string Code { get; set; }
        [MaxLength(50)]
        public string FirstName { get; set; }
        [MaxLength(50)]
        public string MiddleName { get; set; }
        [MaxLength(50)]
        public string LastName { get; set; }
        [MaxLength(50)]
        public string NickName { get; set; }
        [MaxLength(10)]
        public string Gender { get; set; }
        [MaxLength(100)]
        public string Address { get; set; }
        /// <summary>
        /// The four location keys are nullable. Unlike the collections below, these navigation
        /// properties are not declared virtual.
        /// </summary>
        public int? CountryId { get; set; }
        public Country Country { get; set; }
        public int? StateId { get; set; }
        public State State { get; set; }
        public int? CityId { get; set; }
        public City City { get; set; }
        public int? ZipCodeId { get; set; }
        public ZipCode ZipCode { get; set; }
        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }
        [MaxLength(21)]
        public string Phone { get; set; }
        [MaxLength(21)]
        public string Mobile { get; set; }
        [MaxLength(21)]
        public string Fax { get; set; }
        [MaxLength(50)]
        public string Email { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Comments { get; set; }

        /// <summary>
        /// Holds link rows rather than Client objects, so the commission for each client is read
        /// from its row.
        /// </summary>
        public virtual ICollection<M2MClientSalesman> Clients { get; set; }
        public virtual ICollection<Contact> Contacts { get; set; }
        public virtual ICollection<Destination> Destinations { get; set; }
        public virtual ICollection<Case> Cases { get; set; }
        /// <summary>
        /// Joins LastName and FirstName with a comma, and a null part becomes empty. For example,
        /// LastName "X" with no FirstName yields "X, ".
        /// </summary>
        public override string ToString() => LastName + ", " + FirstName;
    }
}
