/*
 * Declares a disposable contract that takes a TestChargeDTO and returns an int, and exposes
 * TestChargeDTO items as a composable IQueryable.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface ITestChargeServices : IDisposable
    {
        int InsertCharge(TestChargeDTO charge);
        IQueryable<TestChargeDTO> GetAll();
    }
}
