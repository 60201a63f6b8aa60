/*
 * Quality control levels 1 to 5. NotSet is 5, not 0.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum QCLevel
    {
        Normal = 1,
        Abnormal = 2,
        Low = 3,
        High = 4,
        NotSet = 5
    }
}
