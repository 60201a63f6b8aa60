using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    public class TravelFeeChargeService : ITravelFeeChargeService
    {
        // We need to get the connection string (single or multi-schemas) mainly for the GetCharges method,
        // used to apply the pricing rules for the calculated charges
        private readonly string _connectionString;

        private readonly IDAOTravelFeeCharge _dao;
        private readonly IDAOTravelFee _daoTravelFee;
        private readonly IDAOM2MBillingTravelFeeOrder _daoTravelFeeOrder;

        private readonly IPriceRuleService _priceRuleService;

        public TravelFeeChargeService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _dao = new DAOTravelFeeCharge(connectionString, configuration);
            _daoTravelFee = new DAOTravelFee(connectionString, configuration);
            _daoTravelFeeOrder = new DAOM2MBillingTravelFeeOrder(connectionString, configuration);

            _priceRuleService = new PriceRuleService(connectionString, configuration);
        }

        /// <summary>
        /// Only the charge DAO is disposed; the travel fee, order link and price rule services
        /// built in the constructor are not released here.
        /// </summary>
        public void Dispose()
        {
            _dao.Dispose();
        }

        public IQueryable<TravelFeeChargeDTO> GetAll()
        {
            return _dao.GetAllTravelFeeCharges();
        }

        public IQueryable<TravelFeeChargeDTO> GetActives()
        {
            return _dao.GetActiveTravelFeeCharges();
        }

        /// <summary>
        /// Yields one on-hold charge per travel fee of the order, after any matching pricing rule
        /// has set its units, price and rule id. The physician is filled in only when the order has
        /// exactly one.
        /// </summary>
        public IEnumerable<ChargeDTO> GetCharges(OrderBillingRuleDTO order, IEnumerable<M2MBillingTravelFeeOrderDTO> fees)
        {
            foreach (var fee in fees)
            {
                var charges = new List<TravelFeeChargeDTO>
                {
                    // Create a charge for the actual cpt code
                    new TravelFeeChargeDTO {
                        // A missing CPT code leaves CptCodeId null and the price at zero, so the
                        // charge still goes through rule matching.
                        TravelFeeId = fee.TravelFeeId,
                        OrderId = order.Id,
                        Status = BillingChargeStatus.onHold,
                        OrderingPhysicianId = order.Physicians.Count == 1 ? order.Physicians.First() : null,
                        CptCodeId = fee.CptCode?.Id,
                        Price = fee.CptCode?.Price ?? decimal.Zero,
                        Units = fee.BillingUnits,
                    }
                };

                // Now let's check if there is any rule that must be applied for
                // each calculated charge
                foreach (var charge in charges)
                {
                    // Get the rules applicable to this charges.
                    var data = _priceRuleService.ApplyRules(order, charge);

                    // If we have any rule with CPT to be placed, let's update the charge
                    if (data != null && data.CptCodes != null && data.CptCodes.Any())
                    {

                        // Only the first CPT entry of the matched rule is used; its units multiply
                        // the fee's units, so 2 billing units with a rule entry of 3 units give 6.
                        var first = data.CptCodes.First();

                        // Update the units considering the units returned
                        charge.Units = charge.Units * first.Units;

                        // Set this rule as being used in this charge (for audit purposes)
                        charge.PriceRuleId = data.Id;

                        // Update the price based on the value of the rule
                        charge.Price = data.Price;
                    }

                    // GetCharges is an iterator, so nothing runs, and no rule is queried, until
                    // the caller enumerates the result, and the work is repeated on each
                    // enumeration.
                    yield return charge;
                }
            }
        }

        public IEnumerable<TravelFeeChargeDTO> GetChargesByOrderId(int orderId)
        {
            return _dao.GetChargesByOrderId(orderId);
        }

        public IEnumerable<ChargeExtendedDTO> GetTravelFeeChargesDftExport(IEnumerable<int> orderIds, BillingChargeStatus status)
        {
            // This unit of work is created per call and disposed once the results are loaded; it is
            // separate from the DAO that Dispose releases.
            using var context = new EfUnitOfWork(_connectionString);
            var repo = context.GetRepository<TravelFeeCharge>();

            // Order ids are sent in groups of 1000 so each query's IN list stays bounded; every
            // group runs its own query and ToList merges the results before returning. An empty id
            // list yields an empty result without touching the database.
            return orderIds.Split(1000).SelectMany(ids =>
            {
                return repo.GetActives().Where(c => ids.Contains(c.OrderId) && c.Status == status).ProjectTo<ChargeExtendedDTO>(DataAccessMapper.Instance.ConfigurationProvider);
            }).ToList();
        }
    }
}
