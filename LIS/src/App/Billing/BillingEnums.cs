/*
 * Enumerations for billing state and display choices, each giving every member an explicit value
 * starting at zero, so every name keeps its number even if the members are reordered.
 */
namespace App.Billing
{
    internal enum BatchStatus
    {
        Pending = 0,
        Running = 1,
        Completed = 2
    }

    internal enum ReportFormat2
    {
        Pdf = 0,
        Excel = 1,
        Csv = 2,
        Html = 3
    }

    internal enum ViewMode3
    {
        List = 0,
        Grid = 1,
        Detail = 2,
        Summary = 3
    }

    internal enum ToggleState3
    {
        Off = 0,
        On = 1
    }

    internal enum SyncMode
    {
        Idle = 0,
        Active = 1,
        Paused = 2
    }

    internal enum SelectionMode2
    {
        Single = 0,
        Multiple = 1
    }

    /// <summary>
    /// There are seven review states, and Draft is zero, so a default-initialized ReviewStatus
    /// reads as Draft.
    /// </summary>
    internal enum ReviewStatus
    {
        Draft = 0,
        Pending = 1,
        Approved = 2,
        Rejected = 3,
        Final = 4,
        Corrected = 5,
        Cancelled = 6
    }

    internal enum ConfirmResult
    {
        /// <summary>
        /// Cancel is zero, so an unset ConfirmResult reads as Cancel rather than Confirm.
        /// </summary>
        Cancel = 0,
        Confirm = 1
    }
}
