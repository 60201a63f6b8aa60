/*
 * A coded remark with a description and notes, a code capped at 10 characters, and optional Start,
 * Stop and LastModified dates.
 */
using MIVITIX.Core.Domain.Data.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class RemarkCode : LISEntity, ICoded
    {
        [MaxLength(10)]
        public string Code { get; set; }
        public string Description { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? LastModified { get; set; }
        public DateTime? Stop { get; set; }
        public string Notes { get; set; }
    }
}
