/*
 * Levels start at 1, so default(Level), being 0, names no member.
 */
namespace App.Billing
{
    internal enum Level : int
    {
        Low = 1,
        Medium = 2,
        High = 3,
    }
}
