namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using AutoMapper.QueryableExtensions;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
    using MIVITIX.Core.DataTransferObjects.Billing.Charges;
    using MIVITIX.Core.DataTransferObjects.Billing.Rules;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Billing.Charges;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
    using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
    using MIVITIX.Core.Domain.Services.Organisms;
    using MIVITIX.Core.Projections;
    using MIVITIX.Core.Shared.Extensions;

    /// <summary>Organism charge service.</summary>
    public class OrganismChargeService : IOrganismChargeService
    {
        /// <summary>The database connection string.</summary>
        private readonly string _connectionString;

        /// <summary>The organism charge DAO.</summary>
        private readonly IDAOOrganismCharge _dao;

        /// <summary>The organism billing configuration DAO.</summary>
        private readonly IDAOM2MBillingCptCodeOrganism _daoCptCodeOrganism;

        /// <summary>The organism DAO.</summary>
        private readonly IDAOOrganism _daoOrganism;

        /// <summary>The price rule service.</summary>
        private readonly IPriceRuleService _priceRuleService;

        /// <summary>Initializes a new instance of the <see cref="OrganismChargeService" /> class.</summary>
        /// <param name="connectionString">The connection string of the database.</param>
        /// <param name="configuration">The database configuration.</param>
        public OrganismChargeService(string connectionString, SqlConfiguration configuration)
        {
            this._connectionString = connectionString;
            this._dao = new DAOOrganismCharge(connectionString, configuration);
            this._daoCptCodeOrganism = new DAOM2MBillingCptCodeOrganism(connectionString, configuration);
            this._priceRuleService = new PriceRuleService(connectionString, configuration);

            // The organism DAO gets its own copy of the three configuration flags instead of the
            // shared object; a null configuration is passed through as null.
            this._daoOrganism = new DAOOrganism(
                connectionString,
                configuration == null
                    ? null
                    : new SqlConfiguration()
                    {
                        AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled,
                        EnableProxy = configuration.EnableProxy,
                        LazyLoadingEnabled = configuration.LazyLoadingEnabled,
                    });
        }

        /// <summary>Releases the resources.</summary>
        public void Dispose()
        {
            // Only the charge DAO is disposed here; the other DAOs and the price rule service
            // created in the constructor are not released by this method.
            this._dao.Dispose();
        }

        /// <summary>Gets all the organism charges.</summary>
        /// <returns>The collection of organism charges.</returns>
        public IQueryable<OrganismChargeDTO> GetAll()
        {
            return this._dao.GetAllOrganismCharges();
        }

        /// <summary>Gets all actives organism charges.</summary>
        /// <returns>The collection of organism charges.</returns>
        public IQueryable<OrganismChargeDTO> GetActives()
        {
            return this._dao.GetActiveOrganismCharges();
        }

        /// <summary>Generates the organism charges for the specified client order.</summary>
        /// <param name="order">The order.</param>
        /// <param name="tests">The tests.</param>
        /// <returns>The collection of organism charges.</returns>
        public IEnumerable<OrganismChargeDTO> GetCharges(OrderBillingRuleDTO order, IEnumerable<OrderBillingRuleTestDTO> tests)
        {
            // get the organisms tests
            var testIds = tests.Select(x => x.Id).ToList();
            // Organism rows are looked up for this order restricted to the given test ids, so
            // every returned row should match one of the passed tests.
            var organismsTests = this._daoOrganism.GetOrganismTestByOrderId(order.Id, testIds);

            // This method is an iterator: nothing is queried until the caller enumerates, and each
            // enumeration repeats the lookups and rule evaluation.
            foreach (var organism in organismsTests)
            {
                // Single throws if the passed tests hold no entry, or more than one, with this
                // test id, so duplicate test ids in the input fail here.
                var item = tests.Single(x => x.Id == organism.TestId);
                var charges = new List<OrganismChargeDTO>();

                // get the billing cpt codes configured for the organism
                var organismBilling = this._daoCptCodeOrganism.GetByOrganismId(organism.OrganismId).ToList();

                // An organism with configured billing codes yields one charge per configured code,
                // each carrying that code's price and quantity as units.
                if (organismBilling.Any())
                {
                    foreach (var billingCptCodeOrganismDTO in organismBilling)
                    {
                        charges.Add(new OrganismChargeDTO()
                            {
                                OrganismId = organism.OrganismId,
                                OrderId = order.Id,
                                OrderingPhysicianId = item.OrderingPhysicianId,
                                TestId = organism.TestId,
                                Status = Shared.Enums.MasterFiles.BillingChargeStatus.Pending,
                                CptCodeId = billingCptCodeOrganismDTO.BillingCptCodeId,
                                Price = billingCptCodeOrganismDTO.Price, // gets the cpt code price
                                Units = billingCptCodeOrganismDTO.Quantity, // gets the cpt code units
                            });
                    }
                }
                else
                {
                    // Without configuration one pending charge is still produced, with no code,
                    // price or units, so the organism is not left unbilled.
                    charges.Add(new OrganismChargeDTO() // creates the organism charge without a cptCode
                        {
                            OrganismId = organism.OrganismId,
                            OrderId = order.Id,
                            OrderingPhysicianId = item.OrderingPhysicianId,
                            TestId = organism.TestId,
                            Status = Shared.Enums.MasterFiles.BillingChargeStatus.Pending
                        });
                }

                foreach (var charge in charges)
                {
                    // Rules are applied per charge after it is built, so they see the configured
                    // code and price.
                    var rule = this._priceRuleService.ApplyRules(order, charge);

                    // A matched rule with a price overrides the configured one; with no rule, or a
                    // rule without a price, the configured price stays and the rule id is set to
                    // null.
                    charge.Price = rule?.Price ?? charge.Price;
                    charge.PriceRuleId = rule?.Id;

                    yield return charge;
                }
            }
        }

        /// <summary>Gets the organism charges by the order identifier.</summary>
        /// <param name="orderId">The order identifier.</param>
        /// <returns>The collection of organism charges.</returns>
        public IEnumerable<OrganismChargeDTO> GetChargesByOrderId(int orderId)
        {
            return this._dao.GetChargesByOrderId(orderId);
        }

        /// <summary>Gets the organism charges formatted for the DFT export.</summary>
        /// <param name="orderIds">The order identifiers.</param>
        /// <param name="status">The charge status.</param>
        /// <returns>The collection of organism charges.</returns>
        public IEnumerable<ChargeExtendedDTO> GetOrganismChargesDftExport(IEnumerable<int> orderIds, Shared.Enums.MasterFiles.BillingChargeStatus status)
        {
            // This unit of work is created per call and disposed once the results are loaded.
            using var context = new EfUnitOfWork(this._connectionString);
            var repo = context.GetRepository<Domain.Data.Entities.Billing.Charges.OrganismCharge>();
            // Order ids are queried in chunks of 1000 so each generated IN list stays bounded; for
            // 2500 ids this runs three queries of 1000, 1000 and 500. The status is compared as an
            // integer on both sides.
            var charges = orderIds.Split(1000).SelectMany(ids => repo.GetActives()
                .Where(c => ids.Contains(c.OrderId) && (int)c.Status == (int)status)
                .ProjectTo<ChargeExtendedDTO>(DataAccessMapper.Instance.ConfigurationProvider));

            // ToList forces every chunk query to run now, before the unit of work is disposed.
            return charges.ToList();
        }
    }
}
