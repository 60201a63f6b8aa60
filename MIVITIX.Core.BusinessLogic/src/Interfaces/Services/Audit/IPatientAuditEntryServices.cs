/*
 * Extends the base audit-entry contract with deletion of entries tied to a list of patient ids.
 */
using System;
using System.Collections.Generic;
namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IPatientAuditEntryServices : IAuditEntryServices, IDisposable
    {
        void DeletePatientRelatedAuditEntries(List<int> patientIds);
    }
}
