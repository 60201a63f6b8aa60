/*
 * Formats a clearing house as its name followed by its code in parentheses, as in "Name (CODE)".
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class ClearingHouseExtension
    {
        public static string GetDisplayName(this ClearingHouse clearingHouse)
        {
            return $"{clearingHouse.Name} ({clearingHouse.Code})";
        }
    }
}
