using System;
using System.Threading.Tasks;

namespace App.Billing
{
    /// <summary>
    /// Runs the asynchronous body of an async void toolbar handler and hands back its task, so the
    /// handler awaits it in place.
    /// </summary>
    internal static class AsyncHelpers
    {
        internal static Task RunAsync(Func<Task> action) => action();
    }
}
