/*
 * Reads destination, test and client details from an AdditionalCopy, whether it targets a
 * configured Destination or a loose Email or Fax value. When a destination is present it takes
 * precedence, and otherwise Email is preferred over Fax. The client lookups dispatch on the exact
 * runtime subclass (order, requisition or standing order) and then walk to that parent's
 * PatientClient.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class AdditionalCopyExtension
    {
        public static string GetDestinationName(this AdditionalCopy self)
        {
            // Relies on Destination being loaded whenever DestinationId is set.
            return self.DestinationId.HasValue ? self.Destination.DestinationName : string.Empty;
        }

        public static DestinationType? GetDestinationType(this AdditionalCopy self)
        {
            if (self.DestinationId.HasValue)
                return self.Destination.Type;
            if (!string.IsNullOrEmpty(self.Email))
                return DestinationType.Email;
            // Null when there is no destination, no email and no fax.
            return !string.IsNullOrEmpty(self.Fax) ? DestinationType.Fax : null;
        }

        public static string GetDestinationValue(this AdditionalCopy self)
        {
            // Checks the navigation object rather than DestinationId, so a copy whose Destination
            // is not loaded falls through to Email and then Fax.
            if (self.Destination == null)
            {
                if (!string.IsNullOrEmpty(self.Email))
                    return self.Email;
                return !string.IsNullOrEmpty(self.Fax) ? self.Fax : string.Empty;
            }
            return self.Destination.GetValue();
        }

        public static string GetTestNames(this AdditionalCopy self)
        {
            // A null Tests collection gives an empty string; each selected test contributes its
            // AbbreviatedName, or its Code when that is null (an empty abbreviation is kept as
            // is).
            return string.Join(",",
                (self.Tests ?? new System.Collections.Generic.List<TestSelected>())
                    .Where(t => t.IsSelected).Select(t => t.Test.AbbreviatedName ?? t.Test.Code));
        }

        public static int GetClientId(this AdditionalCopy self)
        {
            // Uses exact type comparison, so a further subclass of these types would match no
            // branch and fall through to the default.
            if (self.GetType() == typeof (OrderAdditionalCopy))
                return ((OrderAdditionalCopy) self).Order.PatientClientId;
            if (self.GetType() == typeof (RequisitionAdditionalCopy))
                return ((RequisitionAdditionalCopy) self).Requisition.PatientClientId;
            // Any other subclass gives 0.
            return self.GetType() == typeof (StandingOrderAdditionalCopy)
                ? ((StandingOrderAdditionalCopy) self).StandingOrder.PatientClientId
                : 0;
        }

        public static Entities.OrderEntry.Clients.Client GetClient(this AdditionalCopy self)
        {
            if (self.GetType() == typeof (OrderAdditionalCopy))
                return ((OrderAdditionalCopy) self).Order.PatientClient;
            if (self.GetType() == typeof (RequisitionAdditionalCopy))
                return ((RequisitionAdditionalCopy) self).Requisition.PatientClient;
            // Any other subclass gives null.
            return self.GetType() == typeof (StandingOrderAdditionalCopy)
                ? ((StandingOrderAdditionalCopy) self).StandingOrder.PatientClient
                : null;
        }
    }
}
