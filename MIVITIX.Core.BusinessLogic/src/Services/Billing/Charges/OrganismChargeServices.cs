namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    using global::System.Linq;
    using AutoMapper.QueryableExtensions;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
    using MIVITIX.Core.DataTransferObjects.Billing.Charges;
    using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Projections;

    /// <summary>
    /// Organism charge service
    /// </summary>
    public class OrganismChargeServices : IOrganismChargeServices
    {
        /// <summary>
        /// The database connection
        /// </summary>
        private readonly string _connectionString;

        /// <summary>
        /// The database configuration
        /// </summary>
        private readonly SqlConfiguration _configuration;

        /// <summary>
        /// The unit of work
        /// </summary>
        private readonly Domain.Data.IUnitOfWork _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrganismChargeServices"/> class.
        /// </summary>
        /// <param name="connectionString">The database connection.</param>
        /// <param name="configuration">The database configuration.</param>
        public OrganismChargeServices(string connectionString, SqlConfiguration configuration)
        {
            // This constructor owns the unit of work it creates; the stored configuration is not
            // used by the methods shown.
            this._connectionString = connectionString;
            this._configuration = configuration;
            this._context = new EfUnitOfWork(this._connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrganismChargeServices"/> class.
        /// </summary>
        /// <param name="context">The database unit of work.</param>
        public OrganismChargeServices(Domain.Data.IUnitOfWork context)
        {
            // With an injected unit of work the connection string and configuration stay null, and
            // Dispose still disposes the given context.
            this._context = context;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // The null check guards disposal when a null unit of work was injected.
            this._context?.Dispose();
        }

        /// <summary>
        /// Gets all the organism charges.
        /// </summary>
        /// <returns>The organism charges.</returns>
        public IQueryable<OrganismChargeDTO> GetAll()
        {
            // The repository query is projected to DTOs, so callers compose further filtering onto
            // the database query rather than in memory.
            var getAll = this._context.GetRepository<Domain.Data.Entities.Billing.Charges.OrganismCharge>().GetAll(true);

            return getAll.ProjectTo<OrganismChargeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Inserts an charge for an organism.
        /// </summary>
        /// <param name="charge">The charge.</param>
        /// <returns>The charge's identifier.</returns>
        public int InsertCharge(OrganismChargeDTO charge)
        {
            // Code and price rule are attached as loaded entities from the same unit of work, and
            // only when their ids are set; null internal comments leave the collection null.
            Domain.Data.Entities.Billing.Charges.OrganismCharge entity = new Domain.Data.Entities.Billing.Charges.OrganismCharge()
            {
                OrganismId = charge.OrganismId,
                TestId = charge.TestId,
                OrderId = charge.OrderId,
                OrderingPhysicianId = charge.OrderingPhysicianId,
                Status = charge.Status,
                ParentChargeId = charge.ParentChargeId,
                CptCode = charge.CptCodeId != null ? this._context.GetRepository<BillingCptCode>().GetById(charge.CptCodeId) : null,
                PriceRule = charge.PriceRuleId != null ? this._context.GetRepository<BillingPriceRule>().GetById(charge.PriceRuleId) : null,
                Price = charge.Price,
                Units = charge.Units,
                Deductible = charge.Deductible,
                CoIns = charge.CoIns,
                CoPay = charge.CoPay,
                PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
                BillMode = charge.BillMode,
                InternalComments = charge.InternalComments?.Select(x => new Domain.Data.Entities.Billing.Charges.ChargeInternalComment()
                {
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    Text = x.Text
                }).ToList()
            };

            this._context.Insert(entity);
            // Commit runs before the id is read, since the identifier is only assigned once the
            // row is saved.
            this._context.Commit(true);

            return entity.Id;
        }
    }
}
