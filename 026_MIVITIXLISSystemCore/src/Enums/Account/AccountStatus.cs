namespace MIVITIX.LIS.System.Core.Enums.Account
{
    /// <summary>
    /// Unknow is zero, so a default or unset value reads as Unknow.
    /// </summary>
    public enum AccountStatus
    {
        Unknow,
        Active,
        Blocked
    }
}
