namespace MIVITIX.Core.Shared.Enums.Pathology
{
    /// <summary>
    /// Category of a pathology template field.
    /// </summary>
    public enum PathologyTemplateCategory
    {
        Analytics = 5,
        Common = 1,
        Referencies = 2,
        Results = 3,
        Workstation = 4
    }
}
