/*
 * Label kinds as byte [Flags]: single bits 1 to 16, then counted codes n << 5 from 32 to 160, all
 * of which fit in a byte.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    [Flags]
    public enum LabelType : byte
    {
        Specimen = 1,
        Extra = 2,
        Web = 4,
        Requisition = 8,
        Patient = 16,
        ALL = 1 << 5,
        LeftRight = 2 << 5,
        NONE = 3 << 5,
        Order = 4 << 5,
        RootTubes = 5 << 5
    }
}
