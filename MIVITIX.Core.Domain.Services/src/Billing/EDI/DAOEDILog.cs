/*
 * Reads EDI log records through the generic DAO base, either as raw entity queries or as EDILogDTO
 * queries shaped by one shared static projection. The DTO queries stay IQueryable, so the Active
 * filter and the projection compose into a single query that runs only when enumerated.
 */
namespace MIVITIX.Core.Domain.Services.Billing.EDI
{
    using MIVITIX.Core.Domain.Data.Entities.Billing.EDI;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.EDI;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
    using System;
    using System.Linq;

    public class DAOEDILog : DAO<BillingEDILog>, IDAOEDILog
    {
        public DAOEDILog(EfUnitOfWork context)
            : base(context)
        {
        }

        public DAOEDILog(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public IQueryable<BillingEDILog> GetAllEntities()
        {
            return this.GetAll(false);
        }

        public IQueryable<EDILogDTO> GetAllDto()
        {
            var query = this.GetAll(false);
            return Projection().Invoke(query);
        }

        public IQueryable<EDILogDTO> GetAllActiveDto()
        {
            // The Active filter is applied before projecting, so it becomes part of the same
            // deferred query.
            var query = this.GetAll(false).Where(x => x.Active);
            return Projection().Invoke(query);
        }

        public static Func<IQueryable<BillingEDILog>, IQueryable<EDILogDTO>> Projection()
        {
            // BillType takes the bill type name of the first invoice returned, which is null for a
            // log with no invoices. Invoices collects the ids of every linked invoice.
            return t => t.Select(l => new EDILogDTO
            {
                Id = l.Id,
                Active = l.Active,
                BillType = l.Invoices.Select(x => x.BillType.Name).FirstOrDefault(),
                FileName = l.FileName,
                CreatedDate = l.CreatedDate,
                ClaimQuantity = l.ClaimQuantity,
                Invoices = l.Invoices.Select(x => x.Id).ToList(),
            });
        }
    }
}
