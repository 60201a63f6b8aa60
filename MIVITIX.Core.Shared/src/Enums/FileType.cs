/*
 * Export file formats: txt (0) and xlsx (1).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum FileType
    {
        txt = 0,
        xlsx = 1,
    }
}
