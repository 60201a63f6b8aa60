/*
 * Builds, reads and exports procedure charges for orders. For each procedure test on an order,
 * charges are built from the procedure's CPT codes, or from the procedure test's price when it has
 * none. Each charge is then passed through the price rule service, which can replace its price.
 * Stored charges are read through the charge DAO, and the export path opens its own unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Procedures;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    public class ProcedureChargeService : IProcedureChargeService
    {
        private readonly string _connectionString;
        private readonly IDAOProcedureCharge _dao;
        private readonly IDAOProcedure _daoProcedure;
        private readonly IDAOM2MBillingCptCodeProcedure _daoCptCodeProcedure;
        private readonly IPriceRuleService _priceRuleService;

        public ProcedureChargeService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _dao = new DAOProcedureCharge(connectionString, configuration);
            _daoCptCodeProcedure = new DAOM2MBillingCptCodeProcedure(connectionString, configuration);
            // Only the procedure DAO receives a new configuration copying the three settings; the
            // other members receive the passed object.
            _daoProcedure = new DAOProcedure(connectionString,
                configuration != null
                    ? new SqlConfiguration
                    {
                        AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled,
                        EnableProxy = configuration.EnableProxy,
                        LazyLoadingEnabled = configuration.LazyLoadingEnabled
                    }
                    : null);
            _priceRuleService = new PriceRuleService(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao.Dispose();
        }

        public IQueryable<ProcedureChargeDTO> GetAll()
        {
            return _dao.GetAllProcedureCharges();
        }

        public IQueryable<ProcedureChargeDTO> GetActives()
        {
            return _dao.GetActiveProcedureCharges();
        }

        /// <summary>
        /// Being an iterator, none of this body runs until the result is enumerated, and it runs
        /// again on each enumeration, so the service must still be alive when the caller iterates.
        /// Only the ids of the tests are used, together with the order id.
        /// </summary>
        public IEnumerable<ProcedureChargeDTO> GetCharges(OrderBillingRuleDTO order, List<OrderBillingRuleTestDTO> tests)
        {
            var procedureTests = _daoProcedure.GetProcedureTestByOrderId(order.Id, tests.Select(x => x.Id).ToList());

            foreach (var procedureTest in procedureTests)
            {
                var charges = new List<ProcedureChargeDTO>();
                // CPT codes are fetched once for each procedure test, so a procedure shared by two
                // tests is queried twice.
                var cptCodeProcedureList = _daoCptCodeProcedure.GetCptCodesByProcedureId(procedureTest.ProcedureId).ToList();
                if (cptCodeProcedureList.Any())
                {
                    foreach (var cptCodeProcedure in cptCodeProcedureList)
                    {
                        charges.Add(new ProcedureChargeDTO
                        {
                            OrderId = order.Id,
                            OrderingPhysicianId = procedureTest.OrderingPhysicianId,
                            TestId = procedureTest.TestId,
                            ProcedureId = procedureTest.ProcedureId,
                            CptCodeId = cptCodeProcedure.BillingCptCodeId,
                            Price = cptCodeProcedure.Price,
                            Units = cptCodeProcedure.Quantity
                        });
                    }
                }
                else
                {
                    // With no CPT codes, a single charge is built at the procedure test's price,
                    // with no CPT code id and Units left at its default.
                    charges.Add(new ProcedureChargeDTO
                    {
                        OrderId = order.Id,
                        OrderingPhysicianId = procedureTest.OrderingPhysicianId,
                        TestId = procedureTest.TestId,
                        ProcedureId = procedureTest.ProcedureId,
                        Price = procedureTest.Price,
                    });
                }

                foreach (var charge in charges)
                {
                    // A rule returned here replaces the price and records its id. With no rule,
                    // the price stays and PriceRuleId is null. For example, codes priced 50 and
                    // 30, where a rule returns 40 for the first and nothing for the second, yield
                    // 40 with the rule id and 30 with none.
                    var priceRule = _priceRuleService.ApplyRules(order, charge);
                    charge.Price = priceRule?.Price ?? charge.Price;
                    charge.PriceRuleId = priceRule?.Id;

                    yield return charge;
                }
            }
        }

        public IEnumerable<ProcedureChargeDTO> GetChargesByOrderId(int orderId)
        {
            return _dao.GetChargesByOrderId(orderId);
        }

        public IEnumerable<ChargeExtendedDTO> GetProcedureChargesDftExport(IEnumerable<int> orderIds, BillingChargeStatus status)
        {
            // A separate unit of work is opened here, apart from the service's DAOs, and disposed on return.
            using var entityFrameworkUnitOfWork = new EfUnitOfWork(_connectionString);
            var repo = entityFrameworkUnitOfWork.GetRepository<ProcedureCharge>();

            // The ids are grouped by Split(1000), and each group becomes its own filtered query
            // that is projected to the DTO in the database. ToList is required: it runs every
            // query before the using declaration disposes the unit of work at return, while a lazy
            // result would be read only after disposal.
            return orderIds.Split(1000)
                .SelectMany(ids => repo.GetActives().Where(c => ids.Contains(c.OrderId) && c.Status == status)
                    .ProjectTo<ChargeExtendedDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();
        }
    }
}
