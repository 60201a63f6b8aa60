/*
 * Reads and stores travel fee charges through an Entity Framework unit of work. The unit of work
 * is either built from a connection string or passed in. GetAll maps every stored charge to a DTO
 * with AutoMapper. InsertCharge builds a new entity from a DTO, loads its linked CPT code and
 * price rule by id, commits the entity and returns its id. Dispose releases the unit of work in
 * both cases.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using System.Linq;
using MIVITIX.Core.Projections;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    public class TravelFeeChargeServices : ITravelFeeChargeServices
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;

        /// <summary>
        /// Holds the only unit of work the service uses. Dispose releases it even when a caller
        /// supplied it.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Creates a new service instance
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="configuration">EF context configuration to be used ('application' and 'command' timeout)</param>
        public TravelFeeChargeServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Creates a new service instance receiving the context to be used.
        /// </summary>
        /// <param name="context"></param>
        public TravelFeeChargeServices(IUnitOfWork context)
        {
            // With this constructor, _connectionString and _configuration stay null.
            _context = context;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IQueryable<TravelFeeChargeDTO> GetAll()
        {
            // Returns a deferred query rather than loaded results. It runs against _context when
            // enumerated, so callers must enumerate it before disposing the service.
            return _context.GetRepository<TravelFeeCharge>()
                           .GetAll(true)
                           .ProjectTo<TravelFeeChargeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public int InsertCharge(TravelFeeChargeDTO charge)
        {
            // The CPT code and price rule are loaded by id only when the DTO sets one; otherwise
            // they stay null. Internal comments are copied as new entities, and a null list stays
            // null.
            var entity = new TravelFeeCharge()
            {
                TravelFeeId = charge.TravelFeeId,
                OrderId = charge.OrderId,
                OrderingPhysicianId = charge.OrderingPhysicianId,
                Status = charge.Status,
                ParentChargeId = charge.ParentChargeId,
                CptCode = charge.CptCodeId.HasValue
                 ? _context.GetRepository<BillingCptCode>().GetById(charge.CptCodeId)
                 : null,
                PriceRule = charge.PriceRuleId.HasValue
                 ? _context.GetRepository<BillingPriceRule>().GetById(charge.PriceRuleId)
                 : null,
                Price = charge.Price,
                Units = charge.Units,
                Deductible = charge.Deductible,
                CoIns = charge.CoIns,
                CoPay = charge.CoPay,
                PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
                BillMode = charge.BillMode,
                InternalComments = charge.InternalComments != null ? charge.InternalComments.Select(x => new ChargeInternalComment()
                {
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    Text = x.Text
                }).ToList() : null
            };

            _context.Insert(entity);
            _context.Commit(true);

            // Id is read only after Commit, so a key generated by the store on save is what gets
            // returned.
            return entity.Id;
        }
    }
}
