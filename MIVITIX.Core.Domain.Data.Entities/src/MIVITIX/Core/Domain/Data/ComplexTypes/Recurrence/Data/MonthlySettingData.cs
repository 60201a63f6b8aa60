/*
 * Builds monthly recurrence settings from the stored fields, choosing the constructor by
 * EndDateType. The alias makes MonthlyRecurrenceSettings mean the type in the Recurrence
 * namespace.
 */
using MonthlyRecurrenceSettings = MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.MonthlyRecurrenceSettings;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Data
{
    public class MonthlySettingData : SettingData
    {
        public override RecurrenceSettings GetSettings()
        {
            return GetMonthlySettings();
        }

        public MonthlyRecurrenceSettings GetMonthlySettings()
        {
            switch (EndDateType)
            {
                case EndDateType.SpecificDate:
                    return new MonthlyRecurrenceSettings(StartDate.Value, EndDate.Value);

                // Only this branch needs NumberOfOcurrence set, and EndDate is ignored here.
                case EndDateType.NumberOfOccurrences:
                    return new MonthlyRecurrenceSettings(StartDate.Value, NumberOfOcurrence.Value);

                case EndDateType.NoEndDate:
                    return new MonthlyRecurrenceSettings(StartDate.Value);

                // GetSettings passes this null on to its caller for any unhandled EndDateType.
                default:
                    return null;
            }
        }
    }
}
