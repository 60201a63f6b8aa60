using System;

namespace MIVITIX.Core.Shared.Enums
{
    
    /// <summary>
    /// All is 2 | 4 | 8 | 16 | 32 = 62. It does not include None (1).
    /// </summary>
    [Flags]
    public enum ConcurrenceArea
    {
        None = 1,
        Standard = 2,
        Microbiology = 4,
        Toxicology = 8,
        Pathology = 16,
        Invoice = 32,
        All = Standard | Microbiology | Toxicology | Pathology | Invoice
    }
}
