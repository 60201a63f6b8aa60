/*
 * Transmission items listing requisitions, tagged Requisitions and enumerated as requisition Ids;
 * Requisitions must be assigned before AsEnumerable, because the constructor leaves it null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    public class RequisitionTransmissionItems : TransmissionItems
    {
        public RequisitionTransmissionItems()
        {
            Type = TransmissionItemsType.Requisitions;
        }

        public virtual ICollection<Requisition> Requisitions { get; set; }

        public override IEnumerable AsEnumerable()
        {
            return Requisitions.Select(x => x.Id);
        }
    }
}
