/*
 * Gives access to ChargeInsuranceDiagnosis through IDAO and IDisposable. Its one added query turns
 * charge ids into a List of ChargeInsuranceDxEdiDTO.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOChargeInsuranceDiagnosis : IDAO<ChargeInsuranceDiagnosis>, IDisposable
    {
        List<ChargeInsuranceDxEdiDTO> GetChargeInsuranceDxEdiDtoByChargeIds(IEnumerable<int> chargeIds);
    }
}
