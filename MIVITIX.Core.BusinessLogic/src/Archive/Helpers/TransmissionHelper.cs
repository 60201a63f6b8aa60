/*
 * Finds the order ids that a report transmission refers to, according to the kind of items it
 * carries. Any other transmission, or items of a kind not handled, give an empty sequence.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using System;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.", false)]
    public static class TransmissionHelper
    {
        public static IEnumerable<int> GetOrderIds(this Transmission transmission)
        {
            ReportTransmission reportTransmission = transmission as ReportTransmission;
            if (reportTransmission == null)
            {
                return Enumerable.Empty<int>();
            }
            // Cases are tried in order, and the additional-copy case matches only copies tied to
            // an order; other copies fall through to the empty result.
            switch (reportTransmission.Items)
            {
                case OrderTransmissionItems items:
                    // The returned Select sequences are lazy and read the item collections only
                    // when the caller enumerates them.
                    return items.Orders.Select(x => x.Id);
                case LaboratoryOrderTransmissionItems items:
                    return items.Orders.Select(x => x.Id);
                case AdditionalCopyTransmissionItems items when items.Copy is OrderAdditionalCopy copy:
                    return new List<int> { copy.OrderId };
                case OrderTestTransmissionItems items:
                    // Several tests can share an order, so ids are deduplicated: tests on orders
                    // 7, 7 and 9 give 7 and 9.
                    return items.Tests.Select(t => t.OrderId).Distinct();
                case MissingInformationTrasmissionsItems items:
                    return items.Orders.Select(t => t.Id); 
            }
            return Enumerable.Empty<int>();
        }
    }
}
