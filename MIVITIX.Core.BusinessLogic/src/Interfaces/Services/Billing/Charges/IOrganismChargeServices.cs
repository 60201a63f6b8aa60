/*
 * Query and insert for organism charges, with InsertCharge returning an int.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface IOrganismChargeServices : IDisposable
    {
        IQueryable<OrganismChargeDTO> GetAll();
        int InsertCharge(OrganismChargeDTO charge);
    }
}
