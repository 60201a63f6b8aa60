/*
 * A job with a Guid identity, run with a progress callback and a cancellation token.
 */
using System;
using System.Threading;

namespace App.Billing
{
    internal interface IJob
    {
        Guid Id { get; }

        void ExecuteAsync(JobProgressHandler progress, CancellationToken cancellationToken);
    }
}
