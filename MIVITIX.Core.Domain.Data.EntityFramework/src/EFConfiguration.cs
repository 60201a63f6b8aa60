/*
 * Registers an Entity Framework configuration that runs SqlClient operations through
 * EfExecutionStrategy, with up to five retries and at most ten seconds between attempts.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.EntityFramework
{
    public class EfConfiguration : DbConfiguration
    {
        public EfConfiguration()
        {
            SetExecutionStrategy("System.Data.SqlClient", () => new EfExecutionStrategy(5, TimeSpan.FromSeconds(10)));
        }
    }
}
