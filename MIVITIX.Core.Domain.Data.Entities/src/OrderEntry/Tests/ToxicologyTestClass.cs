/*
 * Groups tests into a toxicology class with a code of up to 20 characters, a name of up to 30, and
 * the tests that belong to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests
{
    public class ToxicologyTestClass : LISEntity
    {
        [MaxLength(20)]
        public string Code { get; set; }

        [MaxLength(30)]
        public string Name { get; set; }

        public string Description { get; set; }

        public virtual ICollection<Test> Tests { get; set; }

        /// <summary>
        /// Yields Name, which is null when unset.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
