/*
 * Three case priority levels, numbered implicitly 0 (Low) to 2 (High).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum CasePriority
    {
        Low,
        Normal,
        High
    }
}
