/*
 * Reads bill type and payer info for requisitions and for orders. It also validates a billing
 * record by patient, bill type, optional payer, insurance id, name and birth date, or checks only
 * whether such a record exists.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IPatientBillingInformationServices : IDisposable
    {
        IList<BillTypePayerInfoDTO> GetBasicRequisitionBillingInfoById(IEnumerable<int> reqIds);
        IList<BillTypePayerInfoDTO> GetRequisitionInsuranceInfoByPatient(IEnumerable<int> reqIds);
        IList<BillTypePayerInfoDTO> GetOrderInsuranceInfoByPatient(IEnumerable<int> orderIds);
        /// <summary>
        /// Returns a ResultValidationBillingInfo instead of a bool, and payerId and birthDate may
        /// be null.
        /// </summary>
        ResultValidationBillingInfo ValidateBillingInformation(int Id, int patientId, int billtypeId, int? payerId, string insuranceId,
            string LastName, string FirstName, DateTime? birthDate, bool diferentPatient);
        bool ValidateBillingInformationExists(int patientId, int billtypeId, int? payerId, string insuranceId);
    }
}
