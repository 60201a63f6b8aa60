/*
 * Works on the order-entry Patient entity through IDAO and IDisposable. It offers per-patient
 * count queries and a transfer between two patient ids.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOPatientBillingTransfer : IDAO<Data.Entities.OrderEntry.Patients.Patient>, IDisposable
    {
        int CountPriceRule(int patientId);

        int CountTransactions(int patientId);

        int CountInvoices(int patientId);

        int CountInvoicePerDiems(int patientId);

        void TransferData(int originPatientId, int duplicatePatientID);
    }
}
