/*
 * Stores a coded medication with its names, comments and links to tests, patients and other
 * medications. ParentMedications and ChildrenMedications both point back to Medication, so
 * medications can form a hierarchy. Tests are linked twice, once as Tests and once as
 * ConfirmatoryTests.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Medications
{
    public class Medication : LISEntity, ICoded
    {
        [MaxLength(25)]
        public string Code { get; set; }

        [MaxLength(100)]
        public string Name { get; set; }

        [MaxLength(100)]
        public string Abreviation { get; set; }

        /// <summary>
        /// All alternate names share this one field, so together they must fit in 3000 characters.
        /// </summary>
        [MaxLength(3000)]
        public string AlternateNames { get; set; }

        public string Comment { get; set; }

        public string ReportComment { get; set; }

        /// <summary>Printed name that replaces Name on toxicology reports when set.</summary>
        public string RewriteScreen { get; set; }

        public virtual ICollection<Test> Tests { get; set; }
        public virtual ICollection<Medication> ParentMedications { get; set; }
        public virtual ICollection<Medication> ChildrenMedications { get; set; }
        public virtual ICollection<Patient> Patients { get; set; }
        public virtual ICollection<Test> ConfirmatoryTests { get; set; }
    }
}
