/*
 * Requisition query and update helpers. One finds a requisition by entry number, within the day
 * that the number encodes. Another lists pending requisitions that are not linked to another
 * entry. A third cancels a client's pending requisitions and attaches one shared cancellation
 * reason.
 */
using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Repository
{
    public static class RequisitionRepository
    {
        [Obsolete("This wont be used anymore.")]
        public static Requisition GetValidRequisition(this IRepository<Requisition> repo, string entryNumber)
        {
            // A null result means the entry number is not valid, and the method then returns null.
            var baseDate = RequisitionHelper.IsValidNumber(entryNumber);
            if (!baseDate.HasValue)
                return null;
            var currentDate = baseDate.Value;
            currentDate = currentDate.Date;
            // The search window runs from the base time up to midnight at the start of the next
            // day, so it never reaches past the day the number encodes.
            var nextDate = currentDate.AddDays(1);
            return repo.GetAll(false)
                .FirstOrDefault(o => o.CreationDate >= baseDate && o.CreationDate < nextDate && o.CodeValue == entryNumber);
        }

        public static IQueryable<Requisition> GetPendingRequisitions(this IRepository<Requisition> repository)
        {
            // The status is compared as text against the string form of Pending, and requisitions
            // with a RelatedEntryId set are excluded.
            var pendingStatus = EnumHelper.ValueToString(OrderStatus.Pending, true);
            return repository.GetActives()
                .Where((o => o.Status.ToString() == pendingStatus && !o.RelatedEntryId.HasValue))
                .AsQueryable();
        }
        public static void CancelRequisitionsForClient(IUnitOfWork context, int clientId, string cancelationReasonCode)
        {
            // This query filters on the client and keeps only requisitions still pending. Nothing
            // is saved here, so the caller must commit.
            var pendingReqs = context.GetRepository<Requisition>().GetAll(false).Where(t => t.PatientClientId == clientId && t.Status == RequisitionStatus.Pending);
            // The reason with this code is reused when it exists; otherwise one is built with the
            // code and the name INACTIVE CLIENT.
            var cancellationReason = StandingOrderHelper.GetOrCreateStandingOrderCancellationReason(context.GetRepository<CancellationReason>(), cancelationReasonCode
                , new CancellationReason
                {
                    Code = cancelationReasonCode,
                    Name = "INACTIVE CLIENT"
                });

            // Every canceled requisition gets the same reason instance added to its
            // CancellationReasons.
            foreach (var pendingReq in pendingReqs)
            {
                pendingReq.Status = RequisitionStatus.Canceled;
                pendingReq.CancellationReasons.Add(cancellationReason);
            }
        }
    }
}
