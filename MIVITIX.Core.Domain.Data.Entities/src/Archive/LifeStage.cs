/*
 * A coded life stage with an optional age, a gender of up to 10 characters and a set of Range
 * rows. Each Range points back through LifeStageId, so Ranges is the other side of that link.
 */
using MIVITIX.Core.Domain.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class LifeStage : LISEntity, ICoded
    {
        [MaxLength(25)]
        public string Code { get; set; }
        [MaxLength(100)]
        public string Name { get; set; }
        public string Description { get; set; }
        [MaxLength(3000)]
        public string ExtendedDescription { get; set; }
        public virtual ICollection<Range> Ranges { get; set; }
        public string Comments { get; set; }
        public int? Age { get; set; }
        [MaxLength(10)]
        public string Gender { get; set; }

        /// <summary>
        /// The display text is Name alone, so this returns null when Name is unset.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
