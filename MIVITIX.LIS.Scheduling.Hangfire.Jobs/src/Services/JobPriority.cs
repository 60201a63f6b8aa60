namespace LIS.Services.Hangfires
{
    /// <summary>
    /// The priorities the program names for its recurring jobs.
    /// </summary>
    public enum JobPriority
    {
        None,
        BelowNormal,
        Critical
    }
}
