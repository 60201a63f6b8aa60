/*
 * Audits additional copies of an order as one results-style "Additional Copies" entry keyed by
 * OrderId. The constructor tracks the contact fields, status and notification time. It logs
 * Destination as "code - address", where the address is the email for email destinations and the
 * fax for all others. GetValue builds the same text, loading the destination when it is not
 * attached.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Transmissions.AdditionalCopies;

public class OrderAdditionalCopyAuditMap : AuditM2MEntityMap<OrderAdditionalCopy, OrderAuditEntry>
{
    public OrderAdditionalCopyAuditMap()
    {
        Include(x => x.Email);
        Include(x => x.Fax);
        Include(x => x.Attention);
        Include(x => x.Body);
        Include(x => x.SelectAutomaticallyAllTests);
        Include(x => x.Status);
        Include(x => x.LastNotificationTime);
        // The address part is Email only when the type is Email; any other type shows Fax.
        Include(x => x.Destination, destination =>
            $"{
                destination.Code
            } - {
                (destination.Type == Shared.Enums.DestinationType.Email ? destination.Email : destination.Fax)
            }");
    }

    protected override OrderAuditEntry GetAuditEntry(int mainForeignKey)
    {
        return new OrderAuditEntry { OrderId = mainForeignKey, LogType = Shared.Enums.LogType.AdditionalCopies };
    }

    protected override Func<OrderAdditionalCopy, int> GetMainForeignKeySelector(DbContext context)
    {
        return x => x.OrderId;
    }

    protected override string GetPropertyName()
    {
        return "Additional Copies";
    }

    protected override string GetValue(DbContext context, OrderAdditionalCopy entity)
    {
        // When the navigation is not loaded, the destination is fetched through the context by
        // DestinationId. FirstOrDefault yields null when no row matches.
        var destination = entity.Destination ?? context.Set<Domain.Data.Entities.Transmissions.Destination>().FirstOrDefault(x => x.Id == entity.DestinationId);

        // Builds the same "code - address" text as the Destination include in the constructor.
        if (destination != null)
            return
                $"{
                    destination.Code
                } - {
                    (destination.Type == Shared.Enums.DestinationType.Email ? destination.Email : destination.Fax)
                }";

        // With no destination, the copy's own Email is used if it is non-empty, and Fax otherwise.
        // Fax itself may be null or empty.
        return !string.IsNullOrEmpty(entity.Email) ? entity.Email : entity.Fax;
    }
}
