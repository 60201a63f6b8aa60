/*
 * The same query-and-insert pair for billing-rule charges, with InsertCharge returning an int.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface IBillingRuleChargeServices : IDisposable
    {
        IQueryable<BillingRuleChargeDTO> GetAll();
        int InsertCharge(BillingRuleChargeDTO dto);
    }
}
