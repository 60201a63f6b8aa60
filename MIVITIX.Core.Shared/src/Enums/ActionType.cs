/*
 * Add, Update and None take implicit values 0, 1 and 2; the remaining members continue explicitly
 * from 3 to 11.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum ActionType
    {
        Add,
        Update,
        None,
        AG = 3,
        Create = 4,
        Created = 5,
        Delete = 6,
        Insert = 7,
        Modify = 8,
        Related = 9,
        Remove = 10,
        Updated = 11
    }
}
