/*
 * Groups cases under a named category of up to 300 characters, holding both its subcategories and
 * the cases filed directly under it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Cases
{
    public class CaseCategory : LISEntity
    {
        [MaxLength(300)]
        public string Name { get; set; }

        public virtual ICollection<CaseSubCategory> Subcategories { get; set; }

        public virtual ICollection<Case> Cases { get; set; }
    }
}
