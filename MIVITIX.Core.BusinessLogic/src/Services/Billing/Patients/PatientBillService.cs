/*
 * Passes lists of patient bill DTOs to a data access object that it builds from the connection
 * string and SQL configuration, and releases that object on Dispose.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Billing.Patients
{
    using global::System;
    using global::System.Collections.Generic;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Patients.PatientBill;

    public class PatientBillService : IDisposable
    {
        private readonly IDAOPatientBill _dao;

        public PatientBillService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOPatientBill(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// The list is passed on unchanged, with no null or empty check here.
        /// </summary>
        public void CreatePatientBill(IList<PatientBillDTO> list)
        {
            _dao.CreatePatientBill(list);
        }
    }
}
