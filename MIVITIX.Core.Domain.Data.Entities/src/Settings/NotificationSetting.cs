/*
 * Groups the email notification recipient lists, each a collection of Destination entities, for
 * stat, timed test, standing order, collected requisition and contact portal events, plus a shared
 * header string.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    public class NotificationSetting : LISEntity
    {
        public virtual ICollection<Destination> StatEmail { get; set; }

        public virtual ICollection<Destination> TimeTestEmail { get; set; }

        public virtual ICollection<Destination> StandingOrderEmail { get; set; }

        public virtual ICollection<Destination> CollectedRequisitionEmail { get; set; }

        public virtual ICollection<Destination> ContactPortalEmail { get; set; }

        public string Header { get; set; }
    }
}
