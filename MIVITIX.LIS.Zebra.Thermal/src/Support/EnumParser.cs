/*
 * Converts a value to another enum type by matching its ToString text case-insensitively.
 */
using System;
namespace Support
{
    internal class EnumParser
    {
        public EnumParser()
        {
        }

        internal static TEnum ParseEnum<TEnum>(object value)
            where TEnum : struct
        {
            TEnum result;
            // A null value throws from ToString. Text that does not parse throws
            // ArgumentException, built from StringResources.ReadPackedString values and the target
            // type name.
            if (Enum.TryParse<TEnum>(value.ToString(), true, out result))
            {
                return result;
            }

            throw new ArgumentException(string.Format(StringResources.ReadPackedString(10), typeof(TEnum).FullName), StringResources.ReadPackedString(123));
        }
    }
}
