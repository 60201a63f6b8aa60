/*
 * QC result formats as [Flags]: bits 1 and 2, then 1 << 2 (4) and 2 << 2 (8).
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    [Flags]
    public enum QcResultFormat
    {
        AbsciexFormat = 1,
        ShimadzuFormat = 2,
        ABsCiexQcResult = 1 << 2,
        ShimadzuQcResult = 2 << 2
    }
}
