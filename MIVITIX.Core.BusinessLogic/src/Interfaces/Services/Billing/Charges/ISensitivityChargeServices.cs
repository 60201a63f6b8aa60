/*
 * Query and insert for sensitivity charges, with InsertCharge returning an int.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface ISensitivityChargeServices : IDisposable
    {
        IQueryable<SensitivityChargeDTO> GetAll();
        int InsertCharge(SensitivityChargeDTO charge);
    }
}
