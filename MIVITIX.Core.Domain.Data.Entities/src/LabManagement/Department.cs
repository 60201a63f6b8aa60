/*
 * Holds a lab department: a code and name with free-text fields, an optional link to one Location,
 * and the contacts, instruments, worksheets and employees tied to it. Location is paired with
 * LocationId, so the link can be set through either the key or the loaded object.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Attributes;

namespace MIVITIX.Core.Domain.Data.Entities.LabManagement
{
    [EntityName(One = "Department")]
    public class Department : LISEntity, ICoded
    {
        [MaxLength(25)]
        public string Code { get; set; }
        [MaxLength(100)]
        public string Name { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        [MaxLength(100)]
        public string Category { get; set; }
        /// <summary>
        /// Only the raw key is stored here, and no navigation property is paired with it.
        /// </summary>
        public int? SupervisorId { get; set; }
        public virtual int? LocationId { get; set; }
        public virtual Location Location { get; set; }
        public virtual ICollection<Contact> Contacts { get; set; }
        public virtual ICollection<Instrument> Instruments { get; set; }
        public virtual ICollection<OrderEntry.Worksheet> Worksheets { get; set; }
        public virtual ICollection<Employee> Employees { get; set; }
        /// <summary>
        /// Returns Name unchanged, so a department with no name returns null.
        /// </summary>
        public override string ToString() => Name;
    }
}
