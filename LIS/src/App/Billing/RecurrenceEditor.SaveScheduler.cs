/*
 * Handles the confirm, cancel and start-date events of a recurrence editor dialog, turning the
 * controls of the active recurrence page into a Scheduler entity and committing it. SaveScheduler
 * first calls ProcessRecurrence(false) and stops if recurrenceValues is null. It then loads the
 * entity held in Scheduler or creates a new one, and validates and copies the fields for the page
 * chosen by currentMode. For ends-after-N-occurrences it also computes EndDate before inserting
 * (when new) and committing. A failed commit is logged and retried once through the
 * isDefaultSchedule flag before an error message is shown. SetMonthDays and SyncStartDate keep the
 * day-of-month flags and the end options consistent with the chosen days and start date.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging.NLog;
using LIS.Properties;

namespace App.Billing
{
    internal partial class RecurrenceEditor : ScannerForm
    {
        #region Events

        /// <summary>
        ///     Metodo da richiamare sul click del bottone di conferma.
        /// </summary>
        /// <param name="sender">parametro standard di sistema</param>
        /// <param name="e">parametro standard di sistema</param>
        private void SaveScheduler(object sender, EventArgs e)
        {
            // The rest of the save depends on recurrenceValues being non-null after this call;
            // otherwise nothing is loaded, written or committed and the dialog stays open.
            ProcessRecurrence(false);

            if (recurrenceValues == null)
                return;

            // Vado a recuperare l'entity aggiornata
            var scheduler = Scheduler;

            // Gestito select/update/insert
            var flagInsert = true;

            var schedulerRepository = unitOfWork.GetRepository<Scheduler>();

            // An existing entity is reloaded by Id through this unitOfWork's repository, and the
            // edits below go to the reloaded instance; flagInsert stays false so Insert is never
            // called for it.
            if (scheduler != null)
            {
                scheduler = schedulerRepository.GetById(scheduler.Id);
                flagInsert = false;
            }
            else
            {
                // Only a newly created entity reaches the Insert call before Commit.
                scheduler = unitOfWork.New<Scheduler>();
            }

            // Each case keeps the same pattern: validate, copy values, then set EndType 0 (never),
            // 1 (after N occurrences, with a computed EndDate) or 2 (until endOptions.EndDate). A
            // validation return happens after the entity was fetched or created but before Insert
            // and Commit, so nothing is saved.
            switch (currentMode)
            {
                case 0:
                    
                    if(comboBoxEdit2.SelectedIndex < 0)
                    {
                        ShowFieldError(comboBoxEdit2, ReviewStage.Submitted, Resources.RequiredFieldMessage);
                        return;
                    }

                    // This is the only case that leaves StartDate unchanged when the picker is
                    // empty; the other cases read startDate.Value.Value directly.
                    if (startDate.Value.HasValue)
                        scheduler.StartDate = startDate.Value.Value;
                    scheduler.Repeat = int.Parse(spinEdit1.Text);
                    scheduler.BeforeNotificationValue = int.Parse(spinEdit6.Text);
                    // Index 0 gives IsMinute false, which the end-date calculation below treats as
                    // hours; any other index means minutes.
                    scheduler.IsMinute = comboBoxEdit2.SelectedIndex != 0;
                    
                    if (endOptions.NeverEnds)
                    {
                        scheduler.EndType = 0;
                    }
                    else if (endOptions.EndsAfterOccurrences)
                    {
                        scheduler.EndType = 1;
                        scheduler.After = endOptions.OccurrenceCount;
                        // Repeat is normalised to minutes, e.g. 2 with index 0 gives 120, so 3
                        // occurrences from 08:00 add 360 minutes to reach 14:00, and subtracting
                        // one second gives an EndDate of 13:59:59.
                        var repeat = scheduler.IsMinute.Value ? int.Parse(spinEdit1.Text) : int.Parse(spinEdit1.Text) * 60;
                        scheduler.EndDate = scheduler.StartDate.AddMinutes((endOptions.OccurrenceCount * repeat).Value).Subtract(TimeSpan.FromSeconds(1));
                    }
                    else
                    {
                        scheduler.EndType = 2;
                        scheduler.EndDate = endOptions.EndDate;
                    }

                    break;

                case 1:
                    scheduler.StartDate = startDate.Value.Value;
                    scheduler.Repeat = int.Parse(spinEdit2.Text);
                    scheduler.BeforeNotificationValue = int.Parse(spinEdit8.Text);

                    if (endOptions.NeverEnds)
                    {
                        scheduler.EndType = 0;
                    }
                    else if (endOptions.EndsAfterOccurrences)
                    {
                        scheduler.EndType = 1;
                        scheduler.After = endOptions.OccurrenceCount;
                        var repeat = int.Parse(spinEdit2.Text);
                        // With a 3-day repeat and 4 occurrences, 12 days are added to StartDate
                        // and one second is taken off, so a start at midnight ends at 23:59:59 on
                        // the eleventh day after it.
                        scheduler.EndDate = scheduler.StartDate.AddDays((endOptions.OccurrenceCount * repeat).Value).Subtract(TimeSpan.FromSeconds(1));
                    }
                    else
                    {
                        scheduler.EndType = 2;
                        scheduler.EndDate = endOptions.EndDate;
                    }

                    break;

                case 2:
                    // At least one weekday must be ticked before any weekly value is written.
                    if (!AnyCheckBoxChecked(groupControl10))
                    {
                        ShowFieldError(labelControl22, ReviewStage.Submitted, Resources.RequiredFieldMessage);
                        return;
                    }

                    scheduler.StartDate = startDate.Value.Value;
                    scheduler.Repeat = int.Parse(spinEdit3.Text);
                    scheduler.BeforeNotificationValue = int.Parse(spinEdit10.Text);
                    // The checkEdit numbers do not follow weekday order; the same control-to-day
                    // mapping is repeated in the flag mask below, and both must be changed
                    // together.
                    scheduler.Sunday = checkEdit34.Checked;
                    scheduler.Monday = checkEdit35.Checked;
                    scheduler.Tuesday = checkEdit37.Checked;
                    scheduler.Wednesday = checkEdit38.Checked;
                    scheduler.Thursday = checkEdit39.Checked;
                    scheduler.Friday = checkEdit33.Checked;
                    scheduler.Saturday = checkEdit36.Checked;
                    if (endOptions.NeverEnds)
                    {
                        scheduler.EndType = 0;
                    }
                    else if (endOptions.EndsAfterOccurrences)
                    {
                        scheduler.EndType = 1;
                        scheduler.After = endOptions.OccurrenceCount;

                        var days = SelectedDayOfWeekValues.None;
                        if (checkEdit34.Checked) days |= SelectedDayOfWeekValues.Sunday;
                        if (checkEdit35.Checked) days |= SelectedDayOfWeekValues.Monday;
                        if (checkEdit37.Checked) days |= SelectedDayOfWeekValues.Tuesday;
                        if (checkEdit38.Checked) days |= SelectedDayOfWeekValues.Wednesday;
                        if (checkEdit39.Checked) days |= SelectedDayOfWeekValues.Thursday;
                        if (checkEdit33.Checked) days |= SelectedDayOfWeekValues.Friday;
                        if (checkEdit36.Checked) days |= SelectedDayOfWeekValues.Saturday;

                        // The weekly generator is limited to OccurrenceCount values, and EndDate
                        // is one tick past midnight of the last generated date; if Values() yields
                        // nothing, LastOrDefault gives default(DateTime) and EndDate becomes one
                        // tick past DateTime.MinValue.
                        var enmGetDate = new WeeklyRecurrenceSettings(startDate.Value.Value, endOptions.OccurrenceCount.Value)
                            .GetValues(int.Parse(spinEdit3.Text), days);
                        enmGetDate.Until(endOptions.OccurrenceCount.Value);

                        scheduler.EndDate = enmGetDate.Values().Select(o => o.Date).LastOrDefault().AddTicks(1);
                    }
                    else
                    {
                        scheduler.EndType = 2;
                        scheduler.EndDate = endOptions.EndDate;
                    }

                    break;

                case 3:
                    var specificDateValid = AnyCheckBoxChecked(groupControl11);
                    // Both missing fields are flagged in one pass before returning, so the user
                    // sees every error at once.
                    if (comboBoxEdit3.SelectedIndex < 0 || !specificDateValid)
                    {
                        if(comboBoxEdit3.SelectedIndex < 0)
                        {
                            ShowFieldError(labelControl10, ReviewStage.Submitted, Resources.RequiredFieldMessage);
                        }
                        if(!specificDateValid)
                        {
                            ShowFieldError(labelControl11, ReviewStage.Submitted, Resources.RequiredFieldMessage);
                        }
                        return;
                    }

					scheduler.StartDate = startDate.Value.Value;
                    scheduler.Repeat = int.Parse(spinEdit4.Text);
                    scheduler.BeforeNotificationValue = int.Parse(spinEdit9.Text);

					scheduler.Sunday = checkEdit48.Checked;
					scheduler.Monday = checkEdit49.Checked;
					scheduler.Tuesday = checkEdit51.Checked;
					scheduler.Wednesday = checkEdit52.Checked;
					scheduler.Thursday = checkEdit53.Checked;
					scheduler.Friday = checkEdit47.Checked;
					scheduler.Saturday = checkEdit50.Checked;
					// The combo index plus one is compared with each MonthlySpecificDatePartOne
					// value, so at most one of First..Last is true when those values differ, and
					// none when the index matches no value.
					scheduler.First = comboBoxEdit3.SelectedIndex + 1 == (int)MonthlySpecificDatePartOne.First;
					scheduler.Second = comboBoxEdit3.SelectedIndex + 1 == (int)MonthlySpecificDatePartOne.Second;
					scheduler.Third = comboBoxEdit3.SelectedIndex + 1 == (int)MonthlySpecificDatePartOne.Third;
					scheduler.Fourth = comboBoxEdit3.SelectedIndex + 1 == (int)MonthlySpecificDatePartOne.Fourth;
					scheduler.Last = comboBoxEdit3.SelectedIndex + 1 == (int)MonthlySpecificDatePartOne.Last;


					if (endOptions.NeverEnds)
					{
						scheduler.EndType = 0;
					}
					else if (endOptions.EndsAfterOccurrences)
					{
						scheduler.EndType = 1;
						scheduler.After = endOptions.OccurrenceCount;

						MonthlySpecificDatePartTwo dayOfTheWeek = new MonthlySpecificDatePartTwo();

						if (checkEdit48.Checked) dayOfTheWeek |= MonthlySpecificDatePartTwo.Sunday;
						if (checkEdit49.Checked) dayOfTheWeek |= MonthlySpecificDatePartTwo.Monday;
						if (checkEdit51.Checked) dayOfTheWeek |= MonthlySpecificDatePartTwo.Tuesday;
						if (checkEdit52.Checked) dayOfTheWeek |= MonthlySpecificDatePartTwo.Wednesday;
						if (checkEdit53.Checked) dayOfTheWeek |= MonthlySpecificDatePartTwo.Thursday;
						if (checkEdit47.Checked) dayOfTheWeek |= MonthlySpecificDatePartTwo.Friday;
						if (checkEdit50.Checked) dayOfTheWeek |= MonthlySpecificDatePartTwo.Saturday;

						// Comparing with new MonthlySpecificDatePartTwo() tests for the zero
						// value, i.e. no weekday ticked; in that case the Day flag is added
						// instead.
						if (dayOfTheWeek == new MonthlySpecificDatePartTwo()) dayOfTheWeek |= MonthlySpecificDatePartTwo.Day;


						var enumGetDate = new MonthlyRecurrenceSettings(startDate.Value.Value, endOptions.OccurrenceCount.Value)
							.GetValues((MonthlySpecificDatePartOne)(comboBoxEdit3.SelectedIndex + 1),
										dayOfTheWeek,
										int.Parse(spinEdit4.Text));
						enumGetDate.Until(endOptions.OccurrenceCount.Value);

						// As in the weekly case, EndDate is one tick past midnight of the last of
						// OccurrenceCount generated dates.
						scheduler.EndDate = enumGetDate.Values().Select(o => o.Date).LastOrDefault().AddTicks(1);
					}
					else
					{
						scheduler.EndType = 2;
						scheduler.EndDate = endOptions.EndDate;
					}
					break;
                case 4:
                {
                    if(!AnyCheckBoxChecked(groupControl9))
                    {
                        ShowFieldError(labelControl14, ReviewStage.Submitted, Resources.RequiredFieldMessage);
                        return;
                    }

                    scheduler.StartDate = startDate.Value.Value;
                    scheduler.Repeat = int.Parse(spinEdit5.Text);
                    scheduler.BeforeNotificationValue = int.Parse(spinEdit7.Text);

                    var days = SelectedDayOfMonthValues.None;

                    // Only CheckEdit children that are checked count; each caption becomes an enum
                    // name, e.g. "5" becomes "_05" and "17" stays "_17", and Enum.Parse throws if
                    // a caption matches no SelectedDayOfMonthValues member.
                    foreach (Control control in groupControl9.Controls)
                    {
                        var item = control as CheckEdit;
                        if (item != null && item.Checked)
                        {
                            string result = string.Format(item.Text.Length == 1 ? "_0{0}" : "_{0}", item.Text);

                            SelectedDayOfMonthValues intermediate = (SelectedDayOfMonthValues)Enum.Parse(typeof(SelectedDayOfMonthValues), result);
                            days |= intermediate;
                        }
                    }

                    // The entity's day flags are written from the same mask that is passed to the
                    // monthly generator below.
                    SetMonthDays(scheduler, days);

					if (endOptions.NeverEnds)
                    {
                        scheduler.EndType = 0;
                    }
                    else if (endOptions.EndsAfterOccurrences)
                    {
                        scheduler.EndType = 1;
                        scheduler.After = endOptions.OccurrenceCount;

                        var enmGetDate = new MonthlyRecurrenceSettings(startDate.Value.Value, endOptions.OccurrenceCount.Value)
                            .GetValues(days, int.Parse(spinEdit5.Text));
                        enmGetDate.Until(endOptions.OccurrenceCount.Value);

                        // EndDate is again one tick past midnight of the last generated day.
                        scheduler.EndDate = enmGetDate.Values().Select(o => o.Date).LastOrDefault().AddTicks(1);
                    }
                    else
                    {
                        scheduler.EndType = 2;
                        scheduler.EndDate = endOptions.EndDate;
                    }

                    break;
                }
            }

            // The cast needs currentMode to follow SchedulerType's numbering. Scheduler is
            // assigned before Commit, so it holds this entity even if the commit fails.
            scheduler.Type = (SchedulerType)currentMode;
            Scheduler = scheduler;

            if (flagInsert)
                schedulerRepository.Insert(scheduler);

            // The change state is read before Commit and applied to DialogResult only after a
            // successful Commit, so the caller gets OK only when the unit of work reports the
            // entity as changed; a save with nothing changed returns None even after Close.
            var saveResult = unitOfWork.HasChanged(scheduler) ? DialogResult.OK : DialogResult.None;

            // salvataggio entity
            try
            {
                // DialogResult and Close are reached only when Commit does not throw.
                schedulerRepository.Commit();
                DialogResult = saveResult;
                Close();
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                // The first failure sets isDefaultSchedule and repeats the whole save once;
                // Scheduler is already non-null, so the nested call takes the reload path. A
                // failure inside that call finds the flag set and shows the message instead of
                // recursing again, and the flag is reset afterwards.
                if (isDefaultSchedule == false)
                {
                    isDefaultSchedule = true;
                    SaveScheduler(sender, e);
                    isDefaultSchedule = false;
                    return;
                }

                MessageDialogs.ShowMessage(() => Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            }
        }

		private void SetMonthDays(Scheduler scheduler, SelectedDayOfMonthValues days)
		{
			// All 31 flags are cleared first so days unticked since the last edit do not stay set;
			// only the days listed by EnumExtensions.ToDays are then turned back on.
			for (int i = 1; i <= 31; i++)
			{
				scheduler.SetDayOfMonth(i, false);
    		}

    		foreach (var intDay in EnumExtensions.ToDays(days))
    		{
        		scheduler.SetDayOfMonth(intDay, true);
    		}
		}

		private void SyncStartDate(object sender, EventArgs e)
        {
            // With no start date nothing changes. Otherwise the minimum end date follows the start
            // date, and any earlier end date is overwritten with the start date on every change.
            if (!startDate.Value.HasValue) return;
            {
                endOptions.MinimumEndDate = startDate.Value.Value;
                endOptions.EndDate = new DateTime?(startDate.Value.Value);
            }
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Closes without committing; this handler neither commits nor reverts the unit of
            // work.
            Close();
        }

        #endregion
    }
}
