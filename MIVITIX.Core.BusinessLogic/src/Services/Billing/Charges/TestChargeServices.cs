/*
 * Reads and inserts test charges through an Entity Framework unit of work. GetAll projects stored
 * charges to DTOs with the shared AutoMapper configuration. InsertCharge maps a DTO into a new
 * entity, resolving its CPT code and price rule by id in the same unit of work before committing.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    using AutoMapper.QueryableExtensions;

    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
    using MIVITIX.Core.DataTransferObjects.Billing.Charges;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Projections;

    using global::System.Linq;

    /// <inheritdoc cref="ITestChargeServices" />
    public class TestChargeServices : ITestChargeServices
    {
        /// <summary>
        /// Set only by the connection-string constructor.
        /// </summary>
        private readonly SqlConfiguration _configuration;

        private readonly string _connectionString;

        /// <summary>
        /// Dispose disposes the unit of work whichever constructor supplied it. A unit of work
        /// passed in therefore ends with this service and must not be used afterwards.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Creates a new instance of <see cref="TestChargeServices"/>.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The database configuration.</param>
        public TestChargeServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;

            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Creates a new instance of <see cref="TestChargeServices"/>.
        /// </summary>
        /// <param name="context">The unit of work.</param>
        public TestChargeServices(IUnitOfWork context)
        {
            // This constructor leaves the connection string and configuration unset.
            _context = context;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <inheritdoc />
        public IQueryable<TestChargeDTO> GetAll()
        {
            // ProjectTo keeps the query deferred and selects only what the mapping needs. The
            // result must be enumerated before this service is disposed.
            return _context.GetRepository<TestCharge>().GetAll()
                .ProjectTo<TestChargeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <inheritdoc />
        public int InsertCharge(TestChargeDTO charge)
        {
            // The CPT code and price rule are loaded from the same unit of work, so the new charge
            // refers to those entities rather than bare ids; a null id leaves the reference null.
            // Internal comments are copied as new ChargeInternalComment objects with employee,
            // origin and text, and a null list stays null rather than becoming empty.
            var entity = new TestCharge
                         {
                             TestId = charge.TestId,
                             OrderId = charge.OrderId,
                             OrderingPhysicianId = charge.OrderingPhysicianId,
                             Status = charge.Status,
                             ParentChargeId = charge.ParentChargeId,
                             CptCode = charge.CptCodeId.HasValue ? _context.GetRepository<Domain.Data.Entities.Billing.CptCodes.BillingCptCode>().GetById(charge.CptCodeId) : null,
                             PriceRule = charge.PriceRuleId.HasValue
                                             ? _context.GetRepository<Domain.Data.Entities.Billing.Rules.BillingPriceRule>().GetById(charge.PriceRuleId)
                                             : null,
                             Price = charge.Price,
                             Units = charge.Units,
                             Deductible = charge.Deductible,
                             CoIns = charge.CoIns,
                             CoPay = charge.CoPay,
                             PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
                             BillMode = charge.BillMode,
                             InternalComments = charge.InternalComments != null
                                                    ? charge.InternalComments.Select(
                                                                                     x => new ChargeInternalComment
                                                                                          {
                                                                                              EmployeeId = x.EmployeeId,
                                                                                              Origin = x.Origin,
                                                                                              Text = x.Text
                                                                                          }).ToList()
                                                    : null
                         };

            _context.Insert(entity);
            // Commit runs once per call, so each charge is saved on its own.
            _context.Commit(true);

            // The id is read after Commit so that any key assigned on saving is the value
            // returned.
            return entity.Id;
        }
    }
}
