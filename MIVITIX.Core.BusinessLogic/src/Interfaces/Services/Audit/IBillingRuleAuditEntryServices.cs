/*
 * Extends the base audit-entry contract with deletion of related entries for a sequence of ids.
 * IDisposable is already inherited.
 */
using System;
using System.Collections.Generic;

using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IBillingRuleAuditEntryServices : IAuditEntryServices, IDisposable
    {
        void DeleteRelatedAuditEntries(IEnumerable<int> ids);
    }
}
