/*
 * Integration kinds; None is zero, so an unset value reads as None.
 */
namespace MIVITIX.LIS.System.Core.Enums.Integrations
{
    public enum IntegrationType
    {
        None,
        GoogleDrive
    }
}
