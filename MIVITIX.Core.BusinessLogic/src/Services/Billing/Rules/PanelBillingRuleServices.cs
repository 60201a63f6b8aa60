/*
 * Reads panel billing rules through an Entity Framework unit of work and projects them to
 * PanelBillingRuleDTO with AutoMapper's ProjectTo, so the mapping becomes part of the query
 * instead of running on loaded entities. Both read methods build the same query. It runs only when
 * the result is enumerated, through the unit of work this instance owns and releases in Dispose.
 */
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Projections;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class PanelBillingRuleServices : IPanelBillingRuleServices
    {
        private readonly IUnitOfWork _context;

        public PanelBillingRuleServices(string connectionString, SqlConfiguration configuration)
        {
            // Each instance creates its own unit of work from the connection string.
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IQueryable<PanelBillingRuleDTO> GetFullyMappedEntities()
        {
            var rules = _context.GetRepository<PanelBillingRule>().GetAll(true);
            var ruleList = rules.ProjectTo<PanelBillingRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
            
            return ruleList;
        }

        public IQueryable<PanelBillingRuleDTO> GetAll()
        {
            var rules = _context.GetRepository<PanelBillingRule>().GetAll(true);
            var ruleList = rules.ProjectTo<PanelBillingRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
            
            return ruleList;
        }
    }
}
