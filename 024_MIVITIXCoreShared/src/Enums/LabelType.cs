using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Stored as a byte, so only bits up to 128 fit. The largest used now is 16.
    /// </summary>
    [Flags]
    public enum LabelType : byte
    {
        Specimen = 1,
        Extra = 2,
        Web = 4,
        Requisition = 8,
        Patient = 16
    }
}
