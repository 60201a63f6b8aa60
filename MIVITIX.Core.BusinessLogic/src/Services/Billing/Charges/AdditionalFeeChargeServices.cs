/*
 * Saves additional-fee charges through an Entity Framework unit of work and reads them back as
 * DTOs. InsertCharge maps the DTO onto a new entity and loads its CPT code and price rule by id
 * through the same unit of work. It then inserts the entity and commits at once, returning the new
 * id. The service either creates its own unit of work from a connection string or uses one that is
 * passed in, and Dispose disposes it in both cases.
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
    public class AdditionalFeeChargeServices : IAdditionalFeeChargeServices
    {
        #region Attributes

        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// The single unit of work shared by the query and the insert.
        /// </summary>
        private readonly IUnitOfWork _context;

        #endregion

        #region Constructors

        public AdditionalFeeChargeServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Only _context is set here, and it is the only field the methods use.
        /// </summary>
        public AdditionalFeeChargeServices(IUnitOfWork context)
        {
            _context = context;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The unit of work is disposed even when a caller supplied it, so a caller must not keep
        /// using it after disposing this service.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        #region Queries

        public IQueryable<AdditionalFeeChargeDTO> GetAll()
        {
            // ProjectTo returns a deferred query on _context, so it must be enumerated before this
            // service is disposed.
            return _context.GetRepository<AdditionalFeeCharge>().GetAll(true).ProjectTo<AdditionalFeeChargeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        #endregion

        #region Business methods

        public int InsertCharge(AdditionalFeeChargeDTO charge)
        {
            // The CPT code and price rule are attached as entities loaded through the same
            // context, and a null id leaves them unset. A null InternalComments list stays null.
            // Otherwise each comment is copied to a new entity with its employee, origin and text.
            AdditionalFeeCharge entity = new AdditionalFeeCharge()
            {
                AdditionalFeeId = charge.AdditionalFeeId,
                OrderId = charge.OrderId,
                OrderingPhysicianId = charge.OrderingPhysicianId,
                Status = charge.Status,
                ParentChargeId = charge.ParentChargeId,
                CptCode = charge.CptCodeId.HasValue ? _context.GetRepository<BillingCptCode>().GetById(charge.CptCodeId) : null,
                PriceRule = charge.PriceRuleId.HasValue ? _context.GetRepository<BillingPriceRule>().GetById(charge.PriceRuleId) : null,
                Price = charge.Price,
                Units = charge.Units,
                Deductible = charge.Deductible,
                CoIns = charge.CoIns,
                CoPay = charge.CoPay,
                BillMode = charge.BillMode,
                PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
                InternalComments = charge.InternalComments != null ? charge.InternalComments.Select(x => new ChargeInternalComment()
                {
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    Text = x.Text                    
                })?.ToList() : null,

            };
            // Id is read only after Commit, once the insert has been saved.
            _context.Insert(entity);
            _context.Commit();
            return entity.Id;
        }

        #endregion

        #endregion
    }
}
