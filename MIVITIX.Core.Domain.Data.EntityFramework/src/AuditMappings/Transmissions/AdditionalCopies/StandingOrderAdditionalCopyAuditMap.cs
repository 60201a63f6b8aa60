/*
 * Audits additional copies attached to a standing order. Entries are keyed by StandingOrderId and
 * use the StandingOrderAdditionalCopy log type under the name "Additional Copies". The tracked
 * fields are the contact details, status, notification time and the destination. A destination is
 * shown as its code followed by its email for email types, or its fax for any other type.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Transmissions.AdditionalCopies;

public class StandingOrderAdditionalCopyAuditMap : AuditM2MEntityMap<StandingOrderAdditionalCopy, StandingOrderAuditEntry>
{
    public StandingOrderAdditionalCopyAuditMap()
    {
        Include(x => x.Email);
        Include(x => x.Fax);
        Include(x => x.Attention);
        Include(x => x.Body);
        Include(x => x.SelectAutomaticallyAllTests);
        Include(x => x.Status);
        Include(x => x.LastNotificationTime);
        // The choice between address fields depends only on whether the type is Email.
        Include(x => x.Destination, destination =>
            $"{
                destination.Code
            } - {
                (destination.Type == Shared.Enums.DestinationType.Email ? destination.Email : destination.Fax)
            }");
    }

    protected override StandingOrderAuditEntry GetAuditEntry(int mainForeignKey)
    {
        return new StandingOrderAuditEntry { StandingOrderId = mainForeignKey, LogType = Shared.Enums.LogType.StandingOrderAdditionalCopy };
    }

    protected override Func<StandingOrderAdditionalCopy, int> GetMainForeignKeySelector(DbContext context)
    {
        return x => x.StandingOrderId;
    }

    protected override string GetPropertyName()
    {
        return "Additional Copies";
    }

    protected override string GetValue(DbContext context, StandingOrderAdditionalCopy entity)
    {
        // A null Destination navigation triggers a lookup by DestinationId through the context's
        // Destination set, and the result may still be null.
        var destination = entity.Destination ?? context.Set<Domain.Data.Entities.Transmissions.Destination>().FirstOrDefault(x => x.Id == entity.DestinationId);

        // Produces the same text as the constructor's Destination formatter, so both views agree.
        if (destination != null)
            return
                $"{
                    destination.Code
                } - {
                    (destination.Type == Shared.Enums.DestinationType.Email ? destination.Email : destination.Fax)
                }";

        // Falls back to the copy's own Email when it is non-empty, or else to Fax, which may
        // itself be empty.
        return !string.IsNullOrEmpty(entity.Email) ? entity.Email : entity.Fax;
    }
}
