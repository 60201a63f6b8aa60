/*
 * A coded lookup record holding a code of up to 25 characters, a name of up to 100 characters and
 * a description with no length limit.
 */
using MIVITIX.Core.Domain.Data.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class LabModifier : LISEntity, ICoded
    {
        [MaxLength(25)]
        public string Code { get; set; }
        [MaxLength(100)]
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
