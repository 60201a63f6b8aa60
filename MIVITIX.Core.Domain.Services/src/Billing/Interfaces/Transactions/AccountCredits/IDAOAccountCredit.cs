/*
 * Declares data access over BillingTransaction that lists patient credits and client credits, each
 * for an optional start and end date.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountCredits;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.AccountCredits
{
    public interface IDAOAccountCredit : IDAO<BillingTransaction>
    {
        List<PatientCreditsDTO> GetPatientCredits(DateTime? start, DateTime? end);
        List<ClientCreditsDTO> GetClientCredits(DateTime? start, DateTime? end);
    }
}
