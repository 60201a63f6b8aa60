/*
 * Interface matching mode: by Code (0) or by Position (1).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum InterfaceMatch
    {
        Code = 0,
        Position = 1
    }
}
