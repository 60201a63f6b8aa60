/*
 * Disposable contract for merging duplicate patients: it counts a patient's orders, requisitions,
 * standing orders and call rules, moves data from a duplicate record to the origin record, and
 * deletes a patient by id.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Patient
{
    public interface IPatientTransferService : IDisposable
    {
        int CountPatientOrders(int patientId);
        int CountPatientRequsitions(int patientId);
        int CountPatientStandingOrders(int patientId);
        int CountCallRules(int patientId);
        void TransferData(int originPatientId, int duplicatePatientID);

        void DeletePatient(int duplicatePatientID);
    }
}
