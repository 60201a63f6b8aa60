/*
 * Gives access to billing payers through IDAO<BillingPayer> and IDisposable. Reads return
 * PayerDTO, except GetAllPayerEntities, which exposes BillingPayer entities as IQueryable.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOPayer : IDAO<BillingPayer>, IDisposable
    {
        IQueryable<BillingPayer> GetAllPayerEntities();

        IQueryable<PayerDTO> GetAllPayers();

        IQueryable<PayerDTO> GetActivesPayers();

        PayerDTO GetByIdPayer(int id);

        int InsertPayer(PayerDTO payerProjection);

        /// <summary>
        /// UpdatePayer returns a PayerDTO, while InsertPayer returns only an int.
        /// </summary>
        PayerDTO UpdatePayer(PayerDTO payerProjection);

        void UpdateRequiredInfo(int payerId, RequiredInfoDTO model);

        void UpdateComments(PayerCommentsDTO dto);

        PayerCommentsDTO GetCommentsById(int id);

        PayerDTO GetByCode(string payerCode);
    }
}
