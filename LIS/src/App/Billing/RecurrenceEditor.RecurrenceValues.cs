/*
 * Loads recurrence settings into the editor's controls and reads them back. The settings come from
 * one of two sources: a stored Scheduler entity or a RecurrenceValues series. Both loaders follow
 * the same path: pick the radio group index, set currentMode and show the matching options panel,
 * fill that panel's repeat and notification spin editors and day selectors, and then set
 * endOptions. GetRecurrenceValues rebuilds recurrenceValues through ProcessRecurrence.
 * ParseRegenValue reads back the same per-panel notification spin editors that the loaders fill
 * from BeforeNotificationValue or intevalValue, so a value loaded by either path can be read back
 * unchanged.
 */
namespace App.Billing;

using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;

internal partial class RecurrenceEditor : ScannerForm
{
    /// <summary>
    /// Fills the controls from the Scheduler entity, using its integer Type to choose the mode.
    /// Mode 0 is the hour/minute panel, 1 daily, 2 weekly, 3 monthly by ordinal weekday and 4
    /// monthly by day number.
    /// </summary>
    private void PopulateFromScheduler()
    {
        // With no Scheduler the form keeps its current control values, including the start date
        // and end options.
        if (this.Scheduler == null) return;
        this.startDate.Value = this.Scheduler.StartDate;
        // Type is cast to int and matched against 0 to 4. Any other value matches no case, so only
        // the start date and, below, the end options are set.
        switch ((int)this.Scheduler.Type)
        {
            // Mode 0 serves both hourly and minutely schedules, and comboBoxEdit2 tells them
            // apart.
            case 0:
                this.radioGroup1.SelectedIndex = 0;
                this.currentMode = 0;
                this.ShowOnlyPanel(this.noneOptionsPanel);
                this.spinEdit1.Text = this.Scheduler.Repeat.ToString();
                // A null BeforeNotificationValue becomes 0, so the spin editor shows "0" rather
                // than staying blank.
                this.spinEdit6.Text = this.Scheduler.BeforeNotificationValue.GetValueOrDefault().ToString()!;
                // Index 1 is chosen only when IsMinute is present and true. A null or false value
                // gives index 0, which is the same index the hourly series case below uses.
                this.comboBoxEdit2.SelectedIndex = this.Scheduler.IsMinute.HasValue && this.Scheduler.IsMinute.Value ? 1 : 0;
                break;
            case 1:
                this.radioGroup1.SelectedIndex = 1;
                this.currentMode = 1;
                this.ShowOnlyPanel(this.dailyOptionsPanel);
                this.spinEdit2.Text = this.Scheduler.Repeat.ToString();
                this.spinEdit8.Text = this.Scheduler.BeforeNotificationValue.GetValueOrDefault().ToString()!;
                break;
            case 2:
                this.radioGroup1.SelectedIndex = 2;
                this.currentMode = 2;
                this.ShowOnlyPanel(this.panelControl7);
                this.spinEdit3.Text = this.Scheduler.Repeat.ToString();
                this.spinEdit10.Text = this.Scheduler.BeforeNotificationValue.GetValueOrDefault().ToString()!;
                // Each day checkbox is only ever set to true here. A box the entity does not mark
                // keeps whatever checked state it already had.
                if (this.Scheduler.Sunday.GetValueOrDefault()) this.checkEdit34.Checked = true;
                if (this.Scheduler.Monday.GetValueOrDefault()) this.checkEdit35.Checked = true;
                if (this.Scheduler.Tuesday.GetValueOrDefault()) this.checkEdit37.Checked = true;
                if (this.Scheduler.Wednesday.GetValueOrDefault()) this.checkEdit38.Checked = true;
                if (this.Scheduler.Thursday.GetValueOrDefault()) this.checkEdit39.Checked = true;
                if (this.Scheduler.Friday.GetValueOrDefault()) this.checkEdit33.Checked = true;
                if (this.Scheduler.Saturday.GetValueOrDefault()) this.checkEdit36.Checked = true;
                break;
            case 3:
                this.radioGroup1.SelectedIndex = 3;
                this.currentMode = 3;
                this.ShowOnlyPanel(this.monthlyOptionsPanel);
                this.spinEdit4.Text = this.Scheduler.Repeat.ToString();
                this.spinEdit9.Text = this.Scheduler.BeforeNotificationValue.GetValueOrDefault().ToString()!;
                // These checks are independent, so if several ordinal flags are true the last one
                // wins. For example, First and Last both true leaves index 4.
                if (this.Scheduler.First.GetValueOrDefault()) this.comboBoxEdit3.SelectedIndex = 0;
                if (this.Scheduler.Second.GetValueOrDefault()) this.comboBoxEdit3.SelectedIndex = 1;
                if (this.Scheduler.Third.GetValueOrDefault()) this.comboBoxEdit3.SelectedIndex = 2;
                if (this.Scheduler.Fourth.GetValueOrDefault()) this.comboBoxEdit3.SelectedIndex = 3;
                if (this.Scheduler.Last.GetValueOrDefault()) this.comboBoxEdit3.SelectedIndex = 4;
                if (this.Scheduler.Sunday.GetValueOrDefault()) this.checkEdit48.Checked = true;
                if (this.Scheduler.Monday.GetValueOrDefault()) this.checkEdit49.Checked = true;
                if (this.Scheduler.Tuesday.GetValueOrDefault()) this.checkEdit51.Checked = true;
                if (this.Scheduler.Wednesday.GetValueOrDefault()) this.checkEdit52.Checked = true;
                if (this.Scheduler.Thursday.GetValueOrDefault()) this.checkEdit53.Checked = true;
                if (this.Scheduler.Friday.GetValueOrDefault()) this.checkEdit47.Checked = true;
                if (this.Scheduler.Saturday.GetValueOrDefault()) this.checkEdit50.Checked = true;
                break;
            case 4:
                this.radioGroup1.SelectedIndex = 4;
                this.currentMode = 4;
                this.ShowOnlyPanel(this.panelControl9);
                this.spinEdit5.Text = this.Scheduler.Repeat.ToString();
                this.spinEdit7.Text = this.Scheduler.BeforeNotificationValue.GetValueOrDefault().ToString()!;
                // C1 through C31 map to checkEdit2 through checkEdit32, one control number higher
                // than the flag number. As with the weekdays, unmarked boxes are left unchanged.
                if (this.Scheduler.C1.GetValueOrDefault()) this.checkEdit2.Checked = true;
                if (this.Scheduler.C2.GetValueOrDefault()) this.checkEdit3.Checked = true;
                if (this.Scheduler.C3.GetValueOrDefault()) this.checkEdit4.Checked = true;
                if (this.Scheduler.C4.GetValueOrDefault()) this.checkEdit5.Checked = true;
                if (this.Scheduler.C5.GetValueOrDefault()) this.checkEdit6.Checked = true;
                if (this.Scheduler.C6.GetValueOrDefault()) this.checkEdit7.Checked = true;
                if (this.Scheduler.C7.GetValueOrDefault()) this.checkEdit8.Checked = true;
                if (this.Scheduler.C8.GetValueOrDefault()) this.checkEdit9.Checked = true;
                if (this.Scheduler.C9.GetValueOrDefault()) this.checkEdit10.Checked = true;
                if (this.Scheduler.C10.GetValueOrDefault()) this.checkEdit11.Checked = true;
                if (this.Scheduler.C11.GetValueOrDefault()) this.checkEdit12.Checked = true;
                if (this.Scheduler.C12.GetValueOrDefault()) this.checkEdit13.Checked = true;
                if (this.Scheduler.C13.GetValueOrDefault()) this.checkEdit14.Checked = true;
                if (this.Scheduler.C14.GetValueOrDefault()) this.checkEdit15.Checked = true;
                if (this.Scheduler.C15.GetValueOrDefault()) this.checkEdit16.Checked = true;
                if (this.Scheduler.C16.GetValueOrDefault()) this.checkEdit17.Checked = true;
                if (this.Scheduler.C17.GetValueOrDefault()) this.checkEdit18.Checked = true;
                if (this.Scheduler.C18.GetValueOrDefault()) this.checkEdit19.Checked = true;
                if (this.Scheduler.C19.GetValueOrDefault()) this.checkEdit20.Checked = true;
                if (this.Scheduler.C20.GetValueOrDefault()) this.checkEdit21.Checked = true;
                if (this.Scheduler.C21.GetValueOrDefault()) this.checkEdit22.Checked = true;
                if (this.Scheduler.C22.GetValueOrDefault()) this.checkEdit23.Checked = true;
                if (this.Scheduler.C23.GetValueOrDefault()) this.checkEdit24.Checked = true;
                if (this.Scheduler.C24.GetValueOrDefault()) this.checkEdit25.Checked = true;
                if (this.Scheduler.C25.GetValueOrDefault()) this.checkEdit26.Checked = true;
                if (this.Scheduler.C26.GetValueOrDefault()) this.checkEdit27.Checked = true;
                if (this.Scheduler.C27.GetValueOrDefault()) this.checkEdit28.Checked = true;
                if (this.Scheduler.C28.GetValueOrDefault()) this.checkEdit29.Checked = true;
                if (this.Scheduler.C29.GetValueOrDefault()) this.checkEdit30.Checked = true;
                if (this.Scheduler.C30.GetValueOrDefault()) this.checkEdit31.Checked = true;
                if (this.Scheduler.C31.GetValueOrDefault()) this.checkEdit32.Checked = true;
                break;
        }
        // End options are applied after the switch, so they are set even when Type matched no
        // case.
        ApplyEndType(this.Scheduler);
    }

