using System;

namespace LIS.Controls.Enums
{
    /// <summary>
    /// Buttons that a control shows
    /// </summary>
    [Flags]
    public enum ButtonType
    {
        /// <summary>
        /// Each button is its own bit, so buttons combine with |, for example Add | Refresh = 5.
        /// </summary>
        Add = 1,
        Edit = 2,
        Refresh = 4,
        ClearAll = 8,
        Check = 16,
        /// <summary>
        /// 31 is the sum of all five bits (1 + 2 + 4 + 8 + 16); a new button needs this value
        /// raised to match.
        /// </summary>
        All = 31
    }
}
