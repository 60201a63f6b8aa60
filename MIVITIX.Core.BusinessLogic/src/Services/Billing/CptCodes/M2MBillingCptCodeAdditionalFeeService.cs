/*
 * Reads the links between additional fees and CPT codes as DTOs. It projects
 * M2MBillingAditionalFeeCptCode rows through the shared AutoMapper configuration, over a unit of
 * work built from the connection string. The results are deferred queries tied to that unit of
 * work, so they must be enumerated before Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes
{
    public class M2MBillingCptCodeAdditionalFeeService : IM2MBillingCptCodeAdditionalFeeService
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// Created in the constructor and released by Dispose.
        /// </summary>
        private readonly IUnitOfWork _context;

        public M2MBillingCptCodeAdditionalFeeService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);

        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IQueryable<M2MBillingCptCodeAdditionalFeeDTO> GetAll()
        {
            return _context.GetRepository<M2MBillingAditionalFeeCptCode>().GetAll(true).ProjectTo<M2MBillingCptCodeAdditionalFeeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<M2MBillingCptCodeAdditionalFeeDTO> GetActives()
        {
            return _context.GetRepository<M2MBillingAditionalFeeCptCode>().GetActives().ProjectTo<M2MBillingCptCodeAdditionalFeeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IEnumerable<M2MBillingCptCodeAdditionalFeeDTO> GetCptCodesByAdditionalFeeIds(int id)
        {
            // Adds the fee filter to the active-rows query, so the filter still runs in the
            // database, and only when the caller enumerates the result.
            return GetActives().Where(x => x.AdditionalFeeId == id);
        }
    }
}
