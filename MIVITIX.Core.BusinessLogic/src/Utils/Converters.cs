/*
 * Offers small conversion helpers: splitting a delimited string into items, folding a byte array
 * into a number, and turning a bool into YES or NO text.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class Converters
    {
        public static IEnumerable<string> StringToItems(string longString, char separator = ';')
        {
            // Null or empty input gives an empty array, never a single empty item.
            if (!string.IsNullOrEmpty(longString)) return longString.Split(separator);
            return new string[] { };
        }

        public static object TimestampToDouble(object value)
        {
            if (value == null) return null;

            // Expects a byte array in which byte 0 is the most significant.
            var bytes = value as byte[];
            var result = (double)0;
            for (var i = 0; i < bytes.Length; i++)
            {
                var byteValue = Convert.ToDouble(bytes[i]);
                // Each byte is weighted by 256 to the power (7 - i), so {0,0,0,0,0,0,1,2} gives
                // 1*256 + 2 = 258.
                byteValue *= Math.Pow(2, (7 - i) * 8);
                result += byteValue;
            }

            return result;
        }

        public static string BoolToYesNo(bool value)
        {
            return value
                ? "YES"
                : "NO";
        }
    }
}
