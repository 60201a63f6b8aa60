/*
 * Database operation outcomes. Ok is 0, the default, and ConcurrencyError, ConcurrencyException
 * and Locked follow as 1 to 3.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum OperationDbResult
    {
        Ok = 0,
        ConcurrencyError = 1,
        ConcurrencyException = 2,
        Locked = 3
    }
}
