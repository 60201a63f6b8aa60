/*
 * Declares the data-access contract for per diem billing charges. It adds client-patient charges
 * to per diem, reads them by a patient date window or by invoice, and writes them back with a
 * charge status tied to a per diem invoice.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOPerDiemCharge : IDAO<BillingPerDiemCharge>, IDisposable
    {
        #region Methods

        void AddToPerDiem(IList<ChargeClientPatientDTO> charges);
        /// <summary>
        /// Both dates are nullable, so a caller may omit either bound, but clientId must always be
        /// supplied.
        /// </summary>
        IList<PatientPerDiemChargeDTO> GetChargesByPatient(int clientId, DateTime? startDate, DateTime? endDate);
        IList<PatientPerDiemChargeDTO> GetChargesByInvoice(BillingInvoicePerDiem invoice);

        void UpdateCharges(IList<PatientPerDiemChargeDTO> chargeDto,
            BillingChargeStatus status, BillingInvoicePerDiem invoice);

        void CreatePerDiemCharge(IList<PatientPerDiemChargeDTO> chargeDto,
            BillingChargeStatus status, BillingInvoicePerDiem invoice);

        IList<int> DeleteChargePerDiem(IList<PatientPerDiemChargeDTO> chargeDto);
        #endregion
    }
}
