/*
 * Removes trailing zeros from a decimal's scale, so 1.500m becomes 1.5m, by dividing by a one
 * written with many decimal places.
 */
namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class DecimalExtensor
    {
        public static decimal Normalize(this decimal value)
        {
            return value / 1.0000000000000000000000000000m;
        }
    }
}
