/*
 * Builds and reads sensitivity charges. GetCharges turns the sensitivity, organism and test rows
 * of an order into pending charges, one per row, and prices each one through the price rule
 * service. Reading and listing existing charges go to a DAO. The DFT export queries over batches
 * of order ids through an Entity Framework unit of work of its own. The constructor creates the
 * DAOs and the price rule service from the same connection string and configuration.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    public class SensitivityChargeService : ISensitivityChargeService
    {
        #region Private Members

        private readonly string _connectionString;
        private readonly IDAOSensitivityCharge _dao;
        private readonly IDAOSensitivity _daoSensitivity;
        private readonly IPriceRuleService _priceRuleService;

        #endregion

        #region Constructors

        /// <summary>
        /// _connectionString is kept only for the export method, which creates its own unit of work
        /// from it.
        /// </summary>
        public SensitivityChargeService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _dao = new DAOSensitivityCharge(connectionString, configuration);
            _daoSensitivity = new DAOSensitivity(connectionString, configuration);
            _priceRuleService = new PriceRuleService(connectionString, configuration);
        }

        #endregion

        #region IDisposable Implementated Methods

        public void Dispose()
        {
            _dao?.Dispose();
        }

        #endregion

        #region IService<SensitivityChargeDTO> Implementation

        public IQueryable<SensitivityChargeDTO> GetAll()
        {
            return _dao.GetAllSensitivityCharges();
        }

        #endregion

        #region ISensitivityChargeService Implementation

        public IQueryable<SensitivityChargeDTO> GetActives()
        {
            return _dao.GetActiveSensitivityCharges();
        }

        /// <summary>
        /// Runs lazily as an iterator: nothing, not even the DAO query, happens until the result is
        /// enumerated, and each new enumeration queries again. Single throws when a sensitivity's
        /// test id matches no entry in tests, or matches more than one.
        /// </summary>
        public IEnumerable<SensitivityChargeDTO> GetCharges(OrderBillingRuleDTO order, List<OrderBillingRuleTestDTO> tests)
        {
            var sensitivities = _daoSensitivity.GetSensitivityOrganismTestByOrderId(order.Id, tests.Select(x => x.Id).ToList());

            foreach (var sensitivity in sensitivities)
            {
                var test = tests.Single(x => x.Id == sensitivity.TestId);
                var charge = new SensitivityChargeDTO
                {
                    OrderId = order.Id,
                    OrderingPhysicianId = test.OrderingPhysicianId,
                    TestId = sensitivity.TestId,
                    OrganismId = sensitivity.OrganismId,
                    Status = BillingChargeStatus.Pending,
                    SensitivityId = sensitivity.SensitivityId,
                    CptCodeId = sensitivity.CptCodeId,
                    Price = sensitivity.Price
                };

                // Rules are applied before the price is overwritten, so they see the sensitivity's
                // base price. If no rule comes back, the base price stays and PriceRuleId is null.
                // For example, a base price of 20 and a rule with Id 7 and Price 15 give Price 15
                // and PriceRuleId 7.
                var priceRule = _priceRuleService.ApplyRules(order, charge);

                charge.Price = priceRule?.Price ?? charge.Price;
                charge.PriceRuleId = priceRule?.Id;

                yield return charge;
            }
        }

        public IEnumerable<SensitivityChargeDTO> GetChargesByOrderId(int orderId)
        {
            return _dao.GetChargesByOrderId(orderId);
        }

        /// <summary>
        /// Results are loaded with ToList before returning, because the unit of work made here is
        /// disposed on return and later enumeration must not depend on it.
        /// </summary>
        public IEnumerable<ChargeExtendedDTO> GetSensitivityChargesDftExport(IEnumerable<int> orderIds, BillingChargeStatus status)
        {
            // This method opens its own unit of work from the stored connection string instead of
            // going through the DAO.
            using var context = new EfUnitOfWork(_connectionString);
            var repo = context.GetRepository<SensitivityCharge>();

            // Each group produced by Split(1000) becomes its own query on active charges, filtered
            // by order id and status. SelectMany joins the results in group order.
            return orderIds.Split(1000).SelectMany(ids => repo.GetActives()
                    .Where(c => ids.Contains(c.OrderId) && c.Status == status)
                    .ProjectTo<ChargeExtendedDTO>(DataAccessMapper.Instance.ConfigurationProvider))
                    .ToList();
        }

        #endregion
    }
}
