/*
 * Serves as the base for internal comments: text, a date, an origin and an author, given either by
 * a linked Employee or by a free-text OtherUser name. Subclasses add the key of the record they
 * belong to.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class LISInternalComments : LISEntity
    {
        public string Text { get; set; }

        public DateTime Date { get; set; }

        public int? EmployeeId { get; set; }

        public virtual Employee Employee { get; set; }

        [MaxLength(100)]
        public string OtherUser { get; set; }

        public LocationType Origin { get; set; }

        /// <summary>
        /// Not stored in the database; it holds a value only when code reading the comment fills it
        /// in.
        /// </summary>
        [NotMapped]
        public string EmployeeName { get; set; }
    }
}
