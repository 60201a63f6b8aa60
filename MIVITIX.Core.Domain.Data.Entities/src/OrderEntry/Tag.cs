/*
 * Defines a label with a required code of at most 50 characters and a required name with no length
 * cap, linked to the orders and requisitions that carry it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry
{
    public class Tag : LISEntity
    {
        [Required]
        [MaxLength(50)]
        public string Code { get; set; }
        [Required] public string Name { get; set; }
        public string Description { get; set; }

        public virtual ICollection<Order> Orders { get; set; }
        public virtual ICollection<Requisition> Requisitions { get; set; }
    }
}
