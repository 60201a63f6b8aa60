/*
 * Groups tests that share labels. A coded group says how many labels to print and may point to a
 * label format, a specimen type and an instrument. Each of those three links is optional because
 * its key is nullable.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Labels
{
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

    public class LabelTestGroup : LISEntity, ICoded
    {
        [MaxLength(20)]
        public string Code { get; set; }

        [MaxLength(50)]
        public string Name { get; set; }

        public string Description { get; set; }

        public int NumberOfLabels { get; set; }

        public virtual int? LabelFormatId { get; set; }
        public virtual LabelFormat LabelFormat { get; set; }

        public int? SpecimenTypeId { get; set; }
        public SpecimenType SpecimenType { get; set; }

        public int? InstrumentId { get; set; }
        public Instrument Instrument { get; set; }

        public virtual ICollection<Test> Tests { get; set; }

        /// <summary>
        /// Returns Name, so a group without a name prints as null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
