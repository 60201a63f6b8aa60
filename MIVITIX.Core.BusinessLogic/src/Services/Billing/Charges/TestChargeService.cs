/*
 * Builds pending test charges for an order and passes them through price rules, and hands plain
 * reads, pending-charge deletion and export queries to a test-charge data access object. Both
 * charge builders find the order's test by id and read CPT code links for that test, or for a
 * matched price rule, from the many-to-many data access objects. When no link exists they fall
 * back to a single charge at the test's own price. The constructor builds every collaborator from
 * the same connection string and configuration.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    using global::System.Collections.Generic;
    using global::System.Linq;

    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Billing.Charges;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
    using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
    using MIVITIX.Core.DataTransferObjects.Billing.Charges;
    using MIVITIX.Core.DataTransferObjects.Billing.Rules;

    using Shared.Enums.MasterFiles;

    /// <inheritdoc cref="ITestChargeService" />
    public class TestChargeService : ITestChargeService
    {
        /// <summary>
        /// Test-to-CPT-code links; each link supplies the CPT code id, price and quantity for one
        /// charge line of a test.
        /// </summary>
        private readonly IDAOM2MBillingCptCodeTest _daoCptCodeTest;

        /// <summary>
        /// Price-rule-to-CPT-code links, used by GetChargesByCptCode to expand a matched rule into
        /// charge lines.
        /// </summary>
        private readonly IDAOM2MBillingPriceRuleCptCode _daoPriceRuleCptCode;

        private readonly IDAOTestCharge _dao;

        /// <summary>
        /// Picks the price rule for an order and a charge; a null result means no rule applies.
        /// </summary>
        private readonly IPriceRuleService _priceRuleService;

        private readonly string _connectionString;

        /// <summary>
        /// Creates a new instance of <see cref="TestChargeService"/>.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The database configuration.</param>
        public TestChargeService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;

            _dao = new DAOTestCharge(connectionString, configuration);
            _daoCptCodeTest = new DAOM2MBillingCptCodeTest(connectionString, configuration);
            _daoPriceRuleCptCode = new DAOM2MBillingPriceRuleCptCode(connectionString, configuration);

            _priceRuleService = new PriceRuleService(connectionString, configuration);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _dao.Dispose();
        }

        /// <inheritdoc />
        public IQueryable<TestChargeDTO> GetAll()
        {
            // Returned as IQueryable, so callers can compose further filtering onto the data
            // access object's query before it executes.
            return _dao.GetAllTestCharges();
        }

        /// <inheritdoc />
        public IQueryable<TestChargeDTO> GetActives()
        {
            return _dao.GetActiveTestCharges();
        }

        /// <inheritdoc />
        public void DeletePendingCharges(int orderId)
        {
            _dao.DeletePendingCharges(orderId);
        }

        /// <inheritdoc />
        public IEnumerable<ChargeDTO> GetCharges(OrderBillingRuleDTO order, IEnumerable<int> testIds)
        {
            // This is an iterator: nothing runs until the result is enumerated, and each
            // enumeration queries the links and rules again. Charges are yielded one at a time as
            // they are priced.
            foreach (var testId in testIds)
            {
                // Single throws if the id is missing from order.Tests or appears more than once,
                // so every id in testIds must match exactly one test of the order.
                var test = order.Tests.Single(x => x.Id == testId);

                var testCharges = new List<TestChargeDTO>();

                // CPT CODES
                var cptCodeTests = _daoCptCodeTest.GetByTestIds(testId).ToList();

                // Each CPT link becomes one charge with the link's price and quantity. With no
                // links, the test is billed once at its own price, with no CPT code or units.
                if (cptCodeTests.Any())
                {
                    foreach (var cptCodeTest in cptCodeTests)
                    {
                        testCharges.Add(new TestChargeDTO
                                        {
                                            TestId = testId,
                                            OrderId = order.Id,
                                            OrderingPhysicianId = test.OrderingPhysicianId,
                                            Status = BillingChargeStatus.Pending,
                                            CptCodeId = cptCodeTest.BillingCptCodeId,
                                            Price = cptCodeTest.Price,
                                            Units = cptCodeTest.Quantity
                                        });
                    }
                }
                else
                {
                    testCharges.Add(new TestChargeDTO
                                    {
                                        TestId = testId,
                                        OrderId = order.Id,
                                        OrderingPhysicianId = test.OrderingPhysicianId,
                                        Status = BillingChargeStatus.Pending,
                                        Price = order.Tests.Single(x => x.Id == testId).Price
                                    });
                }

                // APLICAR REGLAS
                foreach (var testCharge in testCharges)
                {
                    // Rules are applied to each charge separately, so each CPT line of the same
                    // test can match a different rule.
                    var priceRule = _priceRuleService.ApplyRules(order, testCharge);

                    // TEST CHARGES
                    testCharge.Price = priceRule?.Price ?? testCharge.Price;
                    // A matched rule replaces the price and is recorded on the charge. With no
                    // match, the link or test price stays and PriceRuleId is null. Example: a link
                    // priced 10 with quantity 2 and a rule returning price 8 yields a charge of
                    // price 8 and units 2 that carries that rule's id.
                    testCharge.PriceRuleId = priceRule?.Id;

                    yield return testCharge;
                }
            }
        }

        /// <inheritdoc />
        public IEnumerable<ChargeDTO> GetChargesByCptCode(OrderBillingRuleDTO order, IEnumerable<int> testIds)
        {
            // Unlike GetCharges, this builds the whole list eagerly before returning it.
            var charges = new List<TestChargeDTO>();

            foreach (var testId in testIds)
            {
                var test = order.Tests.Single(x => x.Id == testId);
                // Probe charge with no CPT code or price, built only to ask for a matching rule at
                // the test level; it is not added to the result.
                var charge = new TestChargeDTO
                             {
                                 TestId = testId,
                                 OrderId = order.Id,
                                 OrderingPhysicianId = test.OrderingPhysicianId,
                                 Status = BillingChargeStatus.Pending
                             };
                var priceRule = _priceRuleService.ApplyRules(order, charge);

                if (priceRule != null)
                {
                    // A matched rule takes over the charge lines: one charge per rule CPT link,
                    // with the link's price and quantity and the rule's id. If the rule has no
                    // links, the test adds no charge at all.
                    var priceRuleCptCodes = _daoPriceRuleCptCode.GetByPriceRuleIds(priceRule.Id).ToList();

                    if (priceRuleCptCodes.Any())
                    {
                        foreach (var priceRuleCptCode in priceRuleCptCodes)
                        {
                            charges.Add(
                                        new TestChargeDTO
                                        {
                                            TestId = testId,
                                            OrderId = order.Id,
                                            OrderingPhysicianId = test.OrderingPhysicianId,
                                            Status = BillingChargeStatus.Pending,
                                            CptCodeId = priceRuleCptCode.CptCodeId,
                                            Price = priceRuleCptCode.Price,
                                            Units = priceRuleCptCode.Quantity,
                                            PriceRuleId = priceRule.Id
                                        });
                        }
                    }
                }
                else
                {
                    // CPT CODES
                    var cptCodeTests = _daoCptCodeTest.GetByTestIds(testId).ToList();

                    // With no rule this uses the same fallback as GetCharges: the test's CPT links
                    // first, then a single charge at the test price. No rule alters these prices.
                    if (cptCodeTests.Any())
                    {
                        charges.AddRange(
                                         cptCodeTests.Select(
                                                             cptCodeTest => new TestChargeDTO
                                                                            {
                                                                                TestId = testId,
                                                                                OrderId = order.Id,
                                                                                OrderingPhysicianId = test.OrderingPhysicianId,
                                                                                Status = BillingChargeStatus.Pending,
                                                                                CptCodeId = cptCodeTest.BillingCptCodeId,
                                                                                Price = cptCodeTest.Price,
                                                                                Units = cptCodeTest.Quantity,
                                                                            }).ToList());
                    }
                    else
                    {
                        charges.Add(
                                    new TestChargeDTO
                                    {
                                        TestId = testId,
                                        OrderId = order.Id,
                                        OrderingPhysicianId = test.OrderingPhysicianId,
                                        Status = BillingChargeStatus.Pending,
                                        Price = order.Tests.Single(x => x.Id == testId).Price,
                                    });
                    }
                }
            }

            return charges;
        }

        /// <inheritdoc />
        public IEnumerable<TestChargeDTO> GetChargesByOrderId(int orderId)
        {
            return _dao.GetChargesByOrderId(orderId);
        }

        /// <inheritdoc />
        public IEnumerable<ChargeExtendedDTO> GetTestChargesToExportDft(
            IEnumerable<int>                 orderIdsParam,
            BillingChargeStatus              status,
            Shared.Enums.HL7BillingTestExportMode billingExportMode)
        {
            return _dao.GetTestChargesToExportDft(orderIdsParam, status, billingExportMode);
        }
    }
}
