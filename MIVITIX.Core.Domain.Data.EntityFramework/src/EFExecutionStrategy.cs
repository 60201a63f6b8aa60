/*
 * Sets which SQL Server failures the Entity Framework execution strategy retries. The base
 * DbExecutionStrategy repeats a failed operation up to maxRetryCount times, with delays capped at
 * maxDelay. ShouldRetryOn allows a retry only when a SqlException carries one of the listed error
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.EntityFramework
{
    public class EfExecutionStrategy : DbExecutionStrategy
    {
        private readonly List<int> _errorCodesToRetry = new List<int>
        {
            1205, // Deadlock
            -2, // Timeout
            53, // No Server
            2 // Login Server
        };

        public EfExecutionStrategy(int maxRetryCount, TimeSpan maxDelay)
            : base(maxRetryCount, maxDelay)
        {
        }

        protected override bool ShouldRetryOn(Exception exception)
        {
            // Retry specific SQL error codes
            if (exception is SqlException sqlEx)
            {
                // One SqlException can hold several SqlError entries, and one matching number is
                // enough to retry. Any exception that is not itself a SqlException falls through
                // and is not retried.
                foreach (SqlError err in sqlEx.Errors)
                {
                    if (_errorCodesToRetry.Contains(err.Number))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
