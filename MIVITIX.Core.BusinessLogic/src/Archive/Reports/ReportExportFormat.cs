/*
 * Names three report export formats. The Obsolete attribute makes the compiler warn wherever this
 * enum is used.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Reports
{
    [Obsolete("This wont be used anymore.")]
    public enum ReportExportFormat
    {
        PDF,
        Excel,
        Word
    }
}
