/*
 * Declares data access for bill types. Reads come back either as BillingBillType entity queries or
 * as BillTypeDTO projections. Writes cover single fetch, insert and update, plus per-bill-type
 * reads and writes of travel fees, payers, required info and comments.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;


namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOBillType : IDAO<BillingBillType>
    {
        /// <summary>
        /// Takes a set of bill type ids and returns order ids as a plain sequence, not a composable
        /// query.
        /// </summary>
        IEnumerable<int> GetOrderIdsByBillTypeIds(IEnumerable<int> billTypeIds);
        IQueryable<BillingBillType> GetAllBillTypeEntities();
        IQueryable<BillTypeDTO> GetAllBillTypes();
        IQueryable<BillTypeDTO> GetActivesBillTypes();
        BillTypeDTO GetByIdBillType(int id);
        int InsertBillType(BillTypeDTO b);
        BillTypeDTO UpdateBillType(BillTypeDTO b);
        IQueryable<BillingBillType> GetBillTypesMultiplePayers(HashSet<int> ids);
        BillTypeDTO GetCommentsById(int id);
        void UpdateComments(BillTypeDTO dto);
        BillTypeDTO GetByIdProjection(int id);
        IEnumerable<int> GetTravelFeesByBillTypeId(int billTypeId);
        IEnumerable<int> GetPayersByBillTypeId(int billTypeId);
        void UpdateRequiredInfo(int billTypeId, BillTypeDTO model);
        void UpdateTravelFees(int billTypeId, BillTypeDTO model);
        void UpdatePayers(int billTypeId, BillTypeDTO model);
    }
}
