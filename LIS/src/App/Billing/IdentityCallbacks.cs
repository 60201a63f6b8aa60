/*
 * Declares delegate signatures for value, status, selection, validation, completion and close
 * notifications. Most of them follow the sender plus arguments pattern with differing argument
 * types.
 */
using System;
using System.Threading.Tasks;

namespace App.Billing
{
    internal delegate void ValueChangedHandler(object sender, EventArgs args);
    internal delegate void StatusChangedHandler(object sender, EventArgs args);
    /// <summary>
    /// Returns a Task, so invokers can await the handler.
    /// </summary>
    internal delegate Task AsyncHandler(object sender, CancelRequestData args);
    /// <summary>
    /// This is the only delegate here without a sender parameter.
    /// </summary>
    internal delegate void RequestHandler(SelectedRowsEventArgs args);
    internal delegate void SelectionHandler(object sender, RowSelectingEventArgs e);
    internal delegate void NotifyHandler(object sender, EventArgs args);
    internal delegate void ValidationHandler(object sender, CancelRequestEventArgs args);
    internal delegate void CompletedHandler(object sender, ModeHolder args);
    internal delegate void CloseHandler(object sender, EventArgs args);
}
