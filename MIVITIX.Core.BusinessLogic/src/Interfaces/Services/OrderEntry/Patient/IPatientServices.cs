/*
 * Disposable contract for reading and saving patient comments, checking whether a patient has a
 * comment, fetching payer alerts for a batch of patients and loading one patient's order
 * requisition view.
 */
using System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Patient
{
    public interface IPatientServices : IDisposable
    {
        PatientCommentDTO GetComments(int patientId);
        bool ExistPatientComment(int patientId);
        void UpdateComments(PatientCommentDTO patientdto);
        PatientCommentDTO GetOwnerComments(int patientId);

        //Payer Alert
        List<PayerCommentsDTO> GetPayerAlertsByPatient(IEnumerable<int> patientIds);

        PatientOrderRequisitionDTO GetByIdPatientOrderRequisitionDTO(int id);
    }
}
