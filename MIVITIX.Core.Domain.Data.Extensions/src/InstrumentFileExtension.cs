/*
 * Display helpers for an instrument file: the file-name part of its path and the exporting
 * employee's full name, each empty when its source is missing.
 */
using System.IO;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class InstrumentFileExtension
{
    public static string Filename(this InstrumentFile self)
    {
        if (self.Path == null)
            return string.Empty;
        return Path.GetFileName(self.Path);
    }

    public static string ExportedBy(this InstrumentFile self)
    {
        if (self.Employee == null)
            return string.Empty;
        return self.Employee.GetFullName();
    }
}
