/*
 * Service that forwards patient transfer work to a DAO built from the connection string and
 * configuration: counting a patient's orders, requisitions, standing orders and call rules, moving
 * data between two patient ids, and deleting a patient. Disposing the service disposes that DAO.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Patients.PatientTransfer;
using System;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients
{
    public class PatientTransferService : IDisposable
    {
        private readonly IDAOPatientTransfer _dao;

        public PatientTransferService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOPatientTransfer(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public int CountPatientOrders(int patientId)
        {
            return _dao.CountPatientOrders(patientId);
        }

        public int CountPatientRequsitions(int patientId)
        {
            return _dao.CountPatientRequsitions(patientId);
        }

        public int CountPatientStandingOrders(int patientId)
        {
            return _dao.CountPatientStandingOrders(patientId);
        }

        public int CountCallRules(int patientId)
        {
            return _dao.CountCallRules(patientId);
        }

        /// <summary>
        /// The ids go to TrasferData in the same order, the origin patient first and the duplicate
        /// second.
        /// </summary>
        public void TransferData(int originPatientId, int duplicatePatientID)
        {
            _dao.TrasferData(originPatientId, duplicatePatientID);
        }

        public void DeletePatient(int duplicatePatientID)
        {
            _dao.DeletePatient(duplicatePatientID);
        }
    }
}
