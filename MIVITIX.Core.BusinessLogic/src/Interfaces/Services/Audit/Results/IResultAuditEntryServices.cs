/*
 * Extends the base audit-entry contract with deletion of result entries, given a list of order
 * ids.
 */
using System;
using System.Collections.Generic;
namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit.Results
{
    public interface IResultAuditEntryServices : IAuditEntryServices, IDisposable
    {
        void DeleteResultRelatedAuditEntries(List<int> orderIds);
    }
}
