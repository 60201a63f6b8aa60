/*
 * Provides eligibility log data access solely through the generic DAO base, built either from a
 * connection string with configuration or from an existing unit of work.
 */
namespace MIVITIX.Core.Domain.Services.Billing.Eligibility
{
    using MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;

    public class DAOEligibility : DAO<EligibilityLog>
    {
        public DAOEligibility(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public DAOEligibility(EfUnitOfWork context)
            : base(context)
        {
        }
    }
}
