/*
 * Describes a laboratory site: it inherits every Laboratory field and adds a two-character order
 * prefix. It also adds collections that point back to it, including departments, employees,
 * physicians and destinations.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;

namespace MIVITIX.Core.Domain.Data.Entities.LabManagement
{
    public class Location : Laboratory
    {
        [MaxLength(2)]
        public string OrderPrefix { get; set; }
        public virtual ICollection<Contact> Contacts { get; set; } 
        public virtual ICollection<Instrument> Instruments { get; set; } 
        public virtual ICollection<OrderEntry.Worksheet> Worksheets { get; set; } 
        public virtual ICollection<Employee> Employees { get; set; } 
        public virtual ICollection<Department> Departments { get; set; } 
        public virtual ICollection<OrderEntry.Physician> Physicians { get; set; } 
        /// <summary>
        /// Employees appear twice, once in Employees and once as LabDirectors, and physicians do
        /// the same; each pair is a separate relationship to the same type.
        /// </summary>
        public virtual ICollection<Employee> LabDirectors { get; set; } 
        public virtual ICollection<OrderEntry.Physician> LabDirectorPhysicians { get; set; } 
        public virtual ICollection<Destination> Destinations { get; set; } 
    }
}
