/*
 * Four display modes with explicit int values; Compact is zero, so default(DisplayMode) is
 * Compact.
 */
namespace App.Billing
{
    internal enum DisplayMode : int
    {
        Compact = 0,
        Standard = 1,
        Expanded = 2,
        Hidden = 3,
    }
}
