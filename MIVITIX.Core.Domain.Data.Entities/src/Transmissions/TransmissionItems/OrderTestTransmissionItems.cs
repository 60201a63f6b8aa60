/*
 * Transmission items made of order-test links, typed Tests and enumerated as the Ids of those
 * links.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    public class OrderTestTransmissionItems : LaboratoryTransmissionItems
    {
        public virtual ICollection<M2MOrderTest> Tests { get; set; }

        public OrderTestTransmissionItems(IEnumerable<M2MOrderTest> tests)
        {
            Tests = new List<M2MOrderTest>(tests);
            Type = TransmissionItemsType.Tests;
        }

        /// <summary>
        /// The protected constructor leaves Tests null, so AsEnumerable throws until Tests is
        /// assigned.
        /// </summary>
        protected OrderTestTransmissionItems()
        {
        }


        public override IEnumerable AsEnumerable()
        {
            return Tests.Select(x => x.Id);
        }
    }
}
