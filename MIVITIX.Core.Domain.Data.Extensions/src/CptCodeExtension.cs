/*
 * Two comma-separated labels for a CPT code: FullName puts the short name first, and FormattedName
 * puts the code first.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class CptCodeExtension
{
    public static string FullName(this CptCode self)
    {
        return $"{self.ShortName}, {self.Code}";
    }

    public static string FormattedName(this CptCode self)
    {
        return $"{self.Code}, {self.ShortName}";
    }
}
