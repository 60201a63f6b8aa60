/*
 * Extends the base audit-entry contract with deletion of entries tied to a list of standing order
 * ids.
 */
using System;
using System.Collections.Generic;
namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IStandingOrderAuditEntryServices : IAuditEntryServices, IDisposable
    {
        void DeleteStandingOrderRelatedAuditEntries(List<int> standingOrderIds);
    }
}
