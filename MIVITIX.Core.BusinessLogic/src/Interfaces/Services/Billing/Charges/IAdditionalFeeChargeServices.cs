/*
 * Lists additional-fee charges as a query and inserts one charge, with InsertCharge returning an
 * int.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface IAdditionalFeeChargeServices : IDisposable
    {
        int InsertCharge(AdditionalFeeChargeDTO charge);
        IQueryable<AdditionalFeeChargeDTO> GetAll();
    }
}
