/*
 * Off or On state, where Off is 0 and therefore the default value.
 */
namespace App.Billing
{
    internal enum SwitchState
    {
        Off = 0,
        On = 1
    }
}
