/*
 * Declares disposable data access for BillingEDILog records. It exposes the raw entities as a
 * queryable, plus EDILogDTO projections of all records and of active ones.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.EDI;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using System;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.EDI
{
    public interface IDAOEDILog : IDAO<BillingEDILog>, IDisposable
    {
        #region Methods
        
        IQueryable<BillingEDILog> GetAllEntities();
        
        IQueryable<EDILogDTO> GetAllDto();
        
        IQueryable<EDILogDTO> GetAllActiveDto();
        
        #endregion
    }
}
