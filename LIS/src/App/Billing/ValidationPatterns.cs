/*
 * Three compiled regular expressions built from resource strings, with small predicates over them.
 * ValidPattern and StrictPattern ignore case; LoosePattern does not.
 */
using System.Text.RegularExpressions;
namespace App.Billing
{
    internal class ValidationPatterns
    {
        internal static readonly System.Text.RegularExpressions.Regex ValidPattern = new System.Text.RegularExpressions.Regex(ResourceStrings.GetString2(12169), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
        internal static readonly System.Text.RegularExpressions.Regex StrictPattern = new System.Text.RegularExpressions.Regex(ResourceStrings.GetString2(12509), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
        internal static readonly System.Text.RegularExpressions.Regex LoosePattern = new System.Text.RegularExpressions.Regex(ResourceStrings.GetString2(12610), System.Text.RegularExpressions.RegexOptions.Compiled);

        internal static readonly string EmptyValue = ResourceStrings.GetString2(12830);

        /// <summary>
        /// Null or empty input returns false without running the regex. IsMatch succeeds on a match
        /// anywhere in the string unless the pattern itself is anchored.
        /// </summary>
        internal static bool MatchesValid(string value)
        {
            return !string.IsNullOrEmpty(value) && ValidPattern.IsMatch(value);
        }

        internal static bool MatchesStrict(string value)
        {
            return !string.IsNullOrEmpty(value) && StrictPattern.IsMatch(value);
        }

        /// <summary>
        /// IsStrictMatch and IsStrictValue both delegate to MatchesStrict and behave the same.
        /// </summary>
        internal static bool IsStrictMatch(string value)
        {
            return ValidationPatterns.MatchesStrict(value);
        }

        internal static bool IsStrictValue(string value)
        {
            return ValidationPatterns.MatchesStrict(value);
        }

        internal static bool MatchesLoose(string value)
        {
            return !string.IsNullOrEmpty(value) && LoosePattern.IsMatch(value);
        }

        internal static string StripNonStrictChars(string value)
        {
            // Replaces every StrictPattern match with a resource-defined string. Null input makes
            // Regex.Replace throw ArgumentNullException.
            return StrictPattern.Replace(value, ResourceStrings.GetString2(12148));
        }
    }
}
