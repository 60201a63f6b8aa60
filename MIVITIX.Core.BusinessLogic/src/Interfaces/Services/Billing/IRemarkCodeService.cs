/*
 * Remark code master data exposed as DTO and entity queries, with get by id, update returning the
 * DTO, and insert returning an int.
 */
using MIVITIX.Core.DataTransferObjects.Billing;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IRemarkCodeService : IService<RemarkCodeDTO>
    {
        IQueryable<BillingRemarkCode> GetAllEntities();
        RemarkCodeDTO GetById(int id);
        RemarkCodeDTO Update(RemarkCodeDTO r);
        int Insert(RemarkCodeDTO r);

    }
}
