/*
 * Builds and tests permission rules whose MatchExpression is a case-insensitive regular expression
 * over a group and a name joined by "-->". The factory methods produce a whole-group pattern, a
 * single group-and-name pattern or a match-all pattern. CanApplyTo compiles the stored pattern on
 * each call and tests it against a combined key.
 */
using MIVITIX.Core.Domain.Data.Entities.System;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Text.RegularExpressions;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class PermissionHelper
    {
        public const string Separator = "-->";
        public const string All = ".*";

        /// <summary>
        /// Appending .* lets the rule cover every name in the group; for example, group Billing
        /// gives Billing--&gt;.*, which matches billing--&gt;Edit because matching ignores case.
        /// </summary>
        public static Permission GetNewPermission(string group, AccessType grant)
        {
            Permission returnValue = new()
            {
                MatchExpression = Combine(group, All),
                Grant = grant
            };

            return returnValue;
        }

        public static Permission GetNewPermission(string group, string name, AccessType grant)
        {
            Permission returnValue = new()
            {
                MatchExpression = Combine(group, name),
                Grant = grant
            };

            return returnValue;
        }

        /// <summary>
        /// Agrega group y names para formar la expresión de busqueda
        /// </summary>
        public static bool CanApplyTo(this Permission self, string group, string name)
        {
            return CanApplyTo(self, Combine(group, name));
        }

        /// <summary>
        /// IsMatch is not anchored, so the pattern may match anywhere within groupAndName.
        /// </summary>
        public static bool CanApplyTo(this Permission self, string groupAndName)
        {
            Regex rx = new(self.MatchExpression, RegexOptions.IgnoreCase);
            return rx.IsMatch(groupAndName);
        }

        public static string Combine(params string[] values)
        {
            return String.Join(Separator, values);
        }

        public static Permission GetFullPermission()
        {
            return new Permission { MatchExpression = All, Grant = AccessType.Allowed };
        }
    }
}
