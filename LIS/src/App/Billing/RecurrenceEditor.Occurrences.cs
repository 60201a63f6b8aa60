/*
 * Turns the recurrence editor's UI choices into recurrence settings and previews.
 * BuildMonthlySettings packs the start date and end options, with the end kind from
 * GetEndDateType, into monthly settings. GetOccurrences cuts a given RecurrenceValues down to the
 * window picked in the form, using the same JumpTo, Until and Values chain for each window.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;

namespace App.Billing
{
    internal partial class RecurrenceEditor : ScannerForm
    {
        /// <summary>
        ///    Returns the set of monthly settings for this recurrence object.
        /// </summary>
        private MonthlyRecurrenceSettings BuildMonthlySettings()
        {
            // The end kind is worked out first so the settings carry it next to the raw end date
            // and occurrence count, which are passed as they stand whatever end kind is chosen.
            var i = GetEndDateType();
            var d = new MonthlySettingData
            {
                StartDate = startDate.Value,
                EndDate = endOptions.EndDate,
                NumberOfOcurrence = endOptions.OccurrenceCount,
                EndDateType = i
            };

            return d.GetMonthlySettings();
        }

        /// <summary>
        ///    Returns the occurrences that will take place in a given range.
        /// </summary>
        /// <param name="values">
        ///    A specific range of values.
        /// </param>
        private IEnumerable<Occurrency> GetOccurrences(RecurrenceValues values)
        {
            IEnumerable<Occurrency> result;

            // Index 0 picks a preset window starting today; any other index uses the rangeStart
            // and endDateRange pickers, read without a null check, from the first day's midnight
            // to the end day's last tick.
            if (radioGroup2.SelectedIndex == 0)
            {
                switch (comboBoxEdit1.SelectedIndex)
                {
                    // Each window ends with AddTicks(-1) so Until stops just before the next
                    // midnight; for index 0 that is today 00:00 to 23:59:59.9999999.
                    case 0:
                        result = values
                            .JumpTo(DateTime.Today)
                            .Until(DateTime.Today.AddDays(1).AddTicks(-1))
                            .Values();
                        break;

                    // Tomorrow
                    case 1:
                        // Starting today and ending two days later minus a tick, this window spans
                        // both today and tomorrow.
                        result = values
                            .JumpTo(DateTime.Today)
                            .Until(DateTime.Today.AddDays(2).AddTicks(-1))
                            .Values();
                        break;

                    // Next 7 days
                    case 2:
                        result = values
                            .JumpTo(DateTime.Today)
                            .Until(DateTime.Today.AddDays(7).AddTicks(-1))
                            .Values();
                        break;

                    // Next 30 days
                    case 3:
                        result = values
                            .JumpTo(DateTime.Today)
                            .Until(DateTime.Today.AddDays(30).AddTicks(-1))
                            .Values();
                        break;

                    // Year
                    default:
                        // Indexes 4 and above, and -1 when nothing is selected, land here and give
                        // one year from today.
                        result = values
                            .JumpTo(DateTime.Today)
                            .Until(DateTime.Today.AddYears(1).AddTicks(-1))
                            .Values();
                        break;
                }
            }
            else
            {
                // Occurrences between
                result = values
                    .JumpTo(rangeStart.Value.Value.Date)
                    .Until(endDateRange.Value.Value.Date.AddDays(1).AddTicks(-1))
                    .Values();
            }

            return result;
        }

        /// <summary>
        ///    Calculates the end date type in the UI.
        /// </summary>
        private EndDateType GetEndDateType()
        {
            // NeverEnds is tested first, so it wins when several options are set; with no option
            // set the result is NotDefined.
            return endOptions.NeverEnds
                ? EndDateType.EndDateNotSpecified
                : endOptions.EndsOnDate
                    ? EndDateType.EndByAfterXOccurrence
                    : endOptions.EndsAfterOccurrences
                        ? EndDateType.EndByDate
                        : endOptions.NeverEnds
                            ? EndDateType.EndDateNotSpecified
                            : EndDateType.NotDefined;
        }
    }
}
