namespace MIVITIX.LIS.System.Core.Enums.Account
{
    /// <summary>
    /// Unknown is zero, so a default or unset value reads as Unknown.
    /// </summary>
    public enum AccountStatus
    {
        Unknown,
        Active,
        Blocked,
        Invalid
    }
}
