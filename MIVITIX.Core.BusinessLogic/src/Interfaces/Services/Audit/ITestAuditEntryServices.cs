/*
 * Extends the base audit-entry contract with deletion of entries tied to a list of test ids.
 */
using System;
using System.Collections.Generic;
namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface ITestAuditEntryServices : IAuditEntryServices, IDisposable
    {
        void DeleteTestRelatedAuditEntries(List<int> testIds);
    }
}
