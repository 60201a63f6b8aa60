/*
 * Invoice release state, 1 or 2. The default value 0 names neither.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum InvoiceStatus
    {
        Unreleased = 1,
        Released = 2,
    }
}