    /// <summary>
    /// Fills the controls from a RecurrenceValues series. intevalValue goes into the notification
    /// spin editor of whichever panel is shown, and a null value is written as 0.
    /// </summary>
    public void PopulateFromRecurrenceValues(RecurrenceValues recurrencesValue, int? intevalValue = null)
    {
        #region Recurrence initialize

        // A null series leaves the form untouched, including the end options.
        if (recurrencesValue == null) return;

        this.startDate.Value = recurrencesValue.StartDate;
        // The series is decoded once, and every control value below comes from this decoded info
        // rather than from recurrencesValue directly.
        var recurrenceInfo = RecurrenceHelper.GetFriendlySeriesInfo(recurrencesValue.SeriesInfo);
        switch (recurrenceInfo.RecurrenceType)
        {
            // Minutely and Hourly both use radio index 0 and the same panel. They differ only in
            // the repeat field they read and in comboBoxEdit2, which is 1 for minutes and 0 for
            // hours.
            case RecurrenceType.Minutely:
                this.radioGroup1.SelectedIndex = 0;
                this.currentMode = 0;
                this.ShowOnlyPanel(this.noneOptionsPanel);
                this.spinEdit1.Text = recurrenceInfo.MinutelyRegenEveryXMinutes.ToString();
                this.spinEdit6.Text = intevalValue.GetValueOrDefault().ToString()!;
                this.comboBoxEdit2.SelectedIndex = 1;
                break;
            case RecurrenceType.Hourly:
                this.radioGroup1.SelectedIndex = 0;
                this.currentMode = 0;
                this.ShowOnlyPanel(this.noneOptionsPanel);
                this.spinEdit1.Text = recurrenceInfo.HourlyRegenEveryXHours.ToString();
                this.spinEdit6.Text = intevalValue.GetValueOrDefault().ToString()!;
                this.comboBoxEdit2.SelectedIndex = 0;
                break;
            case RecurrenceType.Daily:
                this.radioGroup1.SelectedIndex = 1;
                this.currentMode = 1;
                this.ShowOnlyPanel(this.dailyOptionsPanel);
                this.spinEdit2.Text = recurrenceInfo.DailyRegenEveryXDays.ToString();
                this.spinEdit8.Text = intevalValue.GetValueOrDefault().ToString()!;
                break;
            case RecurrenceType.Weekly:
                this.radioGroup1.SelectedIndex = 2;
                this.currentMode = 2;
                this.ShowOnlyPanel(this.panelControl7);
                this.spinEdit3.Text = recurrenceInfo.WeeklyRegenEveryXWeeks.ToString();
                this.spinEdit10.Text = intevalValue.GetValueOrDefault().ToString()!;
                // Each day is tested on its own with HasFlag, so several days can be checked at
                // once. Days not in the flags keep their previous checked state.
                if (recurrenceInfo.WeeklySelectedDays.HasFlag(SelectedDayOfWeekValues.Sunday))
                    this.checkEdit34.Checked = true;
                if (recurrenceInfo.WeeklySelectedDays.HasFlag(SelectedDayOfWeekValues.Monday))
                    this.checkEdit35.Checked = true;
                if (recurrenceInfo.WeeklySelectedDays.HasFlag(SelectedDayOfWeekValues.Tuesday))
                    this.checkEdit37.Checked = true;
                if (recurrenceInfo.WeeklySelectedDays.HasFlag(SelectedDayOfWeekValues.Wednesday))
                    this.checkEdit38.Checked = true;
                if (recurrenceInfo.WeeklySelectedDays.HasFlag(SelectedDayOfWeekValues.Thursday))
                    this.checkEdit39.Checked = true;
                if (recurrenceInfo.WeeklySelectedDays.HasFlag(SelectedDayOfWeekValues.Friday))
                    this.checkEdit33.Checked = true;
                if (recurrenceInfo.WeeklySelectedDays.HasFlag(SelectedDayOfWeekValues.Saturday))
                    this.checkEdit36.Checked = true;
                break;
            // A monthly series selects mode 4 or mode 3 depending on MonthlyRegenType. Any other
            // regen type sets no mode, panel or fields here.
            case RecurrenceType.Monthly:
                switch (recurrenceInfo.MonthlyRegenType)
                {
                    case MonthlyRegenType.SpecifiedDaysMonths:
                        this.radioGroup1.SelectedIndex = 4;
                        this.currentMode = 4;
                        this.ShowOnlyPanel(this.panelControl9);
                        this.spinEdit5.Text = recurrenceInfo.MonthlyRegenEveryXMonths.ToString();
                        this.spinEdit7.Text = intevalValue.GetValueOrDefault().ToString()!;

                        // Only CheckEdits in panelControl9 whose caption parses as an integer take
                        // part. Each is explicitly checked or unchecked, so earlier state is
                        // overwritten. For example, the box captioned "15" ends checked only if
                        // the day value has the flag that 15.ToSelection() returns.
                        foreach (var cb in WinFormsHelpers.DescendantControls<CheckEdit>(this.panelControl9))
                            if (int.TryParse(cb.Text, out int result))
                                cb.Checked = recurrenceInfo.MonthlyRegenerateOnSpecificDateDayValue
                                        .HasFlag(result.ToSelection());
                        break;
                    case MonthlyRegenType.SpecifiedMonthDay:
                        this.radioGroup1.SelectedIndex = 3;
                        this.currentMode = 3;
                        this.ShowOnlyPanel(this.monthlyOptionsPanel);
                        this.spinEdit4.Text = recurrenceInfo.MonthlyRegenEveryXMonths.ToString();
                        this.spinEdit9.Text = intevalValue.GetValueOrDefault().ToString()!;

                        // The checks run in order and do not stop at a match, so the last matching
                        // ordinal sets the final combo index.
                        if (recurrenceInfo.MonthlySpecificDatePartOne.HasFlag(MonthlySpecificDatePartOne.First))
                            this.comboBoxEdit3.SelectedIndex = 0;
                        if (recurrenceInfo.MonthlySpecificDatePartOne.HasFlag(MonthlySpecificDatePartOne.Second))
                            this.comboBoxEdit3.SelectedIndex = 1;
                        if (recurrenceInfo.MonthlySpecificDatePartOne.HasFlag(MonthlySpecificDatePartOne.Third))
                            this.comboBoxEdit3.SelectedIndex = 2;
                        if (recurrenceInfo.MonthlySpecificDatePartOne.HasFlag(MonthlySpecificDatePartOne.Fourth))
                            this.comboBoxEdit3.SelectedIndex = 3;
                        if (recurrenceInfo.MonthlySpecificDatePartOne.HasFlag(MonthlySpecificDatePartOne.Last))
                            this.comboBoxEdit3.SelectedIndex = 4;

                        if (recurrenceInfo.MonthlySpecificDatePartTwo.HasFlag(MonthlySpecificDatePartTwo.Sunday))
                            this.checkEdit48.Checked = true;
                        if (recurrenceInfo.MonthlySpecificDatePartTwo.HasFlag(MonthlySpecificDatePartTwo.Monday))
                            this.checkEdit49.Checked = true;
                        if (recurrenceInfo.MonthlySpecificDatePartTwo.HasFlag(MonthlySpecificDatePartTwo.Tuesday))
                            this.checkEdit51.Checked = true;
                        if (recurrenceInfo.MonthlySpecificDatePartTwo.HasFlag(MonthlySpecificDatePartTwo.Wednesday))
                            this.checkEdit52.Checked = true;
                        if (recurrenceInfo.MonthlySpecificDatePartTwo.HasFlag(MonthlySpecificDatePartTwo.Thursday))
                            this.checkEdit53.Checked = true;
                        if (recurrenceInfo.MonthlySpecificDatePartTwo.HasFlag(MonthlySpecificDatePartTwo.Friday))
                            this.checkEdit47.Checked = true;
                        if (recurrenceInfo.MonthlySpecificDatePartTwo.HasFlag(MonthlySpecificDatePartTwo.Saturday))
                            this.checkEdit50.Checked = true;
                        break;
                }
                break;
        }

        #endregion

        #region recurrence end
        // End options come from the decoded series, mirroring ApplyEndType for the Scheduler path.
        switch (recurrenceInfo.EndDateType)
        {
            case EndDateType.EndByDate:
                this.endOptions.EndsOnDate = true;
                this.endOptions.EndDate = recurrenceInfo.EndDate;
                break;
            case EndDateType.Occurrent:
                this.endOptions.EndsAfterOccurrences = true;
                this.endOptions.OccurrenceCount = recurrenceInfo.NumberOfOccurrences;
                break;
            // Any end type other than a date or an occurrence count is shown as never ending.
            default:
                this.endOptions.NeverEnds = true;
                break;
        }
        #endregion
    }

