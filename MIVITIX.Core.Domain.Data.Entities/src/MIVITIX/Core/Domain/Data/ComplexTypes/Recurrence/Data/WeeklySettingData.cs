/*
 * Turns the stored weekly recurrence fields into a WeeklyRecurrenceSettings object, picking the
 * constructor by how the recurrence ends.
 */
namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Data
{
    public class WeeklySettingData : SettingData
    {
        public override RecurrenceSettings GetSettings()
        {
            return GetWeeklySettings();
        }

        public WeeklyRecurrenceSettings GetWeeklySettings()
        {
            switch (EndDateType)
            {
                // Both StartDate and EndDate are read through .Value, so both must be set for this
                // case.
                case EndDateType.SpecificDate:
                    return new WeeklyRecurrenceSettings(StartDate.Value, EndDate.Value);

                case EndDateType.NumberOfOccurrences:
                    return new WeeklyRecurrenceSettings(StartDate.Value, NumberOfOcurrence.Value);

                case EndDateType.NoEndDate:
                    return new WeeklyRecurrenceSettings(StartDate.Value);

                // Callers get null for an unhandled end type.
                default:
                    return null;
            }
        }
    }
}
