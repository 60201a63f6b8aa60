// Stand-in for Z.EntityFramework.Extensions (namespace Z.BulkOperations): the bulk operation options and the
// concurrency exception a bulk save throws. Only the members MIVITIX calls.
using System;
using System.Data.Entity.Infrastructure;

namespace Z.BulkOperations
{
    /// <summary>Options of one bulk operation.</summary>
    public class BulkOperation<T>
    {
        /// <summary>Also insert the new related entities reachable from each entity.</summary>
        public bool IncludeGraph { get; set; }
    }

    /// <summary>A row to update or delete was changed or removed by someone else since it was read.</summary>
    public class DbBulkOperationConcurrencyException : DbUpdateConcurrencyException
    {
        public DbBulkOperationConcurrencyException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public enum ProviderType
    {
        SqlServer
    }
}
