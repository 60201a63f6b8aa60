/*
 * Three view modes; Primary is zero and therefore the default value.
 */
namespace App.Billing
{
    internal enum ViewMode2 : int
    {
        Primary = 0,
        Secondary = 1,
        Tertiary = 2,
    }
}
