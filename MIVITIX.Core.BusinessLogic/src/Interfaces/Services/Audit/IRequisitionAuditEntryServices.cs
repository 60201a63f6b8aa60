/*
 * Extends the base audit-entry contract with deletion of entries tied to a list of requisition
 * ids.
 */
using System;
using System.Collections.Generic;
namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IRequisitionAuditEntryServices : IAuditEntryServices, IDisposable
    {
        void DeleteRequisitionRelatedAuditEntries(List<int> requisitionIds);
    }
}
