/*
 * Stores a lab employee: names, login name and password bytes, role, contact and address details,
 * pay, work schedule, employment dates, department and location. It holds four optional label
 * printing preference sets, one each for order, requisition, patient and toxicology labels. It
 * also has collections for destinations, client links, permissions, action logs and three separate
 * case relationships. ToString builds the display name from the last and first names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.System;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees
{
    public class Employee : LISEntity, ICoded
    {
        /// <summary>
        /// Gives every new employee a TimeRange for WorkSchedule, so code that reads it on a fresh
        /// instance does not get null.
        /// </summary>
        public Employee()
        {
            WorkSchedule = new TimeRange();
        }

        [MaxLength(20)]
        public string Code { get; set; }

        [MaxLength(50)]
        public string FirstName { get; set; }

        [MaxLength(50)]
        public string MiddleName { get; set; }

        [MaxLength(50)]
        public string LastName { get; set; }

        [MaxLength(50)]
        public string NickName { get; set; }

        [MaxLength(50)]
        public string Username { get; set; }

        [MaxLength(10)]
        public string Gender { get; set; }

        public DateTime? BirthDate { get; set; }

        [MaxLength(100)]
        public string Address { get; set; }
        public int? CityId { get; set; }
        public virtual City City { get; set; }

        /// <summary>
        /// Each label kind has its own nullable key, so an employee can have printing settings for
        /// some label kinds and not for others.
        /// </summary>
        public int? OrderLabelPrintingPreferencesId { get; set; }
        public virtual LabelPrintingPreferences OrderLabelPrintingPreferences { get; set; }

        public int? RequisitionLabelPrintingPreferencesId { get; set; }
        public virtual LabelPrintingPreferences RequisitionLabelPrintingPreferences { get; set; }

        public int? PatientLabelPrintingPreferencesId { get; set; }
        public virtual LabelPrintingPreferences PatientLabelPrintingPreferences { get; set; }

        public int? ToxicologyLabelPrintingPreferencesId { get; set; }
        public virtual LabelPrintingPreferences ToxicologyLabelPrintingPreferences { get; set; }

        /// <summary>
        /// Held as a key only. Unlike City, it has no ZipCode navigation declared here.
        /// </summary>
        public int? ZipCodeId { get; set; }

        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }

        [MaxLength(21)]
        public string Phone { get; set; }

        [MaxLength(21)]
        public string Mobile { get; set; }

        public string MobileIMEI { get; set; }

        public byte[] Password { get; set; }

        public UserRole Role { get; set; }

        [MaxLength(50)]
        public string Email { get; set; }

        /// <summary>
        /// Salary and RatePerHour are decimals, which keep money amounts without binary rounding.
        /// </summary>
        public decimal Salary { get; set; }

        public decimal RatePerHour { get; set; }

        public TimeRange WorkSchedule { get; set; }

        public virtual int? DepartmentId { get; set; }
        public virtual Department Department { get; set; }

        /// <summary>
        /// StartedDate always has a value, while TerminatedDate and TerminatedReason may stay
        /// empty.
        /// </summary>
        public DateTime StartedDate { get; set; }
        public DateTime? TerminatedDate { get; set; }

        public string TerminatedReason { get; set; }

        public bool AllowedOverTime { get; set; }

        public virtual int? LocationId { get; set; }
        public virtual Location Location { get; set; }

        [MaxLength(20)]
        public string Position { get; set; }

        [MaxLength(100)]
        public string Credentials { get; set; }

        public string Comments { get; set; }

        /// <summary>
        /// Pairs this reference with Location.LabDirectors. Employee has two Location references,
        /// Location and LabDirector, and this attribute tells the two relationships apart.
        /// </summary>
        [InverseProperty("LabDirectors")]
        public virtual Location LabDirector { get; set; }

        public virtual int? LabDirectorId { get; set; }

        public virtual ICollection<Destination> Destinations { get; set; }
        /// <summary>
        /// Client links go through M2MClientEmployee rows, and each row also carries a Sort value.
        /// </summary>
        public virtual ICollection<M2MClientEmployee> Clients { get; set; }
        public virtual ICollection<Permission> Permissions { get; set; }
        public virtual ICollection<ActionLog> ActionLogs { get; set; }

        /// <summary>
        /// Each of these three Case collections is a separate relationship to Case.
        /// </summary>
        public virtual ICollection<Case> CreatedCases { get; set; }
        public virtual ICollection<Case> AssigneeCases { get; set; }
        public virtual ICollection<Case> SharedCases { get; set; }

        /// <summary>
        /// Adds ", " only when both names are non-empty: ("Doe", "Jane") gives "Doe, Jane", a null
        /// last name with "Jane" gives "Jane", and two null names give an empty string.
        /// </summary>
        public override string ToString()
        {
            return LastName + (!string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName) ? ", " : "") +
                   FirstName;
        }
    }
}
