/*
 * Builds additional-fee charges for an order and reads stored ones. GetCharges turns each fee into
 * one charge per CPT code, or into a single charge without a code when the fee has none. Each
 * charge then goes through the price rule service, which can replace its price and records which
 * rule applied. The plain queries hand off to the charge DAO, while the DFT export opens its own
 * unit of work from the stored connection string and queries the orders in chunks.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    public class AdditionalFeeChargeService : IAdditionalFeeChargeService
    {
        #region Attributes

        /// <summary>
        /// Used only by the DFT export, which opens a separate unit of work from it.
        /// </summary>
        private readonly string _connectionString;
        private readonly IDAOAdditionalFeeCharge _dao;
        private readonly IDAOM2MBillingAditionalFeeOrder _daoAdditionalFeeOrder;
        private readonly IPriceRuleService _priceRuleService;

        #endregion

        #region Constructors

        /// <summary>
        /// Every collaborator is built from the same connection string and configuration.
        /// </summary>
        public AdditionalFeeChargeService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _dao = new DAOAdditionalFeeCharge(connectionString, configuration);
            _daoAdditionalFeeOrder = new DAOM2MBillingAditionalFeeOrder(connectionString, configuration);
            _priceRuleService = new PriceRuleService(connectionString, configuration);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Releases the charge DAO that the query methods read through.
        /// </summary>
        public void Dispose()
        {
            _dao.Dispose();
        }

        #region Queries

        public IQueryable<AdditionalFeeChargeDTO> GetAll()
        {
            return _dao.GetAllAdditionalFeeCharges();
        }

        public IQueryable<AdditionalFeeChargeDTO> GetActives()
        {
            return _dao.GetActiveAdditionalFeeCharges();
        }

        /// <summary>
        /// This is an iterator, so nothing runs until the caller enumerates the result, and each
        /// new enumeration rebuilds the charges and calls the rule service again. Charges come out
        /// in fee order, and within a fee in CPT code order.
        /// </summary>
        public IEnumerable<ChargeDTO> GetCharges(OrderBillingRuleDTO order, IEnumerable<DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO> fees)
        {
            foreach (DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO fee in fees)
            {
                List<AdditionalFeeChargeDTO> additionalFeeCharges = new List<AdditionalFeeChargeDTO>();

                // A null or empty code list still yields exactly one charge for the fee, with no
                // CPT code, price or units set before the rules run.
                if (fee.CptCodes != null && fee.CptCodes.Any())
                {
                    foreach (DataTransferObjects.Billing.AdditionalFees.M2MAditionalFeeCptCodeDTO cptCode in fee.CptCodes)
                    {
                        // The ordering physician is set only when the order has exactly one
                        // physician: Physicians [7] gives 7, while [7, 9] or an empty list gives
                        // null.
                        additionalFeeCharges.Add(new AdditionalFeeChargeDTO()
                        {
                            AdditionalFeeId = fee.Id,
                            OrderId = order.Id,
                            Status = Shared.Enums.MasterFiles.BillingChargeStatus.Original,
                            OrderingPhysicianId = order.Physicians.Count == 1 ? order.Physicians.First() : null,
                            CptCodeId = cptCode.BillingCptCodeId,
                            Price = cptCode.Price,
                            Units = cptCode.Quantity,
                        });
                    }
                }
                else
                {
                    additionalFeeCharges.Add(new AdditionalFeeChargeDTO()
                    {
                        AdditionalFeeId = fee.Id,
                        OrderId = order.Id,
                        Status = Shared.Enums.MasterFiles.BillingChargeStatus.Original,
                        OrderingPhysicianId = order.Physicians.Count == 1 ? order.Physicians.First() : null
                    });
                }
                foreach (AdditionalFeeChargeDTO charge in additionalFeeCharges)
                {
                    // The rule service may return null when no rule fits this charge.
                    PriceRuleDTO rule = _priceRuleService.ApplyRules(order, charge);
                    // A matching rule overrides the price: with a code price of 50 and a rule
                    // price of 40 the charge bills 40. With no rule the price stays 50 and
                    // PriceRuleId is left null.
                    charge.Price = rule?.Price ?? charge.Price;
                    charge.PriceRuleId = rule?.Id;
                    // Each charge is yielded as soon as its rule is applied, so a caller that
                    // stops early skips the rule lookups for the remaining charges.
                    yield return charge;
                }
            }
        }

        public IEnumerable<AdditionalFeeChargeDTO> GetChargesByOrderId(int orderId)
        {
            return _dao.GetChargesByOrderId(orderId);
        }

        #endregion

        #region DFT exports

        /// <summary>
        /// Returns a loaded list: each chunk runs its own query before the unit of work created here
        /// is disposed.
        /// </summary>
        public IEnumerable<ChargeExtendedDTO> GetAdditionalFeeChargesDftExport(IEnumerable<int> orderIds, Shared.Enums.MasterFiles.BillingChargeStatus status)
        {
            using IUnitOfWork context = new EfUnitOfWork(_connectionString);
            // Every chunk queries through this one repository on the same context, keeping only
            // active charges whose status equals the requested one.
            IRepository<AdditionalFeeCharge> repo = context.GetRepository<AdditionalFeeCharge>();

            //Divite in chunks of 1000 orders due to SQL limitation of 2100 in IN clause
            return orderIds.Split(1000).SelectMany(ids => repo.GetActives().Where(c => ids.Contains(c.OrderId) && c.Status == status).ProjectTo<ChargeExtendedDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();
        }

        #endregion

        #endregion
    }
}
