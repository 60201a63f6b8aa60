/*
 * Decides whether a permission applies to a target by testing the permission's MatchExpression, as
 * a case-insensitive regular expression, against a "group-->name" string.
 */
using MIVITIX.Core.Domain.Data.Entities.System;
using System.Text.RegularExpressions;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class PermissionExtension
    {
        public const string Separator = "-->";
        public static bool CanApplyTo(this Permission permission, string group, string name)
        {
            // Group "Orders" and name "Edit" produce "Orders-->Edit".
            return CanApplyTo(permission, string.Join(Separator, group, name));
        }

        public static bool CanApplyTo(this Permission permission, string groupAndName)
        {
            // A new Regex is built on every call. IsMatch succeeds on a match anywhere in the
            // string unless MatchExpression itself is anchored.
            var regexp = new Regex(permission.MatchExpression, RegexOptions.IgnoreCase);
            return regexp.IsMatch(groupAndName);
        }
    }
}
