/*
 * Printer command languages: Zpl (0) and Epl (1). Zpl is also the default value.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    
    [Flags]
    public enum PrinterProgrammingLanguage
    {
        Zpl = 0,
        Epl = 1,
    }
}
