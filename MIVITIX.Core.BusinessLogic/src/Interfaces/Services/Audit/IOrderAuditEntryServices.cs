/*
 * Extends the base audit-entry contract with deletion of entries tied to a list of order ids.
 */
using System;
using System.Collections.Generic;
namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IOrderAuditEntryServices : IAuditEntryServices, IDisposable
    {
        void DeleteOrderRelatedAuditEntries(List<int> orderIds);
    }
}
