/*
 * Three order states, None, Pending and Completed, numbered 0 to 2, with None as the default
 * value.
 */
namespace App.Billing
{
    internal enum OrderStatus2
    {
        None = 0,
        Pending = 1,
        Completed = 2
    }
}