    /// <summary>
    /// Runs ProcessRecurrence(false) first and then returns whatever recurrenceValues holds
    /// afterwards, so the result reflects the controls at the time of the call.
    /// </summary>
    public RecurrenceValues GetRecurrenceValues()
    {
        this.ProcessRecurrence(false);
        return this.recurrenceValues;
    }

    /// <summary>
    /// Reads the notification value from the spin editor belonging to the series type currently in
    /// recurrenceValues, which is the editor the loaders fill from intevalValue. It returns null
    /// when there is no series, or when a monthly series has a regen type other than the two
    /// handled here.
    /// </summary>
    public int? ParseRegenValue()
    {
        int? r = null;
        // The type is taken from recurrenceValues, not from the radio group. If recurrenceValues
        // was never built, the result is null whatever the controls show.
        if (this.recurrenceValues == null) return null;

        var recurrenceInfo = RecurrenceHelper.GetFriendlySeriesInfo(this.recurrenceValues.SeriesInfo);
        switch (recurrenceInfo.RecurrenceType)
        {
            case RecurrenceType.Minutely:
                // int.Parse throws a FormatException if the spin editor text is empty or not an
                // integer. The same applies to each parse below.
                r = int.Parse(this.spinEdit6.Text);
                this.comboBoxEdit2.SelectedIndex = 1;
                break;
            case RecurrenceType.Hourly:
                r = int.Parse(this.spinEdit6.Text);
                break;
            case RecurrenceType.Daily:
                r = int.Parse(this.spinEdit8.Text);
                break;
            case RecurrenceType.Weekly:
                r = int.Parse(this.spinEdit10.Text);
                break;
            // The monthly case picks the editor by regen type, mirroring the loader.
            // SpecifiedDaysMonths reads spinEdit7 and SpecifiedMonthDay reads spinEdit9.
            case RecurrenceType.Monthly:
                switch (recurrenceInfo.MonthlyRegenType)
                {
                    case MonthlyRegenType.SpecifiedDaysMonths:
                        r = int.Parse(this.spinEdit7.Text);
                        break;
                    case MonthlyRegenType.SpecifiedMonthDay:
                        r = int.Parse(this.spinEdit9.Text);
                        break;
                }
                break;
        }
        return r;
    }

