/*
 * Groups tests under a code of up to 20 characters and a name of up to 50, with an ordinal number.
 * ToString returns Name, which may be null.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests
{

    public class TestGroup : LISEntity, ICoded
    {
        [MaxLength(20)]
        public String Code { get; set; }

        [MaxLength(50)]
        public string Name { get; set; }

        public string Description { get; set; }
        public virtual ICollection<Test> Tests { get; set; }
        public int OrdinalNumber { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
