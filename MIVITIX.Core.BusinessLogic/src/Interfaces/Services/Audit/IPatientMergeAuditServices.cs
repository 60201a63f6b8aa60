/*
 * Patient merge audit built on the basic DTO service. It records a merge of two patient ids with
 * an optional user id, reads merge change details and deletes merge entries.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IPatientMergeAuditServices : IBasicOperationService<PatientMergeAuditDTO>, IDisposable
    {
        void AddingPatientMergeAudit(int originalPatientId, int deletedPatientId, int? userId);
        PatientMergeAuditRelationDTO GetPatientMergeChangeDetails(int patientMergeAuditId);
        void DeletePatientRelatedMergeAuditEntries(List<int> patientMergeAuditIds);
    }
}
