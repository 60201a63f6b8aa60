/*
 * Declares two event-handler delegate types with the standard sender-and-EventArgs signature.
 */
using System;

namespace App.Billing
{
    internal delegate void ActionCompletedHandler2(object sender, EventArgs args);

    internal delegate void StatusChangedHandler4(object sender, EventArgs args);
}
