/*
 * Extends the base audit-entry contract with deletion of related entries for a sequence of ids, in
 * this case for panel billing rules.
 */
using System;
using System.Collections.Generic;

using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IPanelBillingRuleAuditEntryServices : IAuditEntryServices, IDisposable
    {
        void DeleteRelatedAuditEntries(IEnumerable<int> ids);
    }
}
