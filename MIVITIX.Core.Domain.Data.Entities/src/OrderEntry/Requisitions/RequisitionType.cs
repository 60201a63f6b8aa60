/*
 * Named category that a requisition can point to; the name holds up to 100 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions
{
    public class RequisitionType : LISEntity
    {
        [MaxLength(100)]
        public string Name { get; set; }
    }
}
