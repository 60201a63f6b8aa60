/*
 * Gives access to billing remark codes through IDAO<BillingRemarkCode> and IDisposable, with
 * entity and DTO queries, insert and update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.Details;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAORemarkCode : IDAO<BillingRemarkCode>, IDisposable
    {
        IQueryable<BillingRemarkCode> GetAllRemarkCodeEntities();

        IQueryable<RemarkCodeDTO> GetAllRemarkCodes();

        IQueryable<RemarkCodeDTO> GetActivesRemarkCodes();

        RemarkCodeDTO GetByIdRemarkCode(int id);

        int InsertRemarkCode(RemarkCodeDTO r);

        RemarkCodeDTO UpdateRemarkCode(RemarkCodeDTO r);

        /// <summary>
        /// Keyed by payment charge ids, not remark code ids. It returns an indexable IList rather
        /// than a composable query.
        /// </summary>
        IList<RemarkCodeDetailsDTO> GetRemarkCodeDetailsDTO(IEnumerable<int> paymentChargeIds);
    }
}
