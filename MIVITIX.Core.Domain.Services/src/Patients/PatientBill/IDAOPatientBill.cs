using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Patients.PatientBill
{
    /// <summary>
    /// IDAOPatientBill interface expose methods to manage PatientBill entries
    /// </summary>
    public interface IDAOPatientBill: IDAO<Data.Entities.Billing.Utils.PatientBill>
    {
        /// <summary>
        /// Inserts new PatientBills.
        /// </summary>
        /// <param name="list">A PatientBill DTO list.</param>
        void CreatePatientBill(IList<PatientBillDTO> list);

        /// <summary>
        /// Return the patientbill dto of the stored procedure
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="startDate">he start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        IQueryable<PatientBillDTO> GetPatientBill(int clientId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Updates the patient bill.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="patientIds">The patient ids.</param>
        /// <param name="starDate">The star date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="billed">if set to <c>true</c> [billed].</param>
        void UpdatePatientBill(int clientId, IList<int> patientIds, DateTime starDate, DateTime endDate, bool billed);
    }
}
