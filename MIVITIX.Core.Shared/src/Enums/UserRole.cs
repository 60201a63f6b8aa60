namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Role of a user.
    /// </summary>
    public enum UserRole
    {
        Administrator,
        PhlebotomistCourier
    }
}
