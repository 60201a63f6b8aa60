/*
 * Query and insert for procedure charges, with InsertCharge returning an int.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface IProcedureChargeServices : IDisposable
    {
        IQueryable<ProcedureChargeDTO> GetAll();
        int InsertCharge(ProcedureChargeDTO charge);
    }
}
