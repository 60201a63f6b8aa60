/*
 * Extends the base audit-entry contract with deletion of microbiology result entries, given a
 * sequence of order ids.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit.Results;

public interface IMicrobiologyResultAuditEntryServices : IAuditEntryServices, IDisposable
{
    void DeleteResultRelatedAuditEntries(IEnumerable<int> orderIds);
}
