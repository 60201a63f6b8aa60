namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Each pair is made of a state and its released form, with even and odd values. For example,
    /// Addendum is 2 and AddendumRelease is 3.
    /// </summary>
    public enum PathologyReportStatus
    {
        
        Normal = 0,
        NormalRelease = 1,
        Addendum = 2,
        AddendumRelease = 3,
        Reviced = 4,
        RevicedRelease = 5
    }
}
