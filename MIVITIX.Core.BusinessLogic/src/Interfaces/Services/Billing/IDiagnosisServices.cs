/*
 * Edits one diagnosis by id: its life stage links, its permitted diagnosis links, and its comments
 * together with a description. It also reads the diagnosis back with its comments, and is
 * disposable.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IDiagnosisServices : IDisposable
    {
        void UpdateDiagnosisLifeStages(int diagnosisId, IEnumerable<int> lifeStageIds);
        void UpdateDiagnosisPermittedDiagnosis(int diagnosisId, IEnumerable<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> permittedDiagnosisDto);
        DiagnosisDTO GetDiagnosisCommentsById(int diagnosisId);
        void UpdateDiagnosisComments(int diagnosisId, string comments, string descripcion);
    }
}
