/*
 * Saves one employee's named layout for a given form as raw bytes; UserId is required, unlike the
 * optional owner on custom reports.
 */
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Reports
{
    public class UserCustomLayout : LISEntity
    {
        [MaxLength(100)]
        public string Name { get; set; }
        public string Description { get; set; }
        public FormEnum Form { get; set; }
        public int UserId { get; set; }
        public virtual Employee User { get; set; }

        public byte[] Layout { get; set; }
    }
}
