/*
 * Numbering styles: NUMBER (0), LETTER (1) and BOTH (2).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum NumberingType
    {
        NUMBER = 0,
        LETTER = 1,
        BOTH = 2
    }
}
