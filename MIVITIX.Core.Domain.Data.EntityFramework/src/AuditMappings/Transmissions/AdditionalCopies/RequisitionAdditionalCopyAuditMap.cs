/*
 * Audits additional copies of a requisition, keyed by RequisitionId and logged with the
 * Requisition log type. It tracks contact details, status and notification time. The destination
 * is rendered as its code plus its email or fax address, depending on its type. The value shown
 * for a copy prefers the destination; without one it uses the copy's email, or its fax.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Transmissions.AdditionalCopies;

public class RequisitionAdditionalCopyAuditMap : AuditM2MEntityMap<RequisitionAdditionalCopy, RequisitionAuditEntry>
{
    public RequisitionAdditionalCopyAuditMap()
    {
        Include(x => x.Email);
        Include(x => x.Fax);
        Include(x => x.Attention);
        Include(x => x.Body);
        Include(x => x.SelectAutomaticallyAllTests);
        Include(x => x.Status);
        Include(x => x.LastNotificationTime);
        // Email-type destinations show their Email; every other type shows Fax.
        Include(x => x.Destination, destination =>
            $"{
                destination.Code
            } - {
                (destination.Type == Shared.Enums.DestinationType.Email ? destination.Email : destination.Fax)
            }");
    }

    protected override RequisitionAuditEntry GetAuditEntry(int mainForeignKey)
    {
        return new RequisitionAuditEntry { RequisitionId = mainForeignKey, LogType = Shared.Enums.LogType.Requisition };
    }

    protected override Func<RequisitionAdditionalCopy, int> GetMainForeignKeySelector(DbContext context)
    {
        return x => x.RequisitionId;
    }

    protected override string GetPropertyName()
    {
        return "Additional Copies";
    }

    protected override string GetValue(DbContext context, RequisitionAdditionalCopy entity)
    {
        // The DestinationId lookup goes through the context only when the Destination navigation
        // is null, and it yields null when no row matches.
        var destination = entity.Destination ?? context.Set<Domain.Data.Entities.Transmissions.Destination>().FirstOrDefault(x => x.Id == entity.DestinationId);

        // Keeps the same "code - address" format as the Destination include above.
        if (destination != null)
            return
                $"{
                    destination.Code
                } - {
                    (destination.Type == Shared.Enums.DestinationType.Email ? destination.Email : destination.Fax)
                }";

        // A non-empty Email wins; otherwise Fax is returned even if it is null.
        return !string.IsNullOrEmpty(entity.Email) ? entity.Email : entity.Fax;
    }
}
