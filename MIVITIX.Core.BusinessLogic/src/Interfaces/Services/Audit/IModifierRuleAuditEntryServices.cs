/*
 * Extends the base audit-entry contract with deletion of related entries for a sequence of ids, in
 * this case for modifier rules.
 */
using System;
using System.Collections.Generic;

using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IModifierRuleAuditEntryServices : IAuditEntryServices, IDisposable
    {
        void DeleteRelatedAuditEntries(IEnumerable<int> ids);
    }
}
