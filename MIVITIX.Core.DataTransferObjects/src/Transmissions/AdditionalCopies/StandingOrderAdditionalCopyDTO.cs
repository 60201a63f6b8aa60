/*
 * Holds an additional copy set up for a standing order, with destination details, contact fields,
 * copy status, the last notification time and the chosen tests. It has no entity constructor, so
 * its callers fill every field.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies
{
    public class StandingOrderAdditionalCopyDTO : LISDTO
    {
        public int StandingOrder { get; set; }

        public int? DestinationId { get; set; }

        public string DestinationName { get; set; }

        public DestinationType? DestinationType { get; set; }

        public string Attention { get; set; }

        public string Body { get; set; }

        public AdditionalCopyStatus Status { get; set; }

        public string Email { get; set; }

        public string Fax { get; set; }

        public bool SelectAutomaticallyAllTests { get; set; }

        public DateTime LastNotificationTime { get; set; }

        public List<TestSelectedDTO> Tests { get; set; }
    }
}
