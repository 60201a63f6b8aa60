/*
 * Read, Write and ReadWrite are distinct values 0 to 2, not combinable flags.
 */
namespace App.Billing
{
    internal enum WorkMode : int
    {
        Read = 0,
        Write = 1,
        ReadWrite = 2,
    }
}
