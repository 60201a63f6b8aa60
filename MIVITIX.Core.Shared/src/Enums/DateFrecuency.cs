/*
 * Date interval units from Hour (0) to Month (3), numbered implicitly.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum DateFrecuency
    {
        Hour,
        Day,
        Week,
        Month

    }
}