    /// <summary>
    /// Applies only when the form was opened for ReportRule. It disables five group controls and
    /// the monthly-by-ordinal-weekday radio choice.
    /// </summary>
    private void DisableForReportRule()
    {
        if (this.taskSchedulerType != LIS.Enums.TaskSchedulerType.ReportRule) return;
        this.groupControl12.Enabled = false;
        this.groupControl14.Enabled = false;
        this.groupControl15.Enabled = false;
        this.groupControl13.Enabled = false;
        this.groupControl16.Enabled = false;
        // Item 3 is the mode that the loaders use for monthly by ordinal weekday.
        RadioGroupItem ctrl = this.radioGroup1.Properties.Items[3];
        ctrl.Enabled = false;
        // The NotApplicable text is appended, not assigned. Each call adds it again to the item's
        // description.
        ctrl.Description += " " + LIS.Properties.Resources.NotApplicable;
    }

    /// <summary>
    /// Sets endOptions from the entity's integer EndType. Value 2 means end on EndDate, 1 means end
    /// after the After count, and any other value, including 0, means never ends.
    /// </summary>
    private void ApplyEndType(MIVITIX.Core.Domain.Data.Entities.Common.Scheduler current)
    {
        // EndType is compared as an integer rather than through EndDateType, so this numbering is
        // separate from the enum used in PopulateFromRecurrenceValues.
        if (current.EndType == 2)
        {
            this.endOptions.EndsOnDate = true;
            this.endOptions.EndDate = current.EndDate;
        }
        else if (current.EndType == 1)
        {
            this.endOptions.EndsAfterOccurrences = true;
            this.endOptions.OccurrenceCount = current.After;
        }
        else this.endOptions.NeverEnds = true;
    }
}
