/*
 * Delegate types for billing callbacks: one reports a job description with an integer progress
 * value, and five take a sender and EventArgs in the usual event shape.
 */
using System;
using System.Threading.Tasks;

namespace App.Billing
{
    internal delegate void JobProgressHandler(string jobDescription, int jobProgress);

    internal delegate void SessionEventHandler(object sender, EventArgs args);

    internal delegate void RowEventHandler(object sender, EventArgs args);

    internal delegate void StateChangedHandler(object sender, EventArgs args);

    internal delegate void ProgressChangedHandler2(object sender, EventArgs args);

    internal delegate void DataChangedHandler2(object sender, EventArgs args);

    /// <summary>
    /// Takes CancelEventData rather than EventArgs and returns a Task, so the raiser can await each
    /// handler.
    /// </summary>
    internal delegate Task AsyncEventHandler(object sender, CancelEventData args);
}
