/*
 * Describes a worksheet with a code, a name, an optional instrument, location and department, and
 * the tests assigned to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry
{
    public class Worksheet : LISEntity, ICoded
    {

        [MaxLength(25)]
        public string Code { get; set; }

        [MaxLength(25)]
        public string Name { get; set; }

        public Int32? InstrumentId { get; set; }
        public virtual Instrument Instrument { get; set; }

        public String Description { get; set; }

        public Int32? LocationId { get; set; }
        public virtual Location Location { get; set; }

        public Int32? DepartmentId { get; set; }
        public virtual Department Department { get; set; }

        public virtual ICollection<Test> Tests { get; set; }

        /// <summary>
        /// Returns Code rather than Name, so a worksheet without a code displays as null. Both
        /// fields are capped at 25 characters.
        /// </summary>
        public override string ToString()
        {
            return Code;
        }
    }
}
