using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace MIVITIX.Core.Shared.Utils
{
    /// <summary>
    /// Display-name helpers driven by reflection over fields.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// SHA-256 of the values joined in order (UTF-8), as 64 lower-case hex digits.
        /// </summary>
        public static string getHashSha265(params string[] values)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Concat(values)));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// Get value of attribute Name in Display attribute, if missing return field name with camel case format
        /// </summary>
        /// <typeparam name="T">Type of target</typeparam>
        /// <param name="fieldName">Name of field need get Display Name</param>
        /// <returns>Display name</returns>
        public static string GetFieldDisplayName<T>(string fieldName)
        {
            // Only public fields are found, such as enum members, so a property name returns an
            // empty string.
            var member = typeof(T).GetField(fieldName);
            if (member == null)
            {
                return string.Empty;
            }
            // SingleOrDefault throws if a field carries more than one DisplayAttribute.
            var attribute = (DisplayAttribute)member.GetCustomAttributes(typeof(DisplayAttribute), true).SingleOrDefault();

            if (attribute == null)
                return FormatCamelCase(fieldName);

            // A DisplayAttribute with no Name returns null, not the split field name.
            return attribute.Name;
        }

        /// <summary>
        /// Format camel case with parameter s is value need format
        /// </summary>
        /// <param name="s">string need format</param>
        /// <returns>Format string</returns>
        public static string FormatCamelCase(this string s)
        {
            // Inserts a space before every capital, so consecutive capitals are split: "EDIFile"
            // becomes "E D I File".
            var sb = new StringBuilder();
            var count = 0;
            for (var i = 0; i < s.Length; i++)
            {
                sb.Append(s[i]);
                if (char.IsUpper(s[i]))
                {
                    // Each inserted space shifts later characters right by one, so count offsets
                    // the insert position. For "AbCd", the capital at i=2 goes in at 2+1=3, giving
                    // " Ab Cd".
                    sb.Insert(i + (count++), ' ');
                }
            }

            return sb.ToString().TrimStart();
        }
    }
}
