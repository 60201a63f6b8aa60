using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Flag given to a result from its specific cut-off.
    /// </summary>
    [Flags]
    public enum SpecificCutOffFlag
    {
        Blank = 1 << 0,
        CompressedReport = 1 << 1,
        Critical = 1 << 2,
        CutOff = 1 << 3,
        DateTimeCutOff = 1 << 4,
        Default = 1 << 5,
        HasNoSpecificCutOff = 1 << 6,
        HasSpecificCutOff = 1 << 7,
        N = 1 << 8,
        NoCutOff = 1 << 9,
        NoFlag = 1 << 10,
        NoMatter = 1 << 11,
        PermanentCode = 1 << 12,
        SpecificCutOffFlag = 1 << 13,
        SpecificCutOffFlagAndCompressedReport = 1 << 14,
        TimeCutOff = 1 << 15,
        Undefined = 1 << 16,
        Unknown = 1 << 17
    }
}
