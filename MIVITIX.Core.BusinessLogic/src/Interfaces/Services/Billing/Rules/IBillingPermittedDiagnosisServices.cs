/*
 * Extends IBasicOperationService for BillingPermittedDiagnosisDTO with reads keyed by
 * permittedDxId that return id lists, an int total or a comment string. The conflict check returns
 * a named tuple of duplicate and overlapping id lists, so callers can take both from one call. A
 * void call takes one permitted diagnosis id with M2MBillingPermittedDiagnosisBillingDiagnosisDTO
 * items.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules
{
    public interface IBillingPermittedDiagnosisServices : IBasicOperationService<BillingPermittedDiagnosisDTO>, IDisposable
    {
        IList<int> GetPermittedDxBillTypes(int permittedDxId);
        IList<int> GetPermittedDxPayers(int permittedDxId);
        IList<int> GetPermittedDxClients(int permittedDxId);
        IList<int> GetPermittedDxDiagnosis(int permittedDxId);
        int GetPermittedDxDiagnosisTotalAmount(int permittedDxId);
        string GetPermittedDxCommentsById(int permittedDxId);

        (IList<int> duplicatesIds, IList<int> overlappingIds) GetConflictedPermittedDiagnosis(
            BillingPermittedDiagnosisDTO permittedDxDto);

        void UpdatePermittedDxByDiagnosis(int permittedDxId,
            IEnumerable<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> diagnoses);
    }
}
