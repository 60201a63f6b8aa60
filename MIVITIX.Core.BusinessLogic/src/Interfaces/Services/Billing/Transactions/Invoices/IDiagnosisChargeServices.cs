/*
 * Disposable contract with one void call that takes ChargeInsuranceDTO items.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices
{
    public interface IDiagnosisChargeServices : IDisposable
    {
        void UpdateInsuranceDiagnosisCharges(IEnumerable<ChargeInsuranceDTO> chargesDtos);
    }
}
