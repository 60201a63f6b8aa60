/*
 * Builds a flat list of priced charge rows for the tests, additional fees and travel fees chosen
 * in a filter. Price rules matching the filter are loaded once and shared by all three kinds of
 * charge. Tests with at least one matching rule are priced from the CPT codes on those rules.
 * Other tests fall back to their linked CPT codes and the test's own price. Rows come out in this
 * order: rule-priced tests, fallback tests, additional fees, then travel fees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Tests;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    public class PriceSearchService : IDisposable
    {
        private readonly IDAOTest _daoTest;
        private readonly IDAOM2MBillingCptCodeTest _daoM2MCptCodeTest;
        private readonly IDAOAditionalFee _daoAdditionalFee;
        private readonly IDAOTravelFee _daoTravelFee;
        private readonly IDAOPriceRule _daoPriceRule;

        /// <summary>
        /// Only the test DAO receives a new configuration copying the three settings; the other
        /// four DAOs receive the passed object as is, and a null configuration passes null to all
        /// five.
        /// </summary>
        public PriceSearchService(string connectionString, SqlConfiguration configuration)
        {
            var sqlConfiguration = configuration != null
                ? new SqlConfiguration
                {
                    AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled,
                    EnableProxy = configuration.EnableProxy,
                    LazyLoadingEnabled = configuration.LazyLoadingEnabled
                }
                : null;
            _daoTest = new DAOTest(connectionString, sqlConfiguration);
            _daoM2MCptCodeTest = new DAOM2MBillingCptCodeTest(connectionString, configuration);
            _daoAdditionalFee = new DAOAditionalFee(connectionString, configuration);
            _daoTravelFee = new DAOTravelFee(connectionString, configuration);
            _daoPriceRule = new DAOPriceRule(connectionString, configuration);
        }

        public void Dispose()
        {
            _daoTest?.Dispose();
            _daoAdditionalFee?.Dispose();
            _daoTravelFee?.Dispose();
            _daoPriceRule?.Dispose();
            _daoM2MCptCodeTest?.Dispose();
        }

        public IEnumerable<PriceSearchDTO> GetCharges(PriceSearchFilterDTO filters)
        {
            var charges = new List<PriceSearchDTO>();
            // This list is reused by the test branch and handed to both fee DAOs, so rules are
            // fetched once per call.
            var priceRuleList = _daoPriceRule.GetFilterData(filters).ToList();

            // Any() is called on each id collection in the filter, so each must be non-null; an
            // empty collection skips that kind of charge.
            if (filters.TestIds.Any())
            {
                var tests = _daoTest.GetActiveTestDtoByIds(filters.TestIds).ToList();
                // DefaultIfEmpty gives a test with no matching rule a sequence holding a single
                // null, which the next two steps use to split tests into ruled and unruled.
                // Requested ids not returned by the test DAO produce no rows.
                var priceTestList = tests.GroupJoin(priceRuleList, t => t.Id, p => p.TestId, (t, p) => new
                {
                    Test = t,
                    Price = p.DefaultIfEmpty()
                }).ToList();
                // Each rule gives one row per CPT code on it. For example, a test with rule A
                // holding two codes and rule B holding one yields three rows. A rule with no codes
                // adds nothing.
                foreach (var priceTest in priceTestList.Where(t => t.Price.Any(p => p != null)))
                {
                    charges.AddRange(priceTest.Price.SelectMany(p => p.CptCodes,
                        (p, c) => new PriceSearchDTO
                        {
                            Id = priceTest.Test.Id,
                            Type = BillingChargeType.Test,
                            Description = priceTest.Test.Name,
                            CptCode = c.Code,
                            Price = c.Price,
                            Units = c.Units
                        }));
                }

                // Only tests with no matching rule at all reach the fallback.
                var testIds = priceTestList.Where(t => t.Price.All(p => p == null)).Select(t => t.Test.Id).ToList();
                var cptDataList = _daoM2MCptCodeTest.GetM2MByTestIds(testIds).ToList();
                // A fallback test with no linked CPT code still yields one row, with an empty
                // code, Units 0 and the test's own price; one with three links yields three rows
                // at that same test price.
                charges.AddRange(tests.Where(t => testIds.Contains(t.Id))
                    .GroupJoin(cptDataList, t => t.Id, c => c.TestId, (t, c) => new
                    {
                        Test = t,
                        CptCode = c.DefaultIfEmpty()
                    }).SelectMany(t => t.CptCode, (t, c) => new
                    {
                        t.Test,
                        CptCode = c
                    }).Select(x => new PriceSearchDTO
                    {
                        Id = x.Test.Id,
                        Type = BillingChargeType.Test,
                        Description = x.Test.Name,
                        CptCode = x.CptCode != null ? x.CptCode.Name : string.Empty,
                        Price = x.Test.Price,
                        Units = x.CptCode?.Quantity ?? 0
                    }));
            }

            if (filters.AdditionalFeeIds.Any())
            {
                charges.AddRange(_daoAdditionalFee.GetByIds(filters.AdditionalFeeIds, priceRuleList));
            }

            if (filters.TravelFeeIds.Any())
            {
                charges.AddRange(_daoTravelFee.GetByIds(filters.TravelFeeIds, priceRuleList));
            }

            return charges;
        }
    }
}
