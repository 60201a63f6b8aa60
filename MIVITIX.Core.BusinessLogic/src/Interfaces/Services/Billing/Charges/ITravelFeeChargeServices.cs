/*
 * Disposable contract that pairs an IQueryable read of TravelFeeChargeDTO with an insert that
 * takes one charge and returns an int.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface ITravelFeeChargeServices : IDisposable
    {
        IQueryable<TravelFeeChargeDTO> GetAll();
        int InsertCharge(TravelFeeChargeDTO charge);
    }
}
