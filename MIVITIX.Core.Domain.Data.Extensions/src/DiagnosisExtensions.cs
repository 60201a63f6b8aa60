/*
 * Formats a diagnosis as "[code] name", and CodeAndName pads short codes with dots.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class DiagnosisExtensions
{
    private const string Dots = ".........";

    public static string CodeAndName(this Diagnosis self)
    {
        if (self.Id < 0)
            return "";
        // The dots shrink as the code grows: code "E11" leaves six dots, and codes of nine or more
        // characters get none. A negative id gives empty text.
        if (self.Code != null && Dots.Length - self.Code.Length > 0)
            return $"[{self.Code}] {Dots.Remove(0, self.Code.Length)} {self.ShortName}";

        return $"[{self.Code}] {self.ShortName}";
    }

    public static string DisplayText(this Diagnosis self)
    {
        return $"[{self.Code}] {self.ShortName}";
    }
}
