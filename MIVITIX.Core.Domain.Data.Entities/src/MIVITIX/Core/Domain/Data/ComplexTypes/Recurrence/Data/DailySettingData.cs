/*
 * Turns the stored daily recurrence fields into a DailyRecurrenceSettings object, choosing the
 * constructor that matches how the recurrence ends.
 */
namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Data
{
    public class DailySettingData : SettingData
    {
        public override RecurrenceSettings GetSettings()
        {
            return GetDailySettings();
        }

        public DailyRecurrenceSettings GetDailySettings()
        {
            // Every handled branch reads StartDate.Value, so StartDate must be set, or .Value
            // throws InvalidOperationException.
            switch (EndDateType)
            {
                case EndDateType.SpecificDate:
                    return new DailyRecurrenceSettings(StartDate.Value, EndDate.Value);

                case EndDateType.NumberOfOccurrences:
                    return new DailyRecurrenceSettings(StartDate.Value, NumberOfOcurrence.Value);

                case EndDateType.NoEndDate:
                    return new DailyRecurrenceSettings(StartDate.Value);

                // An unhandled EndDateType yields null, not an exception.
                default:
                    return null;
            }
        }
    }
}
