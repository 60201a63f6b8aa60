/*
 * Horizontal alignment choices, numbered implicitly 0 to 2 from Left.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum AlignType
    {
        Left,
        Center,
        Right,
    }
}
