/*
 * Reads ReportPart flags from a control's Tag, which may hold the enum itself or a string that
 * TagPattern parses into flag names. HasAllTagFlags uses the result to test for a set of required
 * flags.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace App.Billing
{
    internal static class TagFlags
    {
        internal static readonly System.Text.RegularExpressions.Regex TagPattern = new System.Text.RegularExpressions.Regex(ResourceStrings.GetString2(12051), System.Text.RegularExpressions.RegexOptions.Compiled);

        internal static ReportPart GetTagFlags(this System.Windows.Forms.Control control)
        {
            // A Tag of any other type, or a null Tag, yields no flags.
            ReportPart options = control.Tag is ReportPart ? (ReportPart)control.Tag : default(ReportPart);

            if (control.Tag is string)
            {
                System.Text.RegularExpressions.Match match;
                if ((match = TagPattern.Match(control.Tag as string)).Success)
                {
                    // Every capture of the named group has a resource-defined substring removed
                    // and is lowercased before it is compared.
                    foreach (string value in (from Capture c in match.Groups[ResourceStrings.GetString2(6082)].Captures
                                              select c.Value.Replace(ResourceStrings.GetString2(6576), "").ToLowerInvariant()).ToList())
                    {
                        // Three resource-defined names map to Summary, Totals and Details. Any
                        // other value goes to Enum.TryParse, case-insensitively, which also
                        // accepts numeric text; values that fail to parse are skipped.
                        if (value == ResourceStrings.GetString2(11930)) { options |= ReportPart.Summary; }
                        else if (value == ResourceStrings.GetString2(11963)) { options |= ReportPart.Totals; }
                        else if (value == ResourceStrings.GetString2(12002)) { options |= ReportPart.Details; }
                        else { ReportPart parsed; if (Enum.TryParse<ReportPart>(value, true, out parsed)) { options |= parsed; } }
                    }
                }
            }

            return (options);
        }

        internal static bool HasAllTagFlags(this System.Windows.Forms.Control control, params ReportPart[] flags)
        {
            ReportPart options = control.GetTagFlags();

            // An empty flags list returns true.
            return (flags.All(x => options.HasFlag(x)));
        }
    }
}
