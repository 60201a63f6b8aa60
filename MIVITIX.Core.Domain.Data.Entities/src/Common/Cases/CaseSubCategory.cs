/*
 * Names a subcategory of up to 300 characters that belongs to exactly one CaseCategory through a
 * required id, and lists the cases filed under it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Cases
{
    public class CaseSubCategory : LISEntity
    {
        [MaxLength(300)]
        public string Name { get; set; }

        public virtual int CaseCategoryId { get; set; }

        public virtual CaseCategory CaseCategory { get; set; }

        public virtual ICollection<Case> Cases { get; set; }

        /// <summary>
        /// Returns Name, so a subcategory with no name renders as null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
