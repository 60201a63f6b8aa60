/*
 * Defines a coded lookup record for a reason an order can be cancelled; Order keeps a collection
 * of these.
 */
using MIVITIX.Core.Domain.Data.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry
{
    public class CancellationReason : LISEntity, ICoded
    {
        [MaxLength(500)]
        public string Name { get; set; }
        [MaxLength(50)]
        public string Code { get; set; }
        public string Comments { get; set; }
    }
}
