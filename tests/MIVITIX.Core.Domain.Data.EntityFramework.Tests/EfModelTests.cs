using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using Xunit;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Tests
{
    public class EfModelTests
    {
        /// <summary>Runs EfUnitOfWork's own OnModelCreating into a builder of our own.</summary>
        internal sealed class ModelProbe : EfUnitOfWork
        {
            public DbModel BuildModel()
            {
                var builder = new DbModelBuilder();
                OnModelCreating(builder);
                return builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));
            }
        }

        /// <summary>A context over the compiled model whose connection is never opened.</summary>
        internal sealed class QueryContext : DbContext
        {
            public QueryContext(DbCompiledModel model) : base(new SqlConnection("Data Source=127.0.0.1,1;Initial Catalog=lis"), model, true)
            {
            }
        }

        [Fact]
        public void TheModelFromEfUnitOfWorksMappingsTranslatesQueriesWithoutAServer()
        {
            using (var probe = new ModelProbe())
            {
                var model = probe.BuildModel();
                Database.SetInitializer<QueryContext>(null);

                using (var context = new QueryContext(model.Compile()))
                {
                    // Translating a query generates the mapping views of the whole model.
                    var sql = context.Set<M2MOrderTest>().Where(t => t.OrderId == 1).ToString();

                    Assert.Contains("FROM [dbo].[M2MOrderTest] AS", sql);
                    Assert.Contains("FROM", context.Set<Requisition>().ToString());
                }
            }
        }
    }
}
