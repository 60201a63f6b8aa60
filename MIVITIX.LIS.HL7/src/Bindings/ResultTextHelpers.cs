namespace Bindings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.HL7.Models;
    using MIVITIX.LIS.HL7.Models.Enums;

    /// <summary>
    /// Extension methods for strings.
    /// </summary>
    static class ResultTextHelpers
    {
        /// <summary>
        /// Converts a string to a <see cref="CommentBuffer"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>An observation note.</returns>
        public static CommentBuffer ToReportNote(this string value)
        {
            // Null or empty input returns a note whose Comments is left unset, not an empty list.
            var m = new CommentBuffer();

            // Handle the scenario where the value is null or empty.
            if (string.IsNullOrEmpty(value))
            {
                return m;
            }

            // transform a string block into a observation note. (\r) is handled, hope this makes sense.
            m.Comments = value
                .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(note => note.Trim().Sanitize()).Where(note => !string.IsNullOrEmpty(note))
                .ToList();

            // Comments holds one entry per non-blank line, trimmed and sanitized. For example
            // "a\r\n\r\n b^c" gives ["a", "b c"], and a line of only delimiters is dropped.
            return m;
        }

        /// <summary>
        /// Converts each string to a <see cref="CommentBuffer"/>.
        /// </summary>
        /// <param name="values">The strings to convert.</param>
        /// <returns>An <see cref="IEnumerable{T}"/> of <see cref="CommentBuffer"/>.</returns>
        public static IEnumerable<CommentBuffer> ToReportNotes(params string[] values)
        {
            // The result is lazy, so each value is converted only when enumerated. Null entries
            // give empty notes, but a null array throws on enumeration.
            return values.Select(value => value.ToReportNote());
        }

        /// <summary>
        /// Replaces some delimiters with spaces.
        /// </summary>
        /// <param name="value">The value to replace.</param>
        /// <returns>A string modified to replace delimiters.</returns>
        public static string Sanitize(this string value)
        {
            // Null passes through as null. Each delimiter character becomes one space, so the
            // length is kept: "A^B|C" becomes "A B C".
            return value
                ?.Replace('\r', ' ')
                .Replace('\n', ' ')
                .Replace('^', ' ')
                .Replace('~', ' ')
                .Replace('\\', ' ')
                .Replace('&', ' ')
                .Replace('|', ' ');
        }

        /// <summary>
        /// Replaces some delimiters and value with escapes sequence.
        /// </summary>
        /// <param name="value">The value to replace.</param>
        /// <returns>A string modified to replace delimiters or value.</returns>
        public static string CleanResultValue(this string value)
        {
            // Empty input becomes null here, but CleanComment returns string.Empty for the same
            // input.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            //Not required for ignore result as HL7 receiver not accepting this value
            if (value == "MIToxic" || value == "MItoxIC")
            {
                // The match is exact and case-sensitive, so only these two spellings are dropped.
                return null;
            }

            // Sanitize runs before the constant replacements. The ampersand replacement also runs
            // before the escapes containing '&' are inserted, so those escapes are not turned into
            // "µ".
            value
                = value.Sanitize()
                .Replace(Constants.Ampersand, "µ")
                .Replace(Constants.VerticalBar, "&F&") // Replaces value for vert-bar to &F& and ect.
                .Replace(Constants.Tilde, "&R&")
                .Replace(Constants.Caret, "&S&");

            return value;
        }

        /// <summary>
        /// Replaces some delimiters but not value with escapes sequence.
        /// </summary>
        /// <param name="value">The value to replace.</param>
        /// <returns>A string modified to replace delimiters.</returns>
        public static string CleanComment(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            //Not required for ignore result as HL7 receiver not accepting this value
            if (value == "MIToxic" || value == "MItoxIC")
            {
                return string.Empty;
            }

            return value.Sanitize();
        }

        /// <summary>
        /// Converts a <see cref="ResultFlagNumeric"/> to <see cref="AbnormalFlag"/>.
        /// </summary>
        /// <param name="flag">The flag to be converted.</param>
        /// <returns>The abnormal flag.</returns>
        public static AbnormalFlag? ToAbnormalFlag(this ResultFlagNumeric flag)
        {
            // Inconclusive and any unlisted value both map to AbnormalFlag.NULL, so this method
            // never returns a null nullable.
            switch (flag)
            {
                case ResultFlagNumeric.Negative:
                    return AbnormalFlag.PL;
                case ResultFlagNumeric.Low:
                    return AbnormalFlag.L;
                case ResultFlagNumeric.Normal:
                    return AbnormalFlag.N;
                case ResultFlagNumeric.High:
                    return AbnormalFlag.H;
                case ResultFlagNumeric.Positive:
                    return AbnormalFlag.PH;
                case ResultFlagNumeric.Abnormal:
                    return AbnormalFlag.A;
                case ResultFlagNumeric.Inconclusive:
                    return AbnormalFlag.NULL;
                default:
                    return AbnormalFlag.NULL;
            }
        }
    }
}
