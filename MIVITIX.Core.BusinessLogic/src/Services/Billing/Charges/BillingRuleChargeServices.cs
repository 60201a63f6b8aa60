/*
 * Saves charges produced by billing rules through an Entity Framework unit of work and reads them
 * back as DTOs. InsertCharge builds the entity from the DTO and loads its CPT code and price rule
 * by id through the same unit of work. It then inserts and commits immediately and returns the new
 * id. The unit of work is either created from a connection string or passed in, and Dispose
 * disposes it in both cases.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Projections;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    public class BillingRuleChargeServices : IBillingRuleChargeServices
    {
        #region Attributes

        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// Shared by GetAll and InsertCharge, so both see the same context.
        /// </summary>
        private readonly IUnitOfWork _context;

        #endregion

        #region Constructors

        public BillingRuleChargeServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Leaves the connection string and configuration unset, because the methods only use
        /// _context.
        /// </summary>
        public BillingRuleChargeServices(IUnitOfWork context)
        {
            _context = context;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A supplied unit of work is disposed too, so the caller gives up its use when disposing
        /// this service.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        #region Queries

        public IQueryable<BillingRuleChargeDTO> GetAll()
        {
            // The projection is a deferred query, so it has to run before Dispose releases the
            // context.
            return _context.GetRepository<BillingRuleCharge>().GetAll(true).ProjectTo<BillingRuleChargeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        #endregion

        #region Business methods

        public int InsertCharge(BillingRuleChargeDTO dto)
        {
            // The CPT code and price rule are fetched as entities through this context only when
            // their ids are present, and stay null otherwise. A null InternalComments list stays
            // null, while each given comment is copied with its employee, origin and text.
            BillingRuleCharge entity = new BillingRuleCharge()
            {
                BillingRuleId = dto.BillingRuleId,
                OrderId = dto.OrderId,
                OrderingPhysicianId = dto.OrderingPhysicianId,
                Status = dto.Status,
                ParentChargeId = dto.ParentChargeId,
                CptCode = dto.CptCodeId.HasValue ? _context.GetRepository<BillingCptCode>().GetById(dto.CptCodeId) : null,
                PriceRule = dto.PriceRuleId.HasValue ? _context.GetRepository<BillingPriceRule>().GetById(dto.PriceRuleId) : null,
                Price = dto.Price,
                Units = dto.Units,
                Deductible = dto.Deductible,
                CoIns = dto.CoIns,
                CoPay = dto.CoPay,
                PatientResponsabilityAmount = dto.PatientResponsabilityAmount,
                BillMode = dto.BillMode,
                InternalComments = dto.InternalComments != null ? dto.InternalComments.Select(x => new ChargeInternalComment()
                {
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    Text = x.Text
                })?.ToList() : null,
            };
            // Commit runs right away, so every call saves its own charge, and the Id is read after
            // that save.
            _context.Insert(entity);
            _context.Commit();
            return entity.Id;
        }

        #endregion

        #endregion
    }
}
