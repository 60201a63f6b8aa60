/*
 * Profile kinds; None is zero, so an unset value reads as None, and CLIENT is 9.
 */
namespace MIVITIX.LIS.System.Core.Enums.Profiles
{
    public enum ProfileType
    {
        None,
        Local,
        Remote,
        Invalid,
        Sql,
        Ssh,
        Hub,
        Shared,
        Express,
        CLIENT
    }
}
