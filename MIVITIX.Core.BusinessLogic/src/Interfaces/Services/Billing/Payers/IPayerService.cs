/*
 * Extends IService for PayerDTO with a BillingPayer entity IQueryable and a DTO lookup, update and
 * insert. It also adds a void RequiredInfoDTO update for one payer id and a PayerCommentsDTO read
 * by id.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Payers
{
    public interface IPayerService : IService<PayerDTO>, IDisposable
    {
        IQueryable<BillingPayer> GetAllEntities();
        PayerDTO GetById(int id);
        PayerDTO Update(PayerDTO payerProjection);
        int Insert(PayerDTO payerProjection);
        void UpdateRequiredInfo(int payerId, RequiredInfoDTO model);
        PayerCommentsDTO GetCommentsById(int id);
    }
}
