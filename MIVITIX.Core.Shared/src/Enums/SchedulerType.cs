namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// How a scheduled task recurs.
    /// </summary>
    public enum SchedulerType
    {
        Daily,
        ETL,
        EverySesionStart,
        HL7,
        Hourly,
        KeepNext,
        Monthly,
        MonthlyByDayOfMonth,
        MonthlyByDayOfWeek,
        OneTime,
        Remote,
        Report,
        Script,
        SpecificDate,
        Weekly
    }
}
