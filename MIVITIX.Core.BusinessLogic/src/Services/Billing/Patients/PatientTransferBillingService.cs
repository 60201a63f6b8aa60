namespace MIVITIX.Core.BusinessLogic.Services.Billing.Patients
{
    using global::System;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces;
    using MIVITIX.Core.Domain.Services.Billing.Patient;
    
    /// <summary>
    ///     Provides the service layer functionality for transferring patient billing data @Billing module
    /// </summary>
    public class PatientTransferBillingService : IDisposable
    {
        #region Private Variables
        /// <summary>
        /// Kept alongside the data access object even though no shown method reads them.
        /// </summary>
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IDAOPatientBillingTransfer _dao;
        #endregion

        #region Constructor
        /// <summary>
        ///     Constructor to initialize a data access object
        /// </summary>
        /// <param name="connectionString">db connection</param>
        /// <param name="configuration">Sql configuration</param>
        public PatientTransferBillingService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // The data access object is created here and owned by this service; Dispose releases
            // it.
            _dao = new DAOPatientBillingTransfer(connectionString, configuration);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Count price rules associated with particular patient.
        /// </summary>
        /// <param name="patientId">Duplicate patient Id</param>
        /// <returns>Returns number of price rules associated with patient</returns>
        public int CountPriceRule(int patientId)
        {
            // The count methods take the duplicate patient's id, so they can report what a
            // transfer would move before TransferData runs.
            return _dao.CountPriceRule(patientId);
        }

        /// <summary>
        /// Count transactions associated with particular patient.
        /// </summary>
        /// <param name="patientId">Duplicate patient Id</param>
        /// <returns>Returns number of Transactions associated with patient</returns>
        public int CountTransactions(int patientId)
        {
            return _dao.CountTransactions(patientId);
        }

        /// <summary>
        /// Count Invoices associated with particular patient.
        /// </summary>
        /// <param name="patientId">Duplicate patient Id</param>
        /// <returns>Returns number of Invoices associated with patient</returns>
        public int CountInvoices(int patientId)
        {
            return _dao.CountInvoices(patientId);
        }

        /// <summary>
        /// Count invoice per diems associated with particular patient.
        /// </summary>
        /// <param name="patientId">Duplicate patient Id</param>
        /// <returns>Returns number of invoice per diems associated with patient</returns>
        public int CountInvoicePerDiems(int patientId)
        {
            return _dao.CountInvoicePerDiems(patientId);
        }

        /// <summary>
        /// Transfer the data from duplicate Patient to actual Patient.
        /// </summary>
        /// <param name="originPatientId">Origin Patient Id</param>
        /// <param name="duplicatePatientID">Duplicate patient Id</param>
        public void TransferData(int originPatientId, int duplicatePatientID)
        {
            _dao.TransferData(originPatientId, duplicatePatientID);
        }

        /// <summary>
        ///     Dispose Method
        /// </summary>
        public void Dispose()
        {
            // Unlike the other billing services, this calls Dispose without a null check, which is
            // fine only because the constructor always assigns the data access object.
            _dao.Dispose();
        }

        #endregion
    }
}
