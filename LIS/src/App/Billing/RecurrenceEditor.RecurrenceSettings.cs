/*
 * Holds the helper logic of the recurrence editor form: it resets and fills the input controls,
 * checks the chosen dates, and turns the controls of the active mode into a recurrence result
 * listed as numbered, dated occurrences. ProcessRecurrence is the central path. OnRangeChanged
 * triggers it, and it checks date order, then dispatches on currentMode to a settings builder
 * whose GetValues call fills the shared recurrenceValues field. ShowOccurrences then rewrites
 * itemsListBox from that field. The end condition held in endOptions decides which settings
 * constructor the hourly and minutely builders call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;

namespace App.Billing
{
    internal partial class RecurrenceEditor : ScannerForm
    {
        #region Private Methods

        /// <summary>
        /// Puts every mode's inputs back to a neutral state: each interval spinner returns to 1,
        /// the two option combos lose their selection, and every weekday and day checkbox is
        /// cleared. The panels and comboBoxEdit1 are left as they are.
        /// </summary>
        private void ResetControls()
        {
            // Interval spinners start at 1 rather than 0, so that a freshly reset tab never
            // produces a zero step.
            spinEdit1.Value = 1;
            // An index of -1 leaves mode 0 with nothing chosen, so ProcessRecurrence reports
            // incomplete data until a unit is picked.
            comboBoxEdit2.SelectedIndex = -1;
            spinEdit2.Value = 1;
            spinEdit3.Value = 1;
            // These seven boxes are the weekday flags that mode 2 of ProcessRecurrence reads.
            checkEdit34.Checked = false;
            checkEdit35.Checked = false;
            checkEdit37.Checked = false;
            checkEdit38.Checked = false;
            checkEdit39.Checked = false;
            checkEdit33.Checked = false;
            checkEdit36.Checked = false;
            spinEdit4.Value = 1;

            // With no selection, mode 3 refuses to compute and shows the incomplete-data message.
            comboBoxEdit3.SelectedIndex = -1;
            
            // These seven boxes are the weekday flags that mode 3 reads; when all of them are
            // cleared, mode 3 falls back to the Day flag.
            checkEdit48.Checked = false;
            checkEdit49.Checked = false;
            checkEdit51.Checked = false;
            checkEdit52.Checked = false;
            checkEdit53.Checked = false;
            checkEdit47.Checked = false;
            checkEdit50.Checked = false;

            spinEdit5.Value = 1;

            // Clears the 31 boxes checkEdit2 through checkEdit32 used for picking days.
            checkEdit2.Checked  = false;
            checkEdit3.Checked  = false;
            checkEdit4.Checked  = false;
            checkEdit5.Checked  = false;
            checkEdit6.Checked  = false;
            checkEdit7.Checked  = false;
            checkEdit8.Checked  = false;
            checkEdit9.Checked  = false;
            checkEdit10.Checked = false;
            checkEdit11.Checked = false;
            checkEdit12.Checked = false;
            checkEdit13.Checked = false;
            checkEdit14.Checked = false;
            checkEdit15.Checked = false;
            checkEdit16.Checked = false;
            checkEdit17.Checked = false;
            checkEdit18.Checked = false;
            checkEdit19.Checked = false;
            checkEdit20.Checked = false;
            checkEdit21.Checked = false;
            checkEdit22.Checked = false;
            checkEdit23.Checked = false;
            checkEdit24.Checked = false;
            checkEdit25.Checked = false;
            checkEdit26.Checked = false;
            checkEdit27.Checked = false;
            checkEdit28.Checked = false;
            checkEdit29.Checked = false;
            checkEdit30.Checked = false;
            checkEdit31.Checked = false;
            checkEdit32.Checked = false;
        }

        /// <summary>
        /// Marks a field through one of two error providers, chosen by stage: Approved uses the
        /// recommended provider and Submitted uses the required provider. Any other stage sets no
        /// error but still moves focus to the control. A null message falls back to the matching
        /// resource text.
        /// </summary>
        protected void ShowFieldError(Control control, ReviewStage messageState, string message = null)
        {
            if (messageState == ReviewStage.Approved)
                RecommendedErrorProvider.SetError(control, message ?? Resources.RecommendedFieldMessage);
            else if (messageState == ReviewStage.Submitted)
                RequiredErrorProvider.SetError(control, message ?? Resources.RequiredFieldMessage);

            // Focus moves to the control in every case, so the user lands on the field even when
            // no error icon was set.
            control.Select();
        }

        /// <summary>
        /// Fills comboBoxEdit1 with the date-range names from EnumHelper, shown in upper case, and
        /// selects the first one.
        /// </summary>
        private void PopulateDateRanges()
        {
            var calendarFrequencies = EnumHelper.ListEnumDateRanges();

            comboBoxEdit1.Properties.CharacterCasing = CharacterCasing.Upper;
            // AddRange appends to the existing items, so a second call would list every range
            // twice.
            comboBoxEdit1.Properties.Items.AddRange(calendarFrequencies.Select(f => new ComboBoxItem(f)).ToList()
            );
            comboBoxEdit1.SelectedIndex = 0;
        }

        /// <summary>
        /// Hides the five option panels and then shows the requested one. Because the show comes
        /// after the hide, passing one of those five panels leaves exactly that one visible.
        /// </summary>
        private void ShowOnlyPanel(PanelControl panelToShow)
        {
            // The chained assignment sets all five Visible properties to false in a single
            // statement.
            panelControl9.Visible = dailyOptionsPanel.Visible = noneOptionsPanel.Visible = monthlyOptionsPanel.Visible = panelControl7.Visible = false;
            panelToShow.Visible = true;
        }

        /// <summary>
        /// Rebuilds the occurrence list from scratch. The old entries are cleared first, so the
        /// list reflects only the values passed in.
        /// </summary>
        private void ShowOccurrences(RecurrenceValues recurrenceValues)
        {
            itemsListBox.Items.Clear();
            foreach (var occurrency in GetOccurrences(recurrenceValues))
                itemsListBox.Items.Add(string.Format(Resources.OccurrencyTextIndexDate, occurrency.Number, occurrency.Date.ToString(Resources.ShortDateFormat)));
        }

        /// <summary>
        /// Returns true as soon as one direct child CheckEdit of the group is checked. Only the
        /// group's own Controls are scanned, and non-checkbox children are skipped. An empty group
        /// returns false.
        /// </summary>
        private bool AnyCheckBoxChecked(GroupControl gr)
        {
            bool daySelected = false;

            foreach (object ctrl in gr.Controls)
            {
                var chk = ctrl as CheckEdit;
                if (chk is not null && chk.Checked)
                {
                    daySelected = true;
                    break;
                }
            }

            return daySelected;
        }

        /// <summary>
        /// Strict comparison: equal dates count as not after. For example, a start and end both on
        /// the same instant return false, so ProcessRecurrence rejects them.
        /// </summary>
        private bool IsDateAfter(DateTime startDate, DateTime finalDate)
        {
            return (finalDate > startDate);
        }

        /// <summary>
        /// Every range change recomputes the recurrence and refreshes the list.
        /// </summary>
        private void OnRangeChanged(object sender, EventArgs e)
        {
            ProcessRecurrence(true);
        }

        /// <summary>
        /// Validates dates, builds recurrenceValues for the active mode, and optionally lists the
        /// result. Any validation failure returns or clears showOccurrences before recurrenceValues
        /// is assigned, so the field keeps its previous value and the list is not rebuilt.
        /// </summary>
        private void ProcessRecurrence(bool showOccurrences)
        {
            // The start/end order check runs only when both dates are set. An open-ended setup
            // skips it.
            if (endOptions.EndDate.HasValue && startDate.Value.HasValue)
            {
                if (IsDateAfter(startDate.Value.Value, endOptions.EndDate.Value) is false)
                {
                    MessageDialogs.ShowMessage(
                        () => Resources.StartDateGreaterThanEndDate,
                        ReviewStage.Submitted,
                        MessageBoxButtons.OK,
                        "",
                        this
                    );
                    return;
                }
            }

            // Index 1 of radioGroup2 enables the separate date range, whose start must also fall
            // strictly before its end.
            if (radioGroup2.SelectedIndex == 1)
            {
                if (IsDateAfter(rangeStart.Value.Value, endDateRange.Value.Value) is false)
                {
                    DialogResult msg = MessageDialogs.ShowMessage(
                        () => Resources.DateRangeStartDateGreaterThanEndDate,
                        ReviewStage.Submitted,
                        MessageBoxButtons.OK,
                        "",
                        this
                    );
                    return;
                }
            }

            // currentMode selects the tab: 0 is hourly or minutely, 1 daily, 2 weekly, 3 monthly
            // by weekday position, and 4 monthly by chosen days. Any other value assigns nothing,
            // so the previous recurrenceValues is shown again.
            switch (currentMode)
            {
                case 0:
                    if (comboBoxEdit2.SelectedIndex > -1)
                    {
                        // int.Parse throws a FormatException if the spinner text is not a whole
                        // number.
                        var interval = int.Parse(spinEdit1.Text);
                        // Index 0 builds hourly settings and index 1 minutely ones. Any other
                        // index assigns nothing but leaves showOccurrences true.
                        switch (comboBoxEdit2.SelectedIndex)
                        {
                            case 0:
                                recurrenceValues = GetHourlySettings()
                                    .GetValues(interval, HourlyRegenType.CadaHoras);
                                break;

                            case 1:
                                recurrenceValues = GetMinutelySettings()
                                            .GetValues(interval, MinutelyRegenType.CadaMinutos);
                                break;
                        }
                    }
                    else
                    {
                        DialogResult msg = MessageDialogs.ShowMessage(
                            () => Resources.IncompleteData,
                            ReviewStage.Submitted,
                            MessageBoxButtons.OK,
                            "",
                            this
                            );
                        // Clearing the flag keeps the stale list from being redrawn after the
                        // warning.
                        showOccurrences = false;
                    }
                    break;

                case 1:
                    // Tab Dia
                    recurrenceValues = GetDailySettings()
                                    .GetValues(int.Parse(spinEdit2.Text), DailyRegenType.CadaDiaFrecuencia);
                    break;

                case 2:
                    // Tab Semana
                    if (AnyCheckBoxChecked(groupControl10))
                    {
                        // Starts from an empty flag mask; each checked box below ORs in its own
                        // day, so any combination of days can be expressed.
                        SelectedDayOfWeekValues weeklyOccurrence = 0;

                        if (checkEdit34.Checked)
                            weeklyOccurrence |= SelectedDayOfWeekValues.Domingo;
                        if (checkEdit35.Checked)
                            weeklyOccurrence |= SelectedDayOfWeekValues.Lunes;
                        if (checkEdit37.Checked)
                            weeklyOccurrence |= SelectedDayOfWeekValues.Martes;
                        if (checkEdit38.Checked)
                            weeklyOccurrence |= SelectedDayOfWeekValues.Miercoles;
                        if (checkEdit39.Checked)
                            weeklyOccurrence |= SelectedDayOfWeekValues.Jueves;
                        if (checkEdit33.Checked)
                            weeklyOccurrence |= SelectedDayOfWeekValues.Viernes;
                        if (checkEdit36.Checked)
                            weeklyOccurrence |= SelectedDayOfWeekValues.Sabado;

                        recurrenceValues = GetWeeklySettings()
                            .GetValues(int.Parse(spinEdit3.Text), weeklyOccurrence);
                    }
                    else
                    {
                        DialogResult msg = MessageDialogs.ShowMessage(
                            () => Resources.IncompleteData,
                            ReviewStage.Submitted,
                            MessageBoxButtons.OK,
                            "",
                            this
                        );
                        showOccurrences = false;
                    }
                    break;

                case 3:
                    // Setting the proper month values to start with
                    MonthlyRecurrenceSettings monthRcrSetting = BuildMonthlySettings();
                    // Each pass starts from the unadjusted month: GetValues applies no
                    // adjustment, so there is none to clear.

                    // Tab Mes
                    MonthlySpecificDatePartTwo monthsOccurence = 0;
                    if (checkEdit48.Checked)
                        monthsOccurence |= MonthlySpecificDatePartTwo.Sunday;
                    if (checkEdit49.Checked)
                        monthsOccurence |= MonthlySpecificDatePartTwo.Monday;
                    if (checkEdit51.Checked)
                        monthsOccurence |= MonthlySpecificDatePartTwo.Tuesday;
                    if (checkEdit52.Checked)
                        monthsOccurence |= MonthlySpecificDatePartTwo.Wednesday;
                    if (checkEdit53.Checked)
                        monthsOccurence |= MonthlySpecificDatePartTwo.Thursday;
                    if (checkEdit47.Checked)
                        monthsOccurence |= MonthlySpecificDatePartTwo.Friday;
                    if (checkEdit50.Checked)
                        monthsOccurence |= MonthlySpecificDatePartTwo.Saturday;

                    // When no weekday is checked, the mask falls back to the Day flag instead of
                    // staying empty.
                    if (monthsOccurence == 0)
                        monthsOccurence |= MonthlySpecificDatePartTwo.Day;

                    // The combo index is shifted by one before the cast, so index 0 maps to enum
                    // value 1. For example, index 2 is passed as value 3.
                    if (comboBoxEdit3.SelectedIndex >= 0 && monthRcrSetting is not null)
                        recurrenceValues = monthRcrSetting.GetValues(
                                            (MonthlySpecificDatePartOne)
                                            (comboBoxEdit3.SelectedIndex + 1),
                                            monthsOccurence,
                                            int.Parse(spinEdit4.Text)
                                        );
                    else
                    {
                        showOccurrences = false;
                        DialogResult msg = MessageDialogs.ShowMessage(
                            () => Resources.IncompleteData,
                            ReviewStage.Submitted,
                            MessageBoxButtons.OK,
                            "",
                            this
                        );
                    }
                    break;

                case 4:
                    // Tab Mensual                    
                    var monthlyPerFrq = BuildMonthlySettings();
                    // Collects the checked day boxes of groupControl9 into one flag mask.
                    SelectedDayOfMonthValues dayOfMonthConfig = 0;

                    foreach (Control ctrl in groupControl9.Controls)
                    {
                        if (ctrl is CheckEdit chk)
                        {
                            if (chk.Checked)
                            {
                                // One-character captions use the numbers pattern and longer
                                // captions the words pattern. For example, a box captioned "5"
                                // goes through the first pattern and one captioned "15" through
                                // the second.
                                string enumVal = string.Format(
                                    chk.Text.Length == 1 ? Resources.SelectedDayOfMonthValuesNumbersPattern : Resources.SelectedDayOfMonthValuesWordsPattern, 
                                    chk.Text
                                );

                                // Enum.Parse throws an ArgumentException if the formatted name
                                // matches no member of SelectedDayOfMonthValues.
                                var valueType = (SelectedDayOfMonthValues)Enum.Parse(typeof(SelectedDayOfMonthValues), enumVal);
                                dayOfMonthConfig = dayOfMonthConfig | valueType;
                            }
                        }
                    }

                    // A zero mask means no day box was checked, so nothing is computed.
                    if (dayOfMonthConfig != 0 && monthlyPerFrq is not null)
                        recurrenceValues = monthlyPerFrq.GetValues(dayOfMonthConfig, int.Parse(spinEdit5.Text));
                    else
                    {
                        DialogResult msg = MessageDialogs.ShowMessage(
                            () => Resources.IncompleteData,
                            ReviewStage.Submitted,
                            MessageBoxButtons.OK,
                            "",
                            this
                        );
                        showOccurrences = false;
                    }
                    break;
            }

            // The list is redrawn only when no branch cleared the flag and a result exists,
            // possibly one kept from an earlier call.
            if (showOccurrences)
            {
                // Index occurrences
                if (recurrenceValues is not null)
                {
                    ShowOccurrences(recurrenceValues);
                }
            }
        }

        /// <summary>
        /// Chooses the constructor from endOptions: NeverEnds gives a start-only instance.
        /// Otherwise EndsOnDate gives start plus end date, and EndsAfterOccurrences gives start
        /// plus count. EndsOnDate is tested first, so it wins if both are set. When none of them
        /// holds, the result is null.
        /// </summary>
        private MinutelyRecurrenceSettings GetMinutelySettings()
        {
            if (endOptions.NeverEnds is false)
            {
                if (endOptions.EndsOnDate)
                {
                    return new MinutelyRecurrenceSettings(
                                    startDate.Value.Value,
                                    endOptions.EndDate.Value
                                );
                }
                else if (endOptions.EndsAfterOccurrences)
                {
                    return new MinutelyRecurrenceSettings(
                                    startDate.Value.Value,
                                    endOptions.OccurrenceCount.Value
                                );
                }
            }
            else
            {
                return new MinutelyRecurrenceSettings(
                            startDate.Value.Value
                        );
            }
            return null;
        }

        /// <summary>
        /// Same end-condition selection as GetMinutelySettings, producing hourly settings; null
        /// when none of the three conditions holds.
        /// </summary>
        private HourlyRecurrenceSettings GetHourlySettings()
        {
            if (endOptions.NeverEnds is false)
            {
                if (endOptions.EndsOnDate)
                {
                    return new HourlyRecurrenceSettings(
                                    startDate.Value.Value,
                                    endOptions.EndDate.Value
                                );
                }
                else if (endOptions.EndsAfterOccurrences)
                {
                    return new HourlyRecurrenceSettings(
                                    startDate.Value.Value,
                                    endOptions.OccurrenceCount.Value
                                );
                }
            }
            else
            {
                return new HourlyRecurrenceSettings(
                            startDate.Value.Value
                        );
            }
            return null;
        }

        /// <summary>
        /// Passes every end value to a DailySettingData, both end date and occurrence count,
        /// whether set or null. The EndDateType from GetEndDateType then decides which of them the
        /// built settings use.
        /// </summary>
        private DailyRecurrenceSettings GetDailySettings()
        {
            EndDateType endDate = GetEndDateType();

            DailySettingData data = new()
            {
                StartDate           = startDate.Value,
                EndDate             = endOptions.EndDate,
                NumberOfOcurrence   = endOptions.OccurrenceCount,
                EndDateType         = endDate,
            };

            return data.GetDailySettings();
        }

        /// <summary>
        /// Weekly counterpart of GetDailySettings: the same fields are copied into a
        /// WeeklySettingData, which builds the settings.
        /// </summary>
        private WeeklyRecurrenceSettings GetWeeklySettings()
        {
            EndDateType endDate = GetEndDateType();

            WeeklySettingData data = new WeeklySettingData()
            {
                StartDate           = startDate.Value,
                EndDate             = endOptions.EndDate,
                NumberOfOcurrence   = endOptions.OccurrenceCount,
                EndDateType         = endDate,
            };

            return data.GetWeeklySettings();
        }
        #endregion Private Methods
    }
}
