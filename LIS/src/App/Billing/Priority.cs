/*
 * Low, Normal and High priority levels, where Low is 0 and therefore the default value.
 */
namespace App.Billing
{
    internal enum Priority
    {
        Low = 0,
        Normal = 1,
        High = 2
    }
}
