/*
 * Display helpers for a transmission destination: GetValue picks the email or fax field by type,
 * and GetFormattedName combines the name, the type and that value.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class DestinationExtension
{
    public static string GetFullName(this Destination self)
    {
        return $"{self.ShortName}, {self.Type}";
    }

    public static string GetFormattedName(this Destination self)
    {
        return $"{self.DestinationName} [{self.Type}] - {self.GetValue()}";
    }

    public static string GetValue(this Destination self)
    {
        switch (self.Type)
        {
            case DestinationType.Email:
                return self.Email;
            case DestinationType.Fax:
                return self.Fax;
            default:
                // Other types yield empty text, which leaves the formatted name ending in " - ".
                return string.Empty;
        }
    }
}
