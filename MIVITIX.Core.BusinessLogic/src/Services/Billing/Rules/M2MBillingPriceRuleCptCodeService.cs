/*
 * Wraps a DAO for price-rule to CPT-code links and forwards each call to it unchanged, adding no
 * logic of its own. The constructor creates the DAO, and Dispose releases it.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;


namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class M2MBillingPriceRuleCptCodeService : IM2MBillingCptCodePriceRulesService
    {

        /// <summary>
        /// Owned by this service: created in the constructor and disposed in Dispose.
        /// </summary>
        private readonly IDAOM2MBillingPriceRuleCptCode _dao;
        public M2MBillingPriceRuleCptCodeService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOM2MBillingPriceRuleCptCode(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }


        /// <summary>
        /// Returns DTOs, while GetAllEntities below returns the entity type itself.
        /// </summary>
        public IQueryable<M2MBillingPriceRuleCptCodeDTO> GetAll()
        {
            return _dao.GetAllM2MBillingPriceRuleCptCodeEntities();
        }

        /// <summary>
        /// The testId argument goes to the DAO's by-price-rule-id query as is.
        /// </summary>
        public IQueryable<M2MBillingPriceRuleCptCodeDTO> GetAllByTestId(int testId)
        {
            return _dao.GetAllM2MBillingPriceRuleCptCodesByPriceRuleId(testId);
        }
        public IQueryable<M2MBillingPriceRuleCptCode> GetAllEntities()
        {
            return _dao.GetAllM2MBillingPriceRuleCptCodes();
        }

        public M2MBillingPriceRuleCptCodeDTO GetById(int id)
        {
            return _dao.GetByIdM2MBillingPriceRuleCptCode(id);
        }

        /// <summary>
        /// The whole list goes to the DAO in a single call.
        /// </summary>
        public void Insert(List<M2MBillingPriceRuleCptCodeDTO> t)
        {
            _dao.InsertM2MBillingPriceRuleCptCode(t);
        }

        /// <summary>
        /// procedureId is passed through alongside the relation list.
        /// </summary>
        public void Update(List<M2MBillingPriceRuleCptCodeDTO> relations, int procedureId)
        {
            _dao.UpdateM2MBillingPriceRuleCptCode(relations, procedureId);
        }
    }
}
