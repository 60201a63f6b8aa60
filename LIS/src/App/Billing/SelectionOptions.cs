/*
 * Flags enum in which None is zero and Active is the single bit 1.
 */
using System;

namespace App.Billing
{
    [Flags]
    internal enum SelectionOptions : int
    {
        None = 0,
        Active = 1,
    }
}
