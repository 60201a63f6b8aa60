/*
 * Builds billing-rule charges for an order and passes charge queries through to a DAO that the
 * constructor creates from the connection string and configuration. The DAO is the only state;
 * GetAll and GetActives return its results, and Dispose releases it. GetCharges never touches the
 * DAO and works only from the order and rules it is given.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    /// <summary>
    /// Turns billing rules into charges for an order. Unlike the additional-fee path, no price
    /// rules are applied here.
    /// </summary>
    public class BillingRuleChargeService : IBillingRuleChargeService
    {
        #region Attributes

        private readonly IDAOBillingRuleCharge _dao;

        #endregion

        #region Constructors

        public BillingRuleChargeService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOBillingRuleCharge(connectionString, configuration);
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            _dao.Dispose();
        }

        #region Queries

        /// <summary>
        /// No filtering is added here; the caller gets the DAO's queryable unchanged.
        /// </summary>
        public IQueryable<BillingRuleChargeDTO> GetAll()
        {
            return _dao.GetAllBillingRuleCharges();
        }

        public IQueryable<BillingRuleChargeDTO> GetActives()
        {
            return _dao.GetActiveBillingRuleCharges();
        }

        /// <summary>
        /// Builds the list eagerly and returns one charge per CPT code per rule. A rule with no CPT
        /// codes adds nothing, and a null CptCodes list throws.
        /// </summary>
        public IEnumerable<BillingRuleChargeDTO> GetCharges(OrderBillingRuleDTO order, List<BillingRuleDTO> billingRules)
        {
            List<BillingRuleChargeDTO> billingRuleCharges = new List<BillingRuleChargeDTO>();
            // Charges come out in rule order, then code order: two rules with two and three codes
            // give five charges.
            foreach (BillingRuleDTO billingRule in billingRules)
            {
                foreach (M2MBillingRuleCptCodeDTO cptCode in billingRule.CptCodes)
                {
                    // Price and Units come straight from the rule's CPT link. The ordering
                    // physician is set only when the order has exactly one: Physicians [7] gives
                    // 7, while [7, 9] or an empty list gives null.
                    billingRuleCharges.Add(new BillingRuleChargeDTO()
                    {
                        OrderId = order.Id,
                        BillingRuleId = billingRule.Id,
                        CptCodeId = cptCode.CptCodeId,
                        Status = BillingChargeStatus.Original,
                        OrderingPhysicianId = order.Physicians.Count == 1 ? order.Physicians.First() : null,
                        Price = cptCode.Price,
                        Units = cptCode.Quantity
                    });
                }
            }
            return billingRuleCharges;
        }

        #endregion

        #endregion
    }
}
