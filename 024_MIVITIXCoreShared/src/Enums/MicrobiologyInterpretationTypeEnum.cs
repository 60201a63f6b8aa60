using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Values start at 1, so the default 0 matches no member.
    /// </summary>
    public enum MicrobiologyInterpretationTypeEnum
    {
        
        [Display(Name = "N/A")]
        NA = 1,
        Sensitive = 2,
        Intermediate = 4,
        Resistant = 8
    }
        
}
