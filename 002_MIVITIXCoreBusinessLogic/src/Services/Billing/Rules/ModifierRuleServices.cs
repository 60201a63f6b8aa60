using System;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    /// <summary>
    /// Service for Modifier Rules
    /// </summary>
    /// <seealso cref="IBasicOperationService{ModifierRuleDTO}" />
    /// <seealso cref="IDisposable" />
    public class ModifierRuleServices : IBasicOperationService<ModifierRuleDTO>
    {
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifierRuleServices" /> class.
        /// </summary>
        public ModifierRuleServices(string connectionString, SqlConfiguration configuration)
        {
            // The configuration argument is not used here.
            _context = new EfUnitOfWork(connectionString);
        }

        public IQueryable<ModifierRuleDTO> GetAll()
        {
            // ProjectTo builds the DTO columns into the SQL, so the query runs only when
            // enumerated, and only while this instance is not yet disposed.
            return _context.GetRepository<BillingModifierRule>().GetAll(true).ProjectTo<ModifierRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Dispose()
        {
            // The null check lets Dispose be called even if the constructor threw.
            _context?.Dispose();
        }


    }
}
