/*
 * Converts between enum values and readable text. StringToValue removes all whitespace and parses
 * the rest case-insensitively, throwing when parsing fails. ValueToString does the reverse,
 * splitting the member name into words and upper-casing the result by default.
 */
using System;
using System.Linq;
using System.Text;
using MIVITIX.Core.Shared.Attributes;

namespace MIVITIX.Core.Shared.Utils
{
    public static class EnumUtils
    {
        /// <summary>
        /// Enum.TryParse also accepts digits, so "42" returns the value 42 even when no member has
        /// that value.
        /// </summary>
        public static TEnum StringToValue<TEnum>(this string name) where TEnum : struct
        {
            var sb = new StringBuilder();
            foreach (var c in name.Where(c => !Char.IsWhiteSpace(c)))
            {
                sb.Append(c);
            }
            TEnum stringToAssign;
            if (Enum.TryParse<TEnum>(sb.ToString(), true, out stringToAssign))
            {
                return stringToAssign;
            }
            else
            {
                throw new ArgumentException("The specified value " + name + " is not defined in the " + typeof(TEnum).FullName + " enumeration");
            }
        }

        public static string ValueToString<T>(T value, bool upperCase = true)
        {
            return ValueToString(typeof(T), value, upperCase);
        }

        public static string ValueToString(Type enumType, object value, bool upperCase = true)
        {
            // A value that matches no single member, such as an undefined number or a combination
            // of flags, has no name, so the method returns an empty string.
            var name = Enum.GetName(enumType, value);
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            var text = new StringBuilder();
            // A space goes before each capital that is followed by a lower-case letter. Example:
            // "NotSent" gets spaces before 'N' and 'S', and trimming gives "NOT SENT"; "EDI" stays
            // unsplit.
            for (var i = 0; i < name.Length - 1; ++i)
            {
                if (char.IsUpper(name[i]) && char.IsLower(name[i + 1]))
                {
                    text.Append(' ');
                }
                text.Append(name[i]);
            }
            text.Append(name[name.Length - 1]);
            var textToString = text.ToString().TrimStart();
            return upperCase ? textToString.ToUpper() : textToString;
        }
    }
}
