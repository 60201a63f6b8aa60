namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// The numeric values follow declaration order, so reordering members changes them.
    /// </summary>
    public enum ActionType
    {
        Add,
        Update,
        None
    }
}
