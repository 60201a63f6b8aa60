/*
 * Horizontal or vertical orientation, where Horizontal is 0 and therefore the default value.
 */
namespace App.Billing
{
    internal enum Orientation2
    {
        Horizontal = 0,
        Vertical = 1
    }
}
