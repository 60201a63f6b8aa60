/*
 * Declares two event delegates with identical signatures and two enums.
 */
using System;

namespace App.Billing
{
    delegate void ItemChangedHandler(object sender, EventArgs args);

    delegate void ItemEventHandler(object sender, EventArgs args);

    /// <summary>
    /// Explicit values keep the stored numbers stable if members are reordered.
    /// </summary>
    enum ReviewStage
    {
        Draft = 0,
        Submitted = 1,
        Approved = 2,
        Rejected = 3,
        Archived = 4,
        Deleted = 5
    }

    enum ToggleState
    {
        Disabled = 0,
        Enabled = 1
    }
}
