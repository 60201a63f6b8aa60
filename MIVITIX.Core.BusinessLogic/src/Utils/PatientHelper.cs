/*
 * Builds a ten-digit numeric code by joining an eight-digit and a two-digit number taken from a
 * cryptographic random source.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class PatientHelper
    {
        public static string GenerateRandomCode()
        {
            using (var r = RandomNumberGenerator.Create())
            {
                var part01 = Next(r, 10000000, 99999999);
                var part02 = Next(r, 10, 99);
                return part01.ToString(CultureInfo.InvariantCulture) + part02.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The upper bound is exclusive, so part01 falls in 10000000 to 99999998 and part02 in 10
        /// to 98.
        /// </summary>
        private static int Next(RandomNumberGenerator generator, int minValue, int maxValue)
        {
            var range = (uint)(maxValue - minValue);
            // Raw values at or above the largest multiple of range are discarded and drawn again,
            // so the remainder is spread evenly with no modulo bias.
            var limit = uint.MaxValue - uint.MaxValue % range;
            var bytes = new byte[4];
            uint value;

            do
            {
                generator.GetBytes(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            } while (value >= limit);

            return (int)(minValue + value % range);
        }
    }
}
